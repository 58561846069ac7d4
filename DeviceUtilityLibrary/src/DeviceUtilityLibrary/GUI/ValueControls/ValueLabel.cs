/*
 * Draws a numeric value as text in a bordered box and converts between numbers and that text. The
 * Value and DoubleValue setters can first convert into the unit of an attached UnitLabel, then
 * format with Format and store the result in Text. The getters parse Text back and undo the
 * conversion. OnPaint draws the whole control through a PaintBuffer, which renders off-screen and
 * copies the result in one step.
 */
using System.Windows.Forms;
using System.Drawing;
using DeviceUtilityLibrary.GUI.UnitLabel;
using Dratalin.HMI;

namespace DeviceUtilityLibrary.GUI.ValueControls
{
  public class ValueLabel : System.Windows.Forms.Control
  {

    #region construction  

    public ValueLabel()
      : base()
    {
      base.Text = "0";
    }

    #endregion construction

    #region properties
    /// <summary>
    /// Optional unit label. Value will be displayed in unit if set.
    /// </summary>
    public System.Windows.Forms.Label UnitLabel
    {
      get { return a_oUnitLabel; }
      set { a_oUnitLabel = value; }
    }

    /// <summary>
    /// Optional description label
    /// </summary>
    public System.Windows.Forms.Label DescriptionLabel
    {
      get { return a_oDescriptionLabel; }
      set { a_oDescriptionLabel = value; }
    }

    /// <summary>
    /// value format
    /// </summary>
    public string Format
    {
      get { return a_osFormatString; }
      set { a_osFormatString = value; }
    }

    /// <summary>
    /// Text is the only place the value is kept, so the getter returns the rounded text. With
    /// Format "0.0", setting 12.34 stores "12.3" and reading gives 12.3; float.Parse throws if Text
    /// is not a number.
    /// </summary>
    public float Value
    {
      get
      {
        if (a_oUnitLabel != null && a_oUnitLabel is DeviceUtilityLibrary.GUI.UnitLabel.UnitLabel)
        {
          return ((DeviceUtilityLibrary.GUI.UnitLabel.UnitLabel)a_oUnitLabel).convertFromUnit(float.Parse(this.Text));
        }
        else
        {
          return float.Parse(this.Text);
        }

      }
      set
      {
        if (a_oUnitLabel != null && a_oUnitLabel is DeviceUtilityLibrary.GUI.UnitLabel.UnitLabel)
        {
          value = ((DeviceUtilityLibrary.GUI.UnitLabel.UnitLabel)a_oUnitLabel).convertToUnit(value);
        }
        Text = value.ToString(a_osFormatString);
        Refresh();
      }
    }

    /// <summary>
    /// With a UnitLabel attached, the text is parsed and converted as a float, so the result
    /// carries only float precision. Without one it is parsed as a double.
    /// </summary>
    public double DoubleValue
    {
      get
      {
        if (a_oUnitLabel != null && a_oUnitLabel is DeviceUtilityLibrary.GUI.UnitLabel.UnitLabel)
        {
          return ((DeviceUtilityLibrary.GUI.UnitLabel.UnitLabel)a_oUnitLabel).convertFromUnit(float.Parse(this.Text));
        }
        else
        {
          return double.Parse(this.Text);
        }
      }
      set
      {
        if (a_oUnitLabel != null && a_oUnitLabel is DeviceUtilityLibrary.GUI.UnitLabel.UnitLabel)
        {
          // The double is narrowed to float for the conversion, and the float result is widened
          // back before formatting.
          value = ((DeviceUtilityLibrary.GUI.UnitLabel.UnitLabel)a_oUnitLabel).convertToUnit((float)value);
        }
        Text = value.ToString(a_osFormatString);
        Refresh();
      }
    }

    public override string Text
    {
      get
      {
        return base.Text;
      }
      set
      {
        base.Text = value;
        Refresh();
      }
    }

    public ContentAlignment TextAlign
    {
      get { return a_oTextAlign; }
      set { a_oTextAlign = value; }
    }

    public int Border
    {
      get { return a_iBorder; }
      set { a_iBorder = value; }
    }
    #endregion properties

    #region methods
    /// <summary>
    /// OnPaint clears the whole buffer to BackColor itself, so skipping the separate background
    /// pass avoids painting twice.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs pevent)
    {
      // do nothing - to prevent flickering
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      PaintBuffer tempoPaintBuffer = new PaintBuffer(e, ClientRectangle);
      Graphics tempoGraphics = tempoPaintBuffer.Graphics;
      try
      {
        tempoGraphics.Clear(BackColor);
        Pen tempoPen = new Pen(ForeColor, 1.0F);
        // DrawRectangle covers width plus one pixels, so Width - 1 and Height - 1 keep the
        // one-pixel frame inside the control.
        tempoGraphics.DrawRectangle(tempoPen, 0, 0, Width - 1, Height - 1);
        tempoPen.Dispose();
        // The text area is inset by Border on every side: a 100 x 30 control with Border 5 gives
        // (5, 5, 90, 20).
        Rectangle tempoRect = new Rectangle(ClientRectangle.X + a_iBorder,
                                            ClientRectangle.Y + a_iBorder,
                                            ClientRectangle.Width - (2 * a_iBorder),
                                            ClientRectangle.Height - (2 * a_iBorder));
        SolidBrush tempoBrush = new SolidBrush(ForeColor);

        // Only TopCenter and TopRight are honoured; any other ContentAlignment, including the
        // middle and bottom ones, draws left-aligned.
        if (a_oTextAlign == ContentAlignment.TopCenter)
        {
          GraphicsStringHelper.DrawStringCenter(tempoGraphics, tempoBrush, tempoRect, Text, Font);
        }
        else if (a_oTextAlign == ContentAlignment.TopRight)
        {
          GraphicsStringHelper.DrawStringRight(tempoGraphics, tempoBrush, tempoRect, Text, Font);
        }
        else
        {
          GraphicsStringHelper.DrawStringLeft(tempoGraphics, tempoBrush, tempoRect, Text, Font);
        }
        tempoBrush.Dispose();
      }
      catch
      {
        // A drawing failure leaves a plain BackColor area, and the Flush below still runs so the
        // buffer reaches the screen.
        tempoGraphics.Clear(BackColor);
      }
      tempoPaintBuffer.Flush();
    }
    #endregion methods

    #region class internal members
    /// <summary>
    /// This field is typed as a plain Label. Conversion applies only when the object is a
    /// UnitLabel.UnitLabel; any other Label is stored but ignored by Value and DoubleValue.
    /// </summary>
    private Label a_oUnitLabel = null;
    private Label a_oDescriptionLabel = null;
    #endregion class internal members

    #region internal members
    protected string a_osFormatString = "0.0";
    protected ContentAlignment a_oTextAlign = ContentAlignment.TopLeft;
    protected int a_iBorder = 5;
    #endregion internal members

    #region code serialization
    /// <summary>
    /// Under the ShouldSerialize naming convention, the designer writes UnitLabel, and
    /// DescriptionLabel below, into generated code only when it is assigned.
    /// </summary>
    private bool ShouldSerializeUnitLabel()
    {
      return !(a_oUnitLabel == null);
    }

    private bool ShouldSerializeDescriptionLabel()
    {
      return !(a_oDescriptionLabel == null);
    }

    #endregion code serialization


  }
}
