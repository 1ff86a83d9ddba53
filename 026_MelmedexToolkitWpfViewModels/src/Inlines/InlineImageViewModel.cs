/*
 * Stores the picture of an image inline as an untyped object, so whatever image representation a
 * view can bind to may be assigned; Text is inherited.
 */
using System.Runtime.CompilerServices;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

namespace Melmedex.Toolkit.Wpf.ViewModels.Inlines
{
    /// <summary>
    /// Class representing an image inline type.
    /// </summary>
    public class InlineImageViewModel : InlineBaseViewModel, IInlineImageViewModel
    {
        private object _image;

        /// <inheritdoc />
        public object Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }
    }
}
