using System;
using System.ComponentModel;
using System.Globalization;

namespace OblaLio
{
    /// <summary>
    /// Shows a <see cref="BomColumnCategoryProxy"/> as its category's title, and reads a title (or
    /// a category name) back as the proxy of that category.
    /// </summary>
    public class BomColumnCategoryProxyConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text == null)
                return base.ConvertFrom(context, culture, value);

            foreach (BomColumnCategory category in BomColumnCategory.Categories.Values)
            {
                if (category.UserVisibleTitle == text || category.Name == text)
                    return category.CategoryProxy;
            }
            // A name that matches no registered category still gives a proxy; its Category is null.
            return new BomColumnCategoryProxy(text);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            BomColumnCategoryProxy proxy = value as BomColumnCategoryProxy;
            if (destinationType == typeof(string) && proxy != null)
                return proxy.UserVisibleTitle;
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
