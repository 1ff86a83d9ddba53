/*
 * Delegate that tells whether a given mesh is solid.
 */
namespace OblaLio
{
    public delegate bool MeshIsSolidDelegate(IMesh mesh);
}
