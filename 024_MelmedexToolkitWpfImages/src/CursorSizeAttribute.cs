namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Used to specify the size of a cursor.
    /// </summary>
    public class CursorSizeAttribute : System.Attribute
    {
        /// <summary>
        /// Contructor for the <see cref="CursorSizeAttribute"/> class.
        /// </summary>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public CursorSizeAttribute(double width, double height)
        {
            // Size throws ArgumentException for a negative width or height. That error surfaces
            // only when the attribute is read through reflection, not when the code compiles.
            Size = new System.Windows.Size(width, height);
        }

        /// <summary>
        /// Size.
        /// </summary>
        public System.Windows.Size Size { get; }
    }
}
