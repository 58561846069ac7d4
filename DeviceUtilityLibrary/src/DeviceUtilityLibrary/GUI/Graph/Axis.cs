using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DeviceUtilityLibrary.GUI.Graph {
  /// <summary>
  /// Description of Axis.
  /// </summary>
  public abstract class Axis {
    #region Properties
    public string Description {get {return a_osDescription;} set {a_osDescription = value;}}
    public string NumberFormat {get {return a_osNumberFormat;} set {a_osNumberFormat = value;}}
    public AxisPosition Position {get {return a_enPosition;} set {a_enPosition = value;}}
    public int Width {get {return a_iWidth;} set {a_iWidth = value;}}
    public int Height {get {return a_iHeight;} set {a_iHeight = value;}}
    public bool Zoomed {get {return a_bZoomed;}}
    public Color Color {get {return a_oColor;} set {a_oColor = value;}}
    public bool Visible {get {return a_bVisible;} set {a_bVisible = value;}}
    public Font Font {get {return a_oFont;} set {a_oFont = value;}}

    /// <summary>
    /// A minimum equal to the maximum is ignored, because the range (delta) would become zero and
    /// the stretch would be divided by zero. Each accepted change recomputes delta and stretch.
    /// </summary>
    public virtual float MinValue {get {return a_fMinValue;} set {if(value != a_fMaxValue) {
        // Stretch is pixels per value unit across PixelLength-1 steps. Example: 101 pixels over a
        // range of 0..1 gives 100.
        a_fMinValue = value; a_fDelta = a_fMaxValue-a_fMinValue; a_fStretch = (a_iPixelLength-1)/a_fDelta;}}}

    public virtual float MaxValue {get {return a_fMaxValue;} set {if(value != a_fMinValue) {
        a_fMaxValue = value; a_fDelta = a_fMaxValue-a_fMinValue; a_fStretch = (a_iPixelLength-1)/a_fDelta;}}}
    #endregion
    #region Fields
    private const int INIT_SCALE_DENSITY = 50;
    private int a_iScaleLineLength = 5;
    private int a_iAxisSpace = 5;
    protected int a_iScaleDensity = INIT_SCALE_DENSITY;
    private int a_iBorder = 20;
    private int a_iAxisDimension = 0;
    private int a_iLabelSize = 0;
    protected bool a_bZoomed = false;
    /// <summary>
    /// Range saved when the first zoom starts, so unZoom can return to it however many zooms
    /// follow.
    /// </summary>
    private float a_fUnzoomedMin = 0.0f;
    private float a_fUnzoomedMax = 1.0f;
    
    protected string a_osNumberFormat = "#0.##";
    private float a_fMinValue = 0.0f;
    private float a_fMaxValue = 1.0f;
    protected int a_iPixelLength = 0;
    protected int a_iLeft;
    protected int a_iTop;
    private int a_iWidth;
    protected int a_iHeight;
    private string a_osDescription = "";
    private AxisOrientation a_enOrientation = AxisOrientation.HORIZONTAL;
    private AxisPosition a_enPosition = AxisPosition.RIGHT;
    private bool a_bVisible = true;
    private Color a_oColor = Color.Black;
    protected float a_fDelta;
    protected float a_fStretch;
    private Font a_oFont;
    #endregion
    #region Constructors
    /// <param name="p_enOrientation">Ordinate (VERTICAL) or Abscissa (HORIZONTAL)</param>
    /// <param name="p_enPosition">Position of Axis (LEFT/BOT : Abscissa/Ordinate)</param>
    public Axis(AxisOrientation p_enOrientation, AxisPosition p_enPosition) {
      a_enOrientation = p_enOrientation;
      a_enPosition = p_enPosition;
      a_fDelta = a_fMaxValue-a_fMinValue;
      // PixelLength is still 0 here, so stretch is negative until setPosition sets the real
      // length.
      a_fStretch = (a_iPixelLength-1)/a_fDelta;
    }
    #endregion
    # region METHODS (public)
    /// <summary>
    /// return the axis to unzoomed display
    /// </summary>
    public void unZoom() {
     // Min is restored before max; if the zoomed max equals the saved min, that setter call is
     // skipped and the old min stays.
     if (a_bZoomed) {
       MinValue = a_fUnzoomedMin;
       MaxValue = a_fUnzoomedMax;
       a_bZoomed = false;
     }
    }
    
    /// <summary>
    /// zoom the actual display
    /// </summary>
    /// <param name="p_fScale">0..1 (percentaging zoom)</param>
    public void zoom(float p_fScale) {
      if (! a_bZoomed) {
       a_fUnzoomedMin = a_fMinValue;
       a_fUnzoomedMax = a_fMaxValue;
       a_bZoomed = true;
      }
      // The new range is delta*scale, taken half from each end. Min is raised and max lowered by
      // half the difference, so the range shrinks for a scale below 1. Example: range 0..1 with
      // scale 0.1 becomes 0.45..0.55.
      float smallerRangeWidth = a_fDelta*p_fScale;
      float deltaWidth = a_fDelta-smallerRangeWidth;

      // MaxValue is set after MinValue has changed, so delta and stretch are recomputed twice.
      MinValue = MinValue + deltaWidth/2;
      MaxValue = MaxValue - deltaWidth/2;
    }
    
    /// <summary>
    /// zoom the actual display
    /// only working for not inverted axis
    /// </summary>
    /// <param name="p_iPosition1">position 1 in pixel axis coordinates</param>
    /// <param name="p_iPosition2">position 2 in pixel axis coordinates</param>
    public void zoom(int p_iPosition1, int p_iPosition2) {
      if (! a_bZoomed) {
       a_fUnzoomedMin = a_fMinValue;
       a_fUnzoomedMax = a_fMaxValue;
       a_bZoomed = true;
      }
      // Pixel positions are converted back with the current stretch before MinValue or MaxValue is
      // changed.
      float fMinValue = transformValueBack(p_iPosition1, a_enOrientation == AxisOrientation.VERTICAL);
      float fMaxValue = transformValueBack(p_iPosition2, a_enOrientation == AxisOrientation.VERTICAL);
      // Vertical pixels count downward, so the two converted values swap roles.
      if (a_enOrientation == AxisOrientation.VERTICAL) { // shifted axis
        MaxValue = fMinValue;
        MinValue = fMaxValue;
      } else {
        MinValue = fMinValue;
        MaxValue = fMaxValue;
      }
    }

    /// <summary>
    /// access for abstract methods to calculate scale values (only for the derived classes)
    /// </summary>
    public abstract string getScaleValue(float p_fScaleValue);
    /// <summary>
    /// access for abstract methods to calculate scale width (only for the derived classes)
    /// </summary>
    public abstract float getScaleWidth(int p_iPixel);
    /// <summary>
    /// access for abstract methods to calculate the offset (for the first scale label) (only for the derived classes)
    /// </summary>
    public abstract float getOffset(int p_iPixel);
    /// <summary>
    /// access for abstract methods to calculate the pixelvalue for the display (only for the derived classes)
    /// </summary>
    public abstract int transformValue(float p_fValue, bool p_bShift);
    /// <summary>
    /// placement of the axis into the diagram
    /// calculation of the necessary dimensions and scale resolution
    /// </summary>
    public int setPosition(int p_iStartX, int p_iStartY, int p_iLength, Graphics p_oGraphics) {
      a_iPixelLength = p_iLength;
      // Stretch must be recomputed first, because the scale helpers below depend on the new pixel
      // length.
      a_fStretch = (a_iPixelLength-1)/a_fDelta;
      int l_iMaxScaleLabelLength = 0;
      a_iAxisDimension = 0;

      // Density is reset before the label loop, so getScaleWidth uses the initial 50 pixels per
      // label. After the loop it is replaced by a value based on the label size.
      a_iScaleDensity = INIT_SCALE_DENSITY;
      int l_iLabelHeight = (int)GraphicsStringHelper.GetLabelSize(p_oGraphics," ",Font).Height;
      // calculation of label size
      float l_fIncreasing = (a_fMinValue<a_fMaxValue)?1:-1;
      float v = a_fMinValue + l_fIncreasing*getOffset(p_iLength);
      float l_fScaleWidth = getScaleWidth(p_iLength);
      // Measures every scale label so the widest one sets the spacing. If the scale width is zero
      // this loop never ends.
      while (l_fIncreasing*v <= l_fIncreasing*a_fMaxValue) {
        l_iMaxScaleLabelLength = (int)System.Math.Max(GraphicsStringHelper.GetLabelSize(p_oGraphics,getScaleValue(v),Font).Width,l_iMaxScaleLabelLength);
        v += l_fIncreasing*l_fScaleWidth;
      }
      // format options: scale description orientation, scale position and place for dimensioning of the diagramm
      if (a_enOrientation == AxisOrientation.HORIZONTAL) {
        // Horizontal labels are spaced at 1.5 times the widest label, and never less than 30
        // pixels.
        a_iScaleDensity = System.Math.Max((int)(1.5f*l_iMaxScaleLabelLength),30);
        a_iAxisDimension = a_iScaleLineLength+2*a_iAxisSpace+l_iLabelHeight;
        if (! a_osDescription.Equals(""))
          a_iAxisDimension = a_iAxisDimension + l_iLabelHeight + a_iAxisSpace;
        a_iLabelSize = l_iLabelHeight+a_iAxisSpace;
        if (a_enPosition == AxisPosition.LEFT) {
          a_iLeft = p_iStartX-a_iBorder;
          a_iTop  = p_iStartY-a_iAxisDimension;
          a_iWidth = p_iLength+2*a_iBorder;
          a_iHeight = a_iAxisDimension;
        } else if (a_enPosition == AxisPosition.RIGHT) {
          a_iLeft = p_iStartX-a_iBorder;
          a_iTop  = p_iStartY;
          a_iWidth = p_iLength+2*a_iBorder;
          a_iHeight = a_iAxisDimension;          
        }
      }
      else if (a_enOrientation == AxisOrientation.VERTICAL) {
        // Vertical labels are spaced at two label heights.
        a_iScaleDensity = l_iLabelHeight*2;
        a_iAxisDimension = a_iScaleLineLength+l_iMaxScaleLabelLength+2*a_iAxisSpace;
        if (! a_osDescription.Equals(""))
          a_iAxisDimension = a_iAxisDimension + l_iLabelHeight;
        a_iLabelSize = l_iMaxScaleLabelLength+a_iAxisSpace;
        
        if (a_enPosition == AxisPosition.LEFT) {
          a_iLeft = p_iStartX;
          a_iTop  = p_iStartY-a_iBorder;
          a_iWidth = a_iAxisDimension;
          a_iHeight = p_iLength+2*a_iBorder;
        }
        else if (a_enPosition == AxisPosition.RIGHT) {
          a_iLeft = p_iStartX-a_iAxisDimension;
          a_iTop  = p_iStartY-a_iBorder;
          a_iWidth = a_iAxisDimension;
          a_iHeight = p_iLength+2*a_iBorder;
        }
      }
      return a_iAxisDimension;
    }
    /// <summary>
    /// axis display
    /// </summary>
    internal void Paint(Graphics p_oGraphics) {
      // Pen and Brush for drawing
      Pen pen = new Pen(a_oColor,1);
      SolidBrush brush = new SolidBrush(a_oColor);
      int l_iLabelHeight = (int)GraphicsStringHelper.GetLabelSize(p_oGraphics," ",Font).Height;
        // paint the line and the description
        if (a_enOrientation == AxisOrientation.HORIZONTAL) {
          // Coordinates are local to the axis; DrawLine adds the axis left and top offsets.
          DrawLine(p_oGraphics, pen, a_iBorder, 0, a_iBorder+a_iPixelLength-1, 0);
          DrawStringCenter(p_oGraphics, brush, new Rectangle(a_iBorder, a_iHeight-a_iLabelSize-a_iScaleLineLength, a_iWidth-2*a_iBorder, l_iLabelHeight), a_osDescription, Font);
        } else if (a_enOrientation == AxisOrientation.VERTICAL) {
          if (a_enPosition == AxisPosition.RIGHT) {
            DrawLine(p_oGraphics, pen, 0, a_iBorder, 0, a_iPixelLength+a_iBorder-1);
            DrawStringLeft(p_oGraphics, brush, new Rectangle(a_iLabelSize+a_iScaleLineLength, a_iBorder, 1, a_iHeight-2*a_iBorder), GraphicsStringHelper.getVerticalString(a_osDescription), Font);
          } else if (a_enPosition == AxisPosition.LEFT) {
            DrawLine(p_oGraphics, pen, Width-1, a_iBorder, Width-1, a_iPixelLength+a_iBorder-1);
            DrawStringRight(p_oGraphics, brush, new Rectangle(Width-a_iLabelSize-a_iScaleLineLength, a_iBorder, 1, a_iHeight-2*a_iBorder), GraphicsStringHelper.getVerticalString(a_osDescription), Font);
          }
        }
        // paint the scale
        float l_fIncreasing = (a_fMinValue<a_fMaxValue)?1:-1;
        float l_fValue = a_fMinValue + l_fIncreasing*getOffset(a_iPixelLength);
        float l_fScaleWidth = getScaleWidth(a_iPixelLength);
        // Tick positions follow the same walk as in setPosition, so labels match the measured
        // widths.
        while (l_fIncreasing*l_fValue <= l_fIncreasing*a_fMaxValue) {
          // LEFT-positioned axes use a mirrored pixel position.
          int l_iPixel = transformValue(l_fValue,a_enPosition == AxisPosition.LEFT);
          string label = getScaleValue(l_fValue);
          if (a_enOrientation == AxisOrientation.HORIZONTAL) {
            DrawLine(p_oGraphics, pen, l_iPixel+a_iBorder, 0, l_iPixel+a_iBorder, a_iScaleLineLength);
            DrawStringCenter(p_oGraphics, brush, new Rectangle(l_iPixel+a_iBorder, a_iScaleLineLength+1, 1, l_iLabelHeight), label, Font);
          } else if (a_enOrientation == AxisOrientation.VERTICAL) {
            if (a_enPosition == AxisPosition.RIGHT) {
              // A right-side vertical axis counts pixels upward from the bottom border.
              DrawLine(p_oGraphics, pen, a_iScaleLineLength, a_iHeight-a_iBorder-l_iPixel, 0, a_iHeight-a_iBorder-l_iPixel);
              DrawStringLeft(p_oGraphics, brush, new Rectangle(a_iScaleLineLength+2, a_iHeight-a_iBorder-l_iPixel-l_iLabelHeight/2, 10, l_iLabelHeight), label, Font);
            } else if (a_enPosition == AxisPosition.LEFT) {
              DrawLine(p_oGraphics, pen, Width-1, l_iPixel+a_iBorder, Width-a_iScaleLineLength, l_iPixel+a_iBorder);
              DrawStringRight(p_oGraphics, brush, new Rectangle(0, l_iPixel+a_iBorder-l_iLabelHeight/2, Width-a_iScaleLineLength-2, l_iLabelHeight), label, Font);
            }
          }
          l_fValue += l_fIncreasing*l_fScaleWidth;
        }
        
        pen.Dispose();
        brush.Dispose();
      }
    #endregion
    #region METHODS (protected)
    /// <summary>
    /// access the inner routines for DrawLine
    /// </summary>
    protected void DrawLine(Graphics g,Pen p_oPen, int x1, int y1, int x2, int y2) {
      // Converts axis-local coordinates to coordinates on the graph surface.
      g.DrawLine(p_oPen, x1+a_iLeft, y1+a_iTop, x2+a_iLeft, y2+a_iTop);
    }
    /// <summary>
    /// access the inner routines for DrawStringCenter
    /// </summary>
    protected void DrawStringCenter(Graphics g, Brush p_oBrush, Rectangle p_oRectangle, string p_osText, Font p_oFont) {
      p_oRectangle.Offset(a_iLeft, a_iTop);
      GraphicsStringHelper.DrawStringCenter(g, p_oBrush,p_oRectangle,p_osText,p_oFont);
    }
    /// <summary>
    /// access the inner routines for DrawStringRight
    /// </summary>
    protected void DrawStringRight(Graphics g, Brush p_oBrush, Rectangle p_oRectangle, string p_osText, Font p_oFont) {
      p_oRectangle.Offset(a_iLeft, a_iTop);
      GraphicsStringHelper.DrawStringRight(g, p_oBrush,p_oRectangle,p_osText,p_oFont);
    }
    /// <summary>
    /// access the inner routines for DrawStringLeft
    /// </summary>
    protected void DrawStringLeft(Graphics g, Brush p_oBrush, Rectangle p_oRectangle, string p_osText, Font p_oFont) {
      p_oRectangle.Offset(a_iLeft, a_iTop);
      GraphicsStringHelper.DrawStringLeft(g, p_oBrush,p_oRectangle,p_osText,p_oFont);
    }
    // needed for zooming by pixel positions
    protected abstract float transformValueBack(int p_iPosition, bool p_bShift);
    #endregion
  }
}
