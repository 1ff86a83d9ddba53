/*
 * Pairs a sketch curve with an integer id. The constructor sets neither, so curve starts null and
 * id at 0.
 */
#pragma warning disable 0105
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;



internal class DwgEntityAssoc
{
    public OblaLio.Sketch.ISketchCurve curve;

    public int id;

    public DwgEntityAssoc() : base()
    {
        return;
    }
}
