using System.Collections.Generic;
using System.IO;
using OblaLio.Geometry;
namespace OblaLio.Modeler;
// Declared inside the entry class Acis, as Body is (see Body.cs).
public static partial class Acis
{
/// <summary>
/// The model AcisModeler.CreateModel makes: the ACIS modeler's workshop for new bodies.
/// </summary>
internal partial class Model : IModel
{
    private readonly AcisModeler m_modeler;

    public Model(AcisModeler modeler)
    {
        m_modeler = modeler;
    }

    public virtual ModelerImplementation Type
    {
        get { return ModelerImplementation.Acis; }
    }

    #region Kernel operations the decompile holds no glue for
    // Each is done by the kernel, which is a stand-in here: each answers that nothing was done (false, null, an
    // empty collection, 0; out values their defaults).
    ISolidBody IModel.CreateSheet(ISurface surface)
    {
        return default;
    }

    ISolidBody IModel.CreateSheet(ISurface surface, Box box)
    {
        return default;
    }

    ISolidBody IModel.CreateSheet(ISurface surface, BoxUV uvBox)
    {
        return default;
    }

    ISolidBody IModel.CreateTrimmedSheet(ISurface surface, ICollection<ITrimmedCurve> trimCurves, double precision)
    {
        return default;
    }

    ISolidBody IModel.CreateTrimmedSheet(ISurface surface, double precision, IList<ICollection<ITrimmedCurve>> loops, bool tryResetEdgePrecision)
    {
        return default;
    }

    ISolidBody IModel.CreateOrientedTrimmedSheet(ISurface surface, bool surfaceReversed, double precision, IList<ICollection<ITrimmedCurve>> loops, IList<bool> isOuter, Point3D? polePnt)
    {
        return default;
    }

    ISolidBody IModel.CreateWiggle(double width, double height)
    {
        return default;
    }

    ISolidBody IModel.CreateCurve(ITrimmedCurve curve)
    {
        return default;
    }

    ISolidBody IModel.CreateSketch(ICollection<ITrimmedCurve> curves)
    {
        return default;
    }

    ISolidBody IModel.CreateSketch(ICollection<ITrimmedCurve> curves, double precision, bool allowDisjoint, CopyTracker tracker)
    {
        return default;
    }

    ISolidBody IModel.SweepSheet(ICollection<ITrimmedCurve> trajectory, ISolidBody sheetBodyToSweep, IList<IList<IEdge>> resultEdgeLoops)
    {
        return default;
    }

    ISolidBody IModel.SweepSheet(ICollection<ITrimmedCurve> trajectory, ISolidBody sheetBodyToSweep, SweepOptions options, IList<IList<IEdge>> resultEdgeLoops)
    {
        return default;
    }

    ISolidBody IModel.ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ICollection<ITrimmedCurve> curves, CopyTracker tracker, bool sweepNormalTrajectory, bool merge, ICollection<ITrimmedCurve> guides)
    {
        return default;
    }

    ISolidBody IModel.ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ICollection<ITrimmedCurve> curves, CopyTracker tracker, SweepOptions options, ICollection<ITrimmedCurve> guides)
    {
        return default;
    }

    ISolidBody IModel.ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ISolidBody sketch, CopyTracker tracker, bool sweepNormalTrajectory, double trajectoryPrecision, bool merge, ICollection<ITrimmedCurve> guides)
    {
        return default;
    }

    ISolidBody IModel.ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ISolidBody sketch, CopyTracker tracker, SweepOptions options, ICollection<ITrimmedCurve> guides)
    {
        return default;
    }

    ISolidBody IModel.SweepEdge(ICollection<ITrimmedCurve> profile, IEdge edge, IFace face, SweepOptions options, CopyTracker tracker)
    {
        return default;
    }

    ISolidBody IModel.SweepAlongProjection(ICollection<ITrimmedCurve> profile, ITrimmedCurve path, IFace face, SweepOptions options, CopyTracker tracker)
    {
        return default;
    }

    ISolidBody IModel.TangentExtrudeEdge(IFace face, ICollection<IEdge> edges, double from, double to, bool tangentOrNormalTo, CopyTracker tracker)
    {
        return default;
    }

    ISolidBody IModel.LofteEdgesWitchStitch(ISolidBody trackerBody, ICollection<IFin> finsOnFaceToBeMereged, ICollection<IFin> finsOnFaceToBeDeleted, ITracker tracker)
    {
        return default;
    }

    ISolidBody IModel.LoftSketches(ILoftSet loftSet, CopyTracker startTracker, CopyTracker endTracker, out string message)
    {
        message = default;
        return default;
    }

    ISolidBody IModel.LoftCurves(ILoftSet loftSet, CopyTracker startTracker, CopyTracker endTracker, out string message)
    {
        message = default;
        return default;
    }

    ISolidBody IModel.LoftProfiles(IList<ICollection<ITrimmedCurve>> profiles, IList<ITrimmedCurve> guides, bool periodic, bool ruled, bool solid)
    {
        return default;
    }

    bool IModel.MakeModelerSurface(ISurface surf, Box faceBox, out IModelerSurface modSurf)
    {
        modSurf = default;
        return false;
    }

    bool IModel.LoadPart(string fileName, bool binary, LoadPartOptions lbo, out GeometryContainer lbr, LoadProgressTracker progressTracker)
    {
        lbr = default;
        return false;
    }

    bool IModel.LoadPartInto(int target, string fileName, bool binary, LoadPartOptions lbo, out GeometryContainer lbr, LoadProgressTracker progressTracker)
    {
        lbr = default;
        return false;
    }

    bool IModel.SaveBody(string fileName, ICollection<ISolidBody> bodies, IModelerFileSaveOptions saveOptions)
    {
        return false;
    }

    bool IModel.SaveBody(string fileName, ICollection<ISolidBody> bodies, IModelerFileSaveOptions saveOptions, bool smallUnitsFlag, bool largeUnitsFlag)
    {
        return false;
    }

    bool IModel.SaveEntities(string fileName, GeometryContainer geom, IModelerFileSaveOptions saveOptions, bool smallUnitsFlag, bool largeUnitsFlag)
    {
        return false;
    }

    bool IModel.SaveScaleEntities(string fileName, GeometryContainer geom, IModelerFileSaveOptions saveOptions, double newFactor, bool smallUnitsFlag, bool largeUnitsFlag)
    {
        return false;
    }

    bool IModel.SaveBodiesInternal(Stream serializationStream, ICollection<ISolidBody> bodies, bool smallUnitsFlag, bool largeUnitsFlag)
    {
        return false;
    }

    bool IModel.LoadBodiesInternal(Stream serializationStream, out ICollection<ISolidBody> bodies)
    {
        bodies = new List<ISolidBody>();
        return false;
    }

    ISolidBody IModel.ImportBody(IForeignBody inputBody, ITranslationProgressReporter progressReporter, ForeignBodyImporterOptions options)
    {
        return default;
    }

    bool IModel.SewNoTracking(ICollection<ISolidBody> solidBodies, double tol, bool allowNonManifold)
    {
        return false;
    }
    #endregion
}
}
