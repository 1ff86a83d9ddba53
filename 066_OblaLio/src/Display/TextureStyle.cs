using System;
using System.Runtime.Serialization;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.Display
{
    /// <summary>The TextureType enumeration specifies the different blending methods for surface textures.</summary>
    public enum TextureType
    {
        None = -1,
        Color = 0,
        Bump = 1,
        Reflection = 2,
    }

    /// <summary>The TextureStyle class sets is used to apply a texture map to a painted face.</summary>
    [Serializable]
    public class TextureStyle : ISerializable
    {
        /// <summary>The U-axis scale of the texture map. A value greater than 1.0 will cause the texture to appear bigger.</summary>
        public float ScaleU { get; internal set; }
        /// <summary>The V-axis scale of the texture map. A value greater than 1.0 will cause the texture to appear bigger.</summary>
        public float ScaleV { get; internal set; }
        /// <summary>The U-axis offset of the texture map. This is typically a value between 0.0 and 1.0.</summary>
        public float OffsetU { get; internal set; }
        /// <summary>The V-axis offset of the texture map. This is typically a value between 0.0 and 1.0.</summary>
        public float OffsetV { get; internal set; }
        /// <summary>Controls whether the texture map will wrap in the U direction.</summary>
        public bool WrapU { get; internal set; }
        /// <summary>Controls whether the texture map will wrap in the V direction.</summary>
        public bool WrapV { get; internal set; }
        /// <summary>The rotation angle of the texture map stored in degrees.</summary>
        public float Angle { get; internal set; }
        /// <summary>The transparency applied to the texture map. A value of 1.0 indicates the texture map is fully opaque, a value of 0.0 indicates the texture is not visible at all.</summary>
        public float Alpha { get; internal set; }

        internal TextureStyle()
        {
        }

        public TextureStyle(float scaleU, float scaleV, float offsetU, float offestV, bool wrapU, bool wrapV,
            float angle, float alpha)
        {
            ScaleU = scaleU;
            ScaleV = scaleV;
            OffsetU = offsetU;
            OffsetV = offestV;
            WrapU = wrapU;
            WrapV = wrapV;
            Angle = angle;
            Alpha = alpha;
        }

        #region Serialization

        internal void SetObjectData(OblaLio.Serialization.TextureStyle_v1 data)
        {
            ScaleU = data.scaleU;
            ScaleV = data.scaleV;
            OffsetU = data.offsetU;
            OffsetV = data.offsetV;
            WrapU = data.wrapU;
            WrapV = data.wrapV;
            Angle = data.angle;
            Alpha = data.alpha;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("scaleU", ScaleU);
            info.AddValue("scaleV", ScaleV);
            info.AddValue("offsetU", OffsetU);
            info.AddValue("offsetV", OffsetV);
            info.AddValue("wrapU", WrapU);
            info.AddValue("wrapV", WrapV);
            info.AddValue("angle", Angle);
            info.AddValue("alpha", Alpha);
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.TextureStyle_v1));
        }

        #endregion
    }

    internal class TextureStyleInternal
    {
        internal TextureAddress mapU;
        internal TextureAddress mapV;
        internal TexturedInfo texturedInfo;

        /// <summary>
        /// Turns the public texture settings into the values the device uses for sampling.
        /// </summary>
        internal TextureStyleInternal(TextureStyle style)
        {
            if (style == null)
                throw new ArgumentException("style == null");
            // Without wrapping, coordinates outside the texture use the border address mode
            // instead of repeating.
            mapU = style.WrapU ? TextureAddress.Wrap : TextureAddress.BorderOne;
            mapV = style.WrapV ? TextureAddress.Wrap : TextureAddress.BorderOne;
            // Scale is inverted, so a scale of 2 gives 0.5 and the texture looks twice as large; a
            // scale of zero divides by zero.
            texturedInfo = new TexturedInfo(new Vector2(1.0/style.ScaleU, 1f/style.ScaleV),
                new Vector2(style.OffsetU, style.OffsetV), GetRotationMtx(style.Angle), style.Alpha);
        }

        /// <summary>
        /// Returns the 2x2 rotation as (cos, sin, -sin, cos) for the negated angle in degrees, so
        /// the coordinates turn opposite to the requested angle; 90 gives about (0, -1, 1, 0).
        /// </summary>
        internal static Vector4 GetRotationMtx(float angle)
        {
            // Zero skips the trigonometry and returns the exact identity, avoiding small rounding
            // errors from cos and sin.
            if (angle != 0)
            {
                double theta = -angle/180.0*Math.PI;
                float c = (float)Math.Cos(theta);
                float s = (float)Math.Sin(theta);
                return new Vector4(c, s, -s, c);
            }

            return new Vector4(1, 0, 0, 1);
        }
    }
}
