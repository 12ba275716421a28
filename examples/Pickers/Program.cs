/*
 * Stacks three picker controls on one form and runs that form as the application's main window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Com.Windows.Forms;

namespace Pickers
{
    /// <summary>
    /// A form with the three picker controls.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form();
            form.Text = "Pickers";
            form.ClientSize = new Size(280, 110);

            Control[] pickers = { new ColorPicker(), new FontPicker(), new DashStylePicker() };
            for (int i = 0; i < pickers.Length; i++)
            {
                // Rows step by 30 pixels for 28-pixel-high pickers, so they sit at y = 15, 45 and
                // 75 with 2 pixels between them.
                pickers[i].SetBounds(20, 15 + i * 30, 240, 28);
                form.Controls.Add(pickers[i]);
            }

            Application.Run(form);
        }
    }
}
