using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;

/// <summary>
/// The native side of the Rhino reader: what it takes from the objects of the model it read. The openNURBS
/// toolkit is not here (stubs/OpenNURBS stands in for it): a component carries no attributes, a mesh, curve,
/// point or surface no geometry, so these give the plainest answers; a brep goes through the topology
/// adapters (RhinoBody and its parts).
/// </summary>
unsafe partial class Reader
{
    /// <summary>
    /// The object's own colour from its attributes; none here (the stand-in component has no
    /// attributes), so the caller keeps its default colour.
    /// </summary>
    private RhinoColor GetColor(ON_ModelGeometryComponent* modelObj)
    {
        return null;
    }

    /// <summary>
    /// The facets of the mesh; none here (the stand-in mesh has no vertices or faces), which the
    /// caller skips.
    /// </summary>
    private FacetBody ProcessMesh(ONX_Model* model, ON_Mesh* mesh)
    {
        return null;
    }

    /// <summary>
    /// The brep as a foreign body for the modeler's importer: the reader's adapter of that brep, at
    /// scale 1, the program's length accuracy, and the reader's improve and modeler settings.
    /// </summary>
    private IForeignBody BuildForeignBody(ONX_Model* model, ON_Brep* brep)
    {
        return RhinoBody.GetBody(brep, 1.0, m_improveImportedBodies, Accuracy.LengthAccuracy, m_bUseParasolidModeler);
    }

    /// <summary>
    /// The brep without the topology route: each face with a converted surface becomes a trimmed sheet
    /// bounded by its loops' edge curves, and the sheets are sewn into the bodies added to solidList.
    /// </summary>
    private void ProcessBrep(ONX_Model* model, List<ISolidBody> solidList, ON_Brep* brep, RhinoColor color)
    {
        IForeignBody foreignBody = BuildForeignBody(model, brep);
        if (foreignBody == null) return;
        List<ISolidBody> sheets = new List<ISolidBody>();
        foreach (IForeignFace face in foreignBody.Faces)
        {
            ISurface surface = face.Surface;
            if (surface == null) continue;
            IList<ICollection<ITrimmedCurve>> loops = new List<ICollection<ITrimmedCurve>>();
            foreach (IForeignLoop loop in face.Loops)
            {
                ICollection<ITrimmedCurve> curves = new List<ITrimmedCurve>();
                foreach (IForeignEdge edge in loop.Edges)
                {
                    if (edge.TrimmedCurve != null) curves.Add(edge.TrimmedCurve);
                }
                if (curves.Count > 0) loops.Add(curves);
            }
            ISolidBody sheet = CreateAcisTrimmedSheet(surface, Accuracy.LengthAccuracy, loops);
            if (sheet != null) sheets.Add(sheet);
        }
        List<ISolidBody> bodies = new List<ISolidBody>();
        TrySewBodies(sheets, Accuracy.LengthAccuracy, bodies);
        foreach (ISolidBody body in bodies)
        {
            if (color != null) body.RGB = color.ARGB;
            solidList.Add(body);
        }
    }

    /// <summary>
    /// The curve as a wire body; none here (the stand-in curve has no control points).
    /// </summary>
    private void ProcessCurve(ONX_Model* model, List<ISolidBody> solidList, ON_NurbsCurve* curve, RhinoColor color)
    {
    }

    /// <summary>
    /// The point as a body; none here (the stand-in point has no location).
    /// </summary>
    private void ProcessPoint(ONX_Model* model, List<ISolidBody> solidList, ON_Point* onPoint, RhinoColor color)
    {
    }

    /// <summary>
    /// The surface as a sheet body; none here (the stand-in surface has no geometry).
    /// </summary>
    private void ProcessSurface(ONX_Model* model, List<ISolidBody> solidList, ON_Surface* onSurf, RhinoColor color)
    {
    }
}
