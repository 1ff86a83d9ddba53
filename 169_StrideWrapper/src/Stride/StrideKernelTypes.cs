// Stand-ins for the native Stride kernel's types that the wrapper reaches only through pointers.
// The kernel is not here: the structures are opaque and no instance of them is ever made.
namespace Stride
{
    internal struct Blob
    {
    }

    internal struct Face
    {
    }

    internal struct Shell
    {
    }

    internal struct Loop
    {
    }

    internal struct Coedge
    {
    }

    internal struct Edge
    {
    }

    /// <summary>
    /// A kernel string.
    /// </summary>
    internal struct String
    {
    }

    /// <summary>
    /// A node of a loaded file's structure.
    /// </summary>
    internal struct Occurrence
    {
    }

    /// <summary>
    /// An occurrence that holds an item (a body).
    /// </summary>
    internal struct ItemOccurrence
    {
    }

    /// <summary>
    /// An error the kernel attached to an item, face or edge on import.
    /// </summary>
    internal struct ErrorAttribute
    {
    }

    /// <summary>
    /// The faceting settings handed to the kernel.
    /// </summary>
    internal struct FacetQuality
    {
    }

    /// <summary>
    /// The kernel's faceting levels, densest first; Custom takes explicit tolerances.
    /// </summary>
    internal enum FacetQualityType
    {
        Densest,
        Dense,
        Medium,
        Course,
        Coursest,
        Custom,
    }
}
