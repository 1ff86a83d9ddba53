/*
 * Represents a color as a hue in degrees plus light and saturation in the range 0 to 1, bringing
 * each value into range on every constructor call and property set. Building from a Color takes
 * its GetHue, GetBrightness and GetSaturation values. Reading Color runs the HLS to RGB formula
 * through ConvertToRgb and GetRgbValue and rounds each channel to 0 to 255. Implicit operators let
 * the two types stand in for each other.
 */
using System;
using System.Diagnostics;
using System.Drawing;

namespace OblaLio
{
    public struct ColorHls
    {
        #region Private Fields

        /// <summary>
        /// Kept in the range 0 up to 360 by ClampHue.
        /// </summary>
        private float hue;
        private float light;
        private float saturation;

        #endregion

        #region Constructors

        public ColorHls(float hue, float light, float saturation)
        {
            this.hue = ClampHue(hue);
            this.light = ClampLight(light);
            this.saturation = ClampSaturation(saturation);
        }

        public ColorHls(Color color)
            : this(color.GetHue(), color.GetBrightness(), color.GetSaturation())
        {
        }

        #endregion

        #region Public Properties

        public Color Color
        {
            get
            {
                float r;
                float g;
                float b;
                ConvertToRgb(out r, out g, out b);
                // Each channel fraction is scaled to 0 to 255 and rounded. FromArgb with three
                // arguments gives an opaque color, so any alpha of the source Color is not carried
                // back.
                return Color.FromArgb((int)Math.Round(255 * r),
                    (int)Math.Round(255 * g),
                    (int)Math.Round(255 * b));
            }
        }

        public float Hue
        {
            get { return hue; }
            set { hue = ClampHue(value); }
        }

        public float Light
        {
            get { return light; }
            set { light = ClampLight(value); }
        }

        public float Saturation
        {
            get { return saturation; }
            set { saturation = ClampSaturation(value); }
        }

        #endregion

        #region Public Static Operators

        public static implicit operator ColorHls(Color color)
        {
            return new ColorHls(color);
        }

        public static implicit operator Color(ColorHls hls)
        {
            return hls.Color;
        }

        #endregion

        #region Private Methods

        [Conditional("DEBUG")]
        private void AssertValid()
        {
        }

        private static float ClampHue(float hue)
        {
            // Wraps rather than clamps: 370 becomes 370 - 1*360 = 10, and -30 becomes -30 -
            // (-1)*360 = 330.
            hue -= (float)Math.Floor(hue / 360f) * 360f;
            return hue;
        }

        private static float ClampLight(float value)
        {
            if (value < 0)
            {
                value = 0;
            }
            else if (value > 1)
            {
                value = 1;
            }
            return value;
        }

        private static float ClampSaturation(float saturation)
        {
            if (saturation < 0)
            {
                saturation = 0;
            }
            else if (saturation > 1)
            {
                saturation = 1;
            }
            return saturation;
        }

        private void ConvertToRgb(out float red, out float green, out float blue)
        {
            float hueFraction = hue / 360f;
            // upper is the largest channel value and lower the smallest; for light 0.25 and
            // saturation 1, upper is 0.25*2 = 0.5 and lower is 0.5 - 0.5 = 0.
            float upper = (light <= 0.5f) ? (light * (saturation + 1f)) : (light + saturation - (light * saturation));
            float lower = (light * 2f) - upper;
            // Red and blue sample the hue a third of a turn ahead of and behind green; GetRgbValue
            // wraps any offset that falls outside 0 to 1.
            red = GetRgbValue(lower, upper, hueFraction + 0.33333334f);
            green = GetRgbValue(lower, upper, hueFraction);
            blue = GetRgbValue(lower, upper, hueFraction - 0.33333334f);
        }

        [Conditional("DEBUG")]
        private static void AssertEqualRgb(Color colorA, Color colorB)
        {
        }

        private static float GetRgbValue(float m1, float m2, float h)
        {
            // One wrap is enough here because the hue fraction lies in 0 to 1 and the offsets are
            // at most a third.
            if (h < 0f)
            {
                h += 1f;
            }
            else if (h > 1f)
            {
                h -= 1f;
            }
            // Piecewise ramp over h: it rises from m1 to m2 in the first sixth, stays at m2 up to
            // one half, falls back to m1 by two thirds, then stays at m1, so h = 0.75 returns m1.
            if ((h * 6f) < 1f)
            {
                return m1 + ((m2 - m1) * h * 6f);
            }
            if ((h * 2f) < 1f)
            {
                return m2;
            }
            if ((h * 3f) < 2f)
            {
                return m1 + ((m2 - m1) * (0.6666667f - h) * 6f);
            }
            return m1;
        }

        #endregion
    }
}
