/*
 * Declares the stored content of a callout note (upper and lower text and a position vector) and
 * makes it comparable for equality.
 */
namespace OblaLio.Annotations
{
    public interface IDatumCalloutNoteData : System.IEquatable<IDatumCalloutNoteData>
    {
        IText UpperText { get; }

        IText LowerText { get; }

        Geometry.Vector Position { get; }
    }
}
