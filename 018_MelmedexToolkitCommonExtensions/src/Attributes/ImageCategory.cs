namespace Melmedex.Toolkit.Common.Extensions.Attributes
{
    /// <summary>
    /// The kind of use an image key is drawn for, given to a key through <see cref="ImageCategoryAttribute"/>.
    /// </summary>
    public enum ImageCategory
    {
        /// <summary>
        /// An icon of a toolbar or menu item (the category of a key that names none).
        /// </summary>
        ToolbarMenu,
    }
}
