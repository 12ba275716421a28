using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Com.Windows.Forms
{
    /**
     * Base of the PropertyGrid inline editors: shows one value of a given type painted by its
     * editor and as text through its TypeConverter, and opens the editor from a button.
     **/
    public class PickerBase : UserControl, IWindowsFormsEditorService, IServiceProvider
    {
        private readonly TypeConverter _converter;
        private readonly TextBox _textBox = new TextBox();
        private readonly Button _button = new Button();
        private UITypeEditor _editor;
        private object _value;
        private Form _dropDown;
        private bool _paintValueFrame = true;
        private int _paintValueWidth = 20;

        /// <summary>
        /// Create a picker for values of the given type, edited by the type's own editor.
        /// </summary>
        public PickerBase(Type type)
        {
            _converter = TypeDescriptor.GetConverter(type);
            _editor = (UITypeEditor)TypeDescriptor.GetEditor(type, typeof(UITypeEditor));

            BackColor = SystemColors.Window;
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(200, 22);

            _textBox.BorderStyle = BorderStyle.None;
            _textBox.KeyDown += delegate (object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Enter) CommitText(); };
            _textBox.Leave += delegate { CommitText(); };
            _button.BackColor = SystemColors.Control;
            _button.Click += delegate { EditValue(); };
            Controls.Add(_textBox);
            Controls.Add(_button);
            LayoutParts();
        }

        /// <summary>
        /// The edited value.
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                _value = value;
                _textBox.Text = _converter.ConvertToString(value);
                Invalidate();
            }
        }

        /// <summary>
        /// The editor that paints the value and opens its drop-down or dialog.
        /// </summary>
        public UITypeEditor Editor
        {
            get { return _editor; }
            set { _editor = value; LayoutParts(); }
        }

        /// <summary>
        /// Whether the value can be typed in as text.
        /// </summary>
        public bool TextEditable
        {
            get { return !_textBox.ReadOnly; }
            set { _textBox.ReadOnly = !value; }
        }

        /// <summary>
        /// Whether a frame is drawn around the painted value.
        /// </summary>
        public bool PaintValueFrame
        {
            get { return _paintValueFrame; }
            set { _paintValueFrame = value; Invalidate(); }
        }

        /// <summary>
        /// Width of the box in which the editor paints the value.
        /// </summary>
        public int PaintValueWidth
        {
            get { return _paintValueWidth; }
            set { _paintValueWidth = value; LayoutParts(); }
        }

        /// <summary>
        /// The value as text; setting it converts the text into the value.
        /// </summary>
        public override string Text
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value; CommitText(); }
        }

        private bool PaintsValue
        {
            get { return _editor != null && _editor.GetPaintValueSupported(); }
        }

        private void CommitText()
        {
            try
            {
                Value = _converter.ConvertFromString(_textBox.Text);
            }
            catch (Exception)
            {
                // Text that does not convert gives the value's text back.
                Value = _value;
            }
        }

        private void EditValue()
        {
            Value = _editor.EditValue(this, _value);
        }

        private void LayoutParts()
        {
            int height = ClientSize.Height;
            int left = PaintsValue ? _paintValueWidth + 6 : 2;
            bool hasButton = _editor != null && _editor.GetEditStyle() != UITypeEditorEditStyle.None;
            int buttonWidth = hasButton ? height : 0;

            _button.Visible = hasButton;
            _button.Text = hasButton && _editor.GetEditStyle() == UITypeEditorEditStyle.DropDown ? "v" : "...";
            _button.SetBounds(ClientSize.Width - buttonWidth, 0, buttonWidth, height);
            _textBox.SetBounds(left, (height - _textBox.Height) / 2, Math.Max(0, ClientSize.Width - left - buttonWidth - 2), _textBox.Height);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutParts();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (PaintsValue)
            {
                Rectangle box = new Rectangle(2, 2, _paintValueWidth, ClientSize.Height - 5);
                _editor.PaintValue(_value, e.Graphics, box);
                if (_paintValueFrame)
                {
                    e.Graphics.DrawRectangle(SystemPens.WindowFrame, box);
                }
            }
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
        }

        void IWindowsFormsEditorService.DropDownControl(Control control)
        {
            _dropDown = new Form();
            _dropDown.FormBorderStyle = FormBorderStyle.None;
            _dropDown.ShowInTaskbar = false;
            _dropDown.StartPosition = FormStartPosition.Manual;
            _dropDown.Location = PointToScreen(new Point(0, Height));
            _dropDown.ClientSize = control.Size;
            _dropDown.Deactivate += delegate { _dropDown.Close(); };
            control.Dock = DockStyle.Fill;
            _dropDown.Controls.Add(control);
            _dropDown.ShowDialog(this);
            _dropDown.Controls.Remove(control);
            _dropDown.Dispose();
            _dropDown = null;
        }

        void IWindowsFormsEditorService.CloseDropDown()
        {
            if (_dropDown != null)
            {
                _dropDown.Close();
            }
        }

        DialogResult IWindowsFormsEditorService.ShowDialog(Form dialog)
        {
            return dialog.ShowDialog(this);
        }
    }
}
