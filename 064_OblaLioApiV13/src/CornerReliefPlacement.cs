using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Pairs a reference position with an offset (ISheetMetalCorner.Placement). The offset is not
    /// checked here, so zero and negative values are accepted as given.
    /// </summary>
    [Serializable]
    public class CornerReliefPlacement
    {
        public CornerReliefPlacement(CornerReliefPosition position, double offset)
        {
            this.Position = position;
            this.Offset = offset;
        }

        public CornerReliefPosition Position { get; private set; }

        public double Offset { get; private set; }
    }
}
