/*
 * Builds a live reviewer control from an option view model. When the bound value implements
 * IOptionReviewerViewModel, Convert creates a new MelmedexReviewer, gives it a StackPanel items
 * panel whose orientation follows the view model, and wires each setting as a one-way binding
 * whose source is that same view-model object. Enum, size, margin, border and brush settings pass
 * through converter instances held in fields, while ids, names, flags and the options list pass
 * unconverted. The control reads its settings through bindings rather than copied values, and
 * conversion back is refused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Controls;
using Melmedex.Toolkit.Wpf.Controls.Converters;
using Melmedex.Toolkit.Wpf.Views.Templates;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    public class OptionReviewerConverter : IValueConverter
    {
        /// <summary>
        /// Created once per converter instance and reused by every Convert call. Several of them
        /// serve more than one binding, such as the user treatment, margin, border and size
        /// converters, which each handle three variants.
        /// </summary>
        private readonly SolidColorBrushConverter _solidColorBrushConverter = new SolidColorBrushConverter();
        private readonly OptionHorizontalAlignmentConverter _horizontalAlignmentConverter = new OptionHorizontalAlignmentConverter();
        private readonly OptionVerticalAlignmentConverter _verticalAlignmentConverter = new OptionVerticalAlignmentConverter();
        private readonly OptionLayoutOrientationConverter _orientationConverter = new OptionLayoutOrientationConverter();
        private readonly OptionReviewingModeConverter _reviewingModeConverter = new OptionReviewingModeConverter();
        private readonly OptionUserTreatmentConverter _userTreatmentConverter = new OptionUserTreatmentConverter();
        private readonly OptionUserImageMarginConverter _userImageMarginConverter = new OptionUserImageMarginConverter();
        private readonly OptionUserImageBorderConverter _userImageBorderConverter = new OptionUserImageBorderConverter();
        private readonly OptionImageSizeConverter _imageSizeConverter = new OptionImageSizeConverter();
        private readonly OptionImageConverter _imageConverter = new OptionImageConverter();

        /// <summary>
        /// Builds and returns a new control on each call with a matching value, so each binding
        /// target that uses this converter gets its own reviewer instance rather than a shared one.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The pattern match both filters out null and non-reviewer values and gives a typed
            // reference whose property names feed the bindings below.
            if (value is IOptionReviewerViewModel optionViewModel)
            {
                // The flag is set in the initializer, so it is already in place before any of the
                // bindings below are attached.
                var control = new MelmedexReviewer() { UpdateImageSizes = false };

                // An ItemsPanelTemplate can only be built from a factory, and a binding set on the
                // factory is applied to each StackPanel the template creates. Because the binding
                // has an explicit Source, every created panel follows this view model's
                // Orientation.
                var stackPanelFactory = new FrameworkElementFactory(typeof(StackPanel));

                var orientationBinding = new Binding(nameof(IOptionReviewerViewModel.Orientation))
                {
                    Source = optionViewModel,
                    Converter = _orientationConverter,
                    Mode = BindingMode.OneWay
                };

                stackPanelFactory.SetBinding(StackPanel.OrientationProperty, orientationBinding);
                control.ItemsPanel = new ItemsPanelTemplate(stackPanelFactory);
                // Each entry of Options, bound as ItemsSource further down, is rendered with the
                // shared template for IOptionBaseViewModel.
                control.ItemTemplate = DataTemplates.IOptionBaseViewModel;

                // No converter is set here, so the raw UserId value goes to the target property
                // and only WPF's default value conversion applies.
                var userIdBinding = new Binding(nameof(IOptionReviewerViewModel.UserId))
                {
                    Source = optionViewModel,
                    Mode = BindingMode.OneWay
                };

                // Despite the variable name, this binding carries the view model's
                // HorizontalAlignment through the alignment converter and is later attached to
                // FrameworkElement.HorizontalAlignmentProperty.
                var fontSizeBinding = new Binding(nameof(IOptionReviewerViewModel.HorizontalAlignment))
                {
                    Source = optionViewModel,
                    Converter = _horizontalAlignmentConverter,
                    Mode = BindingMode.OneWay
                };

                var verticalAlignmentBinding = new Binding(nameof(IOptionReviewerViewModel.VerticalAlignment))
                {
                    Source = optionViewModel,
                    Converter = _verticalAlignmentConverter,
                    Mode = BindingMode.OneWay
                };

                var reviewingModeBinding = new Binding(nameof(IOptionReviewerViewModel.ReviewingMode))
                {
                    Source = optionViewModel,
                    Converter = _reviewingModeConverter,
                    Mode = BindingMode.OneWay
                };

                // The main, flyout and flyout-button treatments all go through the same converter
                // instance and end up on three separate target properties.
                var userTreatmentBinding = new Binding(nameof(IOptionReviewerViewModel.UserTreatment))
                {
                    Source = optionViewModel,
                    Converter = _userTreatmentConverter,
                    Mode = BindingMode.OneWay
                };

                var flyoutUserTreatmentBinding = new Binding(nameof(IOptionReviewerViewModel.FlyoutUserTreatment))
                {
                    Source = optionViewModel,
                    Converter = _userTreatmentConverter,
                    Mode = BindingMode.OneWay
                };

                var flyoutButtonUserTreatmentBinding = new Binding(nameof(IOptionReviewerViewModel.FlyoutButtonUserTreatment))
                {
                    Source = optionViewModel,
                    Converter = _userTreatmentConverter,
                    Mode = BindingMode.OneWay
                };

                // The three separation settings become margins through one shared converter, for
                // the main image, the flyout and the flyout button respectively.
                var userImageMarginBinding = new Binding(nameof(IOptionReviewerViewModel.UserImageSeparation))
                {
                    Source = optionViewModel,
                    Converter = _userImageMarginConverter,
                    Mode = BindingMode.OneWay
                };

                var userFlyoutImageMarginBinding = new Binding(nameof(IOptionReviewerViewModel.FlyoutUserImageSeparation))
                {
                    Source = optionViewModel,
                    Converter = _userImageMarginConverter,
                    Mode = BindingMode.OneWay
                };

                var userFlyoutButtonImageMarginBinding = new Binding(nameof(IOptionReviewerViewModel.FlyoutButtonUserImageSeparation))
                {
                    Source = optionViewModel,
                    Converter = _userImageMarginConverter,
                    Mode = BindingMode.OneWay
                };

                // The same border converter handles the main, flyout and flyout-button image
                // borders.
                var userImageBorderBinding = new Binding(nameof(IOptionReviewerViewModel.UserImageBorder))
                {
                    Source = optionViewModel,
                    Converter = _userImageBorderConverter,
                    Mode = BindingMode.OneWay
                };

                var flyoutImageBorderBinding = new Binding(nameof(IOptionReviewerViewModel.FlyoutUserImageBorder))
                {
                    Source = optionViewModel,
                    Converter = _userImageBorderConverter,
                    Mode = BindingMode.OneWay
                };

                var flyoutButtonImageBorderBinding = new Binding(nameof(IOptionReviewerViewModel.FlyoutButtonUserImageBorder))
                {
                    Source = optionViewModel,
                    Converter = _userImageBorderConverter,
                    Mode = BindingMode.OneWay
                };

                var userImageBinding = new Binding(nameof(IOptionReviewerViewModel.Image))
                {
                    Source = optionViewModel,
                    Converter = _imageConverter,
                    Mode = BindingMode.OneWay
                };

                // UseImage, DisplayName, Email and Initials are passed through without conversion.
                var useImageBinding = new Binding(nameof(IOptionReviewerViewModel.UseImage))
                {
                    Source = optionViewModel,
                    Mode = BindingMode.OneWay
                };

                var displayNameBinding = new Binding(nameof(IOptionReviewerViewModel.DisplayName))
                {
                    Source = optionViewModel,
                    Mode = BindingMode.OneWay
                };

                var emailBinding = new Binding(nameof(IOptionReviewerViewModel.Email))
                {
                    Source = optionViewModel,
                    Mode = BindingMode.OneWay
                };

                var initialsBinding = new Binding(nameof(IOptionReviewerViewModel.Initials))
                {
                    Source = optionViewModel,
                    Mode = BindingMode.OneWay
                };

                // Both initials colors pass through the solid-color brush converter before
                // reaching the brush-typed properties.
                var initialsBackgroundBinding = new Binding(nameof(IOptionReviewerViewModel.InitialsBackground))
                {
                    Source = optionViewModel,
                    Converter = _solidColorBrushConverter,
                    Mode = BindingMode.OneWay
                };

                var initialsForegroundBinding = new Binding(nameof(IOptionReviewerViewModel.InitialsForeground))
                {
                    Source = optionViewModel,
                    Converter = _solidColorBrushConverter,
                    Mode = BindingMode.OneWay
                };

                // InitialsSize uses the size converter without a parameter, while the three
                // image-or-initials sizes below pass true. Whatever that flag changes lives inside
                // the converter, so the two groups may yield different results for equal inputs.
                var initialsSizeBinding = new Binding(nameof(IOptionReviewerViewModel.InitialsSize))
                {
                    Source = optionViewModel,
                    Converter = _imageSizeConverter,
                    Mode = BindingMode.OneWay
                };

                var imageOrInitialsSizeBinding = new Binding(nameof(IOptionReviewerViewModel.ImageOrInitialsSize))
                {
                    Source = optionViewModel,
                    Converter = _imageSizeConverter,
                    ConverterParameter = true,
                    Mode = BindingMode.OneWay
                };

                var flyoutImageOrInitialsSizeBinding = new Binding(nameof(IOptionReviewerViewModel.FlyoutImageOrInitialsSize))
                {
                    Source = optionViewModel,
                    Converter = _imageSizeConverter,
                    ConverterParameter = true,
                    Mode = BindingMode.OneWay
                };

                var flyoutButtonImageOrInitialsSizeBinding = new Binding(nameof(IOptionReviewerViewModel.FlyoutButtonImageOrInitialsSize))
                {
                    Source = optionViewModel,
                    Converter = _imageSizeConverter,
                    ConverterParameter = true,
                    Mode = BindingMode.OneWay
                };
                // Options is bound unconverted and later becomes the items source, so the list the
                // view model exposes is the one the control displays.
                var optionsBinding = new Binding(nameof(IOptionReviewerViewModel.Options))
                {
                    Source = optionViewModel,
                    Mode = BindingMode.OneWay
                };

                // All bindings are attached only after every one of them is built. Properties
                // declared on MelmedexUser and those declared on MelmedexReviewer are both set on
                // the single reviewer control.
                control.SetBinding(MelmedexUser.UserIdProperty, userIdBinding);
                control.SetBinding(FrameworkElement.HorizontalAlignmentProperty, fontSizeBinding);
                control.SetBinding(FrameworkElement.VerticalAlignmentProperty, verticalAlignmentBinding);
                control.SetBinding(MelmedexReviewer.ReviewingModeProperty, reviewingModeBinding);
                control.SetBinding(MelmedexUser.UserTreatmentProperty, userTreatmentBinding);
                control.SetBinding(MelmedexReviewer.FlyoutUserTreatmentProperty, flyoutUserTreatmentBinding);
                control.SetBinding(MelmedexReviewer.FlyoutButtonUserTreatmentProperty, flyoutButtonUserTreatmentBinding);
                control.SetBinding(MelmedexUser.UserImageMarginProperty, userImageMarginBinding);
                control.SetBinding(MelmedexReviewer.FlyoutImageMarginProperty, userFlyoutImageMarginBinding);
                control.SetBinding(MelmedexReviewer.FlyoutButtonImageMarginProperty, userFlyoutButtonImageMarginBinding);
                control.SetBinding(MelmedexUser.UserImageBorderProperty, userImageBorderBinding);
                control.SetBinding(MelmedexReviewer.FlyoutImageBorderProperty, flyoutImageBorderBinding);
                control.SetBinding(MelmedexReviewer.FlyoutButtonImageBorderProperty, flyoutButtonImageBorderBinding);
                control.SetBinding(MelmedexUser.ImageProperty, userImageBinding);
                control.SetBinding(MelmedexUser.UseImageProperty, useImageBinding);
                control.SetBinding(MelmedexUser.DisplayNameProperty, displayNameBinding);
                control.SetBinding(MelmedexUser.EmailProperty, emailBinding);
                control.SetBinding(MelmedexUser.InitialsProperty, initialsBinding);
                control.SetBinding(MelmedexUser.InitialsBackgroundProperty, initialsBackgroundBinding);
                control.SetBinding(MelmedexUser.InitialsForegroundProperty, initialsForegroundBinding);
                control.SetBinding(MelmedexUser.InitialsSizeProperty, initialsSizeBinding);
                control.SetBinding(MelmedexReviewer.ImageOrInitialsSizeProperty, imageOrInitialsSizeBinding);
                control.SetBinding(MelmedexReviewer.FlyoutImageOrInitialsSizeProperty, flyoutImageOrInitialsSizeBinding);
                control.SetBinding(MelmedexReviewer.FlyoutButtonImageOrInitialsSizeProperty, flyoutButtonImageOrInitialsSizeBinding);
                // Binding ItemsSource replaces any items the control would otherwise hold, with
                // each item drawn by the item template set earlier.
                control.SetBinding(ItemsControl.ItemsSourceProperty, optionsBinding);

                // The caller receives a fully wired element, and nothing else keeps a reference to
                // it.
                return control;
            }

            // For null or any value that does not implement IOptionReviewerViewModel this returns
            // null, so the binding target shows no control.
            return default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The control cannot be turned back into a view model, so any two-way use of this
            // converter throws as soon as WPF tries to write back.
            throw new NotSupportedException();
        }
    }
}
