using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace IxdaNo.Views
{
    /// <summary>
    ///  Extension that allows for specifying an actual value for use at runtime while specifying a special design-time value for use in the Xaml designer.
    /// </summary>
    public class ValueExtension : MarkupExtension
    {
        public ValueExtension()
        {
            //  default constructor for use in Xaml
        }

        public ValueExtension(object value)
        {
            Value = value;
        }


        /// <summary>
        ///  Run-time value.  If this is specified, it will be used unless we're in design mode and a DesignValue is specified.
        ///  In that case, it will return DesignValue.
        /// </summary>
        [ConstructorArgument("value")]
        public object Value { get; set; } = DependencyProperty.UnsetValue;


        /// <summary>
        ///  Design-time value.  If this is specified and we're in design mode, it will return DesignValue.
        /// </summary>
        public object DesignValue { get; set; } = DependencyProperty.UnsetValue;


        /// <summary>
        ///  Returns the appropriate value based on design time vs run-time.
        /// </summary>
        /// <returns>Value or DesignValue, whichever is appropriate.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var pvt = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));

            var dp = pvt.TargetProperty as DependencyProperty;
            var target = pvt.TargetObject as DependencyObject;

            // Returning the extension itself lets WPF evaluate it again once it lands on a real
            // DependencyObject, as inside a template.
            if (target == null || dp == null)
            {
                // not a dependency property, so return the extension itself
                return this;
            }
            else
            {
                // DesignValue wins only when the designer is active and it was actually set; at
                // run time Value is used even if it was never set.
                object valueToReturn = DesignerProperties.GetIsInDesignMode(target) && DesignValue != DependencyProperty.UnsetValue ? DesignValue : Value;

                // Null and UnsetValue are handled before the type test because IsInstanceOfType
                // rejects null and converters are not asked.
                if (valueToReturn == DependencyProperty.UnsetValue || valueToReturn == null)
                {
                    // value can't be converted, so return here
                    return valueToReturn;
                }
                else if (valueToReturn is MarkupExtension)
                {
                    // the requested value is a markup extension, so return its provided value
                    return ((MarkupExtension)valueToReturn).ProvideValue(serviceProvider);
                }
                else if (dp.PropertyType.IsInstanceOfType(valueToReturn))
                {
                    // the value is present and the correct type, so return it
                    return valueToReturn;
                }
                else
                {
                    // "last chance" type conversion - try to go with what the property expects, such as converting string to a Color
                    return TypeDescriptor.GetConverter(dp.PropertyType).ConvertFrom(valueToReturn);
                }
            }
        }
    }
}
