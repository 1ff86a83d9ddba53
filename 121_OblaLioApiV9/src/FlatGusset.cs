using System;

namespace OblaLio.Api.V9
{
    [Serializable]
    public class FlatGusset : RegularGusset
    {
        public FlatGusset(double width, double depth) : base(width, depth)
        {
        }
    }
}
