using System.Drawing;
namespace LogDataViewerLB452.View
{
    partial class ChannelOverview
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelOverview));
            this.guiG_Graph = new ZedGraph.ZedGraphControl();
            this.guiL_LevelValueLabel = new System.Windows.Forms.Label();
            this.guiL_DetectorTempLabel = new System.Windows.Forms.Label();
            this.guiL_DetectorValueLabel = new System.Windows.Forms.Label();
            this.guiVL_DetectorValue = new DeviceUtilityLibrary.GUI.ValueControls.ValueLabel();
            this.guiVL_Temperature = new DeviceUtilityLibrary.GUI.ValueControls.ValueLabel();
            this.guiVL_Level = new DeviceUtilityLibrary.GUI.ValueControls.ValueLabel();
            this.guiLED_Error = new DeviceUtilityLibrary.GUI.Indicator.LED();
            this.guiLED_Warning = new DeviceUtilityLibrary.GUI.Indicator.LED();
            this.guiLED_Run = new DeviceUtilityLibrary.GUI.Indicator.LED();
            this.guiVL_ActualCurve = new DeviceUtilityLibrary.GUI.ValueControls.ValueLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.guiSC_ChannelData = new System.Windows.Forms.SplitContainer();
            this.line2 = new DeviceUtilityLibrary.GUI.Basic.Line();
            this.line1 = new DeviceUtilityLibrary.GUI.Basic.Line();
            this.guiSC_StatusBar = new System.Windows.Forms.SplitContainer();
            this.guiPB_TrimUp = new System.Windows.Forms.PictureBox();
            this.guiPB_TrimDown = new System.Windows.Forms.PictureBox();
            this.guiPB_MaxAlarm = new System.Windows.Forms.PictureBox();
            this.guiPB_MinAlarm = new System.Windows.Forms.PictureBox();
            this.guiPB_MouldOn = new System.Windows.Forms.PictureBox();
            this.guiPB_TempAlarm = new System.Windows.Forms.PictureBox();
            this.guiF_ErrorNumber = new DeviceUtilityLibrary.GUI.Indicator.Field();
            this.guiF_TST = new DeviceUtilityLibrary.GUI.Indicator.Field();
            this.guiF_DET = new DeviceUtilityLibrary.GUI.Indicator.Field();
            this.guiF_CAL = new DeviceUtilityLibrary.GUI.Indicator.Field();
            this.guiSC_Main = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.guiL_ChannelDescription = new LogDataViewerLB452.View.VerticalLabel();
            this.guiSC_ChannelData.Panel1.SuspendLayout();
            this.guiSC_ChannelData.Panel2.SuspendLayout();
            this.guiSC_ChannelData.SuspendLayout();
            this.guiSC_StatusBar.Panel1.SuspendLayout();
            this.guiSC_StatusBar.Panel2.SuspendLayout();
            this.guiSC_StatusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_TrimUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_TrimDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_MaxAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_MinAlarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_MouldOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_TempAlarm)).BeginInit();
            this.guiSC_Main.Panel1.SuspendLayout();
            this.guiSC_Main.Panel2.SuspendLayout();
            this.guiSC_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // guiG_Graph
            // 
            this.guiG_Graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guiG_Graph.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.guiG_Graph.ForeColor = System.Drawing.SystemColors.ControlText;
            this.guiG_Graph.Location = new System.Drawing.Point(4, 4);
            this.guiG_Graph.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.guiG_Graph.Name = "guiG_Graph";
            this.guiG_Graph.ScrollGrace = 0;
            this.guiG_Graph.ScrollMaxX = 0;
            this.guiG_Graph.ScrollMaxY = 0;
            this.guiG_Graph.ScrollMaxY2 = 0;
            this.guiG_Graph.ScrollMinX = 0;
            this.guiG_Graph.ScrollMinY = 0;
            this.guiG_Graph.ScrollMinY2 = 0;
            this.guiG_Graph.Size = new System.Drawing.Size(238, 272);
            this.guiG_Graph.TabIndex = 1;
            // 
            // guiL_LevelValueLabel
            // 
            this.guiL_LevelValueLabel.Font = new System.Drawing.Font("Arial", 8F);
            this.guiL_LevelValueLabel.Location = new System.Drawing.Point(10, 65);
            this.guiL_LevelValueLabel.Name = "guiL_LevelValueLabel";
            this.guiL_LevelValueLabel.Size = new System.Drawing.Size(81, 21);
            this.guiL_LevelValueLabel.TabIndex = 8;
            this.guiL_LevelValueLabel.Text = "Level [%]";
            this.guiL_LevelValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // guiL_DetectorTempLabel
            // 
            this.guiL_DetectorTempLabel.Font = new System.Drawing.Font("Arial", 8F);
            this.guiL_DetectorTempLabel.Location = new System.Drawing.Point(11, 182);
            this.guiL_DetectorTempLabel.Name = "guiL_DetectorTempLabel";
            this.guiL_DetectorTempLabel.Size = new System.Drawing.Size(81, 21);
            this.guiL_DetectorTempLabel.TabIndex = 9;
            this.guiL_DetectorTempLabel.Text = "Det. Temp. [°C]";
            this.guiL_DetectorTempLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // guiL_DetectorValueLabel
            // 
            this.guiL_DetectorValueLabel.Font = new System.Drawing.Font("Arial", 8F);
            this.guiL_DetectorValueLabel.Location = new System.Drawing.Point(11, 138);
            this.guiL_DetectorValueLabel.Name = "guiL_DetectorValueLabel";
            this.guiL_DetectorValueLabel.Size = new System.Drawing.Size(81, 15);
            this.guiL_DetectorValueLabel.TabIndex = 10;
            this.guiL_DetectorValueLabel.Text = "Det. Value";
            this.guiL_DetectorValueLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // guiVL_DetectorValue
            // 
            this.guiVL_DetectorValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.guiVL_DetectorValue.Border = 5;
            this.guiVL_DetectorValue.DoubleValue = ((double)(10000));
            this.guiVL_DetectorValue.Font = new System.Drawing.Font("Arial", 14F);
            this.guiVL_DetectorValue.Format = "0";
            this.guiVL_DetectorValue.Location = new System.Drawing.Point(10, 109);
            this.guiVL_DetectorValue.Name = "guiVL_DetectorValue";
            this.guiVL_DetectorValue.Size = new System.Drawing.Size(79, 29);
            this.guiVL_DetectorValue.TabIndex = 12;
            this.guiVL_DetectorValue.Tag = "";
            this.guiVL_DetectorValue.Text = "10000";
            this.guiVL_DetectorValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.guiVL_DetectorValue.Value = 10000F;
            // 
            // guiVL_Temperature
            // 
            this.guiVL_Temperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.guiVL_Temperature.Border = 5;
            this.guiVL_Temperature.DoubleValue = ((double)(45));
            this.guiVL_Temperature.Font = new System.Drawing.Font("Arial", 14F);
            this.guiVL_Temperature.Format = "0.0";
            this.guiVL_Temperature.Location = new System.Drawing.Point(10, 156);
            this.guiVL_Temperature.Name = "guiVL_Temperature";
            this.guiVL_Temperature.Size = new System.Drawing.Size(79, 26);
            this.guiVL_Temperature.TabIndex = 11;
            this.guiVL_Temperature.Tag = "";
            this.guiVL_Temperature.Text = "45,0";
            this.guiVL_Temperature.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.guiVL_Temperature.Value = 45F;
            // 
            // guiVL_Level
            // 
            this.guiVL_Level.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.guiVL_Level.Border = 5;
            this.guiVL_Level.DoubleValue = ((double)(100));
            this.guiVL_Level.Font = new System.Drawing.Font("Arial", 26F);
            this.guiVL_Level.Format = "0";
            this.guiVL_Level.Location = new System.Drawing.Point(10, 13);
            this.guiVL_Level.Name = "guiVL_Level";
            this.guiVL_Level.Size = new System.Drawing.Size(79, 52);
            this.guiVL_Level.TabIndex = 7;
            this.guiVL_Level.Tag = "";
            this.guiVL_Level.Text = "100";
            this.guiVL_Level.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.guiVL_Level.Value = 100F;
            // 
            // guiLED_Error
            // 
            this.guiLED_Error.Active = false;
            this.guiLED_Error.ActiveColor = System.Drawing.Color.Red;
            this.guiLED_Error.BackColor = System.Drawing.Color.Maroon;
            this.guiLED_Error.BorderWidth = 1;
            this.guiLED_Error.InactiveColor = System.Drawing.Color.Maroon;
            this.guiLED_Error.Location = new System.Drawing.Point(6, 72);
            this.guiLED_Error.Name = "guiLED_Error";
            this.guiLED_Error.Size = new System.Drawing.Size(20, 20);
            this.guiLED_Error.TabIndex = 13;
            this.guiLED_Error.Text = "led1";
            // 
            // guiLED_Warning
            // 
            this.guiLED_Warning.Active = false;
            this.guiLED_Warning.ActiveColor = System.Drawing.Color.Yellow;
            this.guiLED_Warning.BackColor = System.Drawing.Color.Olive;
            this.guiLED_Warning.BorderWidth = 1;
            this.guiLED_Warning.InactiveColor = System.Drawing.Color.Olive;
            this.guiLED_Warning.Location = new System.Drawing.Point(6, 97);
            this.guiLED_Warning.Name = "guiLED_Warning";
            this.guiLED_Warning.Size = new System.Drawing.Size(20, 20);
            this.guiLED_Warning.TabIndex = 13;
            this.guiLED_Warning.Text = "led1";
            // 
            // guiLED_Run
            // 
            this.guiLED_Run.Active = false;
            this.guiLED_Run.ActiveColor = System.Drawing.Color.Lime;
            this.guiLED_Run.BackColor = System.Drawing.Color.DarkGreen;
            this.guiLED_Run.BorderWidth = 1;
            this.guiLED_Run.InactiveColor = System.Drawing.Color.DarkGreen;
            this.guiLED_Run.Location = new System.Drawing.Point(6, 122);
            this.guiLED_Run.Name = "guiLED_Run";
            this.guiLED_Run.Size = new System.Drawing.Size(20, 20);
            this.guiLED_Run.TabIndex = 13;
            this.guiLED_Run.Text = "led1";
            // 
            // guiVL_ActualCurve
            // 
            this.guiVL_ActualCurve.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.guiVL_ActualCurve.Border = 5;
            this.guiVL_ActualCurve.DoubleValue = ((double)(8));
            this.guiVL_ActualCurve.Font = new System.Drawing.Font("Arial", 16F);
            this.guiVL_ActualCurve.Format = "0";
            this.guiVL_ActualCurve.Location = new System.Drawing.Point(35, 227);
            this.guiVL_ActualCurve.Name = "guiVL_ActualCurve";
            this.guiVL_ActualCurve.Size = new System.Drawing.Size(54, 26);
            this.guiVL_ActualCurve.TabIndex = 11;
            this.guiVL_ActualCurve.Tag = "";
            this.guiVL_ActualCurve.Text = "8";
            this.guiVL_ActualCurve.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.guiVL_ActualCurve.Value = 8F;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 8F);
            this.label1.Location = new System.Drawing.Point(13, 253);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 17);
            this.label1.TabIndex = 9;
            this.label1.Text = "Cal. Curve";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // guiSC_ChannelData
            // 
            this.guiSC_ChannelData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guiSC_ChannelData.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.guiSC_ChannelData.IsSplitterFixed = true;
            this.guiSC_ChannelData.Location = new System.Drawing.Point(0, 0);
            this.guiSC_ChannelData.Margin = new System.Windows.Forms.Padding(2);
            this.guiSC_ChannelData.Name = "guiSC_ChannelData";
            // 
            // guiSC_ChannelData.Panel1
            // 
            this.guiSC_ChannelData.Panel1.Controls.Add(this.line2);
            this.guiSC_ChannelData.Panel1.Controls.Add(this.line1);
            this.guiSC_ChannelData.Panel1.Controls.Add(this.guiVL_Level);
            this.guiSC_ChannelData.Panel1.Controls.Add(this.guiVL_Temperature);
            this.guiSC_ChannelData.Panel1.Controls.Add(this.guiL_LevelValueLabel);
            this.guiSC_ChannelData.Panel1.Controls.Add(this.guiVL_DetectorValue);
            this.guiSC_ChannelData.Panel1.Controls.Add(this.label1);
            this.guiSC_ChannelData.Panel1.Controls.Add(this.guiVL_ActualCurve);
            this.guiSC_ChannelData.Panel1.Controls.Add(this.guiL_DetectorTempLabel);
            this.guiSC_ChannelData.Panel1.Controls.Add(this.guiL_DetectorValueLabel);
            // 
            // guiSC_ChannelData.Panel2
            // 
            this.guiSC_ChannelData.Panel2.Controls.Add(this.guiG_Graph);
            this.guiSC_ChannelData.Panel2.Padding = new System.Windows.Forms.Padding(4);
            this.guiSC_ChannelData.Size = new System.Drawing.Size(347, 280);
            this.guiSC_ChannelData.SplitterDistance = 100;
            this.guiSC_ChannelData.SplitterWidth = 1;
            this.guiSC_ChannelData.TabIndex = 15;
            // 
            // line2
            // 
            this.line2.ForeColor = System.Drawing.Color.Gray;
            this.line2.LineWidth = 1;
            this.line2.Location = new System.Drawing.Point(10, 100);
            this.line2.Name = "line2";
            this.line2.Size = new System.Drawing.Size(80, 1);
            this.line2.TabIndex = 13;
            this.line2.Text = "line1";
            // 
            // line1
            // 
            this.line1.ForeColor = System.Drawing.Color.Gray;
            this.line1.LineWidth = 1;
            this.line1.Location = new System.Drawing.Point(10, 220);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(80, 1);
            this.line1.TabIndex = 13;
            this.line1.Text = "line1";
            // 
            // guiSC_StatusBar
            // 
            this.guiSC_StatusBar.BackColor = System.Drawing.Color.DimGray;
            this.guiSC_StatusBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guiSC_StatusBar.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.guiSC_StatusBar.IsSplitterFixed = true;
            this.guiSC_StatusBar.Location = new System.Drawing.Point(0, 0);
            this.guiSC_StatusBar.Margin = new System.Windows.Forms.Padding(0);
            this.guiSC_StatusBar.Name = "guiSC_StatusBar";
            this.guiSC_StatusBar.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // guiSC_StatusBar.Panel1
            // 
            this.guiSC_StatusBar.Panel1.Controls.Add(this.guiL_ChannelDescription);
            // 
            // guiSC_StatusBar.Panel2
            // 
            this.guiSC_StatusBar.Panel2.BackColor = System.Drawing.Color.DimGray;
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiPB_TrimUp);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiPB_TrimDown);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiPB_MaxAlarm);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiPB_MinAlarm);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiPB_MouldOn);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiPB_TempAlarm);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiF_ErrorNumber);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiF_TST);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiF_DET);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiLED_Warning);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiLED_Run);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiLED_Error);
            this.guiSC_StatusBar.Panel2.Controls.Add(this.guiF_CAL);
            this.guiSC_StatusBar.Panel2.Margin = new System.Windows.Forms.Padding(2);
            this.guiSC_StatusBar.Panel2.Padding = new System.Windows.Forms.Padding(2);
            this.guiSC_StatusBar.Size = new System.Drawing.Size(32, 280);
            this.guiSC_StatusBar.SplitterDistance = 130;
            this.guiSC_StatusBar.SplitterWidth = 1;
            this.guiSC_StatusBar.TabIndex = 16;
            // 
            // guiPB_TrimUp
            // 
            this.guiPB_TrimUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(53)))), ((int)(((byte)(108)))));
            this.guiPB_TrimUp.Image = ((System.Drawing.Image)(resources.GetObject("guiPB_TrimUp.Image")));
            this.guiPB_TrimUp.Location = new System.Drawing.Point(21, 9);
            this.guiPB_TrimUp.Name = "guiPB_TrimUp";
            this.guiPB_TrimUp.Size = new System.Drawing.Size(8, 14);
            this.guiPB_TrimUp.TabIndex = 15;
            this.guiPB_TrimUp.TabStop = false;
            // 
            // guiPB_TrimDown
            // 
            this.guiPB_TrimDown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(53)))), ((int)(((byte)(108)))));
            this.guiPB_TrimDown.Image = ((System.Drawing.Image)(resources.GetObject("guiPB_TrimDown.Image")));
            this.guiPB_TrimDown.Location = new System.Drawing.Point(21, 9);
            this.guiPB_TrimDown.Name = "guiPB_TrimDown";
            this.guiPB_TrimDown.Size = new System.Drawing.Size(8, 14);
            this.guiPB_TrimDown.TabIndex = 19;
            this.guiPB_TrimDown.TabStop = false;
            // 
            // guiPB_MaxAlarm
            // 
            this.guiPB_MaxAlarm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(53)))), ((int)(((byte)(108)))));
            this.guiPB_MaxAlarm.Image = ((System.Drawing.Image)(resources.GetObject("guiPB_MaxAlarm.Image")));
            this.guiPB_MaxAlarm.Location = new System.Drawing.Point(12, 9);
            this.guiPB_MaxAlarm.Name = "guiPB_MaxAlarm";
            this.guiPB_MaxAlarm.Size = new System.Drawing.Size(8, 14);
            this.guiPB_MaxAlarm.TabIndex = 23;
            this.guiPB_MaxAlarm.TabStop = false;
            // 
            // guiPB_MinAlarm
            // 
            this.guiPB_MinAlarm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(53)))), ((int)(((byte)(108)))));
            this.guiPB_MinAlarm.Image = ((System.Drawing.Image)(resources.GetObject("guiPB_MinAlarm.Image")));
            this.guiPB_MinAlarm.Location = new System.Drawing.Point(12, 9);
            this.guiPB_MinAlarm.Name = "guiPB_MinAlarm";
            this.guiPB_MinAlarm.Size = new System.Drawing.Size(8, 14);
            this.guiPB_MinAlarm.TabIndex = 19;
            this.guiPB_MinAlarm.TabStop = false;
            // 
            // guiPB_MouldOn
            // 
            this.guiPB_MouldOn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(53)))), ((int)(((byte)(108)))));
            this.guiPB_MouldOn.Image = ((System.Drawing.Image)(resources.GetObject("guiPB_MouldOn.Image")));
            this.guiPB_MouldOn.Location = new System.Drawing.Point(21, 9);
            this.guiPB_MouldOn.Name = "guiPB_MouldOn";
            this.guiPB_MouldOn.Size = new System.Drawing.Size(8, 14);
            this.guiPB_MouldOn.TabIndex = 20;
            this.guiPB_MouldOn.TabStop = false;
            // 
            // guiPB_TempAlarm
            // 
            this.guiPB_TempAlarm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(53)))), ((int)(((byte)(108)))));
            this.guiPB_TempAlarm.Image = ((System.Drawing.Image)(resources.GetObject("guiPB_TempAlarm.Image")));
            this.guiPB_TempAlarm.Location = new System.Drawing.Point(3, 9);
            this.guiPB_TempAlarm.Name = "guiPB_TempAlarm";
            this.guiPB_TempAlarm.Size = new System.Drawing.Size(8, 14);
            this.guiPB_TempAlarm.TabIndex = 21;
            this.guiPB_TempAlarm.TabStop = false;
            // 
            // guiF_ErrorNumber
            // 
            this.guiF_ErrorNumber.BackColor = System.Drawing.Color.DimGray;
            this.guiF_ErrorNumber.BorderWidth = 1;
            this.guiF_ErrorNumber.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.guiF_ErrorNumber.ForeColor = System.Drawing.Color.Red;
            this.guiF_ErrorNumber.Location = new System.Drawing.Point(3, 58);
            this.guiF_ErrorNumber.Name = "guiF_ErrorNumber";
            this.guiF_ErrorNumber.Size = new System.Drawing.Size(26, 12);
            this.guiF_ErrorNumber.TabIndex = 15;
            this.guiF_ErrorNumber.Text = "888";
            this.guiF_ErrorNumber.Visible = false;
            // 
            // guiF_TST
            // 
            this.guiF_TST.BackColor = System.Drawing.Color.Yellow;
            this.guiF_TST.BorderWidth = 0;
            this.guiF_TST.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Bold);
            this.guiF_TST.Location = new System.Drawing.Point(3, 42);
            this.guiF_TST.Name = "guiF_TST";
            this.guiF_TST.Size = new System.Drawing.Size(26, 12);
            this.guiF_TST.TabIndex = 14;
            this.guiF_TST.Text = "TST";
            this.guiF_TST.Visible = false;
            // 
            // guiF_DET
            // 
            this.guiF_DET.BackColor = System.Drawing.Color.Yellow;
            this.guiF_DET.BorderWidth = 0;
            this.guiF_DET.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Bold);
            this.guiF_DET.Location = new System.Drawing.Point(3, 26);
            this.guiF_DET.Name = "guiF_DET";
            this.guiF_DET.Size = new System.Drawing.Size(26, 12);
            this.guiF_DET.TabIndex = 1;
            this.guiF_DET.Text = "DET";
            this.guiF_DET.Visible = false;
            // 
            // guiF_CAL
            // 
            this.guiF_CAL.BackColor = System.Drawing.Color.Yellow;
            this.guiF_CAL.BorderWidth = 0;
            this.guiF_CAL.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Bold);
            this.guiF_CAL.Location = new System.Drawing.Point(3, 11);
            this.guiF_CAL.Name = "guiF_CAL";
            this.guiF_CAL.Size = new System.Drawing.Size(26, 12);
            this.guiF_CAL.TabIndex = 24;
            this.guiF_CAL.Text = "CAL";
            this.guiF_CAL.Visible = false;
            // 
            // guiSC_Main
            // 
            this.guiSC_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guiSC_Main.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.guiSC_Main.IsSplitterFixed = true;
            this.guiSC_Main.Location = new System.Drawing.Point(0, 0);
            this.guiSC_Main.Margin = new System.Windows.Forms.Padding(2);
            this.guiSC_Main.Name = "guiSC_Main";
            // 
            // guiSC_Main.Panel1
            // 
            this.guiSC_Main.Panel1.Controls.Add(this.guiSC_StatusBar);
            // 
            // guiSC_Main.Panel2
            // 
            this.guiSC_Main.Panel2.Controls.Add(this.guiSC_ChannelData);
            this.guiSC_Main.Panel2.Controls.Add(this.label2);
            this.guiSC_Main.Size = new System.Drawing.Size(380, 280);
            this.guiSC_Main.SplitterDistance = 32;
            this.guiSC_Main.SplitterWidth = 1;
            this.guiSC_Main.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(347, 280);
            this.label2.TabIndex = 0;
            this.label2.Text = "N/A";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // guiL_ChannelDescription
            // 
            this.guiL_ChannelDescription.BackColor = System.Drawing.Color.DimGray;
            this.guiL_ChannelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.guiL_ChannelDescription.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
            this.guiL_ChannelDescription.ForeColor = System.Drawing.Color.White;
            this.guiL_ChannelDescription.Location = new System.Drawing.Point(0, 0);
            this.guiL_ChannelDescription.Name = "guiL_ChannelDescription";
            this.guiL_ChannelDescription.Size = new System.Drawing.Size(32, 130);
            this.guiL_ChannelDescription.TabIndex = 0;
            this.guiL_ChannelDescription.Text = "CHANNEL 1";
            this.guiL_ChannelDescription.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ChannelOverview
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.guiSC_Main);
            this.Name = "ChannelOverview";
            this.Size = new System.Drawing.Size(380, 280);
            this.guiSC_ChannelData.Panel1.ResumeLayout(false);
            this.guiSC_ChannelData.Panel2.ResumeLayout(false);
            this.guiSC_ChannelData.ResumeLayout(false);
            this.guiSC_StatusBar.Panel1.ResumeLayout(false);
            this.guiSC_StatusBar.Panel2.ResumeLayout(false);
            this.guiSC_StatusBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_TrimUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_TrimDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_MaxAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_MinAlarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_MouldOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.guiPB_TempAlarm)).EndInit();
            this.guiSC_Main.Panel1.ResumeLayout(false);
            this.guiSC_Main.Panel2.ResumeLayout(false);
            this.guiSC_Main.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        
    }
}
