using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// An annotation laid out as a block (note, table, barcode): its size, angle and anchor; as V13's.
    /// </summary>
    public interface IBlockAnnotation
    {
        double Width { get; set; }

        double Height { get; set; }

        LocationPoint AnchorPoint { get; set; }

        double Angle { get; set; }

        PointUV GetLocation(LocationPoint locationPoint);

        void SetLocation(PointUV anchorLocation, LocationPoint anchorPoint);
    }
}
