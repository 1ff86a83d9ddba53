/*
 * Decides which bodies, meshes and beams of a part are passed on for transfer, using import flags
 * taken from the transfer preferences. ProcessingPreferences copies those flags once, and
 * DecodeMixedResolution can then switch some of them off, so it has to run before GatherBodies
 * reads them. GatherBodies, on the abstract ProcessingOperation base, filters by suppression, by
 * open or closed shape and, outside 3D analysis, by closeness to the Z = 0 plane. It posts
 * warnings through the AssemblyProcessor's plug-in for items it rejects. SolidBodyVolumeComparer
 * orders wrapped design bodies by volume, largest first.
 */
using System.Collections.Generic;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.WBPlugInPM;
using SyreNor;
using SyreNor.Properties;
using SyreNor.TransferComponents;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using OblaLio.Collections;
using Boolean = System.Boolean;
using Double = System.Double;
using String = System.String;


namespace SyreNor.Processing.Operations
{
    class SolidBodyVolumeComparer : IComparer<ProcessingDesignBody>

    {
        public int Compare(ProcessingDesignBody x, ProcessingDesignBody y)

        {
            // A null x sorts after any non-null y, and two nulls compare as equal.
            if (x == null)
            {
                return y == null ? 0 : 1;
            }
            if (y == null)
            {
                return -1;
            }
            // Volumes are read through DesignBody.Master.Shape, so both wrappers need a design
            // body with a master shape at this point.
            double volumeX = x.DesignBody.Master.Shape.Volume;
            double volumeY = y.DesignBody.Master.Shape.Volume;

            // Returns -1 only when x is strictly larger, so volumes 5 and 3 put x first; every
            // other case returns 1.
            return volumeX > volumeY ? -1 : 1;
        }
    }
    /// <summary>
    /// This class is responsible for gathering the bodies from a OblaLio part based on processor preferences.
    /// </summary>
    internal abstract class ProcessingOperation : IProcessingOperation
    {
        #region Constructors

        /// <summary>
        /// Keeps the AssemblyProcessor that every message post and the target-application check in
        /// GatherBodies go through.
        /// </summary>
        public ProcessingOperation(AssemblyProcessor processor)
            : base()
        {
            this._processor = processor;
        }
        #endregion

        protected AssemblyProcessor _processor;
        #region Properties

        /// <summary>
        /// True if the operation can flatten a multi-level assembly into a flat list of nodes.
        /// </summary>
        public virtual bool IsMultiLevelFlattenAssemblyCapable => false;

        /// <summary>
        /// Gets the number of non-empty parts that have been processed.
        /// </summary>
        public virtual uint ProcessedPartCount => 1;

        /// <summary>
        /// True if the new share topology behaviour applies.
        /// </summary>
        public virtual bool IsNewShareTopology => false;

        #endregion

        #region Methods

        /// <summary>
        /// Transfers the given OblaLio part into the transfer format.
        /// </summary>
        /// <param name="parentPart">The parent OblaLio part to transfer.</param>
        /// <param name="parentComponent">The transfer result component of the parent OblaLio part.</param>
        public abstract List<TransferPartComponent> Execute(IPart parentPart, IComponent parentComponent = null);

        /// <summary>
        /// Adds the error to the transfer error collection.
        /// </summary>
        /// <param name="message">The error message.</param>
        public void PostErrorMessage(string message)
        {
            // Forwards the text unchanged to the plug-in owned by the processor's TransferManager.
            _processor.TransferManager.PlugIn.PostErrorMessage(message);
        }

        /// <summary>
        /// Adds the warning for the transfer warning collection.
        /// </summary>
        /// <param name="message">The warning message.</param>
        public void PostWarningMessage(string message)
        {
            // Warnings take the same route as errors, through the processor's TransferManager
            // plug-in.
            _processor.TransferManager.PlugIn.PostWarningMessage(message);
        }

        /// <summary>
        /// Apply the required import settings when using the Mixed Resolution import preference.
        /// </summary>
        protected abstract void ApplyMixedResolutionImportSettings(ProcessingPreferences processingPreferences);

        /// <summary>
        /// Gathers up the geometric bodies from a OblaLio part.  Record any deviations
        /// between the OblaLio translation setting and the actual model geometry.
        /// </summary>
        /// <param name="part">The part object.</param>
        /// <param name="bodies">The collection to which the selected design bodies are added.</param>
        public void GatherBodies(IPart part, List<IDesignBody> bodies, List<IDesignMesh> meshBodies, List<IBeam> wires, ProcessingPreferences processingPreferences)
        {
            // Parts of type Geometry contribute nothing: the method returns before touching any of
            // the three output lists.
            if (part.Type == PartType.Geometry)
            {
                return;
            }
            // The flags are read once here, so changes made to the preferences object after this
            // point, for example by DecodeMixedResolution, do not affect this call.
            Boolean importSurfaceBodies = processingPreferences.Surfaces;
            Boolean importSolidBodies = processingPreferences.Solids;
            Boolean importSplines = processingPreferences.Beams;

            // Solids and surfaces are collected separately so that all solids can be added to the
            // output before any surface.
            List<IDesignBody> lSolidBodies = new List<IDesignBody>();
            List<IDesignBody> lSurfaceBodies = new List<IDesignBody>();
            if (importSolidBodies || importSurfaceBodies)
            {
                Double maxDesignEdgePrecision = 0.0;
                // When the analysis type is not 3D solid, the largest vertex or edge precision
                // over all unsuppressed open bodies becomes the upper bound for the Z tolerance
                // used below; it stays 0 when no such edge exists or surfaces are not imported.
                if (!processingPreferences.Is3DAnalysisType)
                {
                    foreach (IDesignBody bodyObject in part.Bodies) //Get maximum precision value to be used later for validation
                    {
                        if (!((IHasSuppressState)bodyObject).IsSuppressed && !bodyObject.Master.Shape.IsClosed && importSurfaceBodies)
                        {
                            foreach (IDesignEdge designEdge in bodyObject.Edges)
                            {
                                Edge edgeMaster = designEdge.Master.Shape;
                                // Each edge contributes its start vertex, its end vertex and its
                                // own precision, and the largest value is kept.
                                maxDesignEdgePrecision = System.Math.Max(maxDesignEdgePrecision, edgeMaster.StartVertex.Precision);
                                maxDesignEdgePrecision = System.Math.Max(maxDesignEdgePrecision, edgeMaster.EndVertex.Precision);
                                maxDesignEdgePrecision = System.Math.Max(maxDesignEdgePrecision, edgeMaster.Precision);
                            }
                        }
                    }
                }
                // Second pass: each unsuppressed body is sorted into the solid list or the surface
                // list, or it is rejected.
                foreach (IDesignBody bodyObject in part.Bodies)
                {
                    DesignBody body = bodyObject.Master;
                    if (!((IHasSuppressState)bodyObject).IsSuppressed)
                    {
                        Body shape = body.Shape;
                        Boolean isSolid = shape.IsClosed;

                        // Throw a warning if surface is used for 2D analysis type
                        if (!processingPreferences.Is3DAnalysisType)
                        {
                            // Outside 3D analysis only open bodies are considered; closed bodies
                            // are skipped without a warning, even when solids are imported.
                            if (!isSolid && importSurfaceBodies)
                            {
                                // Both the exact bounding box and the tessellation bounding box
                                // are taken after applying the inverse of TransformToMaster to the
                                // body.
                                Box berBox = shape.GetBoundingBox(bodyObject.TransformToMaster.Inverse, true);
                                // A Z bound counts as on the plane if Accuracy treats it as zero,
                                // or if it lies within min(10 × LinearResolution,
                                // maxDesignEdgePrecision). For example, with a precision of 1e-9
                                // and 10 × LinearResolution larger than that, the tolerance is
                                // 1e-9; with no edges measured it is 0.
                                Boolean minBoundIsNull = Accuracy.LengthIsZero(berBox.MinCorner.Z) ||
                                                         System.Math.Abs(berBox.MinCorner.Z) <= System.Math.Min(10 * Accuracy.LinearResolution, maxDesignEdgePrecision);
                                Boolean maxBoundIsNull = Accuracy.LengthIsZero(berBox.MaxCorner.Z) ||
                                                         System.Math.Abs(berBox.MaxCorner.Z) <= System.Math.Min(10 * Accuracy.LinearResolution, maxDesignEdgePrecision);
                                Box meshBox = body.GetTessellationBoundingBox(bodyObject.TransformToMaster.Inverse, true);
                                Boolean minBoundsIsNull = Accuracy.LengthIsZero(meshBox.MinCorner.Z) ||
                                                          System.Math.Abs(meshBox.MinCorner.Z) <= System.Math.Min(10 * Accuracy.LinearResolution, maxDesignEdgePrecision);
                                Boolean maxBoundsIsNull = Accuracy.LengthIsZero(meshBox.MaxCorner.Z) ||
                                                          System.Math.Abs(meshBox.MaxCorner.Z) <= System.Math.Min(10 * Accuracy.LinearResolution, maxDesignEdgePrecision);
                                // The body is accepted when either box lies flat, with both its
                                // lowest and highest Z near zero; otherwise a warning names the
                                // body and it is left out.
                                if ((minBoundIsNull && maxBoundIsNull) || (minBoundsIsNull && maxBoundsIsNull))
                                {
                                    lSurfaceBodies.Add(bodyObject);
                                }
                                else
                                {
                                    PostWarningMessage(string.Format(Resources.Invalid2DAnalysisWarning, body.Name));
                                }
                            }
                        }
                        else if (isSolid)
                        {
                            // In 3D analysis closed bodies go to the solid list and open ones to
                            // the surface list, each only if its import flag is set.
                            if (importSolidBodies)
                            {
                                lSolidBodies.Add(bodyObject);
                            }
                        }
                        else
                        {
                            if (importSurfaceBodies)
                            {
                                lSurfaceBodies.Add(bodyObject);
                            }
                        }
                    }
                }
            }

            //Fill the given parameter list with the gathered body lists
            bodies.AddRange(lSolidBodies);
            // Results are appended after whatever the caller already placed in bodies, solids
            // first and then surfaces.
            bodies.AddRange(lSurfaceBodies);

            // Meshes are not filtered by the Meshes flag here: a closed mesh follows the solids
            // flag, an open mesh follows the surfaces flag, and both go into one output list.
            foreach (IDesignMesh designMeshBody in part.Meshes)
            {
                if (!((IHasSuppressState)designMeshBody).IsSuppressed)
                {
                    if (designMeshBody.Shape.IsClosed)
                    {
                        if (importSolidBodies)
                        {
                            meshBodies.Add(designMeshBody);
                        }
                    }
                    else
                    {
                        if (importSurfaceBodies)
                        {
                            meshBodies.Add(designMeshBody);
                        }
                    }
                }
            }
            if (importSplines)
            {
                foreach (IBeam beamObj in part.Beams)
                {
                    Beam beam = beamObj.Master;
                    // Beams that have no shape or are suppressed are skipped without any message.
                    if (beam.Shape == null || ((IHasSuppressState) beamObj).IsSuppressed)
                        continue;

                    // Outside 3D analysis a beam is kept only if Accuracy.LengthIsZero holds for
                    // the Z of both end points, with none of the extra precision tolerance used
                    // for surfaces; otherwise a warning names the beam.
                    if (!processingPreferences.Is3DAnalysisType)
                    {
                        if (Accuracy.LengthIsZero(beam.Shape.StartPoint.Z) &&
                            Accuracy.LengthIsZero(beam.Shape.EndPoint.Z))
                        {
                            wires.Add(beamObj);
                        }
                        else
                        {
                            PostWarningMessage(string.Format(Resources.Invalid2DAnalysisWarning, beam.Name));
                        }
                    }
                    else
                    {
                        // In 3D analysis every remaining beam is kept.
                        wires.Add(beamObj);
                    }
                }
            }

            // The check uses only the solids gathered in this call, but the whole wires list,
            // which may also hold beams the caller passed in.
            if (lSolidBodies.IsEmpty() == false && wires.IsEmpty() == false && processingPreferences.Is3DAnalysisType)
            {
                // Group parts, and Share parts when IsNewShareTopology is false, end with all
                // three output lists emptied when they have both solids and beams in 3D analysis
                // and the TargetApplication differs from the eTargetApp value checked below.
                if (part.ShareTopology == ShareTopology.Group || 
                    (part.ShareTopology == ShareTopology.Share && IsNewShareTopology == false))
                {
                    if (_processor.TransferManager.Preferences.TargetApplication !=
                        Melmedex.Common.Interop.WBPlugInPM.eTargetApp.MELMEDEX_MECHANICAL)
                    {
                        // Clear removes every entry, including any the caller supplied before the
                        // call.
                        bodies.Clear();
                        meshBodies.Clear();
                        wires.Clear();
                    }
                }
            }
        }
        #endregion

        #region Nested Type: ProcessingBodyCollection

        /// <summary>
        /// Three lists of processing wrappers, for design bodies, meshes and beams, each created
        /// empty by the constructor so callers can add to them at once.
        /// </summary>
        public class ProcessingBodyCollection
        {
            public ProcessingBodyCollection()
            {
                ProDesBodies = new List<ProcessingDesignBody>();
                ProDesMeshes = new List<ProcessingMeshBody>();
                ProBeamBodies = new List<ProcessingBeamBody>();
            }

            public List<ProcessingDesignBody> ProDesBodies { get; set; }

            public List<ProcessingMeshBody> ProDesMeshes { get; set; }

            public List<ProcessingBeamBody> ProBeamBodies { get; set; }
        }

        #endregion

        #region Nested Type: ProcessingPreferences

        public class ProcessingPreferences
        {
            /// <summary>
            /// Copies the import flags once from Preferences; Is3DAnalysisType is true only for
            /// AT_3DSolid, so every other analysis type takes the non-3D paths in GatherBodies.
            /// </summary>
            public ProcessingPreferences(Preferences preferences)
            {
                Solids = preferences.ImportSolidBodies;
                Beams = preferences.ImportWireBodies;
                Meshes = preferences.ImportMeshBodies;
                Surfaces = preferences.ImportSurfaceBodies;
                Is3DAnalysisType = (preferences.AnalysisType == eAnalysisType.AT_3DSolid);
                IsAttachFlattenedAssemblies = preferences.AttachFlattenedAssembly;
                MixedResolutionImport = preferences.MixedDimensionResolution;
            }

            /// <summary>
            /// Adjust the import preferences as required when Mixed Resolution import preference is selected.
            /// </summary>
            public void DecodeMixedResolution()
            {
                // Each case only clears flags and never sets one, so a mode cannot turn back on a
                // kind that the preferences turned off; Meshes is left untouched in every case.
                switch (MixedResolutionImport)
                {
                    case eMixedPartImportType.MPIT_SOLID_ONLY:
                        Surfaces = false;
                        Beams = false;
                        break;
                    case eMixedPartImportType.MPIT_SHELL_ONLY:
                        Solids = false;
                        Beams = false;
                        break;
                    // Solid-then-shell keeps solids and surfaces as they were read and drops only
                    // beams.
                    case eMixedPartImportType.MPIT_SOLID_THEN_SHELL:
                        Beams = false;
                        break;
                    case eMixedPartImportType.MPIT_SHELL_AND_BEAM:
                        Solids = false;
                        break;
                    case eMixedPartImportType.MPIT_BEAM_ONLY:
                        Solids = false;
                        Surfaces = false;
                        break;
                    // Particle-only disables solids, surfaces and beams, so GatherBodies then adds
                    // no design bodies, meshes or beams.
                    case eMixedPartImportType.MPIT_PARTICLE_ONLY:
                        Solids = false;
                        Surfaces = false;
                        Beams = false;
                        break;
                    case eMixedPartImportType.MPIT_LEGACY:
                        // Do nothing, settings are specified in the settings dialog.
                        break;
                    // Any value not listed above also keeps the flags exactly as they were copied
                    // from Preferences.
                    default:
                        break;
                }
            }

            public Boolean Solids { get; set; }

            public Boolean Surfaces { get; set; }

            public Boolean Beams { get; set; }

            public Boolean Meshes { get; set; }

            public Boolean Is3DAnalysisType { get; set; }

            public Boolean IsAttachFlattenedAssemblies { get; set; }

            public eMixedPartImportType MixedResolutionImport { get; set; }
        }

        #endregion
    }
}
