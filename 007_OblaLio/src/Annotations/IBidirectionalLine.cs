/*
 * Declares an indexed line of BidiChar values that can be laid out as circular text glyphs around
 * a center and radius, with the start and end angles of the layout returned through out
 * parameters.
 */
namespace OblaLio.Annotations
{
    public interface IBidirectionalLine
    {
        int Length { get; }

        BidiChar this[int index] { get; }

        ICircularTextGlyph[] CircularTextGlyphs { get; }

        void MakeCircularTextGlyphs(Geometry.Point3D origin, double radius, Geometry.Point3D center, ICircularTextProperties circularTextProperties, double lineAngleJustification, out double startAngle, out double endAngle);
    }
}
