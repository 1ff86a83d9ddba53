namespace ScriptEditor.Properties
{
    /// <summary>
    /// The script editor's images, kept with the program's images (its ImageResources.resx).
    /// </summary>
    internal class ImageResources
    {
        /// <summary>
        /// The image of a smart variable's smart tag: the program's Information image.
        /// </summary>
        internal static System.Drawing.Bitmap information
        {
            get { return (System.Drawing.Bitmap)OblaLio.Properties.ImageResources.ResourceManager.GetObject("Information"); }
        }
    }
}
