/*
 * Font picker: casts the base value to Font and starts at the system default font.
 */
using System.Drawing;

namespace Com.Windows.Forms
{
  public class FontPicker : PickerBase
  {
    public FontPicker()
      : base(typeof(Font))
    {
      Value = SystemFonts.DefaultFont;
    }

    public new Font Value
    {
      get { return (Font)base.Value; }
      set { base.Value = value; }
    }
  }
}
