using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// An open hem: the flange is folded back with a gap to the sheet.
    /// </summary>
    [Serializable]
    public class OpenHem : HemStyle
    {
        public OpenHem(double length, double gap)
        {
            Length = length;
            Gap = gap;
        }

        public double Length { get; set; }

        public double Gap { get; set; }
    }
}
