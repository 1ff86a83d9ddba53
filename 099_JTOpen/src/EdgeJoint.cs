using System.Linq;
using System.Runtime.InteropServices;

using OblaLio.Geometry;

/// <summary>
/// This class is used to build up a mapping between JT adjacency data (the topology on the faces and coedges)
/// and the Oblalio topology data. Since we store tesselation on the faces, we extract the tessellation from the faces, 
/// build up this mapping of the topology on the wires and additionally we apply the G/eometry data to the edges.
/// </summary>
internal class EdgeJoint
{
    /// <summary>
    /// A joint keeps only the first two coedges it receives; any further ones still raise the count
    /// but are not stored.
    /// </summary>
    private int firstFace;
    private unsafe JtkCoedge* firstCoedge;
    private ISurface firstSurface;
    private int secondFace;
    private unsafe JtkCoedge* secondCoedge;
    private ISurface secondSurface;
    private int count;
    /// <summary>
    /// The constuctor for the the EdgeJoint class takes the JT face number, a pointer to the JT coedge and 
    /// the Oblalio surface that it is on.
    /// </summary>
    /// <param name="faceNum">The JT face number.</param>
    /// <param name="coedge">The JT coedge.</param>
    /// <param name="surface">The Oblalio surface.</param>
    public unsafe EdgeJoint(int faceNum, JtkCoedge* coedge, ISurface surface)
    {
        // The count starts at zero so that the first AddCoedge fills the first slot.
        count = 0;
        AddCoedge(faceNum, coedge, surface);
    }

    public EdgeJoint()
    {
        count = 0;
    }

    /// <summary>
    /// Adds a coedge, its associated face number and Oblalio surface to the edge joint.
    /// </summary>
    /// <param name="faceNum">The JT face number.</param>
    /// <param name="coedge">The JT coedge.</param>
    /// <param name="surface">The Oblalio surface.</param>
    public unsafe void AddCoedge(int faceNum, JtkCoedge* coedge, ISurface surface)
    {
        // The slot depends only on the order of calls, so the first caller's face is always the
        // one FirstFace reports.
        if (count == 0)
        {
            firstFace = faceNum;
            firstCoedge = coedge;
            firstSurface = surface;
        }
        else if (count == 1)
        {
            secondFace = faceNum;
            secondCoedge = coedge;
            secondSurface = surface;
        }
        // The count keeps going past two so that a non-manifold edge can still be recognised even
        // though its extra coedges are dropped.
        count++;
    }

    /// <summary>
    /// Gets the other coedge given one coedge.
    /// </summary>
    /// <param name="coedge">A JT coedge.</param>
    /// <returns></returns>
    public unsafe JtkCoedge* OtherCoedge(JtkCoedge* coedge)
    {
        // With fewer than two coedges there is no partner, so null is returned.
        if (count < 2)
            return null;
        else if (coedge == firstCoedge)
            return (JtkCoedge*)secondCoedge;
        // Any pointer other than the first coedge, including one never added, gives back the first
        // coedge.
        return firstCoedge;
    }

    /// <summary>
    /// Gets the other Oblalio surface given a JT coedge.
    /// </summary>
    /// <param name="coedge">A JT coedge.</param>
    /// <returns></returns>
    public unsafe ISurface OtherSurface(JtkCoedge* coedge)
    {
        // This uses the same pairing rule as OtherCoedge, so the surface returned always belongs
        // to the coedge OtherCoedge would return.
        if (count < 2)
            return null;
        else if (coedge == firstCoedge)
            return secondSurface;
        return firstSurface;
    }
    /// <summary>
    /// Gets the first face number.
    /// </summary>
    /// <returns></returns>
    public int FirstFace()
    {
        return firstFace;
    }

    /// <summary>
    /// Gets the second face number.
    /// </summary>
    /// <returns></returns>
    public int SecondFace()
    {
        // This is zero until a second coedge has been added, so check IsRegular first.
        return secondFace;
    }

    /// <summary>
    /// Gets a value indicating whether an edge was a regular edge.
    /// </summary>
    /// <returns></returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsRegular()
    {
        // Exactly two coedges means two faces share the edge.
        return (count == 2);
    }

    /// <summary>
    /// Gets a value indicating whether an edge was a laminar edge.
    /// </summary>
    /// <returns></returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsLaminar()
    {
        // A single coedge means the edge lies on an open boundary.
        return (count == 1);
    }

    /// <summary>
    /// Gets a value indicating whether edge was a non-manifold edge.
    /// </summary>
    /// <returns></returns>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsNonManifold()
    {
        // More than two coedges means more than two faces meet at the edge.
        return (count > 2);
    }
};
