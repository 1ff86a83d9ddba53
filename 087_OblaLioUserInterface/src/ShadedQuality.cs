/*
 * Exposes the shaded-rendering settings of a PrintOptions as an expandable grid row with two
 * children: edge overlay as a Yes/No value and resolution as text. The proxy reads and writes the
 * options' overlayEdges and shadedQuality fields directly, and raises DpiChanged when an accepted
 * resolution differs from the stored one. Change checks compare with the user setting for overlay
 * and with the GraphicsSceneContext value for resolution.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Same pattern as the margins converter: a fixed label, expandable children, and no typing
    /// into the parent row.
    /// </summary>
    public class ShadedQualityProxyConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(
            ITypeDescriptorContext context, Type type)
        {
            if (type == typeof(ShadedQualityProxy))
                return true;
            return base.CanConvertTo(context, type);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context, CultureInfo culture,
            object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ShadedQualityProxy)
            {
                return Resources.ShadedQuality;
            }

            return base.ConvertTo(context, culture,
                           value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return false;
            return base.CanConvertFrom(context, sourceType);
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, System.Attribute[] attributes)
        {
            return base.GetProperties(context, value, attributes);
        }
    }


    [TypeConverter(typeof(ShadedQualityProxyConverter))]
    public class ShadedQualityProxy
    {
        PrintOptions options;
        public event EventHandler DpiChanged;

        public ShadedQualityProxy(PrintOptions options)
        {
            this.options = options;
        }

        [PrintDescriptionEx(PrintAttributeByName.ShadedQualityOverlayEdges)]
        [PrintDisplayNameEx(PrintAttributeByName.ShadedQualityOverlayEdges)]
        public OverlayEdges OverlayEdges
        {
            get
            {
                if (!options.overlayEdges)
                    return OverlayEdges.No;

                return OverlayEdges.Yes;
            }
            set
            {
                // Any value other than Yes turns overlay off.
                options.overlayEdges = value == OverlayEdges.Yes;
            }
        }

        public bool ShouldSerializeOverlayEdges()
        {
            return options.overlayEdges != UserSettings.Default.OverlayVectorEdges;
        }

        [PrintDescriptionEx(PrintAttributeByName.ShadedResolution)]
        [PrintDisplayNameEx(PrintAttributeByName.ShadedResolution)]
        public string Dpi
        {
            get
            {
                int value = options.shadedQuality.Dpi;
                // Values of zero or below show as the localized automatic text.
                return (value > 0 ? value.ToString() : Resources.ShadedQualityAutomatic);
            }
            set
            {
                int temp = 0;
                // && binds tighter than ||, so empty text is accepted as zero, meaning automatic,
                // without parsing; other text must parse and pass ShadedQuality.IsValidQuality, or
                // it is ignored.
                if (value == "" || int.TryParse(value, out temp) && ShadedQuality.IsValidQuality(temp))
                {
                    // The event fires only on an actual change; entering the stored value again
                    // raises nothing.
                    if (options.shadedQuality.Dpi != temp)
                    {
                        options.shadedQuality.Dpi = temp;
                        DpiChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public bool ShouldSerializeDpi()
        {
            return options.shadedQuality.Dpi != GraphicsSceneContext.ShadedQuality.Dpi;
        }
    }
}
