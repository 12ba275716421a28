/*
 * Sets up the shared picker base to edit a DashStyle value, starting at Solid. It supplies a
 * nested UITypeEditor that offers no drop-down or dialog and only draws the current style as a
 * horizontal line. The Value property hides the base's object value behind a cast, so it assumes
 * the base always holds a DashStyle.
 */
namespace Com.Windows.Forms
{
	/**
	 * A Dash Style Picker/PropertyGrid inline editor.
	 **/
	public class DashStylePicker : PickerBase
	{
		/// <summary>
		/// Create a new instance of DashStylePicker.
		/// </summary>
		public DashStylePicker() : base( typeof(System.Drawing.Drawing2D.DashStyle) )
		{
			Value = System.Drawing.Drawing2D.DashStyle.Solid;

			// The painting editor is paired with base settings that turn off typing and the frame
			// and give the drawn sample a width of 40.
			Editor = new DashStyleEditor();
			TextEditable = false;
			PaintValueFrame = false;
			PaintValueWidth = 40;
		}
		
		/// <summary>
		/// The edited value as a DashStyle.
		/// </summary>
		new public System.Drawing.Drawing2D.DashStyle Value
		{
			get
			{
				return (System.Drawing.Drawing2D.DashStyle)(base.Value);
			}
			set
			{
				base.Value = value;
			}
		}

		/// <summary>
		/// Paint a dashstyle.
		/// </summary>
		class DashStyleEditor : System.Drawing.Design.UITypeEditor
		{
			public DashStyleEditor() 
			{}

			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
			{
				return System.Drawing.Design.UITypeEditorEditStyle.None;
			}

			public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
			{
				return true;
			}
			public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
			{
				if (e.Value != null)
				{
					System.Drawing.Drawing2D.DashStyle DS = (System.Drawing.Drawing2D.DashStyle)e.Value;
					System.Drawing.Rectangle Bounds = e.Bounds;

					// Vertical midline of the cell: Y=10 and Height=17 give 10+17/2 = 18 with
					// integer division.
					int Y = Bounds.Y+(Bounds.Height/2);
					System.Drawing.Point P1 = new System.Drawing.Point(Bounds.Left,Y);
					System.Drawing.Point P2 = new System.Drawing.Point(Bounds.Right,Y);
			
					System.Drawing.Pen Pen = new System.Drawing.Pen(System.Drawing.SystemColors.WindowText);
					Pen.DashStyle = DS;
					Pen.Width = 2;

					System.Drawing.Brush Br = new System.Drawing.SolidBrush(System.Drawing.SystemColors.Window);

					try
					{
						System.Drawing.Drawing2D.GraphicsState State = e.Graphics.Save();

						// The cell is filled with the window colour first, so the dashes show
						// against a plain background.
						e.Graphics.FillRectangle(Br,Bounds);
						e.Graphics.DrawLine(Pen,P1,P2);

						e.Graphics.Restore(State);
					}
					finally
					{
						// The pen and brush are made on each paint and released here even if
						// drawing throws.
						Pen.Dispose();
						Br.Dispose();
					}
				}
			}
		}
	}
}
