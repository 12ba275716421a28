namespace Com.Windows.Forms
{
    /**
	 * A Color Picker/PropertyGrid inline editor.
     **/
    public class ColorPicker : PickerBase
    {
        /// <summary>
        /// Create a new instance of ColorPicker.
        /// </summary>
        public ColorPicker()
            : base(typeof(System.Drawing.Color))
        {
            // Set at once so the getter always finds a boxed Color; its cast throws if the base
            // value holds any other type.
            Value = System.Drawing.Color.White;
        }

        /// <summary>
        /// The edited value as a Color.
        /// </summary>
        new public System.Drawing.Color Value
        {
            get
            {
                return (System.Drawing.Color)base.Value;
            }
            set
            {
				base.Value = value;
            }
        }
    
    } // class ColorPicker

} // namespace Com.Windows.Forms
