/*
 * Paints a horizontal progress bar itself: background, a gradient fill whose width is Position's
 * share of the PositionMin to PositionMax range, a one-pixel border, then centred text. Each
 * setter stores its value and calls Invalidate, and OnPaint reads the fields and clamps the fill,
 * so the setters accept any value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Framework.Controls
{
  /// <summary>
  /// Progress bar filled from PositionMin to Position out of PositionMax, with its Text centred.
  /// </summary>
  public class XpProgressBar : Control
  {
    private Color _colorBackGround = Color.White;
    private Color _colorBarBorder = Color.FromArgb(170, 240, 170);
    private Color _colorBarCenter = Color.FromArgb(10, 150, 10);
    private Color _colorText = Color.Black;
    private int _position = 0;
    private int _positionMin = 0;
    private int _positionMax = 100;

    public XpProgressBar()
    {
      // All painting happens in OnPaint through a back buffer, and ResizeRedraw repaints on resize
      // so the fill width follows the control.
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
               | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
    }

    public Color ColorBackGround
    {
      get { return _colorBackGround; }
      set { _colorBackGround = value; Invalidate(); }
    }

    /// <summary>
    /// Colour of the top and bottom edges of the bar.
    /// </summary>
    public Color ColorBarBorder
    {
      get { return _colorBarBorder; }
      set { _colorBarBorder = value; Invalidate(); }
    }

    /// <summary>
    /// Colour of the middle of the bar.
    /// </summary>
    public Color ColorBarCenter
    {
      get { return _colorBarCenter; }
      set { _colorBarCenter = value; Invalidate(); }
    }

    public Color ColorText
    {
      get { return _colorText; }
      set { _colorText = value; Invalidate(); }
    }

    public int Position
    {
      get { return _position; }
      set { _position = value; Invalidate(); }
    }

    public int PositionMin
    {
      get { return _positionMin; }
      set { _positionMin = value; Invalidate(); }
    }

    public int PositionMax
    {
      get { return _positionMax; }
      set { _positionMax = value; Invalidate(); }
    }

    public override string Text
    {
      get { return base.Text; }
      set { base.Text = value; Invalidate(); }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      // A one-pixel margin is left for the border drawn afterwards.
      Rectangle inside = new Rectangle(1, 1, Width - 2, Height - 2);
      using (Brush background = new SolidBrush(_colorBackGround))
      {
        e.Graphics.FillRectangle(background, ClientRectangle);
      }

      int range = _positionMax - _positionMin;
      // Example: inside width 100, range 0 to 200 and Position 50 give 100*50/200 = 25 pixels; a
      // range of zero or less gives no fill rather than dividing by zero.
      int filled = range > 0 ? inside.Width * (Position - _positionMin) / range : 0;
      // Positions outside the range clamp to an empty or full bar.
      filled = System.Math.Max(0, System.Math.Min(inside.Width, filled));
      if (filled > 0 && inside.Height > 0)
      {
        Rectangle bar = new Rectangle(inside.X, inside.Y, filled, inside.Height);
        using (LinearGradientBrush brush = new LinearGradientBrush(bar, _colorBarBorder, _colorBarCenter, LinearGradientMode.Vertical))
        {
          // Border colour at top and bottom, centre colour peaking halfway down.
          brush.SetBlendTriangularShape(0.5f);
          e.Graphics.FillRectangle(brush, bar);
        }
      }

      using (Pen border = new Pen(_colorBarBorder))
      {
        // Minus one because the outline DrawRectangle draws is one pixel wider and taller than the
        // size it is given.
        e.Graphics.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
      }

      // Drawn last so the text stays over both the filled and the empty parts.
      TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, _colorText,
                            TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
    }
  }
}
