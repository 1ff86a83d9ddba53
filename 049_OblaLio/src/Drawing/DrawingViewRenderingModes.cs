/*
 * Wraps a private enum in a struct so that a drawing view's rendering mode converts implicitly to
 * and from the nullable RenderingMode, with null standing for a view linked to its parent.
 * Incoming RenderingMode values are collapsed onto five named instances, and several shaded and
 * wireframe variants merge, so a round trip can change the value. Unmatched inputs become Unknown,
 * which maps back as Shaded. A nested TypeConverter, attached by attribute, parses and prints the
 * mode through the enum's own converter, wrapping and unwrapping the struct on each pass.
 */
using System;
using System.ComponentModel;
using System.Globalization;

#pragma warning disable 1591
namespace OblaLio.Drawing
{
    /// <summary> Describes #RenderingModes </summary>
	[TypeConverter(typeof(DrawingViewRenderingModesConverter))]
	public struct DrawingViewRenderingModes
	{

        /// <summary>
        /// This is the only state, and equality, hashing and ToString all use it. A
        /// default-constructed struct holds 0, which is Shaded.
        /// </summary>
        private DrawingViewRenderingModeEnum value;
		private DrawingViewRenderingModes(DrawingViewRenderingModeEnum value)
		{
			this.value = value;
		}
		public static implicit operator System.Nullable<RenderingMode>( DrawingViewRenderingModes mode)
		{
		    return mode.SystemRenderingMode;
		}

	    /// <summary>
	    /// LinkedToParent yields null. Unknown, or any other unlisted value, falls to the default
	    /// branch and yields Shaded, so an invalid instance still reads as a real mode.
	    /// </summary>
	    public System.Nullable<RenderingMode> SystemRenderingMode
		{
			get
			{
				switch (value)
				{
					case DrawingViewRenderingModeEnum.Shaded:
						return RenderingMode.Shaded;
					case DrawingViewRenderingModeEnum.WireframeNoSilhouette:
						return RenderingMode.WireframeWithoutSilhouettes;
					case DrawingViewRenderingModeEnum.HiddenLine:
						return RenderingMode.HiddenLineVisible;
					case DrawingViewRenderingModeEnum.HiddenLineRemoved:
						return RenderingMode.HiddenLineRemoved;
					case DrawingViewRenderingModeEnum.LinkedToParent:
						return null;
					default:
						return RenderingMode.Shaded;
				}
			}
		}

		public static readonly DrawingViewRenderingModes Shaded = new DrawingViewRenderingModes(DrawingViewRenderingModeEnum.Shaded);
		public static readonly DrawingViewRenderingModes WireframeNoSilhouette = new DrawingViewRenderingModes(DrawingViewRenderingModeEnum.WireframeNoSilhouette);
		public static readonly DrawingViewRenderingModes HiddenLine = new DrawingViewRenderingModes(DrawingViewRenderingModeEnum.HiddenLine);
		public static readonly DrawingViewRenderingModes HiddenLineRemoved = new DrawingViewRenderingModes(DrawingViewRenderingModeEnum.HiddenLineRemoved);
		public static readonly DrawingViewRenderingModes LinkedToParent = new DrawingViewRenderingModes(DrawingViewRenderingModeEnum.LinkedToParent);

		/// <summary>
		/// False for Unknown and for any integer outside the five named members, which can only
		/// arise through a cast. This lets callers detect failed conversions that
		/// SystemRenderingMode would hide by reporting Shaded.
		/// </summary>
		public bool IsValid
		{
			get
			{
				switch (this.value)
				{
					case DrawingViewRenderingModeEnum.Unknown:
				        return false;
					case DrawingViewRenderingModeEnum.Shaded:
						return true;
					case DrawingViewRenderingModeEnum.WireframeNoSilhouette:
					case DrawingViewRenderingModeEnum.HiddenLine:
					case DrawingViewRenderingModeEnum.HiddenLineRemoved:
					case DrawingViewRenderingModeEnum.LinkedToParent:
						return true;
				}
				return false;
			}
		}

		public static implicit operator DrawingViewRenderingModes(RenderingMode mode)
		{
		    var retVal = new DrawingViewRenderingModes();
		    switch (mode)
		    {
		        case RenderingMode.Shaded:
		        // Lossy: ShadedWithDisplayBorders converts here and comes back from
		        // SystemRenderingMode as plain Shaded. The wireframe variants below likewise
		        // return as WireframeWithoutSilhouettes.
		        case RenderingMode.ShadedWithDisplayBorders:
		            retVal = DrawingViewRenderingModes.Shaded;
		            break;
                case RenderingMode.WireframeWithoutSilhouettes:
		        case RenderingMode.WireframeWithVisibleSilhouettes:
		        case RenderingMode.WireframeWithDisplayBorders:
		            retVal = DrawingViewRenderingModes.WireframeNoSilhouette;
		            break;
		        case RenderingMode.HiddenLineVisible:
		            retVal = DrawingViewRenderingModes.HiddenLine;
		            break;
		        case RenderingMode.HiddenLineRemoved:
		            retVal = DrawingViewRenderingModes.HiddenLineRemoved;
		            break;
		        // Any RenderingMode not listed becomes Unknown rather than keeping the Shaded that
		        // retVal started with.
		        default:
		            retVal = new DrawingViewRenderingModes(DrawingViewRenderingModeEnum.Unknown);
		            break;
		    }
            return retVal;
		}

		public static implicit operator DrawingViewRenderingModes(RenderingMode? mode)
		{
			// Null is the inverse of LinkedToParent in SystemRenderingMode. The explicit cast on
			// mode.Value selects the non-nullable operator above, not this one again.
			if (mode == null) return DrawingViewRenderingModes.LinkedToParent;
			return (DrawingViewRenderingModes) mode.Value;
		}

		public bool Equals(DrawingViewRenderingModes other)
		{
			return this.value == other.value;
		}

		public override bool Equals(object obj)
		{
			return obj is DrawingViewRenderingModes && this.Equals((DrawingViewRenderingModes) obj);
		}

		public override int GetHashCode()
		{
			return this.value.GetHashCode();
		}

		public static bool operator ==(DrawingViewRenderingModes first, DrawingViewRenderingModes second)
		{
			return first.value == second.value;
		}
		public static bool operator !=(DrawingViewRenderingModes first, DrawingViewRenderingModes second)
		{
			return !(first == second);
		}

		public override string ToString()
		{
			return this.value.ToString();
		}

		private enum DrawingViewRenderingModeEnum
		{
		    Shaded = 0,
		    WireframeNoSilhouette = 1,
		    HiddenLine = 4,
		    HiddenLineRemoved = 5,
		    LinkedToParent = 6,
			Unknown = 999980001
		}
		private class DrawingViewRenderingModesConverter : StringConverter
		{
			/// <summary>
			/// Cached enum converter, fetched from TypeDescriptor on first use; every override
			/// below delegates to it.
			/// </summary>
			private TypeConverter converter;
			private TypeConverter Converter
			{
				get
				{
					if (this.converter == null)
					{
						this.converter = TypeDescriptor.GetConverter(typeof (DrawingViewRenderingModeEnum));
					}
					return this.converter;
				}
			}

			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return this.Converter.CanConvertFrom(context, sourceType);
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				return this.Converter.CanConvertTo(context, destinationType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				object retVal = this.Converter.ConvertFrom(context, culture, value);
				// The enum converter returns the private enum type, so it is wrapped here and
				// callers receive the struct that carries the attribute. Other results pass
				// through unchanged.
				if (retVal != null && retVal is DrawingViewRenderingModeEnum)
				{
				    retVal = new DrawingViewRenderingModes((DrawingViewRenderingModeEnum) retVal);
				}

                return retVal;
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
			    // Null is handed to the base StringConverter instead of the enum converter.
			    if (value is null)
			    {
				    return base.ConvertTo(context, culture, value, destinationType);
			    }
			    
                // Unwrap to the enum so the enum converter prints member names such as HiddenLine.
                // A value that is already of the enum type falls through to the last line.
                if (value is DrawingViewRenderingModes)
			    {
                    DrawingViewRenderingModes o = (DrawingViewRenderingModes)value;
				    DrawingViewRenderingModeEnum drawingModeEnum = o.value;
				    return this.Converter.ConvertTo(context, culture, drawingModeEnum, destinationType);
				}

                return this.Converter.ConvertTo(context, culture, value, destinationType);
			}

		}
	}
}
