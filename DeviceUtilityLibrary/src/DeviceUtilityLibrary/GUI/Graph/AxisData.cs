using System;
using System.ComponentModel;
using System.Windows.Forms;
using DeviceUtilityLibrary.GUI.Basic;

namespace DeviceUtilityLibrary.GUI.Graph {
	/// <summary>
	/// Description of AxisData.
	/// </summary>
	public class AxisData : Axis {
    # region Properties
    public AxisDataMode DataMode {get {return a_enDataMode;} set {a_enDataMode = value;}}
    public IXYData Data {get {return a_oDataSet;} set {a_oDataSet = value;}}
    public string XAxisDateTimeFormat { get { return a_sXAxisDateTimeFormat; } set { a_sXAxisDateTimeFormat = value; } }  
    #endregion
    #region Fields
    private AxisDataMode a_enDataMode = AxisDataMode.TEXT;
    private IXYData a_oDataSet;

    private string a_sXAxisDateTimeFormat = "HH:mm:ss";
    #endregion
    #region Constructors
    public AxisData(AxisOrientation p_enOrientation, AxisPosition p_enPosition, AxisDataMode p_enDataMode) :
                        base(p_enOrientation, p_enPosition){
      a_enDataMode = p_enDataMode;
      // Goes through the setters so delta and stretch are recomputed for the 0..1 range.
      MinValue = 0.0f;
      MaxValue = 1.0f;
    }
    #endregion
    #region Methods
    /// <summary>
    /// calculates the label value for one scale position
    /// </summary>
    public override string getScaleValue(float p_fScaleValue) {
      if (a_oDataSet == null) return "";
      if (p_fScaleValue < 0) p_fScaleValue = 0;
      if (p_fScaleValue > 1) p_fScaleValue = 1;
      int l_iIndex = (int)System.Math.Round((a_oDataSet.Count-1)*p_fScaleValue);
      if (a_enDataMode == AxisDataMode.TEXT)
        return a_oDataSet.getX(l_iIndex).ToString();
      else if (a_enDataMode == AxisDataMode.NUMERIC)
        return ((float)a_oDataSet.getX(l_iIndex)).ToString(NumberFormat);
      else if (a_enDataMode == AxisDataMode.TIME)
        return ((DateTime)a_oDataSet.getX(l_iIndex)).ToString(XAxisDateTimeFormat);
      else
        return "";
    }
    
    /// <summary>
    /// calculates the value distance between two scale labels
    /// </summary>
    public override float getScaleWidth(int p_iPixel) {
      float l_fDelta = MaxValue-MinValue;
      int l_iPixelsForLineProbe = (int) ((float)p_iPixel/a_iScaleDensity);
      int l_iNumberInterval = l_iPixelsForLineProbe;
      if (a_oDataSet != null) {
        // The number of point intervals in the visible range is halved until it fits the pixels
        // available at the current density. A result below 2 is raised to 2.
        l_iNumberInterval = (int)System.Math.Round((a_oDataSet.Count-1)*MaxValue - (a_oDataSet.Count-1)*MinValue);
        while (l_iNumberInterval > l_iPixelsForLineProbe)
          l_iNumberInterval = l_iNumberInterval/2;
      }
      if (l_iNumberInterval < 2)
        l_iNumberInterval = 2;
      
      return l_fDelta/l_iNumberInterval;
    }
    
    /// <summary>
    /// calculates the label offset for the diagram
    /// x<OFFSET/>
    /// x|---|---|---|---|---|---|---|---|---|---|---|
    /// </summary>
    public override float getOffset(int p_iPixel) {
      return 0.0f;
    }
    
    /// <summary>
    /// Converts the Axis coordinate values (value) in pixel values (pixel)
    /// </summary>
    public override int transformValue(float p_fValue, bool p_bShift) {
      // Value to pixel: the distance from min times the stretch, truncated. With shift, the result
      // is mirrored by the last pixel, as in transformValueBack.
      int l_iPixelPosition = (int) ((p_fValue - MinValue) * a_fStretch);
      if (p_bShift)
        l_iPixelPosition = l_iPixelPosition * -1 + a_iPixelLength - 1;
      return l_iPixelPosition;
    }
    /// <summary>
    /// Converts the Axis pixel values (pixel) into diagram coordinate values (value)
    /// </summary>
    protected override float transformValueBack(int p_iPosition, bool p_bShift) {
      if (p_bShift)
        p_iPosition = p_iPosition*(-1)+a_iPixelLength-1;
      return p_iPosition/a_fStretch+MinValue;
    }
    #endregion
	}
}
