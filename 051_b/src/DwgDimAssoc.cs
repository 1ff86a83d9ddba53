/*
 * Holds two pairs of geometry and trimmed curve together with an integer id, all public and freely
 * assignable.
 */
#pragma warning disable 0105
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;



internal class DwgDimAssoc
{
    public OblaLio.Geometry.IGeometry geom1;

    public OblaLio.Geometry.ITrimmedCurve trimCurve1;

    public OblaLio.Geometry.IGeometry geom2;

    public OblaLio.Geometry.ITrimmedCurve trimCurve2;

    public int id;

    /// <summary>
    /// Sets only id. The four references stay null, and the parameterless constructor leaves id at
    /// 0.
    /// </summary>
    public DwgDimAssoc(int id) : base()
    {
        this.id = id;
        return;
    }

    public DwgDimAssoc() : base()
    {
        return;
    }
}
