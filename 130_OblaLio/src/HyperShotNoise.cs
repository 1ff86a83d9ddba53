using System;

namespace OblaLio
{
    /// <summary>
    /// The noise pattern of a HyperShot surface channel, written as the KeyShot one (the HyperShot surfaces
    /// write the same "lux_" blocks as the KeyShot surfaces).
    /// </summary>
    [Serializable]
    public class HyperShotNoise : KeyShotNoise
    {
        public new HyperShotNoise Clone()
        {
            return (HyperShotNoise)MemberwiseClone();
        }
    }
}
