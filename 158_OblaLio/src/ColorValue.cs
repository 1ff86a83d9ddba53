/*
 * Packs a color into one 32-bit ARGB int, with alpha in the top byte and blue in the lowest, and
 * converts it to and from System.Drawing.Color and text. ColorValueConverter parses color names,
 * whole integers and comma lists. ToString writes the comma forms the converter accepts, so text
 * round-trips. The zero value doubles as Empty and maps to Color.Empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;

namespace OblaLio
{
	public class ColorValueEditor
	{
	}

	public class ColorValueConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (TypeHelper.IsString(sourceType))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (TypeHelper.IsString(destinationType) && value is ColorValue)
			{
				return ((ColorValue)value).ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				string text = (string)value;
				// Unknown names yield ARGB 0, so a nonzero value marks a recognised name.
				Color color = Color.FromName(text);
				if (color.ToArgb() != 0)
				{
					return ColorValue.FromColor(color);
				}

				// Note that this will parse things that look like colors, but are not
				long argb;
				if (long.TryParse(text, out argb))
				{
					// The cast keeps the low 32 bits, so "4294901760" (0xFFFF0000) becomes opaque
					// red.
					return new ColorValue((int)argb);
				}
				string[] parts = text.Split(new char[] { ',' });
				if (parts.Length == 3)
				{
					int r;
					int g;
					int b;
					// int.TryParse allows surrounding spaces, so the "R, G, B" text that ToString
					// writes parses back here as an opaque color.
					if (int.TryParse(parts[0], out r) && int.TryParse(parts[1], out g) && int.TryParse(parts[2], out b))
					{
						return new ColorValue(r, g, b);
					}
				}
				else
				{
					int a;
					int r;
					int g;
					int b;
					if (parts.Length == 4 && int.TryParse(parts[0], out a) && int.TryParse(parts[1], out r) && int.TryParse(parts[2], out g) && int.TryParse(parts[3], out b))
					{
						return new ColorValue(a, r, g, b);
					}
				}
				// Empty text passes every form above, because it names no color and splits into a
				// single part, so it ends up here as Empty. Any other text that none of the forms
				// parsed throws.
				if (string.IsNullOrEmpty(text))
				{
					return ColorValue.Empty;
				}
				throw new ArgumentException();
			}
			return base.ConvertFrom(context, culture, value);
		}
	}

	[Serializable]
	[Editor(typeof(ColorValueEditor), typeof(ColorValueEditor))]
	[TypeConverter(typeof(ColorValueConverter))]
	public struct ColorValue
	{
		/// <summary>
		/// Never assigned, so Empty is the default value, whose color is 0.
		/// </summary>
		private static ColorValue empty;

		private int color;

		public ColorValue(int color)
		{
			this.color = color;
		}

		public ColorValue(uint color) {
			this.color = (int)color;
		}

		public ColorValue(int r, int g, int b)
		{
			// -16777216 is 0xFF000000, so the result is opaque. Components are not masked, so each
			// must be in 0–255 or it spills into its neighbour; for example, (10, 20, 30) gives
			// 0xFF0A141E.
			this.color = -16777216 + ((r << 16) + (g << 8) + b);
		}

		public ColorValue(int a, int r, int g, int b)
		{
			this.color = (a << 24) + ((r << 16) + (g << 8) + b);
		}

		public ColorValue(float a, float r, float g, float b)
		{
			// Each channel is scaled by 255 and truncated, so inputs are expected in 0–1; for
			// example, 0.5 gives 127.
			this.color = (int)((uint)(a * 255f)) << 24;
			this.color += (int)((uint)(r * 255f)) << 16;
			this.color += (int)((uint)(g * 255f)) << 8;
			this.color += (int)((uint)(b * 255f));
		}

		public static ColorValue FromArgb(int color)
		{
			return new ColorValue(color);
		}
		public static ColorValue FromArgb(int a, int r, int g, int b)
		{
			return new ColorValue((a << 24) + (r << 16) + (g << 8) + b);
		}
		public static ColorValue FromColor(Color color)
		{
			return new ColorValue(color.ToArgb());
		}

		public static ColorValue FromColor(int alpha, Color color)
		{
			// 16777215 (0x00FFFFFF) keeps the RGB bits, and the low byte of alpha goes on top; for
			// example, alpha 300 becomes 44.
			return new ColorValue((color.ToArgb() & 16777215) | ((alpha & 255) << 24));
		}

		public static ColorValue FromColorValue(int alpha, ColorValue value)
		{
			return new ColorValue((value.color & 16777215) | ((alpha & 255) << 24));
		}

		public static implicit operator ColorValue(Color color)
		{
			return FromColor(color);
		}

		public static implicit operator Color(ColorValue value)
		{
			return value.Color;
		}

		/// <summary>
		/// Interpolates each channel linearly and truncates the result. s = 0 gives a, s = 1 gives
		/// b, and red going from 100 to 200 at s = 0.25 gives 125.
		/// </summary>
		public static ColorValue Mix(ColorValue a, ColorValue b, float s)
		{
			int valueA = a.A;
			int valueR = a.R;
			int valueG = a.G;
			int valueB = a.B;
			int valueA2 = b.A;
			int valueR2 = b.R;
			int valueG2 = b.G;
			int valueB2 = b.B;
			valueR = (int)((float)valueR + s * (float)(valueR2 - valueR));
			valueG = (int)((float)valueG + s * (float)(valueG2 - valueG));
			valueB = (int)((float)valueB + s * (float)(valueB2 - valueB));
			valueA = (int)((float)valueA + s * (float)(valueA2 - valueA));
			return new ColorValue(valueA, valueR, valueG, valueB);
		}

		public bool IsEmpty
		{
			get
			{
				return this.color == 0;
			}
		}

		public int A
		{
			get
			{
				// Masking on uint avoids sign extension. An alpha of 255 makes the int negative,
				// and shifting it as an int would give -1 instead of 255.
				return (int)(((uint)this.color & 4278190080u) >> 24);
			}
		}

		public int R
		{
			get
			{
				return (int)((uint)(this.color & 16711680)) >> 16;
			}
		}

		public int G
		{
			get
			{
				return (int)((uint)(this.color & 65280)) >> 8;
			}
		}

		public int B
		{
			get
			{
				return this.color & 255;
			}
		}

		public float Alpha
		{
			get
			{
				return (float)(((uint)this.color & 4278190080u) >> 24) / 255f;
			}
		}

		public float Red
		{
			get
			{
				return (float)((uint)(this.color & 16711680) >> 16) / 255f;
			}
		}

		public float Green
		{
			get
			{
				return (float)((uint)(this.color & 65280) >> 8) / 255f;
			}
		}

		public float Blue
		{
			get
			{
				return (float)((uint)(this.color & 255)) / 255f;
			}
		}

		public int Value
		{
			get
			{
				return this.color;
			}
		}

		public Color Color
		{
			get
			{
				// Maps 0 to Color.Empty rather than Color.FromArgb(0), matching IsEmpty and Empty.
				if (this.color == 0)
				{
					return Color.Empty;
				}
				return Color.FromArgb(this.color);
			}
		}

		public static ColorValue Empty
		{
			get
			{
				return ColorValue.empty;
			}
		}

		public static bool operator ==(ColorValue one, ColorValue other)
		{
			return one.color == other.color;
		}

		public static bool operator !=(ColorValue one, ColorValue other)
		{
			return one.color != other.color;
		}

		public override int GetHashCode()
		{
			return this.color.GetHashCode();
		}

		public override bool Equals(object o)
		{
			return o is ColorValue && this.color == ((ColorValue)o).color;
		}

		public override string ToString()
		{
			// Opaque colors print as "R, G, B" and all others as "A, R, G, B", the two comma forms
			// that ConvertFrom reads.
			if (this.A != 255)
			{
				return string.Format("{0}, {1}, {2}, {3}", new object[]
				{
					this.A,
					this.R,
					this.G,
					this.B
				});
			}
			return string.Format("{0}, {1}, {2}", this.R, this.G, this.B);
		}
	}
}
