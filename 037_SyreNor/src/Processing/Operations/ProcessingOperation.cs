/*
 * Sorts processed bodies by volume and filters a part's design bodies, meshes and beams into
 * caller-supplied lists according to import preferences, for the concrete processing operations
 * built on the abstract base class. GatherBodies reads the preference flags from
 * ProcessingPreferences. For 2D analysis it repairs and checks open bodies for flatness, and it
 * posts a warning through the shared AssemblyProcessor for each rejected one. When a list is
 * supplied, it also records suppression flags in the order bodies, then meshes, then beams.
 * ProcessingPreferences copies its flags from the plug-in Preferences, and DecodeMixedResolution
 * can then clear some of them for a chosen mixed-import mode.
 */
using Melmedex.Common.Interop.DSPartMgr;
using SyreNor;
using SyreNor.Processing.Operations;
using SyreNor.Properties;
using SyreNor.TransferComponents;
using SyreNor.TransferObjects;
using System.Collections.Generic;
using System.Linq;
using static SyreNor.Processing.Operations.ProcessingOperation;

namespace SyreNor.Processing.Operations
{
    /// <summary>
    /// Orders bodies by descending master shape volume, with nulls last; for volumes 5 and 3,
    /// Compare returns -1, so the larger body sorts first.
    /// </summary>
    class SolidBodyVolumeComparer : IComparer<ProcessingDesignBody>
    {
        public int Compare(ProcessingDesignBody x, ProcessingDesignBody y)
        {
            // Two nulls are equal, and a null always sorts after a non-null body.
            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }

                return 1;
            }

            if (y == null)
                return -1;

            var xVolume = x.DesignBody.Master.Shape.Volume;
            var yVolume = y.DesignBody.Master.Shape.Volume;

            if (xVolume > yVolume)
            {
                return -1;
            }
            else if (xVolume == yVolume)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
    }

    /// <summary>
    /// Subclasses supply Execute and the mixed-resolution settings; the base holds the processor
    /// used for messaging and the body-gathering logic.
    /// </summary>
    internal abstract class ProcessingOperation : IProcessingOperation
    {
        public ProcessingOperation(AssemblyProcessor processor)
        {
            this._processor = processor;
        }

        protected AssemblyProcessor _processor;

        public abstract List<TransferPartComponent> Execute(OblaLio.Api.V23.IPart parentPart, OblaLio.Api.V23.IComponent parentComponent = null);

        /// <summary>
        /// Defaults for single-part operations; subclasses that flatten assemblies, process several
        /// parts or build shared topology override these.
        /// </summary>
        public virtual bool IsMultiLevelFlattenAssemblyCapable => false;

        public virtual uint ProcessedPartCount => 1;
        public virtual bool IsNewShareTopology => false;

        /// <summary>
        /// Messages are forwarded to the plug-in held by the processor's transfer manager, so the
        /// processor and its manager must be set before this is called.
        /// </summary>
        public void PostErrorMessage(string message)
        {
            _processor.TransferManager.PlugIn.PostErrorMessage(message);
        }

        public void PostWarningMessage(string message)
        {
            _processor.TransferManager.PlugIn.PostWarningMessage(message);
        }

        /// <summary>
        /// Appends to bodies, meshBodies and wires without clearing them, so a caller can gather
        /// across several parts. suppStates is optional; passing null skips recording.
        /// </summary>
        public void GatherBodies(OblaLio.Api.V23.IPart part, List<OblaLio.Api.V23.IDesignBody> bodies,
            List<OblaLio.Api.V23.IDesignMesh> meshBodies, List<OblaLio.Api.V23.IBeam> wires,
            ProcessingPreferences processingPreferences, List<bool> suppStates = null)
        {
            // An unresolved part contributes nothing, and no suppression flags are recorded for
            // it.
            if (part.Type == OblaLio.Api.V23.PartType.Unresolved)
                return;

            var wantSurfaces = processingPreferences.Surfaces;
            var wantSolids = processingPreferences.Solids;
            var wantWires = processingPreferences.Beams;

            List<OblaLio.Api.V23.IDesignBody> solidsList = new List<OblaLio.Api.V23.IDesignBody>();
            List<OblaLio.Api.V23.IDesignBody> surfacesList = new List<OblaLio.Api.V23.IDesignBody>();

            // Design bodies are examined only if solids or surfaces are wanted; meshes and beams
            // below are handled regardless.
            if (wantSolids || wantSurfaces)
            {
                // The largest vertex or edge precision found on open, unsuppressed bodies, used to
                // size the planar repair tolerance; it stays 0 in 3D mode or when surfaces are not
                // wanted.
                double maximum_face_loop_gap = 0.0;

                //Records the suppress state of the bodies and the largest edge gap of the open, not suppressed ones.
                if (!processingPreferences.Is3DAnalysisType)
                {
                    foreach (var designBody in part.Bodies)
                    {
                        var isDesignBodySuppressed = designBody.IsSuppressed;
                        suppStates?.Add(isDesignBodySuppressed);

                        if (!isDesignBodySuppressed)
                        {
                            if (!designBody.Master.Shape.IsClosed)
                            {
                                if (wantSurfaces)
                                {
                                    foreach (var edge in designBody.Edges)
                                    {
                                        var shape = edge.Master.Shape;
                                        maximum_face_loop_gap = System.Math.Max(maximum_face_loop_gap, shape.StartVertex.Precision);
                                        maximum_face_loop_gap = System.Math.Max(maximum_face_loop_gap,
                                            shape.EndVertex.Precision);
                                        maximum_face_loop_gap = System.Math.Max(maximum_face_loop_gap,
                                            shape.Precision);
                                    }
                                }
                            }
                        }
                    }
                }

                //Iterates through the bodies and only adds them to List if they are 2D or 3D as the settings dictate.  Adheres to suppressed state.
                foreach (var designBody in part.Bodies)
                {
                    // In 2D mode closed bodies are dropped here even when solids are wanted; only
                    // open, flat bodies are kept as surfaces.
                    var master = designBody.Master;
                    var isDesignBodySuppressed = designBody.IsSuppressed;
                    suppStates?.Add(isDesignBodySuppressed);

                    if (!isDesignBodySuppressed)
                    {

                        var body = master.Shape;

                        if (!processingPreferences.Is3DAnalysisType)
                        {
                            if (!body.IsClosed)
                            {
                                if (wantSurfaces)
                                {
                                    // The tolerance is capped at ten times the linear resolution;
                                    // for example, a gap g below that cap gives tolerance g, and
                                    // the repair then uses g/2.
                                    var tolerance = System.Math.Min(10.0 * OblaLio.Api.V23.Geometry.Accuracy.LinearResolution, maximum_face_loop_gap);
                                    // A zero gap gives a zero tolerance, so the vertex repair is
                                    // skipped.
                                    if (maximum_face_loop_gap != 0.0)
                                    {
                                        OblaLio.Api.V23.Unsupported.Internal.MelmedexMethods.RepairBodyVerticesInXYPlane(master, designBody.TransformToMaster.Inverse, tolerance / 2);
                                    }

                                    // Box of the body placed through the inverse of
                                    // TransformToMaster; the body counts as planar if both its min
                                    // and max Z are zero or within tolerance.
                                    var bbox = body.GetBoundingBox(designBody.TransformToMaster.Inverse, true);
                                    var zFlagBox = (OblaLio.Api.V23.Geometry.Accuracy.LengthIsZero(bbox.MinCorner.Z) || System.Math.Abs(bbox.MinCorner.Z) <= tolerance) && (OblaLio.Api.V23.Geometry.Accuracy.LengthIsZero(bbox.MaxCorner.Z) || System.Math.Abs(bbox.MaxCorner.Z) <= tolerance);

                                    // A second test on the tessellation box lets a body pass if
                                    // either box lies in the XY plane.
                                    var trimmedBbox = master.GetTessellationBoundingBox(designBody.TransformToMaster.Inverse, true);
                                    var zFlagTB = (OblaLio.Api.V23.Geometry.Accuracy.LengthIsZero(trimmedBbox.MinCorner.Z) || System.Math.Abs(trimmedBbox.MinCorner.Z) <= tolerance) && (OblaLio.Api.V23.Geometry.Accuracy.LengthIsZero(trimmedBbox.MaxCorner.Z) || System.Math.Abs(trimmedBbox.MaxCorner.Z) <= tolerance);

                                    if (zFlagBox || zFlagTB)
                                    {
                                        surfacesList.Add(designBody);
                                    }
                                    else
                                    {
                                        // Open bodies that fail both flatness checks are reported
                                        // by master name and excluded.
                                        PostWarningMessage(string.Format(Resources.Invalid2DAnalysisWarning, master.Name));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // In 3D mode a body's closed state alone routes it to solids or
                            // surfaces, each subject to its own preference flag.
                            if (body.IsClosed)
                            {
                                if (wantSolids)
                                {
                                    solidsList.Add(designBody);
                                }
                            }
                            else
                            {
                                if (wantSurfaces)
                                {
                                    surfacesList.Add(designBody);
                                }
                            }
                        }
                    }
                }
            }

            // Solids are appended before surfaces, so callers see all solids first.
            bodies.AddRange(solidsList);
            bodies.AddRange(surfacesList);

            // Mesh handling ignores the analysis type and the Meshes flag: closed meshes follow
            // the Solids flag, and open ones follow the Surfaces flag.
            foreach (var meshBody in part.Meshes)
            {
                // Additive support meshes are skipped before their suppression state is recorded,
                // so they leave no entry in suppStates.
                if (DesignMeshBodyHelper.IsAdditiveSupport(meshBody))
                    continue;

                var isDesignMeshSuppressed = meshBody.IsSuppressed;
                suppStates?.Add(isDesignMeshSuppressed);

                if (!isDesignMeshSuppressed)
                {

                    var shape = meshBody.Shape;
                    {
                        if (shape.IsClosed)
                        {
                            if (wantSolids)
                            {
                                meshBodies.Add(meshBody);
                            }
                        }
                        else
                        {
                            if (wantSurfaces)
                            {
                                meshBodies.Add(meshBody);
                            }
                        }
                    }
                }
            }

            if (wantWires)
            {
                foreach (var beam in part.Beams)
                {
                    var master = beam.Master;
                    // Beams without a shape are skipped before their suppression state is
                    // recorded.
                    if (master.Shape == null)
                        continue;

                    var isDesignBeamSuppressed = beam.IsSuppressed;
                    suppStates?.Add(isDesignBeamSuppressed);

                    if (!isDesignBeamSuppressed)
                    {
                        // For 2D analysis a beam is kept only when both endpoints have zero Z;
                        // otherwise a warning names it.
                        if (!processingPreferences.Is3DAnalysisType)
                        {
                            if (OblaLio.Api.V23.Geometry.Accuracy.LengthIsZero(master.Shape.StartPoint.Z) &&
                                OblaLio.Api.V23.Geometry.Accuracy.LengthIsZero(master.Shape.EndPoint.Z))
                                wires.Add(beam);
                            else
                            {
                                PostWarningMessage(string.Format(Resources.Invalid2DAnalysisWarning, master.Name));
                            }
                        }
                        else
                        {
                            wires.Add(beam);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups processed design, mesh, beam and weld bodies with their suppression flags; every
        /// list starts empty rather than null.
        /// </summary>
        public class ProcessingBodyCollection
        {
            public List<bool> SuppressionStates { get; set; }
            public List<ProcessingDesignBody> ProDesBodies { get; set; }
            public List<ProcessingMeshBody> ProDesMeshes { get; set; }
            public List<ProcessingBeamBody> ProBeamBodies { get; set; }
            public List<ProcessingCadWeldBody> ProWeldBodies { get; set; }

            public ProcessingBodyCollection()
            {
                ProDesBodies = new List<ProcessingDesignBody>();
                ProDesMeshes = new List<ProcessingMeshBody>();
                ProBeamBodies = new List<ProcessingBeamBody>();
                ProWeldBodies = new List<ProcessingCadWeldBody>();
                SuppressionStates = new List<bool>();
            }
        }

        /// <summary>
        /// Lets each operation adjust the preference flags for mixed-resolution import before
        /// gathering bodies.
        /// </summary>
        protected abstract void ApplyMixedResolutionImportSettings(ProcessingPreferences processingPreferences);

        /// <summary>
        /// Snapshot of import flags taken from plug-in Preferences, which GatherBodies reads and
        /// DecodeMixedResolution may narrow.
        /// </summary>
        public class ProcessingPreferences
        {
            public bool Solids { get; set; }
            public bool Surfaces { get; set; }
            public bool Beams { get; set; }
            public bool Meshes { get; set; }
            public bool Is3DAnalysisType { get; set; }
            public bool IsAttachFlattenedAssemblies { get; set; }
            public eMixedPartImportType MixedResolutionImport { get; set; }

            public ProcessingPreferences(Preferences preferences)
            {
                this.Solids = preferences.ImportSolidBodies;
                this.Beams = preferences.ImportWireBodies;
                this.Meshes = preferences.ImportMeshBodies;
                this.Surfaces = preferences.ImportSurfaceBodies;
                // Any analysis type other than eThreeD is treated as 2D by GatherBodies.
                this.Is3DAnalysisType = preferences.AnalysisType == eAnalysisType.eThreeD;
                this.IsAttachFlattenedAssemblies = preferences.AttachFlattenedAssembly;
                this.MixedResolutionImport = preferences.MixedDimensionResolution;
            }

            /// <summary>
            /// Clears body-type flags according to MixedResolutionImport; any value not listed
            /// leaves all flags unchanged.
            /// </summary>
            public void DecodeMixedResolution()
            {
                switch (MixedResolutionImport)
                {
                    case eMixedPartImportType.ePreferAssignSolidAndSurface:
                        this.Surfaces = false;
                        this.Beams = false;
                        break;
                    case eMixedPartImportType.ePreferAssignSolidAndBeam:
                        this.Solids = false;
                        this.Beams = false;
                        break;
                    case eMixedPartImportType.ePreferAssignSurfaceAndBeam:
                        this.Solids = false;
                        this.Surfaces = false;
                        break;
                    case eMixedPartImportType.ePreferSolid:
                        this.Solids = false;
                        break;
                    case eMixedPartImportType.ePreferSurface:
                        this.Beams = false;
                        break;
                    case eMixedPartImportType.ePreferBeam:
                        this.Solids = false;
                        this.Surfaces = false;
                        this.Beams = false;
                        break;
                }
            }
        }
    }
}
