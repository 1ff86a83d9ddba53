using System.Collections.Generic;
using System.IO;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// The model MixedModeler gives out: it wraps the primary modeler's model, which makes and
    /// loads every body, so the bodies belong to the primary modeler as MixedModeler expects.
    /// </summary>
    public class MixedModel : IModel
    {
        private readonly IModel model;

        public MixedModel(IModel model)
        {
            this.model = model;
        }

        public ModelerImplementation Type
        {
            get { return model.Type; }
        }

        public ISolidBody CreateSheet(ISurface surface)
        {
            return model.CreateSheet(surface);
        }

        public ISolidBody CreateSheet(ISurface surface, Box box)
        {
            return model.CreateSheet(surface, box);
        }

        public ISolidBody CreateSheet(ISurface surface, BoxUV uvBox)
        {
            return model.CreateSheet(surface, uvBox);
        }

        public ISolidBody CreateTrimmedSheet(ISurface surface, ICollection<ITrimmedCurve> trimCurves, double precision)
        {
            return model.CreateTrimmedSheet(surface, trimCurves, precision);
        }

        public ISolidBody CreateTrimmedSheet(ISurface surface, double precision, IList<ICollection<ITrimmedCurve>> loops, bool tryResetEdgePrecision = true)
        {
            return model.CreateTrimmedSheet(surface, precision, loops, tryResetEdgePrecision);
        }

        public ISolidBody CreateOrientedTrimmedSheet(ISurface surface, bool surfaceReversed, double precision, IList<ICollection<ITrimmedCurve>> loops, IList<bool> isOuter, Point3D? polePnt)
        {
            return model.CreateOrientedTrimmedSheet(surface, surfaceReversed, precision, loops, isOuter, polePnt);
        }

        public ISolidBody CreateWiggle(double width, double height)
        {
            return model.CreateWiggle(width, height);
        }

        public ISolidBody CreateCurve(ITrimmedCurve curve)
        {
            return model.CreateCurve(curve);
        }

        public ISolidBody CreateSketch(ICollection<ITrimmedCurve> curves)
        {
            return model.CreateSketch(curves);
        }

        public ISolidBody CreateSketch(ICollection<ITrimmedCurve> curves, double precision, bool allowDisjoint, CopyTracker tracker)
        {
            return model.CreateSketch(curves, precision, allowDisjoint, tracker);
        }

        public ISolidBody SweepSheet( ICollection<ITrimmedCurve> trajectory, ISolidBody sheetBodyToSweep, IList<IList<IEdge>> resultEdgeLoops)
        {
            return model.SweepSheet(trajectory, sheetBodyToSweep, resultEdgeLoops);
        }

        public ISolidBody SweepSheet(ICollection<ITrimmedCurve> trajectory, ISolidBody sheetBodyToSweep, SweepOptions options, IList<IList<IEdge>> resultEdgeLoops)
        {
            return model.SweepSheet(trajectory, sheetBodyToSweep, options, resultEdgeLoops);
        }

        public ISolidBody ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ICollection<ITrimmedCurve> curves, CopyTracker tracker, bool sweepNormalTrajectory, bool merge = true, ICollection<ITrimmedCurve> guides = null)
        {
            return model.ExtrudeSketch(trajectory, curves, tracker, sweepNormalTrajectory, merge, guides);
        }

        public ISolidBody ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ICollection<ITrimmedCurve> curves, CopyTracker tracker, SweepOptions options, ICollection<ITrimmedCurve> guides = null)
        {
            return model.ExtrudeSketch(trajectory, curves, tracker, options, guides);
        }

        public ISolidBody ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ISolidBody sketch, CopyTracker tracker, bool sweepNormalTrajectory, double trajectoryPrecision = 0.00000001, bool merge = true, ICollection<ITrimmedCurve> guides = null)
        {
            return model.ExtrudeSketch(trajectory, sketch, tracker, sweepNormalTrajectory, trajectoryPrecision, merge, guides);
        }

        public ISolidBody ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ISolidBody sketch, CopyTracker tracker, SweepOptions options, ICollection<ITrimmedCurve> guides = null)
        {
            return model.ExtrudeSketch(trajectory, sketch, tracker, options, guides);
        }

        public ISolidBody SweepEdge(ICollection<ITrimmedCurve> profile, IEdge edge, IFace face, SweepOptions options, CopyTracker tracker)
        {
            return model.SweepEdge(profile, edge, face, options, tracker);
        }

        public ISolidBody SweepAlongProjection(ICollection<ITrimmedCurve> profile, ITrimmedCurve path, IFace face, SweepOptions options, CopyTracker tracker)
        {
            return model.SweepAlongProjection(profile, path, face, options, tracker);
        }

        public ISolidBody TangentExtrudeEdge(IFace face, ICollection<IEdge> edges, double from, double to, bool tangentOrNormalTo, CopyTracker tracker)
        {
            return model.TangentExtrudeEdge(face, edges, from, to, tangentOrNormalTo, tracker);
        }

        public ISolidBody LofteEdgesWitchStitch(ISolidBody trackerBody, ICollection<IFin> finsOnFaceToBeMereged, ICollection<IFin> finsOnFaceToBeDeleted, ITracker tracker)
        {
            return model.LofteEdgesWitchStitch(trackerBody, finsOnFaceToBeMereged, finsOnFaceToBeDeleted, tracker);
        }

        public ISolidBody LoftSketches(ILoftSet loftSet, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            return model.LoftSketches(loftSet, startTracker, endTracker, out message);
        }

        public ISolidBody LoftCurves(ILoftSet loftSet, CopyTracker startTracker, CopyTracker endTracker, out string message)
        {
            return model.LoftCurves(loftSet, startTracker, endTracker, out message);
        }

        public ISolidBody LoftProfiles(IList<ICollection<ITrimmedCurve>> profiles, IList<ITrimmedCurve> guides, bool periodic, bool ruled, bool solid)
        {
            return model.LoftProfiles(profiles, guides, periodic, ruled, solid);
        }

        public bool MakeModelerSurface(ISurface surf, Box faceBox, out IModelerSurface modSurf)
        {
            return model.MakeModelerSurface(surf, faceBox, out modSurf);
        }

        public bool LoadPart(string fileName, bool binary, LoadPartOptions lbo, out GeometryContainer lbr, LoadProgressTracker progressTracker)
        {
            return model.LoadPart(fileName, binary, lbo, out lbr, progressTracker);
        }

        public bool LoadPartInto(int target, string fileName, bool binary, LoadPartOptions lbo, out GeometryContainer lbr, LoadProgressTracker progressTracker)
        {
            return model.LoadPartInto(target, fileName, binary, lbo, out lbr, progressTracker);
        }

        public bool SaveBody(string fileName, ICollection<ISolidBody> bodies, IModelerFileSaveOptions saveOptions)
        {
            return model.SaveBody(fileName, bodies, saveOptions);
        }

        public bool SaveBody(string fileName, ICollection<ISolidBody> bodies, IModelerFileSaveOptions saveOptions, bool smallUnitsFlag, bool largeUnitsFlag)
        {
            return model.SaveBody(fileName, bodies, saveOptions, smallUnitsFlag, largeUnitsFlag);
        }

        public bool SaveEntities(string fileName, GeometryContainer geom, IModelerFileSaveOptions saveOptions, bool smallUnitsFlag, bool largeUnitsFlag)
        {
            return model.SaveEntities(fileName, geom, saveOptions, smallUnitsFlag, largeUnitsFlag);
        }

        public bool SaveScaleEntities(string fileName, GeometryContainer geom, IModelerFileSaveOptions saveOptions, double newFactor, bool smallUnitsFlag, bool largeUnitsFlag)
        {
            return model.SaveScaleEntities(fileName, geom, saveOptions, newFactor, smallUnitsFlag, largeUnitsFlag);
        }

        public bool SaveBodiesInternal(Stream serializationStream, ICollection<ISolidBody> bodies, bool smallUnitsFlag, bool largeUnitsFlag)
        {
            return model.SaveBodiesInternal(serializationStream, bodies, smallUnitsFlag, largeUnitsFlag);
        }

        public bool LoadBodiesInternal(Stream serializationStream, out ICollection<ISolidBody> bodies)
        {
            return model.LoadBodiesInternal(serializationStream, out bodies);
        }

        public ISolidBody ImportBody(IForeignBody inputBody, ITranslationProgressReporter progressReporter, ForeignBodyImporterOptions options)
        {
            return model.ImportBody(inputBody, progressReporter, options);
        }

        public bool SewNoTracking(ICollection<ISolidBody> solidBodies, double tol, bool allowNonManifold)
        {
            return model.SewNoTracking(solidBodies, tol, allowNonManifold);
        }
    }
}
