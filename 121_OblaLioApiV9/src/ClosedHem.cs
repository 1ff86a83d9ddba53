using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A closed hem: the flange is folded flat onto the sheet. Length is checked against the sheet
    /// thickness when the style is set on a hem.
    /// </summary>
    [Serializable]
    public class ClosedHem : HemStyle
    {
        public ClosedHem(double length)
        {
            Length = length;
        }

        public double Length { get; set; }
    }
}
