/*
 * Shows one logger channel as a ZedGraph chart of level, detector value and detector temperature
 * over time, with shaded run and error bands, next to labels, LEDs and status icons for the latest
 * record. The constructor builds five point lists over the analyser's ChannelData for a single
 * channel index and adds them to the graph pane as curves. update() rescales and redraws the
 * graph, then copies the fields of the newest record into the indicators. updateUnits() rewrites
 * the axis titles, legend entries and side labels from the channel's metadata. Both methods read
 * the same analyser and channel index that the constructor stores.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using LogDataViewerLB452.Control;

namespace LogDataViewerLB452.View
{
    public partial class ChannelOverview : UserControl
    {
        /// <summary>
        /// Shared analyser that supplies ChannelData, read by the point lists and by update(), and
        /// ChannelMetaData, read by updateUnits().
        /// </summary>
        private LogDataAnalyser a_oLogDataAnalyzer;

        /// <summary>
        /// Zero-based channel index that selects this channel's entry in each record and in the
        /// metadata. The caption shows it one-based, so index 0 becomes "CHANNEL 1".
        /// </summary>
        private byte                a_btChannelIndex;
        /// <summary>
        /// Point lists that feed the graph curves. Each is built from the analyser's ChannelData
        /// together with the channel index.
        /// </summary>
        private LevelPointList      a_oLevelPointList;
        private DetValPointList     a_oDetValPointList;
        private TempPointList       a_oTempPointList;
        private RunPointList        a_oRunPointList;
        private ErrorPointList      a_oErrorPointList;
               
        /// <summary>
        /// Kept as fields so that updateUnits() can rename their legend entries. The run and error
        /// curves are locals because they are never relabelled.
        /// </summary>
        private ZedGraph.LineItem   a_oLevelCurve;
        private ZedGraph.LineItem   a_oDetValueCurve;
        private ZedGraph.LineItem   a_oDetTempCurve;

        /// <summary>
        /// Controls that InitializeComponent creates and lays out; they are declared in this part
        /// of the partial class.
        /// </summary>
        private VerticalLabel guiL_ChannelDescription;
        private ZedGraphControl guiG_Graph;
        private System.Windows.Forms.Label guiL_LevelValueLabel;
        private System.Windows.Forms.Label guiL_DetectorTempLabel;
        private System.Windows.Forms.Label guiL_DetectorValueLabel;
        private DeviceUtilityLibrary.GUI.ValueControls.ValueLabel guiVL_DetectorValue;
        private DeviceUtilityLibrary.GUI.ValueControls.ValueLabel guiVL_Temperature;
        private DeviceUtilityLibrary.GUI.ValueControls.ValueLabel guiVL_Level;
        private DeviceUtilityLibrary.GUI.Indicator.LED guiLED_Error;
        private DeviceUtilityLibrary.GUI.Indicator.LED guiLED_Warning;
        private DeviceUtilityLibrary.GUI.Indicator.LED guiLED_Run;
        private DeviceUtilityLibrary.GUI.ValueControls.ValueLabel guiVL_ActualCurve;
        private System.Windows.Forms.Label label1;
        private SplitContainer guiSC_ChannelData;
        private SplitContainer guiSC_StatusBar;
        private SplitContainer guiSC_Main;
        private System.Windows.Forms.Label label2;
        private DeviceUtilityLibrary.GUI.Indicator.Field guiF_DET;
        private DeviceUtilityLibrary.GUI.Indicator.Field guiF_TST;
        private DeviceUtilityLibrary.GUI.Basic.Line line2;
        private DeviceUtilityLibrary.GUI.Basic.Line line1;
        private DeviceUtilityLibrary.GUI.Indicator.Field guiF_ErrorNumber;
        private PictureBox guiPB_MinAlarm;
        private PictureBox guiPB_MouldOn;
        private PictureBox guiPB_TempAlarm;
        private PictureBox guiPB_MaxAlarm;
        private DeviceUtilityLibrary.GUI.Indicator.Field guiF_CAL;
        private PictureBox guiPB_TrimDown;
        private PictureBox guiPB_TrimUp;
        
        #region Constructor

        /// <summary>
        /// Needs an analyser whose ChannelData and ChannelMetaData cover the given channel index.
        /// </summary>
        public ChannelOverview(LogDataAnalyser p_oLogDataAnalyzer, byte p_btChannelIndex)
        {
            // Must run first, because every later line sets properties on controls it creates;
            // otherwise those fields are still null.
            InitializeComponent();

            a_oLogDataAnalyzer = p_oLogDataAnalyzer;
            a_btChannelIndex = p_btChannelIndex;
            
            //
            // Channel name
            //
            this.guiL_ChannelDescription.Text = "CHANNEL " + (a_btChannelIndex + 1);            

            a_oLevelPointList = new LevelPointList(a_oLogDataAnalyzer.ChannelData, p_btChannelIndex);
            a_oDetValPointList = new DetValPointList(a_oLogDataAnalyzer.ChannelData, p_btChannelIndex);
            a_oTempPointList = new TempPointList(a_oLogDataAnalyzer.ChannelData, p_btChannelIndex);
            a_oRunPointList = new RunPointList(a_oLogDataAnalyzer.ChannelData, p_btChannelIndex);
            a_oErrorPointList = new ErrorPointList(a_oLogDataAnalyzer.ChannelData, p_btChannelIndex);
            
            //
            // Graph configuration
            //
            this.guiG_Graph.GraphPane.Fill.Color = Color.Gainsboro;
            // An empty title leaves the chart area to the curves and the legend.
            this.guiG_Graph.GraphPane.Title.Text = "";           
            this.guiG_Graph.GraphPane.Legend.IsVisible = true;
            // Keeps the fonts at the control's 10 pt size instead of letting ZedGraph scale them
            // with the pane size.
            this.guiG_Graph.GraphPane.IsFontsScaled = false;            
            this.guiG_Graph.GraphPane.Legend.FontSpec.Size = this.guiG_Graph.Font.Size;

            // - X Axis configuration
            this.guiG_Graph.GraphPane.XAxis.Scale.FontSpec.Size = this.guiG_Graph.Font.Size;
            this.guiG_Graph.GraphPane.XAxis.MajorGrid.IsVisible = true;
            this.guiG_Graph.GraphPane.XAxis.Scale.MinAuto = true;
            this.guiG_Graph.GraphPane.XAxis.Scale.MaxAuto = true;
            // X values are read as ZedGraph date values, so the point lists must supply X in that
            // form.
            this.guiG_Graph.GraphPane.XAxis.Type = AxisType.Date;
            this.guiG_Graph.GraphPane.XAxis.Title.Text = "";

            // - Y Axis configuration
            this.guiG_Graph.GraphPane.YAxis.MajorGrid.IsVisible = true;
            this.guiG_Graph.GraphPane.YAxis.Title.Text = "Level [%]";
            // The floor is fixed at 0 because MinAuto is off. The 100 is only a starting value,
            // since MaxAuto lets AxisChange replace it.
            this.guiG_Graph.GraphPane.YAxis.Scale.Min = 0;
            this.guiG_Graph.GraphPane.YAxis.Scale.Max = 100;
            this.guiG_Graph.GraphPane.YAxis.Scale.MinAuto = false;
            this.guiG_Graph.GraphPane.YAxis.Scale.MaxAuto = true;
            this.guiG_Graph.GraphPane.YAxis.Scale.FontSpec.Size = this.guiG_Graph.Font.Size;
            this.guiG_Graph.GraphPane.YAxis.Title.FontSpec.Size = this.guiG_Graph.Font.Size;
            
            // - Y2 Axis configuration
            this.guiG_Graph.GraphPane.Y2Axis.IsVisible = true;
            this.guiG_Graph.GraphPane.Y2Axis.MajorGrid.IsVisible = false;
            this.guiG_Graph.GraphPane.Y2Axis.MinorTic.IsAllTics = false;
            this.guiG_Graph.GraphPane.Y2Axis.Title.Text = "Det Val";
            // Same pattern as the level axis: the floor is pinned at 0, and 50 is only the
            // starting maximum.
            this.guiG_Graph.GraphPane.Y2Axis.Scale.Min = 0;
            this.guiG_Graph.GraphPane.Y2Axis.Scale.Max = 50;
            this.guiG_Graph.GraphPane.Y2Axis.Scale.MinAuto = false;
            this.guiG_Graph.GraphPane.Y2Axis.Scale.MaxAuto = true;
            this.guiG_Graph.GraphPane.Y2Axis.Scale.FontSpec.Size = this.guiG_Graph.Font.Size;
            this.guiG_Graph.GraphPane.Y2Axis.Title.FontSpec.Size = this.guiG_Graph.Font.Size;

            // - Run-Stop Axis configuration
            int index = this.guiG_Graph.GraphPane.AddYAxis("Status");
            this.guiG_Graph.GraphPane.YAxisList[index].IsVisible = false;
            this.guiG_Graph.GraphPane.YAxisList[index].IsAxisSegmentVisible = false;
            this.guiG_Graph.GraphPane.YAxisList[index].MajorTic.IsAllTics = false;
            this.guiG_Graph.GraphPane.YAxisList[index].MinorTic.IsAllTics = false;
            this.guiG_Graph.GraphPane.YAxisList[index].Scale.Min = 0;
            this.guiG_Graph.GraphPane.YAxisList[index].Scale.Max = 1;
            this.guiG_Graph.GraphPane.YAxisList[index].Scale.MaxAuto = false;
            this.guiG_Graph.GraphPane.YAxisList[index].Scale.MinAuto = false;

            //
            // Add curve
            //
            this.a_oLevelCurve = this.guiG_Graph.GraphPane.AddCurve("Level", 
                                                this.a_oLevelPointList, Color.Green, SymbolType.None);
            // The detector value curve moves to Y2. The temperature curve stays on the primary
            // axis alongside the level.
            this.a_oDetValueCurve = this.guiG_Graph.GraphPane.AddCurve("Det Value",
                                                this.a_oDetValPointList, Color.Blue, SymbolType.None);
            this.a_oDetTempCurve = this.guiG_Graph.GraphPane.AddCurve("Det Temp",
                                                this.a_oTempPointList, Color.Red, SymbolType.None);
            this.a_oDetValueCurve.IsY2Axis = true;

            // An empty label keeps this curve out of the legend. The transparent line colour means
            // only the fill is drawn, as a faint band with alpha 30 of 255.
            ZedGraph.LineItem _oRunCurve = guiG_Graph.GraphPane.AddCurve("", 
                                                this.a_oRunPointList, Color.Transparent, SymbolType.None);
            _oRunCurve.Line.Fill = new ZedGraph.Fill(Color.FromArgb(30, Color.LightGreen));
            _oRunCurve.YAxisIndex = index;
            ZedGraph.LineItem _oErrorCurve = guiG_Graph.GraphPane.AddCurve("",
                                                this.a_oErrorPointList, Color.Transparent, SymbolType.None);
            // Same technique for error periods, drawn as a red band with alpha 20.
            _oErrorCurve.Line.Fill = new ZedGraph.Fill(Color.FromArgb(20, Color.Red));
            _oErrorCurve.YAxisIndex = index;
                        
            // Applies the automatic scaling once after all curves are added, so the initial view
            // covers the whole data set; the fixed minimums and the status range stay.
            guiG_Graph.AxisChange();

            // The designer already hides the CAL, DET and TST fields but leaves the alarm and trim
            // pictures visible, so all of them start hidden here until update() decides.
            guiPB_MouldOn.Visible = false;
            guiPB_MinAlarm.Visible = false;
            guiPB_MaxAlarm.Visible = false;
            guiPB_TempAlarm.Visible = false;
            guiPB_TrimDown.Visible = false;
            guiPB_TrimUp.Visible = false;
            guiF_CAL.Visible = false;
            guiF_DET.Visible = false;
            guiF_TST.Visible = false;
        }
        #endregion

        /// <summary>
        /// Builds each caption from a fixed prefix plus the metadata unit, falling back to a
        /// default when the unit is "". For example, a level unit of "" gives "Level [%]". A null
        /// unit also passes the check and adds nothing, giving "Level ". It must run after the
        /// constructor because it uses the stored curves. Temperature gets no axis title because
        /// its curve shares the level axis.
        /// </summary>
        public void updateUnits()
        {
            string osLevelUnit = "Level ";
            string osDetValueUnit = "Det. Value ";
            string osDetTempUnit = "Det. Temp ";

            if (a_oLogDataAnalyzer.ChannelMetaData[a_btChannelIndex].a_osLevelValueUnit != "")
            {
                osLevelUnit += a_oLogDataAnalyzer.ChannelMetaData[a_btChannelIndex].a_osLevelValueUnit;
            }
            else
            {
                osLevelUnit += "[%]";
            }

            if (a_oLogDataAnalyzer.ChannelMetaData[a_btChannelIndex].a_osDetectorValueUnit != "")
            {
                osDetValueUnit += a_oLogDataAnalyzer.ChannelMetaData[a_btChannelIndex].a_osDetectorValueUnit;
            }
            else
            {
                osDetValueUnit += "[CPS]";
            }

            if (a_oLogDataAnalyzer.ChannelMetaData[a_btChannelIndex].a_osTemperatureValueUnit != "")
            {
                osDetTempUnit += a_oLogDataAnalyzer.ChannelMetaData[a_btChannelIndex].a_osTemperatureValueUnit;
            }
            else
            {
                osDetTempUnit += "[°C]";
            }

            this.guiG_Graph.GraphPane.YAxis.Title.Text = osLevelUnit;
            this.guiG_Graph.GraphPane.Y2Axis.Title.Text = osDetValueUnit;
            this.a_oLevelCurve.Label.Text = osLevelUnit;
            this.a_oDetValueCurve.Label.Text = osDetValueUnit;
            this.a_oDetTempCurve.Label.Text = osDetTempUnit;
            this.guiL_LevelValueLabel.Text = osLevelUnit;
            this.guiL_DetectorValueLabel.Text = osDetValueUnit;
            this.guiL_DetectorTempLabel.Text = osDetTempUnit;
        }

        #region Update routine

        /// <summary>
        /// Reads the newest record, which is the last entry of ChannelData, and from it this
        /// channel's data. ChannelData must hold at least one record, because an empty list makes
        /// the index -1.
        /// </summary>
        public void update()
        {
            // Recomputes the auto-scaled limits from the current point lists before the redraw.
            // The fixed minimums and the status axis range stay as set in the constructor.
            this.guiG_Graph.AxisChange();
            this.guiG_Graph.Invalidate();

            ChannelData _oCurrentChannelData = a_oLogDataAnalyzer.ChannelData[
                a_oLogDataAnalyzer.ChannelData.Count - 1][a_btChannelIndex];

            guiVL_Level.Value = _oCurrentChannelData.a_fLevel;
            guiVL_DetectorValue.Value = _oCurrentChannelData.a_fDetectorValue;
            guiVL_Temperature.Value = _oCurrentChannelData.a_fDetectorTemperature;
            guiVL_ActualCurve.Value = _oCurrentChannelData.a_btActualCalibrationCurve;
            guiLED_Error.Active = (_oCurrentChannelData.a_enSystemState == SystemState.ERROR);
            
            // In STOP the run LED flips on every call, so it blinks at the rate update() is
            // called. In other states it is steadily on only for RUN.
            if (_oCurrentChannelData.a_enSystemState == SystemState.STOP)
            {
                guiLED_Run.toggle();
            }
            else
            {
                guiLED_Run.Active = (_oCurrentChannelData.a_enSystemState == SystemState.RUN);
            }
            
            guiLED_Warning.Active = _oCurrentChannelData.a_bWarning;

            guiF_DET.Visible = (_oCurrentChannelData.a_osStatusIndicators.Contains("DET"));
            guiF_TST.Visible = (_oCurrentChannelData.a_osStatusIndicators.Contains("TST"));

            // CAL, FUL and ETY share one field, checked in that order. A record carrying both FUL
            // and ETY shows "FUL".
            if (_oCurrentChannelData.a_osStatusIndicators.Contains("CAL"))
            {
                this.guiF_CAL.Visible = true;
                this.guiF_CAL.Text = "CAL";
            }
            else if (_oCurrentChannelData.a_osStatusIndicators.Contains("FUL"))
            {
                this.guiF_CAL.Visible = true;
                this.guiF_CAL.Text = "FUL";
            }
            else if (_oCurrentChannelData.a_osStatusIndicators.Contains("ETY"))
            {
                this.guiF_CAL.Visible = true;
                this.guiF_CAL.Text = "ETY";
            }
            else
            {
                guiF_CAL.Visible = false;
            }

            // The alarm and trim pictures sit in the same corner as the CAL field, and several
            // share a location, so they are shown only while that field is hidden.
            if (this.guiF_CAL.Visible == false)
            {
                this.guiPB_MouldOn.Visible = _oCurrentChannelData.a_osStatusIndicators.Contains("A_MON");
                this.guiPB_MinAlarm.Visible = _oCurrentChannelData.a_osStatusIndicators.Contains("A_MIN");
                this.guiPB_MaxAlarm.Visible = _oCurrentChannelData.a_osStatusIndicators.Contains("A_MAX");
                this.guiPB_TempAlarm.Visible = _oCurrentChannelData.a_osStatusIndicators.Contains("A_TMP");
                this.guiPB_TrimDown.Visible = _oCurrentChannelData.a_osStatusIndicators.Contains("A_TRDN");
                this.guiPB_TrimUp.Visible = _oCurrentChannelData.a_osStatusIndicators.Contains("A_TRUP");
                this.guiPB_TrimUp.Visible = _oCurrentChannelData.a_osStatusIndicators.Contains("A_TRUP");
                this.guiPB_TrimDown.Visible = _oCurrentChannelData.a_osStatusIndicators.Contains("A_TRDN");
            }
            else
            {
                this.guiPB_MouldOn.Visible = false;
                this.guiPB_MinAlarm.Visible = false;
                this.guiPB_MaxAlarm.Visible = false;
                this.guiPB_TempAlarm.Visible = false;
                this.guiPB_TrimDown.Visible = false;
                this.guiPB_TrimUp.Visible = false;
                this.guiPB_TrimUp.Visible = false;
                this.guiPB_TrimDown.Visible = false;
            }
            
            // The error field appears only for a non-empty descriptor. Its text colour follows the
            // state: red for ERROR, yellow for a warning without an error, and dark gray
            // otherwise.
            if ((_oCurrentChannelData.a_osErrorDescriptor != "")
                && (_oCurrentChannelData.a_osErrorDescriptor != null))
            {
                this.guiF_ErrorNumber.Visible = true;
                this.guiF_ErrorNumber.Text = _oCurrentChannelData.a_osErrorDescriptor.ToString();

                if (_oCurrentChannelData.a_enSystemState == SystemState.ERROR)
                {
                    this.guiF_ErrorNumber.ForeColor = Color.Red;
                }
                else if (_oCurrentChannelData.a_bWarning)
                {
                    this.guiF_ErrorNumber.ForeColor = Color.Yellow;
                }
                else
                {
                    this.guiF_ErrorNumber.ForeColor = Color.DarkGray;
                }
            }
            else
            {
                guiF_ErrorNumber.Visible = false;
            }
        }
        #endregion
    }
}
