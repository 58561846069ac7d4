/*
 * Double-buffers drawing. The constructors give out the Graphics of an off-screen bitmap the size
 * of the drawing rectangle, and Flush copies that bitmap onto the target with its top-left corner
 * at the rectangle's X and Y. Drawing code therefore uses coordinates local to the bitmap, where
 * (0, 0) lands on the rectangle's corner. Flush disposes what it drew from, so each buffer serves
 * a single flush.
 */
namespace Dratalin.HMI
{
  using System.Drawing;
  using System.Windows.Forms;

  public class PaintBuffer
  {
    public PaintBuffer(PaintEventArgs e, Rectangle drawingRectangle)
    {
      m_targetGraphics = e.Graphics;
      m_drawingRectangle = drawingRectangle;
      // A zero or negative size gets no bitmap. Drawing then goes straight to the target, and
      // Flush does nothing because m_bitmap stays null.
      if ((m_drawingRectangle.Width > 0) && (m_drawingRectangle.Height > 0))
      {
        m_bitmap = new Bitmap(m_drawingRectangle.Width, m_drawingRectangle.Height);
        m_bufferedGraphics = Graphics.FromImage(m_bitmap);
      }
      else
      {
        m_bufferedGraphics = m_targetGraphics;
      }
    }

    public PaintBuffer(Graphics g, Rectangle drawingRectangle)
    {
      m_targetGraphics = g;
      m_drawingRectangle = drawingRectangle;
      if ((m_drawingRectangle.Width > 0) && (m_drawingRectangle.Height > 0))
      {
        m_bitmap = new Bitmap(m_drawingRectangle.Width, m_drawingRectangle.Height);
        m_bufferedGraphics = Graphics.FromImage(m_bitmap);
      }
      else
      {
        m_bufferedGraphics = m_targetGraphics;
      }
    }

    /// <summary>
    /// Uses the caller's bitmap without checking its size; use Flush(false) to keep that bitmap for
    /// reuse.
    /// </summary>
    public PaintBuffer(PaintEventArgs e, Rectangle drawingRectangle, Bitmap bitmap)
    {
      m_targetGraphics = e.Graphics;
      m_drawingRectangle = drawingRectangle;
      m_bitmap = bitmap;
      m_bufferedGraphics = Graphics.FromImage(m_bitmap);
    }

    public Graphics Graphics
    {
      get
      {
        return m_bufferedGraphics;
      }
      set
      {
        m_bufferedGraphics = value;
      }
    }

    public void Flush()
    {
      if ((m_bitmap != null) && (m_targetGraphics != null))
      {
        m_targetGraphics.DrawImage(m_bitmap, m_drawingRectangle.X, m_drawingRectangle.Y);
        // Disposal is skipped when the buffered Graphics is the target, which the Graphics setter
        // can arrange, because the target belongs to the caller.
        if (m_bufferedGraphics != m_targetGraphics)
        {
          m_bufferedGraphics.Dispose();
        }
        m_bitmap.Dispose();
      }
    }

    public void Flush(bool flushBitmap)
		{
      if ((m_bitmap != null) && (m_targetGraphics != null))
      {
        m_targetGraphics.DrawImage(m_bitmap, m_drawingRectangle.X, m_drawingRectangle.Y);
        if (m_bufferedGraphics != m_targetGraphics)
        {
          m_bufferedGraphics.Dispose();
        }
        if (flushBitmap)
        {
          m_bitmap.Dispose();
        }
      }
		}

    /// <summary>
    /// Draws onto a Graphics other than the one given at construction, then disposes as Flush()
    /// does.
    /// </summary>
    public void Flush(Graphics targetGraphics)
    {
      if ((m_bitmap != null) && (targetGraphics != null))
      {
        targetGraphics.DrawImage(m_bitmap, m_drawingRectangle.X, m_drawingRectangle.Y);
        if (m_bufferedGraphics != targetGraphics)
        {
          m_bufferedGraphics.Dispose();
        }
        m_bitmap.Dispose();
      }
    }

    public Bitmap Bitmap
    {
      get
      {
        return m_bitmap;
      }
    }

    private System.Drawing.Graphics m_bufferedGraphics = null;
    private System.Drawing.Graphics m_targetGraphics = null;
    private System.Drawing.Rectangle m_drawingRectangle;
    private Bitmap m_bitmap = null;
	}
}
