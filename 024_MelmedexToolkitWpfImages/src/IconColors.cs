using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Images.Dynamic;

namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Provides access to dynamic icon colors via direct override of values in the <see cref="DynamicImages"/>
    /// resource dictionary.
    /// </summary>
    public static class IconColors
    {
        /// <summary>
        /// Identifies the <see cref="DependencyProperty"/> used to identify the <c>IconColors.PrimaryColor</c> attached property.
        /// </summary>
        public readonly static DependencyProperty PrimaryColorProperty = DependencyProperty.RegisterAttached("PrimaryColor", typeof(Brush), typeof(IconColors), new PropertyMetadata(null, PrimaryColorPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="DependencyProperty"/> used to identify the <c>IconColors.PrimaryShadowColor</c> attached property.
        /// </summary>
        public readonly static DependencyProperty PrimaryShadowColorProperty = DependencyProperty.RegisterAttached("PrimaryShadowColor", typeof(Brush), typeof(IconColors), new PropertyMetadata(null, PrimaryShadowColorPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="DependencyProperty"/> used to identify the <c>IconColors.AccentColor</c> attached property.
        /// </summary>
        public readonly static DependencyProperty AccentColorProperty = DependencyProperty.RegisterAttached("AccentColor", typeof(Brush), typeof(IconColors), new PropertyMetadata(null, AccentColorPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="DependencyProperty"/> used to identify the <c>IconColors.AccentShadowColor</c> attached property.
        /// </summary>
        public readonly static DependencyProperty AccentShadowColorProperty = DependencyProperty.RegisterAttached("AccentShadowColor", typeof(Brush), typeof(IconColors), new PropertyMetadata(null, AccentShadowColorPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="DependencyProperty"/> used to identify the <c>IconColors.SecondAccentColor</c> attached property.
        /// </summary>
        public readonly static DependencyProperty SecondAccentColorProperty = DependencyProperty.RegisterAttached("SecondAccentColor", typeof(Brush), typeof(IconColors), new PropertyMetadata(null, SecondAccentColorPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="DependencyProperty"/> used to identify the <c>IconColors.SecondAccentShadowColor</c> attached property.
        /// </summary>
        public readonly static DependencyProperty SecondAccentShadowColorProperty = DependencyProperty.RegisterAttached("SecondAccentShadowColor", typeof(Brush), typeof(IconColors), new PropertyMetadata(null, SecondAccentShadowColorPropertyChanged));

        /// <summary>
        /// Name used to identify the <see cref="DynamicImages"/> object attached to the <see cref="FrameworkElement"/> resources.
        /// </summary>
        private const string DynamicImagesName = "DynamicImagesName";

        /// <summary>
        /// Sets the value of the <see cref="PrimaryColorProperty"/> attached property, to the specified value, on the specified object.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> on which to set the attached property.</param>
        /// <param name="value"><see cref="Brush"/> to set the <see cref="DynamicImages"/> object for, 
        /// which is the resource that defines primary icon color.</param>
        public static void SetPrimaryColor(DependencyObject obj, Brush value)
        {
            // Setting a non-SolidColorBrush, or null, removes that channel's override instead of
            // storing it.
            obj.SetValue(PrimaryColorProperty, value);
        }

        /// <summary>
        /// Sets the value of the <see cref="PrimaryShadowColorProperty"/> attached property, to the specified value, on the specified object.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> on which to set the attached property.</param>
        /// <param name="value"><see cref="Brush"/> to set the <see cref="DynamicImages"/> object for, 
        /// which is the resource that defines primary shadow icon color.</param>
        public static void SetPrimaryShadowColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(PrimaryShadowColorProperty, value);
        }

        /// <summary>
        /// Sets the value of the <see cref="AccentColorProperty"/> attached property, to the specified value, on the specified object.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> on which to set the attached property.</param>
        /// <param name="value"><see cref="Brush"/> to set the <see cref="DynamicImages"/> object for, 
        /// which is the resource that defines accent icon color.</param>
        public static void SetAccentColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(AccentColorProperty, value);
        }

        /// <summary>
        /// Sets the value of the <see cref="AccentShadowColorProperty"/> attached property, to the specified value, on the specified object.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> on which to set the attached property.</param>
        /// <param name="value"><see cref="Brush"/> to set the <see cref="DynamicImages"/> object for, 
        /// which is the resource that defines accent shadow icon color.</param>
        public static void SetAccentShadowColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(AccentShadowColorProperty, value);
        }

        /// <summary>
        /// Sets the value of the <see cref="SecondAccentColorProperty"/> attached property, to the specified value, on the specified object.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> on which to set the attached property.</param>
        /// <param name="value"><see cref="Brush"/> to set the <see cref="DynamicImages"/> object for, 
        /// which is the resource that defines secondary accent icon color.</param>
        public static void SetSecondAccentColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(SecondAccentColorProperty, value);
        }

        /// <summary>
        /// Sets the value of the <see cref="SecondAccentShadowColorProperty"/> attached property, to the specified value, on the specified object.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> on which to set the attached property.</param>
        /// <param name="value"><see cref="Brush"/> to set the <see cref="DynamicImages"/> object for, 
        /// which is the resource that defines secondary accent shadow icon color.</param>
        public static void SetSecondAccentShadowColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(SecondAccentShadowColorProperty, value);
        }

        /// <summary>
        /// Each channel handler maps its property to one brush key, so the handlers differ only in
        /// that key.
        /// </summary>
        private static void PrimaryColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            SetKey(d, BrushKeys.IconPrimaryBrushKey, a.NewValue);
        }

        private static void PrimaryShadowColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            SetKey(d, BrushKeys.IconPrimaryShadowBrushKey, a.NewValue);
        }

        private static void AccentColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            SetKey(d, BrushKeys.IconAccentBrushKey, a.NewValue);
        }

        private static void AccentShadowColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            SetKey(d, BrushKeys.IconAccentShadowBrushKey, a.NewValue);
        }

        private static void SecondAccentColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            SetKey(d, BrushKeys.IconSecondAccentBrushKey, a.NewValue);
        }

        private static void SecondAccentShadowColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            SetKey(d, BrushKeys.IconSecondAccentShadowBrushKey, a.NewValue);
        }

        /// <summary>
        /// Sets the key-value pairing of the specified resource in the <see cref="DynamicImages"/> resource dictionary.
        /// </summary>
        /// <param name="d"><see cref="DependencyObject"/> to add the <see cref="DynamicImages"/> resource dictionary to.</param>
        /// <param name="key">Resource key to define.</param>
        /// <param name="value"><see cref="Brush"/> to set the <see cref="DynamicImages"/> object for, 
        /// which is the resource for the specified key.</param>
        private static void SetKey(DependencyObject d, object key, object value)
        {
            // Only FrameworkElement can hold the merged dictionary; other objects ignore the
            // value.
            if (d is FrameworkElement element)
            {
                // The DynamicImages dictionary is found by its Name, so repeated settings on one
                // element reuse a single merged dictionary.
                var existing = element.Resources.MergedDictionaries.FirstOrDefault(r =>
                    r is DynamicImages dynamicImages && dynamicImages.Name == DynamicImagesName);
                if (existing == null)
                {
                    // A new dictionary is created and merged on first use, and is removed again
                    // below once it holds no brush keys.
                    existing = new DynamicImages { Name = DynamicImagesName };
                    element.Resources.MergedDictionaries.Add(existing);
                }

                if (value is SolidColorBrush color)
                {
                    // A new brush is made from the color so the stored resource is separate from
                    // the brush passed in; only the color is carried over, not opacity or
                    // transform.
                    existing[key] = new SolidColorBrush(color.Color);
                }
                else if(existing.Contains(key))
                {
                    // Removing the key lets the brush fall back to the value resolved from outside
                    // this element.
                    existing.Remove(key);
                }

                // When no brush key remains the dictionary is removed, leaving the element's
                // merged dictionaries as they were before any override.
                if (!existing.Contains(BrushKeys.IconPrimaryBrushKey)
                    && !existing.Contains(BrushKeys.IconPrimaryShadowBrushKey)
                    && !existing.Contains(BrushKeys.IconAccentBrushKey)
                    && !existing.Contains(BrushKeys.IconAccentShadowBrushKey)
                    && !existing.Contains(BrushKeys.IconSecondAccentBrushKey)
                    && !existing.Contains(BrushKeys.IconSecondAccentShadowBrushKey))
                {
                    element.Resources.MergedDictionaries.Remove(existing);
                }
            }
        }
    }
}
