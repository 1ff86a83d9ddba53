using System;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A rolled hem: the edge is rolled around the given inner radius (stored on the hem as a
    /// diameter of twice the radius).
    /// </summary>
    [Serializable]
    public class RolledHem : HemStyle
    {
        public RolledHem(double innerRadius)
        {
            InnerRadius = innerRadius;
        }

        public double InnerRadius { get; private set; }
    }
}
