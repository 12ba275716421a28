// Replacement for the outside System.Windows.Forms.NotifyIconChart: draws two values (0 to 100)
// as two bars into a small icon and sets it on a NotifyIcon whenever a value changes.
using System.Drawing;

namespace System.Windows.Forms
{
    public class NotifyIconChart
    {
        public enum ChartTypeEnum
        {
            twoBars
        }

        private int _value1;
        private int _value2;

        public NotifyIcon NotifyIconObject { get; set; }

        public ChartTypeEnum ChartType { get; set; }

        public Color Color1 { get; set; }

        public Color Color2 { get; set; }

        public int Value1
        {
            get { return _value1; }
            set { _value1 = value; Draw(); }
        }

        public int Value2
        {
            get { return _value2; }
            set { _value2 = value; Draw(); }
        }

        private void Draw()
        {
            if (NotifyIconObject == null)
            {
                return;
            }

            using (Bitmap bitmap = new Bitmap(16, 16))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    DrawBar(graphics, Color1, _value1, 1);
                    DrawBar(graphics, Color2, _value2, 9);
                }

                NotifyIconObject.Icon = Icon.FromHandle(bitmap.GetHicon());
            }
        }

        private static void DrawBar(Graphics graphics, Color color, int value, int left)
        {
            int height = 16 * Math.Max(0, Math.Min(100, value)) / 100;
            using (Brush brush = new SolidBrush(color))
            {
                graphics.FillRectangle(brush, left, 16 - height, 6, height);
            }
        }
    }
}
