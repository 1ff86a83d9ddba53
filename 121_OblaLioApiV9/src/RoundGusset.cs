using System;

namespace OblaLio.Api.V9
{
    [Serializable]
    public class RoundGusset : RegularGusset
    {
        public RoundGusset(double width, double depth) : base(width, depth)
        {
        }
    }
}
