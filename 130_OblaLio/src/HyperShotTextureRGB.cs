using System;

namespace OblaLio
{
    /// <summary>
    /// The colour texture of a HyperShot surface, written as the KeyShot one (the HyperShot surfaces write the
    /// same "lux_" blocks as the KeyShot surfaces).
    /// </summary>
    [Serializable]
    public class HyperShotTextureRGB : KeyShotTextureRGB
    {
        public new HyperShotTextureRGB Clone()
        {
            return (HyperShotTextureRGB)MemberwiseClone();
        }
    }
}
