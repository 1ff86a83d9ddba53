using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A teardrop hem: the flange is folded back into a loop of the given height.
    /// </summary>
    [Serializable]
    public class TeardropHem : HemStyle
    {
        public TeardropHem(double length, double height)
        {
            Length = length;
            Height = height;
        }

        public double Length { get; set; }

        public double Height { get; set; }
    }
}
