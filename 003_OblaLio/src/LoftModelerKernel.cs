using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

/// <summary>
/// The ACIS modeler's loft modeler (AcisModeler.CreateLoftModeler). The kernel builds the loft; with the kernel
/// a stand-in no section is taken and no body results, and ErrorMessage says so.
/// </summary>
internal sealed class LoftModelerKernel : LoftModeler
{
    private const string NoKernel = "The ACIS kernel is not available.";

    private readonly List<IList<Point3D>> m_sectionPoints = new List<IList<Point3D>>();
    private ModelerLoftOptions m_options;

    public override bool GetVertexTangent(IList<IVertexGeometry> vertices, int index, out Vector tangent)
    {
        tangent = default;
        return false;
    }

    public override IList<IVertexGeometry> SortVertices()
    {
        return new List<IVertexGeometry>();
    }

    public override bool AddExtraGuides(IList<Pair<ITrimmedCurve, IList<Point3D>>> extraGuides)
    {
        return false;
    }

    public override IList<IList<Point3D>> sectionPoints
    {
        get { return m_sectionPoints; }
    }

    public override bool closed
    {
        get { return false; }
    }

    public override bool clockit
    {
        get { return false; }
    }

    public override bool periodic
    {
        get { return false; }
    }

    public override bool normalToCenterline
    {
        get { return false; }
    }

    public override ISolidBody LoftBody(bool straight, bool periodic, List<LoftSectionLoop> sections, List<ITrimmedCurve> guides, IModelerStatus status, out string dbgMsg)
    {
        dbgMsg = NoKernel;
        return null;
    }

    public override bool AlignWires(int startIndex, int endIndex)
    {
        return false;
    }

    public override bool BreakUpWires(int startIndex, int endIndex)
    {
        return false;
    }

    public override bool MinimizeTwist(int startIndex, int endIndex)
    {
        return false;
    }

    public override bool SetSections(IList<SectionData> finSections, IList<MappingCurve> mapping, ModelerLoftOptions options, out string message)
    {
        m_options = options;
        message = NoKernel;
        return false;
    }

    public override bool AddMappingPoints(IList<IList<Point3D>> mapPoints)
    {
        return false;
    }

    public override bool AddGuideCurves(IMultiValueDictionary<ITrimmedCurve, Point3D> xGuideCurvess)
    {
        return false;
    }

    public override bool SetOptions(ModelerLoftOptions options, bool apiSet)
    {
        m_options = options;
        return true;
    }

    public override bool SheetMetalBreakup()
    {
        return false;
    }

    public override string ErrorMessage
    {
        get { return NoKernel; }
    }

    public override ISolidBody BuildLoftBody()
    {
        return null;
    }

    public override ISolidBody BuildCenterLineLoftBody(ITrimmedCurve centerLine)
    {
        return null;
    }

    public override IFin GetLoftWire(int sectionIndex)
    {
        return null;
    }

    public override bool ReverseSense(ITopology top, out bool oldSense)
    {
        oldSense = false;
        return false;
    }

    public override void Dispose()
    {
    }
}
