/*
 * Holds a color as a hue in degrees plus saturation and value in the 0 to 1 range, and converts it
 * to and from System.Drawing.Color. The float constructor and the property setters normalize their
 * inputs: hue wraps around, and the other two are clamped. The Color constructor derives all three
 * from RGB. Reading Color runs the sector-based HSV to RGB conversion and rounds each channel to
 * 0..255, so a round trip can shift a channel by rounding. TransformColor and GetColor use both
 * directions to turn a hue into a muted layer color.
 */
using System.Diagnostics;
using System;
using Color = System.Drawing.Color;

namespace OblaLio
{
    public struct ColorHsv
    {
        float hue, saturation, value;

        [Conditional("DEBUG")]
        void AssertValid()
        {
            Debug.Assert(-180d <= hue && hue <= 360d);
            Debug.Assert(0d <= saturation && saturation <= 1d);
            Debug.Assert(0d <= value && value <= 1d);
        }

        /// <summary>
        /// Wraps rather than clamps: subtracting floor(hue / 360) * 360 maps any angle into [0,
        /// 360), so -30 becomes 330 and 725 becomes 5.
        /// </summary>
        static float ClampHue(float hue)
        {
            hue -= (float)Math.Floor(hue / 360f) * 360f;

            return hue;
        }

        static float ClampSaturation(float saturation)
        {
            if (saturation < 0f)
                saturation = 0f;
            else if (saturation > 1f)
                saturation = 1f;

            return saturation;
        }

        static float ClampValue(float value)
        {
            if (value < 0f)
                value = 0f;
            else if (value > 1f)
                value = 1f;

            return value;
        }

        /// <summary>
        /// Only R, G and B are read, so the alpha of the source color is dropped.
        /// </summary>
        public static implicit operator ColorHsv(Color color)
        {
            return new ColorHsv(color);
        }

        /// <summary>
        /// Goes through the Color property, so the result is opaque and each channel is rounded to
        /// a whole byte.
        /// </summary>
        public static implicit operator Color(ColorHsv hsv)
        {
            return hsv.Color;
        }

        public ColorHsv(float hue, float saturation, float value)
        {
            this.hue = ClampHue(hue);
            this.saturation = ClampSaturation(saturation);
            this.value = ClampValue(value);
        }

        public ColorHsv(Color color)
        {
            float nr = color.R / 255f; //normalized red
            float ng = color.G / 255f; //normalized green
            float nb = color.B / 255f; //normalized blue

            float min = nr;
            float max = nr;

            if (ng < min)
                min = ng;
            else if (ng > max)
                max = ng;

            if (nb < min)
                min = nb;
            else if (nb > max)
                max = nb;

            this.value = max;

            if (max == 0f) //black
            {
                this.saturation = 0f;
                this.hue = 0f;
                return;
            }

            if (max == min) //grayscale
            {
                this.saturation = 0f;
                this.hue = 0f;
                return;
            }

            // Hue is the position within the dominant channel's sector: red gives -1..1, green
            // gives 1..3 and blue gives 3..5, and the result is multiplied by 60 degrees. For
            // (255, 0, 128), red is the max, so (0 - 0.502) / 1 gives -0.502; times 60 that is
            // about -30.1, and adding 360 yields about 329.9.
            float delta = max - min;
            this.saturation = delta / max;

            float hue =
                (nr == max) ? (ng - nb) / delta :
                (ng == max) ? 2f + ((nb - nr) / delta) :
                4f + ((nr - ng) / delta);

            hue *= 60f;
            if (hue < 0f)
                hue += 360f;

            this.hue = hue;
        }

        [Conditional("DEBUG")]
        static void AssertEqualRgb(Color colorA, Color colorB)
        {
            Debug.Assert(MathUtil.Clamp(colorA.R - colorB.R, -1, 1) == 0);
            Debug.Assert(MathUtil.Clamp(colorA.G - colorB.G, -1, 1) == 0);
            Debug.Assert(MathUtil.Clamp(colorA.B - colorB.B, -1, 1) == 0);
        }

        public Color Color
        {
            get
            {
                float r, g, b;
                ConvertToRgb(out r, out g, out b);
                return Color.FromArgb(
                    (int)Math.Round(r * 255f),
                    (int)Math.Round(g * 255f),
                    (int)Math.Round(b * 255f));
            }
        }

        void ConvertToRgb(out float red, out float green, out float blue)
        {
            if (this.saturation == 0f)
            {
                red = green = blue = this.value;
                return;
            }

            // The hue is split into a 60-degree sector and a fraction within it. In even sectors
            // the fraction is mirrored, so the middle channel rises with hue there and falls in
            // odd sectors. For hue 30 at full saturation and value, sector 0 has fraction 0.5,
            // which stays 0.5 after mirroring. That gives min 0 and mid 0.5, so red is 1, green
            // 0.5 and blue 0, which reads back as (255, 128, 0).
            float scaledHue = this.hue / 60f;
            int secColor = (int)Math.Floor(scaledHue);
            float secFract = scaledHue - secColor;

            if (secColor % 2 == 0)
                secFract = 1f - secFract;

            float min = this.value * (1 - this.saturation);
            float mid = this.value * (1 - this.saturation * secFract);

            // The default arm handles sector 0 as well as any sector value outside 1 to 5.
            switch (secColor)
            {
                default: red = this.value; green = mid; blue = min; break;
                case 1: red = mid; green = this.value; blue = min; break;
                case 2: red = min; green = this.value; blue = mid; break;
                case 3: red = min; green = mid; blue = this.value; break;
                case 4: red = mid; green = min; blue = this.value; break;
                case 5: red = this.value; green = min; blue = mid; break;
            }
        }

        public float Hue
        {
            get
            {
                return this.hue;
            }
            set
            {
                this.hue = ClampHue(value);
            }
        }

        public float Saturation
        {
            get
            {
                return this.saturation;
            }
            set
            {
                this.saturation = ClampSaturation(value);
            }
        }

        public float Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = ClampValue(value);
            }
        }

        /// <summary>
        /// Chromatic colors keep only their Color.GetHue angle and get fixed saturation 0.18 and
        /// value 0.685. Hue 120 lands in sector 2 with min and mid both 0.685 * 0.82, giving about
        /// (143, 175, 143).
        /// </summary>
        public static Color TransformColor(Color color)
        {
            // Gray has no usable hue, so it is moved 30 steps toward mid-gray instead: 100 becomes
            // 130, 200 becomes 170, and the extremes 0 and 255 land on 30 and 225.
            if (color.R == color.G && color.G == color.B)
            {
                //if the color is grayscale, this changes the transformation to keep the same saturation.
                //The 30 is a fixed eyeballed number, it will work fine regardless of value for most Grey,
                //but not for Black and White.
                if (color.R < 128)
                    return Color.FromArgb(color.R + 30, color.G + 30, color.G + 30);
                else
                    return Color.FromArgb(color.R - 30, color.G - 30, color.G - 30);
            }
            else
            {
                //General Transformation is the hue value of the Layer with 18% saturation and 68.5% Value.
                return new ColorHsv((float)color.GetHue(), 0.18f, 0.685f);
            }
        }

        /// <summary>
        /// The enum value is read as degrees at full saturation and value, then converted to RGB
        /// through the implicit operator. A pure hue always has a zero channel and a 255 channel,
        /// so TransformColor takes its chromatic branch.
        /// </summary>
        public static Color GetColor(LayerHue hue)
        {
            return TransformColor(new ColorHsv((float)hue, 1f, 1f));
        }
    }

    /// <summary>
    /// Members are hue angles in degrees, twelve 30-degree steps starting from Red at 0; the last
    /// member is an alias that shares Azure's value.
    /// </summary>
    public enum LayerHue
    {
        Red = 0,
        Orange = 30,
        Yellow = 60,
        Olive = 90,
        Green = 120,
        Teal = 150,
        Cyan = 180,
        Azure = 210,
        Blue = 240,
        Violet = 270,
        Magenta = 300,
        Rose = 330,
        // The workpiece preview's light blue: the azure hue.
        MelmedexLightBlue = Azure
    }
}
