/*
 * Holds texture placement settings (scale, offset, wrap, angle and alpha) as readonly fields. They
 * are copied field by field from the internal texture style, or back into a new one.
 */
namespace OblaLio.Api.V23.Display
{
    [System.Serializable]
    public class TextureStyle
    {
        public readonly float OffsetU;
        public readonly float OffsetV;
        public readonly float Angle;
        public readonly float ScaleU = 1;
        public readonly float ScaleV = 1;
        public readonly bool WrapU = true;
        public readonly bool WrapV = true;
        public readonly float Alpha = 1;

        /// <summary>
        /// Parameters come in the order scale, offset, wrap, angle, alpha, which differs from the
        /// field declaration order; GetInternalStyle passes them to the internal constructor in
        /// this same order.
        /// </summary>
        public TextureStyle(float scaleU, float scaleV, float offsetU, float offsetV, bool wrapU, bool wrapV, float angle, float alpha)
        {
            this.ScaleU = scaleU;
            this.ScaleV = scaleV;
            this.OffsetU = offsetU;
            this.OffsetV = offsetV;
            this.WrapU = wrapU;
            this.WrapV = wrapV;
            this.Angle = angle;
            this.Alpha = alpha;
        }

        internal TextureStyle(OblaLio.Display.TextureStyle style)
        {
            this.ScaleU = style.ScaleU;
            this.ScaleV = style.ScaleV;
            this.OffsetU = style.OffsetU;
            this.OffsetV = style.OffsetV;
            this.WrapU = style.WrapU;
            this.WrapV = style.WrapV;
            this.Angle = style.Angle;
            this.Alpha = style.Alpha;
        }

        internal OblaLio.Display.TextureStyle GetInternalStyle()
        {
            return new OblaLio.Display.TextureStyle(
                this.ScaleU, this.ScaleV, this.OffsetU, this.OffsetV, this.WrapU, this.WrapV, this.Angle, this.Alpha);
        }
    }
}
