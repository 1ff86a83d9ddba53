/*
 * Declares the kernel-facing model for solid bodies. It builds sheet, curve and sketch bodies,
 * sweeps and extrudes profiles, and lofts from an ILoftSet or from plain profile lists. It also
 * loads and saves bodies through files or streams, imports foreign bodies and sews. Builders
 * return ISolidBody, while surface conversion, load, save and sew return a bool, with any results
 * in out parameters. Many calls take a CopyTracker or ITracker, some of them optional.
 */
using System.Collections.Generic;
using System.IO;

using OblaLio.Core;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// An IModel is used to create ISolidBody objects and to keep information about
    /// the current modeler kernel type like its name and version.  An obsolete IModel is no
    /// longer usable and all calls on it will throw ObsoleteException - this will occur
    /// after a modeler kernel change.
    /// </summary>
    public interface IModel
    {
        #region Properties

        /// <summary>
        /// The enum modeler type of this model.  This value is set when a user changes the kernel.
        /// </summary>
        ModelerImplementation Type { get; }

        #endregion

        #region Create Workshop geometry

        ISolidBody CreateSheet(ISurface surface);

        /// <summary>
        /// The overloads bound the sheet differently: not at all, by a 3D Box, or by a BoxUV
        /// parameter box.
        /// </summary>
        ISolidBody CreateSheet(ISurface surface, Box box);

        ISolidBody CreateSheet(ISurface surface, BoxUV uvBox);

        ISolidBody CreateTrimmedSheet(ISurface surface, ICollection<ITrimmedCurve> trimCurves, double precision);

        /// <summary>
        /// Unlike the previous overload, precision comes before the loops and each loop is its own
        /// curve collection; tryResetEdgePrecision defaults to true.
        /// </summary>
        ISolidBody CreateTrimmedSheet(ISurface surface, double precision, IList<ICollection<ITrimmedCurve>> loops,
            bool tryResetEdgePrecision = true);

        /// <summary>
        /// isOuter is a list of flags kept alongside loops, surfaceReversed is an orientation flag,
        /// and polePnt is nullable, so a pole point is optional.
        /// </summary>
        ISolidBody CreateOrientedTrimmedSheet(ISurface surface, bool surfaceReversed, double precision,
            IList<ICollection<ITrimmedCurve>> loops, IList<bool> isOuter, Point3D? polePnt);

        ISolidBody CreateWiggle(double width, double height);

        #endregion

        #region Create geometry profiles

        ISolidBody CreateCurve(ITrimmedCurve curve);

        ISolidBody CreateSketch(ICollection<ITrimmedCurve> curves);

        /// <summary>
        /// The short overload takes only curves; this one adds precision, an allowDisjoint flag and
        /// a CopyTracker.
        /// </summary>
        ISolidBody CreateSketch(ICollection<ITrimmedCurve> curves, double precision, bool allowDisjoint, CopyTracker tracker);

        #endregion

        #region Sweep

        /// <summary>
        /// resultEdgeLoops is a list supplied by the caller, not an out parameter; the second
        /// overload adds SweepOptions.
        /// </summary>
        ISolidBody SweepSheet(
            ICollection<ITrimmedCurve> trajectory, ISolidBody sheetBodyToSweep,
            IList<IList<IEdge>> resultEdgeLoops);
        
        ISolidBody SweepSheet(ICollection<ITrimmedCurve> trajectory,
            ISolidBody sheetBodyToSweep, SweepOptions options, IList<IList<IEdge>> resultEdgeLoops);

        /// <summary>
        /// There are four overloads: the first two take the profile as curves and the last two as a
        /// sketch body. In each pair, one uses separate flags and the other a SweepOptions, and
        /// guides is optional in all four.
        /// </summary>
        ISolidBody ExtrudeSketch(ICollection<ITrimmedCurve> trajectory,
            ICollection<ITrimmedCurve> curves,
            CopyTracker tracker = null, bool sweepNormalTrajectory = false, bool merge = true,
            ICollection<ITrimmedCurve> guides = null);

        ISolidBody ExtrudeSketch(ICollection<ITrimmedCurve> trajectory,
            ICollection<ITrimmedCurve> curves, CopyTracker tracker, SweepOptions options,
            ICollection<ITrimmedCurve> guides = null);

        /// <summary>
        /// trajectoryPrecision defaults to 1e-8 and is a parameter of this flag-based sketch-body
        /// overload only.
        /// </summary>
        ISolidBody ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ISolidBody sketch, CopyTracker tracker,
            bool sweepNormalTrajectory, double trajectoryPrecision = 0.00000001, bool merge = true,
            ICollection<ITrimmedCurve> guides = null);

        ISolidBody ExtrudeSketch(ICollection<ITrimmedCurve> trajectory, ISolidBody sketch, CopyTracker tracker,
            SweepOptions options, ICollection<ITrimmedCurve> guides = null);

        /// <summary>
        /// sweep a face, loop, or edge about a trajectory, perpendicular to trajectory at all points along trajectory
        /// </summary>
        ISolidBody SweepEdge(ICollection<ITrimmedCurve> profile,
            IEdge edge,
            IFace face,
            SweepOptions options, CopyTracker tracker);

        ISolidBody SweepAlongProjection(ICollection<ITrimmedCurve> profile,
            ITrimmedCurve path,
            IFace face,
            SweepOptions options, CopyTracker tracker);

        /// <summary>
        /// sweep a face, loop, or edge about a trajectory, tangent to trajectory at all points along trajectory.
        /// Then perpendicular to all normals at all points along the trajectory.
        /// </summary>
        ISolidBody TangentExtrudeEdge(IFace face,
            ICollection<IEdge> edges,
            double from,
            double to,
            bool tangentOrNormalTo,
            CopyTracker tracker);
        #endregion

        #region Production loft

        /// <summary>
        /// Takes two fin collections, one named for merging and one for deletion, plus a general
        /// ITracker instead of a CopyTracker.
        /// </summary>
        ISolidBody LofteEdgesWitchStitch(ISolidBody trackerBody,
            ICollection<IFin> finsOnFaceToBeMereged,
            ICollection<IFin> finsOnFaceToBeDeleted,
            ITracker tracker);

        /// <summary>
        /// Both set-based loft calls take separate start and end trackers and return a string
        /// through message alongside the body.
        /// </summary>
        ISolidBody LoftSketches(ILoftSet loftSet, CopyTracker startTracker, CopyTracker endTracker, out string message);

        ISolidBody LoftCurves(ILoftSet loftSet, CopyTracker startTracker, CopyTracker endTracker, out string message);

        /// <summary>
        /// A lighter loft that takes profile and guide curves directly with three flags instead of
        /// an ILoftSet, and it gives no message.
        /// </summary>
        ISolidBody LoftProfiles(IList<ICollection<ITrimmedCurve>> profiles,
            IList<ITrimmedCurve> guides, bool periodic,
            bool ruled, bool solid);


        /// <summary>
        /// The bool says whether modSurf was produced from surf and faceBox.
        /// </summary>
        bool MakeModelerSurface(ISurface surf, Box faceBox, out IModelerSurface modSurf);


        #endregion

        #region Load and Save

        #region Loading

        bool LoadPart(string fileName,
                      bool binary,
                      LoadPartOptions lbo,
                      out GeometryContainer lbr,
                      LoadProgressTracker progressTracker = null);


        /// <summary>
        /// Same parameters as LoadPart with an extra int target in front; progressTracker is
        /// optional in both.
        /// </summary>
        bool LoadPartInto(int target,
                          string fileName,
                          bool binary,
                          LoadPartOptions lbo,
                          out GeometryContainer lbr,
                          LoadProgressTracker progressTracker = null);

        #endregion

        #region Saving

        bool SaveBody(string fileName, ICollection<ISolidBody> bodies, IModelerFileSaveOptions saveOptions);
        /// <summary>
        /// The extended overload adds the two unit flags that the entity and stream saves also
        /// take.
        /// </summary>
        bool SaveBody(string fileName, ICollection<ISolidBody> bodies, IModelerFileSaveOptions saveOptions,
                      bool smallUnitsFlag, bool largeUnitsFlag);

        bool SaveEntities(string fileName, GeometryContainer geom, IModelerFileSaveOptions saveOptions, bool smallUnitsFlag,
                      bool largeUnitsFlag);
        /// <summary>
        /// Differs from SaveEntities only by the extra newFactor argument.
        /// </summary>
        bool SaveScaleEntities(string fileName, GeometryContainer geom, IModelerFileSaveOptions saveOptions, double newFactor, bool smallUnitsFlag,
                bool largeUnitsFlag);
        /// <summary>
        /// Stream counterpart of LoadBodiesInternal: one takes a body collection for the stream,
        /// and the other hands one back through out.
        /// </summary>
        bool SaveBodiesInternal(Stream serializationStream, ICollection<ISolidBody> bodies,
                                bool smallUnitsFlag, bool largeUnitsFlag);

        #endregion

        #endregion

        #region Import

        bool LoadBodiesInternal(Stream serializationStream, out ICollection<ISolidBody> bodies);
        ISolidBody ImportBody(IForeignBody inputBody, ITranslationProgressReporter progressReporter, ForeignBodyImporterOptions options);

        #endregion
        #region Sew

        /// <summary>
        /// Takes no tracker, unlike most builders here, and returns only a bool.
        /// </summary>
        bool SewNoTracking(ICollection<ISolidBody> solidBodies, double tol, bool allowNonManifold);

        #endregion
    }
}
