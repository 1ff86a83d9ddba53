/*
 * Holds a color as hue, saturation and value and converts implicitly to and from
 * System.Drawing.Color. Constructors and setters pass each component through clamp helpers: hue
 * wraps into [0,360), while saturation and value are limited to [0,1]. Converting from RGB uses
 * the largest and smallest channel, and converting back splits hue into six 60-degree sectors.
 * TransformColor and GetColor build on these conversions to produce muted display colors.
 */
using System;
using System.Diagnostics;

namespace OblaLio
{
    public struct ColorHsv
    {
        // Implicit conversions
        public static implicit operator ColorHsv(System.Drawing.Color color)
        {
            return new ColorHsv(color);
        }
        public static implicit operator System.Drawing.Color(ColorHsv hsv)
        {
            return hsv.Color;
        }

        // Constructors
        public ColorHsv(float hue, float saturation, float value)
        {
            this.hue = ClampHue(hue);
            this.saturation = ClampSaturation(saturation);
            this.value = ClampValue(value);
        }

        // r,g,b values are from 0 to 1
        // h = [0,360], s = [0,1], v = [0,1]
        public ColorHsv(System.Drawing.Color color)
        {
            float r = color.R / 255f;
            float g = color.G / 255f;
            float b = color.B / 255f;

            float min = r;
            float max = r;

            // The else-if is enough because min and max both start at r, so one channel can never
            // be both below min and above max.
            if (g < min)
                min = g;
            else if (g > max)
                max = g;

            if (b < min)
                min = b;
            else if (b > max)
                max = b;

            value = max;
            // Pure black would make delta / max divide by zero, so it returns early with zero hue
            // and saturation.
            if (max == 0)
            {
                saturation = 0;
                hue = 0;
                return;
            }

            if (max == min)
            {
                // gray
                saturation = 0;
                hue = 0;
                return;
            }

            float delta = max - min;
            saturation = delta / max;
            float h;
            // For example, r=1, g=0.5, b=0 gives delta=1 and h=0.5, which becomes 30 degrees after
            // the multiply by 60.
            if (r == max)
                h = (g - b) / delta; // between yellow & magenta
            else if (g == max)
                h = 2 + (b - r) / delta; // between cyan & yellow
            else
                h = 4 + (r - g) / delta; // between magenta & cyan

            h *= 60;
            // When red is the maximum and blue exceeds green, h is negative. For example, r=1,
            // g=0, b=0.5 gives -30, which wraps to 330.
            if (h < 0)
                h += 360;

            hue = h;
        }

        [Conditional("DEBUG")]
        private static void AssertEqualRgb(System.Drawing.Color colorA, System.Drawing.Color colorB)
        {
            Debug.Assert(colorA.R == colorB.R);
            Debug.Assert(colorA.G == colorB.G);
            Debug.Assert(colorA.B == colorB.B);
        }

        public System.Drawing.Color Color
        {
            get
            {
                ConvertToRgb(out var red, out var green, out var blue);

                // Math.Round uses round-half-to-even by default. The three-argument FromArgb
                // always returns an opaque color.
                int r = (int)Math.Round(255f * red);
                
                int g = (int)Math.Round(255f * green);
                int b = (int)Math.Round(255f * blue);

                return System.Drawing.Color.FromArgb(r,g,b);
            }
        }

        private void ConvertToRgb(out float red, out float green, out float blue)
        {
            if (saturation == 0)
            {
                red = green = blue = value;
                return;
            }

            // Because hue is in [0,360), h lies in [0,6) and i names the sector. Flipping f in
            // even sectors makes b the rising channel there and the falling one in odd sectors.
            // For example, hue 30 with s=v=1 gives i=0, f=0.5, a=0, b=0.5, and so RGB (1, 0.5, 0).
            float h = hue / 60;
            int i = (int)Math.Floor(h);
            float f = h - i;
            if (i % 2 == 0)
                f = 1 - f;
            float a = value * (1 - saturation);
            float b = value * (1 - saturation * f);

            switch (i)
            {
                case 0:
                // Any i outside 0 to 5 is treated as sector 0. This includes 6, which occurs when
                // a hue just below zero wraps to exactly 360 in float arithmetic.
                default:
                    red = value;
                    green = b;
                    blue = a;
                    break;
                case 1:
                    red = b;
                    green = value;
                    blue = a;
                    break;
                case 2:
                    red = a;
                    green = value;
                    blue = b;
                    break;
                case 3:
                    red = a;
                    green = b;
                    blue = value;
                    break;
                case 4:
                    red = b;
                    green = a;
                    blue = value;
                    break;
                case 5:
                    red = value;
                    green = a;
                    blue = b;
                    break;
            }
        }

        public float Hue
        {
            get { return hue; }
            set { hue = ClampHue(value); }
        }

        public float Saturation
        {
            get { return saturation; }
            set { saturation = ClampSaturation(value); }
        }

        public float Value
        {
            get { return value; }
            set { this.value = ClampValue(value); }
        }

        // Private methods
        [Conditional("DEBUG")]
        private void AssertValid()
        {
        }

        // Private static methods
        private static float ClampHue(float hue)
        {
            // This wraps the hue instead of clamping it, so 370 becomes 10 and -30 becomes 330.
            hue = hue - ((float)Math.Floor(hue / 360f) * 360f);
            return hue;
        }

        private static float ClampSaturation(float saturation)
        {
            if (saturation < 0)
                saturation = 0;
            else if (1 < saturation)
                saturation = 1;
            return saturation;
        }

        private static float ClampValue(float value)
        {
            if (value < 0)
                value = 0;
            else if (1 < value)
                value = 1;
            return value;
        }

        public static System.Drawing.Color TransformColor(System.Drawing.Color color)
        {
            // Grays move 30 toward the middle, so 100 becomes 130 and 200 becomes 170. The split
            // at 128 keeps every result within 0 to 255.
            if (color.R == color.G && color.G == color.B)
            {
                if (color.R < 128)
                    return System.Drawing.Color.FromArgb(color.R + 30, color.G + 30, color.G + 30);
                else
                    return System.Drawing.Color.FromArgb(color.R - 30, color.G - 30, color.G - 30);
            }
            // Non-gray colors keep their System.Drawing hue in degrees but take a fixed low
            // saturation and mid value. The result converts back through the implicit operator.
            return new ColorHsv((float)color.GetHue(), 0.18f, 0.685f);
        }

        public static System.Drawing.Color GetColor(LayerHue hue)
        {
            // A full-saturation, full-value color is never gray, so TransformColor always takes
            // its HSV branch here.
            return TransformColor(new ColorHsv((float)hue, 1, 1));
        }

        // Private fields
        private float hue;
        /// <summary>
        /// Like hue, these fields are written only through the clamp helpers, so a default instance
        /// is black with zero hue.
        /// </summary>
        private float saturation;
        private float value;
    }
}
