/*
 * Mesh color options: part color, blue or custom.
 */
namespace OblaLio
{
    internal enum MelmedexMeshColorScheme
    {
        Part,
        Blue,
        Custom
    }
}
