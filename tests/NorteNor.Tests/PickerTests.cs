/*
 * Checks that text typed into the colour and dash style pickers is parsed into their Value, and
 * that text which can't be parsed leaves Value as it was and writes that value's name back into
 * Text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Com.Windows.Forms;
using Xunit;

namespace NorteNor.Tests
{
    public class PickerTests
    {
        [Fact]
        public void TextTypedInAPickerBecomesItsValueAndBadTextGivesTheValueBack()
        {
            ColorPicker color = new ColorPicker();
            color.Text = "Red";
            Assert.Equal(Color.Red, color.Value);

            DashStylePicker dash = new DashStylePicker();
            dash.Text = "Dot";
            Assert.Equal(DashStyle.Dot, dash.Value);
            dash.Text = "not a style";
            Assert.Equal(DashStyle.Dot, dash.Value);
            Assert.Equal("Dot", dash.Text);
        }
    }
}
