/*
 * Turns an image option into a displayable MelmedexImage for data binding. An existing
 * MelmedexImage passes through unchanged, and an OptionImageViewModel yields a new image whose
 * properties are one-way bindings to that view model, so later changes to the view model update
 * the image. Source comes from ImageSource, ResourceKey and Stretch come from ImageKey and
 * ImageStretch through helper converters, and MaxWidth and MaxHeight each come from
 * ImageSizeConstraint plus ImageSize. Any other input gives null, and converting back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionImageViewModel"/> into a <see cref="MelmedexImage"/>.
    /// </summary>
    public class OptionImageConverter : IValueConverter
    {
        #region Fields

        /// <summary>
        /// Each converter instance is created once per OptionImageConverter and shared by every
        /// image it builds.
        /// </summary>
        private readonly OptionImageKeyConverter _imageKeyConverter = new OptionImageKeyConverter();
        private readonly OptionStretchConverter _stretchConverter = new OptionStretchConverter();
        private readonly OptionImageMaxWidthConverter _imageMaxWidthConverter = new OptionImageMaxWidthConverter();
        private readonly OptionImageMaxHeightConverter _imageMaxHeightConverter = new OptionImageMaxHeightConverter();

        #endregion 
        
        /// <summary>
        /// Converts a <see cref="OptionImageViewModel"/> into an <see cref="MelmedexImage"/>.
        /// </summary>
        /// <param name="value">The view model.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The image.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // An already-built image is returned as it is, so it is never wrapped in a second
            // image.
            if (value is MelmedexImage image)
            {
                return image;
            }
            else if (value is OptionImageViewModel imageViewModel)
            {
                var result = new MelmedexImage();

                // Every binding sets Source to the view model, so the image does not depend on its
                // own DataContext.
                var sourceBinding = new Binding(
                    nameof(OptionImageViewModel.ImageSource))
                {
                    Source = imageViewModel,
                    Mode = BindingMode.OneWay
                };

                var resourceKeyBinding = new Binding(
                    nameof(OptionImageViewModel.ImageKey))
                {
                    Source = imageViewModel,
                    Converter = _imageKeyConverter,
                    Mode = BindingMode.OneWay
                };

                var stretchBinding = new Binding(
                    nameof(OptionImageViewModel.ImageStretch))
                {
                    Source = imageViewModel,
                    Converter = _stretchConverter,
                    Mode = BindingMode.OneWay
                };

                // The max-size converters read values[0] as the constraint and values[1] as the
                // size, so the two child bindings must be added in that order.
                var maxWidthBindings = new MultiBinding
                {
                    Converter = _imageMaxWidthConverter,
                    Mode = BindingMode.OneWay
                };

                maxWidthBindings.Bindings.Add(new Binding(nameof(OptionImageViewModel.ImageSizeConstraint))
                {
                    Source = imageViewModel,
                    Mode = BindingMode.OneWay
                });

                // For example, with constraint FixedWidth and a size other than None, MaxWidth
                // becomes the size's number while MaxHeight stays PositiveInfinity, leaving height
                // unlimited.
                maxWidthBindings.Bindings.Add(new Binding(nameof(OptionImageViewModel.ImageSize))
                {
                    Source = imageViewModel,
                    Mode = BindingMode.OneWay
                });

                var maxHeightBindings = new MultiBinding
                {
                    Converter = _imageMaxHeightConverter,
                    Mode = BindingMode.OneWay
                };

                maxHeightBindings.Bindings.Add(new Binding(nameof(OptionImageViewModel.ImageSizeConstraint))
                {
                    Source = imageViewModel,
                    Mode = BindingMode.OneWay
                });

                maxHeightBindings.Bindings.Add(new Binding(nameof(OptionImageViewModel.ImageSize))
                {
                    Source = imageViewModel,
                    Mode = BindingMode.OneWay
                });

                // The bindings are attached only after both multi-bindings hold their two
                // children.
                result.SetBinding(MelmedexImage.SourceProperty, sourceBinding);
                result.SetBinding(MelmedexImage.ResourceKeyProperty, resourceKeyBinding);
                result.SetBinding(MelmedexImage.StretchProperty, stretchBinding);
                result.SetBinding(FrameworkElement.MaxWidthProperty, maxWidthBindings);
                result.SetBinding(FrameworkElement.MaxHeightProperty, maxHeightBindings);

                return result;
            }

            // Null input and any type other than the two handled above fall through to null.
            return null;
        }

        /// <summary>
        /// This method is not implemented.
        /// </summary>
        /// <param name="value">N/A.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>N/A.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any binding that uses this converter must be one-way, because ConvertBack throws.
            throw new NotImplementedException();
        }
    }
}
