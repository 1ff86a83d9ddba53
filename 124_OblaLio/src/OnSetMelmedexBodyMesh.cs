/*
 * Delegate called with a mesh and the nominal body it is set on.
 */
namespace OblaLio
{
    using Nominal;

    public delegate void OnSetMelmedexBodyMesh(IMelmedexBodyMesh melmedexBodyMesh, INominalBody nomBody);
}
