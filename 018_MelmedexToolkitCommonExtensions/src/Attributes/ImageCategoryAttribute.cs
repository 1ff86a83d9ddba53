namespace Melmedex.Toolkit.Common.Extensions.Attributes
{
    using System;

    /// <summary>
    /// ImageCategoryAttribute.
    /// </summary>
    public class ImageCategoryAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ImageCategoryAttribute"/> class.
        /// </summary>
        /// <param name="imageCategory">Image category.</param>
        public ImageCategoryAttribute(ImageCategory imageCategory)
        {
            // The category is stored unchanged for reading through reflection.
            this.ImageCategory = imageCategory;
        }

        /// <summary>
        /// Gets the image category.
        /// </summary>
        public ImageCategory ImageCategory { get; }
    }
}
