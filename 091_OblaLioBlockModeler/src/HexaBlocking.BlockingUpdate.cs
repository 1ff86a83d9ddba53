/*
 * Wraps a native hexa-blocking engine, held in the icemHexaBlocking field, so that block topology
 * can be created, updated, inverted and converted between 2D and 3D by sending it text commands
 * through ProcessHexaCommand and reading back an integer error code. Alongside that it keeps
 * cached state: blocking dimension, blocking type, progress and pause flags, per-material
 * block-mesh freshness, and tables of block entities and named selections. Some getters fill their
 * cache on first read by querying the engine, such as BlockingDimension and the blocking-type
 * checks. Delete releases the engine and sets the engine field to null, so every later call that
 * uses the engine finds it null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;
using System.Collections;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;

using BriveVik.Progress;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.IcemGateway;
using Melmedex.Common.Interop.HydraMesh;

using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;

using OblaLio.Collections;
using OblaLio.Geometry;
using Point = OblaLio.Geometry.Point3D;
using OblaLio.Modeler;

#pragma warning disable 618, 162, 108, 414

namespace OblaLio.BlockModeler
{
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// The members start at 1, so a blockingType field holding 0 is not any member; the
        /// Is...Blocking getters treat 0 as "not yet determined" and then ask the engine.
        /// </summary>
        public enum HexaBlockingType
        {
            Multizone = 1,
            Topdown = 2,
            Unknown = 3
        };

        #region Icem Interfaces

        /// <summary>
        /// Builds the split angle, defeaturing tolerance and decomposition mode from the mesh-body
        /// settings, then starts surface blocking when twod is true and multizone blocking
        /// otherwise; the engine writes its status into result through the ref argument.
        /// </summary>
        private int DoCreateBlocking(Melmedex.Common.Interop.IcemGateway._sIcemHexaBlockingParams blockingParams, bool twod)
        {
            // Keeps the engine's status code; it stays 0 unless the engine writes to it or an
            // exception replaces it with -1.
            int result = 0;

            try
            {
                // --B28350
                if (this.BlockingServerType == BlockingServerType.Spacelaim)
                {
                    // The lock is taken only so that this thread waits while another thread holds
                    // muteObj; the 100 ms sleep runs with the lock held.
                    lock (muteObj)
                    {
                        Thread.Sleep(100);
                    }   // mute lock to make blocking thread wait until ICEM had stop signal from SC
                }

                // -1.0 is passed to the engine when no body and no user setting gives a positive
                // split angle.
                double globalSplitAngle = -1.0;
                blockingParams.automatic = 0; // Default value is 0. Earlier to CFD191, this value was set to 1 by default and now SpiltBlocksDecomposition can be used to override that behavior with the new value of 6.

                // With bodies to block, only their per-body settings are used and the user default
                // is ignored; without bodies, only the user default applies.
                if (BodiesToBlock.Count > 0)
                {
                    foreach (INominalBody body in BodiesToBlock)
                    {
                        var meshBodySettings = AnalysisMeshBodySettings.GetSettings(body);
                        if (meshBodySettings != null)
                        {
                            // When several bodies have a positive split angle, the last one in
                            // BodiesToBlock wins, because each match overwrites globalSplitAngle.
                            if (meshBodySettings.SplitAngle != null && meshBodySettings.SplitAngle > 0.0)
                            {
                                globalSplitAngle = (double)meshBodySettings.SplitAngle;
                            }

                            if (meshBodySettings.Physics == PhysicsType.Cfd && meshBodySettings.MeshBasedDefeaturing == MeshBasedDefeaturingType.Enabled)
                            {
                                // The tolerance is taken only for CFD bodies with mesh-based
                                // defeaturing enabled, and, as with the split angle, the last such
                                // body wins.
                                if (meshBodySettings.DefeaturingTolerance != null && meshBodySettings.DefeaturingTolerance > 0.0)
                                {
                                    blockingParams.defeature_tol = (float)(double)meshBodySettings.DefeaturingTolerance;
                                }
                            }
							//SC 201275- Adding a check to set automatic to 1, if automatic was chosen in the mesh-body settings
							if (meshBodySettings.BlockingDecomposition != null 
                                && meshBodySettings.BlockingDecomposition == BlockingDecompositionType.Automatic) 
                            {
                                // automatic becomes 1 if any body asks for automatic
                                // decomposition; it never goes back to 0 within the loop.
                                blockingParams.automatic = 1;
                            }                            
                        }
                    }
                }
                else
                {
                    if (UserSettings.Default.BlockingSettings.UseSplitAngle == true)
                    {
                        globalSplitAngle = UserSettings.Default.BlockingSettings.SplitAngle;
                    }
                }

                blockingParams.split_angle = globalSplitAngle;

                if (twod)
                {
                    icemHexaBlocking.CreateSurfaceBlocking(blockingParams, ref result);
                }
                else
                {
                    icemHexaBlocking.CreateMultiZoneBlocking(blockingParams, ref result);
                }
            }
            catch (Exception)
            {
                // Any exception from the settings lookup or the engine call is turned into the
                // status -1, so callers see a failure code instead of an exception.
                result = -1;
            }

            // isDone is set on both success and failure, so a caller polling IsDone learns that
            // the run ended, not that it succeeded.
            isDone = true;

            return result;
        }

        /// <summary>
        /// Stop and Pause send the same stop request to the engine; they differ only in the
        /// wasPaused flag, which tells later code whether the run may be resumed.
        /// </summary>
        public void Stop()
        {
            if (icemHexaBlocking != null)
            {
                icemHexaBlocking.Stop();
            }
            wasPaused = false;
        }

        public void Pause()
        {
            if (icemHexaBlocking != null)
            {
                icemHexaBlocking.Stop();
            }
            wasPaused = true;
        }

        /// <summary>
        /// Holder for a progress sink supplied from outside; nothing in this file reads or writes
        /// it.
        /// </summary>
        public IMeshingProgressData Progress { get; set; }

        public string ParentPartName
        {
            // Returns null when no ScmBlocking is attached, otherwise the display name of the part
            // that owns it.
            get
            {
                if (ScmBlocking == null)
                {
                    return null;
                }

                return CaptionHelper.GetName(ScmBlocking.Parent, true);
            }
        }
        public uint ParentPartId
        {
            // Built from the hash code of the owning part's Id; a negative hash becomes a large
            // value when converted to uint in the default unchecked context, and 0 means no
            // blocking is attached.
            get
            {
                if (ScmBlocking == null)
                {
                    return 0;
                }
                return (uint)ScmBlocking.Parent.Id.GetHashCode();
            }
        }

        /// <summary>
        /// Asks the engine for a percentage and a message, and puts in a fixed "Blocking..." text
        /// when the engine gives no message; the engine must not have been deleted.
        /// </summary>
        public int GetProgress(ref string message)
        {
            int progress = 0;
            icemHexaBlocking.GetProgress(ref progress, ref message);
            if (string.IsNullOrEmpty(message))
            {
                message = "Blocking...";
            }
            return progress;
        }

        /// <summary>
        /// Sets the engine's progress to 0 and clears both run flags, so the next run starts out
        /// neither paused nor done.
        /// </summary>
        public void ResetProgress()
        {
            icemHexaBlocking.SetProgress(0);
            wasPaused = false;
            isDone = false;
        }

        /// <summary>
        /// Chooses one of two update commands: a parametric node-location update when
        /// DoParametricUpdate is set, otherwise an association update built from the three flags;
        /// returns true only when the engine reports error code 0.
        /// </summary>
        public bool UpdateBlocking(bool reset_assoc = true, bool move_nodes = true, bool body_wise = true)
        {
            int ierr = 0;

            string cmd;

            if (DoParametricUpdate)
            {
                // In the parametric path the three flags are ignored.
                cmd = "update_node_locations use_geom_pars remove_proj_no_assoc from_oblalio";

                string skip_surfs = string.Empty;
                // Surfaces whose UV parameters have changed are listed by the engine and passed as
                // skip_surfs, so their nodes are not moved by geometry parameters.
                icemHexaBlocking.GetNamesOfSurfsWithModifiedUVs(ref skip_surfs);

                if (skip_surfs != string.Empty)
                {
                    cmd += " skip_surfs " + skip_surfs;
                }
                icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
            }

            if (!DoParametricUpdate)
            {
                // With all defaults the command becomes "update_association use_current edges
                // faces vertices -release_if_changed -update_comp_curves -move_nodes from_oblalio
                // -body_wise".
                cmd = "update_association use_current";
                if (reset_assoc)
                {
                    cmd += " edges faces vertices -release_if_changed -update_comp_curves";
                }
                if (move_nodes)
                {
                    cmd += " -move_nodes from_oblalio";
                }
                if (body_wise)
                {
                    cmd += " -body_wise";
                }
                icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
                // Composite edges are refreshed only in this branch, after the association update;
                // the parametric branch leaves them as they were.
                UpdateCompositeEdges();
            }

            return ierr == 0;
        }
        /// <summary>
        /// Sends an association update that either clears all associations or releases only changed
        /// nodes; the return value is true when the command failed, the reverse of UpdateBlocking.
        /// </summary>
        public bool ResetAllAssociations(bool clearAll = false)
        {
            bool bUndone = false;
            int ierr = 0;
            string cmd;

            cmd = "update_association use_current";

            if (clearAll)
            {
                cmd += " clear_association";
            }
            else
            {
                cmd += " -release_changed_nodes";
            }

            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);

            if (ierr != 0)
            {
                bUndone = true;
            }
            else
            {
                // simple undo geometry mesh local size
                IBlockVertex pick_vertex = ScmBlocking.BlockVertices.First<IBlockVertex>();
                Point3D position_vertex = pick_vertex.Position;

                if (ScmBlocking.MelmedexPartTransform != null)
                {
                    position_vertex = ScmBlocking.MelmedexPartTransform * position_vertex;
                }
                SetVertexLocation(pick_vertex, position_vertex, false, true, false);
            }

            return bUndone;
        }

        /// <summary>
        /// Merges tangential curves into composite curves by angle, then refreshes composite edges
        /// and repeats the first-vertex reset used by ResetAllAssociations; returns true when the
        /// engine reports an error.
        /// </summary>
        public bool GroupCurvesByAngle(double angle = 10.0)
        {
            bool bUndone = false;
            int ierr = 0;
            string cmd;

            // InvariantCulture keeps a dot as the decimal mark in every locale; the default angle
            // of 10.0 gives "composite_curve tangential_curves angle 10".
            cmd = "composite_curve tangential_curves" + " angle " + angle.ToString(System.Globalization.CultureInfo.InvariantCulture);
            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);

            if (ierr != 0)
            {
                bUndone = true;
            }
            else
            {
                UpdateCompositeEdges();
            }

            // bUndone is false here exactly when the command succeeded, so this block runs only
            // after UpdateCompositeEdges has run.
            if (!bUndone)
            {
                // simple undo geometry mesh local size
                IBlockVertex pick_vertex = ScmBlocking.BlockVertices.First<IBlockVertex>();
                Point3D position_vertex = pick_vertex.Position;

                if (ScmBlocking.MelmedexPartTransform != null)
                {
                    position_vertex = ScmBlocking.MelmedexPartTransform * position_vertex;
                }
                SetVertexLocation(pick_vertex, position_vertex, false, true, false);
            }
            return bUndone;
        }

        public void SetMultiThreading()
        {
            // 0 is sent when automatic multithreading is on; otherwise the configured thread count
            // is sent.
            int nproc = UserSettings.Default.BlockingSettings.AutomaticMultiThreading ? 
                            0 : (int)UserSettings.Default.BlockingSettings.NumberOfThreads;

            icemHexaBlocking.SetNProc(nproc);
        }

        /// <summary>
        /// Switches piercing projection on or off; the engine's error code is read into a local in
        /// each branch and not returned.
        /// </summary>
        public void SetNormalProjection(bool piercing = false)
        {
            int ierr0;

            if (piercing)
            {
                ierr0 = 0;
                icemHexaBlocking.ProcessHexaCommand("set_piercing 1", ref ierr0);
            }
            else
            {
                int ierr = 0;
                icemHexaBlocking.ProcessHexaCommand("set_piercing 0", ref ierr);
            }
        }

        /// <summary>
        /// The material name is appended to the command as it is, followed by the -check_body
        /// option; returns the engine's error code.
        /// </summary>
        public int Convert2DTo3D(string matName)
        {
            string cmd = "twod_to_threed" + " " + matName;
            cmd += " -check_body";
            int ierr = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);

            return ierr;
        }

        public int Convert3DTo2D()
        {
            string cmd = "threed_to_twod";

            // Every live hexa family is appended, so families A and B give "threed_to_twod A B";
            // with no families the bare command is sent.
            string[] families = LiveHexaFamilies();
            for (int i = 0; i < families.Length; ++i)
            {
                cmd += " " + families[i];
            }
            int ierr = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);

            return ierr;
        }

        /// <summary>
        /// Sends a single check command and returns its error code unchanged.
        /// </summary>
        public int CheckFixBlocks()
        {
            string cmd = "renew check_unstruct";
            int ierr = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);

            return ierr;
        }

        /// <summary>
        /// Runs three commands in order: clear all marks, mark blocks with inverted Jacobians,
        /// invert the marked super blocks. Clearing first keeps earlier marks from being inverted
        /// as well.
        /// </summary>
        public int FixInvertedBlocks()
        {
            string cmd = "mark_blocks unmark";
            int ierr = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
            cmd = "mark_blocks inverted jacobian";
            ierr = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
            cmd = "invert_super_block marked";
            ierr = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);

            // Only the last command's error code is returned; ierr is reset before each step, so
            // earlier failures are not reported.
            return ierr;
        }

        /// <summary>
        /// Clears marks, marks the super block of each given block, then inverts all marked blocks;
        /// with an empty collection the invert command runs with nothing marked.
        /// </summary>
        public int InvertSelectedBlocks(ICollection<IBlockVolume> blocks)
        {
            string cmd = "mark_blocks unmark";
            int ierr = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
            cmd = "mark_blocks superblock";

            foreach (var block in blocks)
            {
                // Each block sends its own mark command, so blocks that share a super block mark
                // it more than once.
                cmd = "mark_blocks superblock " + block.SuperBlock;
                ierr = 0;
                icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
            }

            cmd = "invert_super_block marked";
            ierr = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);

            // As in FixInvertedBlocks, only the final invert command's error code is returned.
            return ierr;
        }

        public bool IsDeleted => isDeleted;

        public bool IsDone
        {
            get { return isDone; }
            set { isDone = value; }
        }

        public bool WasPaused
        {
            get { return wasPaused; }
            set { wasPaused = value; }
        }

        public bool HasInvertedElements
        {
            get { return hasInvertedElements; }
            set { hasInvertedElements = value; }
        }

        public uint ProjectedEdgeShapeFlag
        {
            get { return projectedEdgeShapeFlag; }
            // Values of 4 or more are dropped silently and the previous flag is kept, so the flag
            // stays within 0 to 3.
            set { if (value < 4) projectedEdgeShapeFlag = value; }
        }


        /// <summary>
        /// Stores the engine's dimension only when it is positive, so a 0 reply leaves the cached
        /// value as it was.
        /// </summary>
        public void SetBlockingDimension()
        {
            int dim = 0;
            icemHexaBlocking.GetBlockingDimension(ref dim);
            if (dim > 0)
            {
                blockingDimension = dim;
            }
        }

        public int BlockingDimension
        {
            get {
                // 0 means not yet known; while the engine keeps reporting 0, every read asks it
                // again.
                if (blockingDimension == 0)
                {
                    SetBlockingDimension();
                }
                return blockingDimension;
            }
            set { blockingDimension = value; }
        }

        public bool ExportAsEngineeringTopology
        {
            // The getter ignores the stored field and returns false only when the
            // ActivateIncludeUnderlyingGeometry environment variable is set to a non-empty value.
            get
            {
                if (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("ActivateIncludeUnderlyingGeometry")))
                {
                    return false;
                }
                return true;
            }
            set
            {
                // The assigned value is replaced by the result of the same environment-variable
                // check, so the setter can only apply that result.
                if (!String.IsNullOrEmpty(Environment.GetEnvironmentVariable("ActivateIncludeUnderlyingGeometry")))
                {
                    value = false;
                }
                else
                {
                    value = true;
                }

                // The engine command is sent only when the derived value differs from the cached
                // field, which keeps repeated assignments from resending it.
                if (exportAsEngineeringTopology != value)
                {
                    string cmd = "export_as_engineering_topology ";
                    cmd += value ? "1" : "0";
                    int ierr = 0;
                    icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
                    exportAsEngineeringTopology = value;
                }
            }
        }

        public  HexaBlockingType BlockingType
        {
            get
            {
                return blockingType;
            }
            set
            {
                // Multizone and Topdown are kept as given; any value from Unknown upward is stored
                // as Unknown. Values below 1, such as 0, are also kept and later cause the type to
                // be read from the engine again.
                if (value < HexaBlockingType.Unknown)
                {
                    blockingType = value;
                }
                else
                {
                    blockingType = HexaBlockingType.Unknown;
                }
            }
        }

        public bool DoParametricUpdate
        {
            get
            {
                return doParametricUpdate;
            }
            set
            {
                doParametricUpdate = value;
            }
        }

        public bool IsAssemblyMeshUpToDate
        {
            get { return isAssemblyMeshUpToDate; }
            set { isAssemblyMeshUpToDate = value; }
        }

        public bool IsRegionMeshUpToDate
        {
            get { return isRegionMeshUpToDate; }
            set { isRegionMeshUpToDate = value; }
        }

        public bool HasRegionMesh
        {
            get { return hasRegionMesh; }
            set { hasRegionMesh = value; }
        }

        public void ResetSetUpPartManagerInfoFlag()
        {
            // hasPartManagerInfo works as a three-state flag: -1 not attempted, 0 failed, 1
            // succeeded; the two checks below test for 0 and 1.
            hasPartManagerInfo = -1;
        }

        public bool SetUpPartManagerInfoFailed()
        {
            return hasPartManagerInfo == 0;
        }

        public bool SetUpPartManagerInfoOK()
        {
            return hasPartManagerInfo == 1;
        }

        /// <summary>
        /// Returns true only when every block volume is unstructured, and also when there are no
        /// block volumes at all.
        /// </summary>
        public bool IsFullyMapped()
        {
            foreach (IBlockVolume blockVolume in ScmBlocking.BlockVolumes)
            {
                // Unstructured is mapped,
                // Structured and 2D are not.
                if (blockVolume.HexaBlockType != HexaBlockType.Unstructured)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Maps the engine's indices flag to a blocking type: 0 gives Multizone, 1 gives Topdown,
        /// and anything else, including -1 when the engine leaves the value untouched, gives
        /// Unknown.
        /// </summary>
        public void SetBlockingTypeFromIndices()
        {
            int use_indices = -1;
            icemHexaBlocking.GetIndicesShouldLookGood(ref use_indices);
            if (use_indices == 0)
            {
                blockingType = HexaBlockingType.Multizone;
            }
            else if (use_indices == 1)
            {
                blockingType = HexaBlockingType.Topdown;
            }
            else
            {
                blockingType = HexaBlockingType.Unknown;
            }
        }

        public bool IsMultizoneBlocking
        {
            get
            {
                // The type is looked up lazily from the engine only while blockingType is still 0.
                if (blockingType == 0)
                {
                    SetBlockingTypeFromIndices();
                }

                if (blockingType == HexaBlockingType.Multizone)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsTopDownBlocking
        {
            get
            {
                if (blockingType == 0)
                {
                    SetBlockingTypeFromIndices();
                }

                if (blockingType == HexaBlockingType.Topdown)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsMultizoneBlocking2D
        {
            get
            {
                // Reading BlockingDimension here may itself query the engine; any dimension above
                // 2 returns false before the type is checked.
                if (BlockingDimension > 2)
                {
                    return false;
                }

                if (blockingType == 0)
                {
                    SetBlockingTypeFromIndices();
                }

                if (blockingType == HexaBlockingType.Multizone)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool IsTopDownBlocking2D
        {
            get
            {
                // Same order as IsMultizoneBlocking2D: dimension check first, then lazy type
                // lookup, then Topdown test.
                if (BlockingDimension > 2)
                {
                    return false;
                }

                if (blockingType == 0)
                {
                    SetBlockingTypeFromIndices();
                }

                if (blockingType == HexaBlockingType.Topdown)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public int NumBlocksLocked
        {
            get { return numBlocksLocked; }
        }

        public bool MixedDimension
        {
            get
            {
                // Must be 3D and have type 2 or 3 blocks.
                if (blockingDimension == 3 && numSheetBlocks > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public ICollection<IEvaluation> BlockingSweepFaces { get; set; }

        /// <summary>
        /// Calling it again does nothing once isDeleted is set. The engine is told to stop undo
        /// before its memory is released, and only then is the reference set to null.
        /// </summary>
        public void Delete()
        {
            if (isDeleted)
            {
                return;
            }

            // Tell the fortran to abort and free up its data.
            // Do both.
            if (icemHexaBlocking != null)
            {
                icemHexaBlocking.StopUndo();
                icemHexaBlocking.ReleaseMemory();
            }

            icemHexaBlocking = null;

            isDeleted = true;

            // The mesh file and the block server are cleaned up even when no engine was attached;
            // the server is closed only when a mesh service exists.
            RemoveASFMeshFile();
            if (icemMeshService != null)
            {
                CloseBlkServer();
            }
        }

        /// <summary>
        /// Create a block mesh proxy for 2D or 3D, full or partial
        /// </summary>
        public void InitBlockMesh()
        {
            // Minimize proxy reinitialization - for example, for 2D vector fields drawn in result mode.
            if (blockMeshProxy == null)
            {
                // The proxy is created once and reused; Update below runs on every call.
                blockMeshProxy = new BlockMeshProxy(this);
            }
            blockMeshProxy.Update();
        }

        /// <summary>
        /// Returns null until InitBlockMesh has created the proxy.
        /// </summary>
        public IMelmedexBlockMesh GetBlockMesh()
        {
            return blockMeshProxy;
        }

        /// <summary>
        /// Returns the body mesh stored for that material, or null when the table has none.
        /// </summary>
        public IMelmedexRenderMesh GetBlockMesh(int materialId)
        {
            BlockBodyMesh bodyMesh;
            if (blockMeshTable.GetBlockMesh(materialId, out bodyMesh))
            {
                return bodyMesh;
            }

            return null;
        }

        public void SetBlockMeshModified(int materialId)
        {
            // For SIMPLIFIED BLOCKING 30.2 branch changes: look for mesh proxy missing a collection, relative to existing: can't be replaced.

            // SC 185415 works better with no materials,
            // But the material id approach is saved for older version undo in blkfile.

            // only one material, the other is -1.
            if (materialId > 0)
            {
                // A positive id marks only that material's mesh; an id the table doesn't hold
                // changes nothing, and it does not fall through to marking all meshes.
                BlockBodyMesh bodyMesh;
                if (blockMeshTable.GetBlockMesh(materialId, out bodyMesh))
                {
                    bodyMesh.UpToDate = false;
                    return;
                }
            }
            else
            {
                // An id of 0 or less marks every body mesh in the table as stale.
                foreach (BlockBodyMesh bodyMesh in blockMeshTable.BlockMeshes)
                {
                    bodyMesh.UpToDate = false;
                }
            }
        }

        /// <summary>
        /// Mirrors SetBlockMeshModified; the default -1 marks every body mesh as up to date.
        /// </summary>
        public void SetBlockMeshUpToDate(int materialId = -1)
        {
            // same issues as with SetBlockMeshModified()

            if (materialId > 0)
            {
                BlockBodyMesh bodyMesh;
                if (blockMeshTable.GetBlockMesh(materialId, out bodyMesh))
                {
                    bodyMesh.UpToDate = true;
                    return;
                }
            }
            else
            {
                foreach (BlockBodyMesh bodyMesh in blockMeshTable.BlockMeshes)
                {
                    bodyMesh.UpToDate = true;
                }
            }
        }

        /// <summary>
        /// A positive id not found in the table reports true; an id of 0 or less reports true only
        /// if every mesh is up to date, including when the table is empty.
        /// </summary>
        public bool BlockMeshUpToDate(int materialId)
        {
            if (materialId > 0)
            {
                BlockBodyMesh bodyMesh;
                if (blockMeshTable.GetBlockMesh(materialId, out bodyMesh))
                {
                    return bodyMesh.UpToDate;
                }
            }
            else
            {
                foreach (BlockBodyMesh bodyMesh in blockMeshTable.BlockMeshes)
                {
                    if (!bodyMesh.UpToDate)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Follows the same rules as BlockMeshUpToDate, but tests ValidMesh.
        /// </summary>
        public bool BlockMeshValid(int materialId)
        {
            if (materialId > 0)
            {
                BlockBodyMesh bodyMesh;
                if (blockMeshTable.GetBlockMesh(materialId, out bodyMesh))
                {
                    return bodyMesh.ValidMesh;
                }
            }
            else
            {
                foreach (BlockBodyMesh bodyMesh in blockMeshTable.BlockMeshes)
                {
                    if (!bodyMesh.ValidMesh)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Before clearing the entity tables, the current block faces are copied into the cached
        /// table so later topology lookups can still find them.
        /// </summary>
        public void ResetBlockEntities()
        {
            ICollection<string> keys = blockFaceTable.Keys;
            if (keys.Count > 0)
            {
                // copy the block_faces we are about to delete into blockFaceCachedTable
                blockFacesCachedTable.Reset();
                foreach (string strBlockVer in keys)
                {
                    IBlockFace blockFace;
                    blockFaceTable.GetBlockFace(strBlockVer, out blockFace);
                    if (blockFace != null)
                    {
                        blockFacesCachedTable.AddBlockFace(strBlockVer, blockFace);
                    }
                }
            }
            // clear entity tables, but do not clear blockFaceCachedTable since UpdateBlockEntities may want topology from this table
            blockVertexTable.Reset();
            blockEdgeTable.Reset();
            blockFaceTable.Reset();
            blockVolumeTable.Reset();
            blockMaterialTable.Reset();
            blockToFacesTable.Reset();
        }


        /// <summary>
        /// Delegates the rebuild to ScmBlocking, always passing true as its second argument, then
        /// optionally prunes and refreshes composite edges.
        /// </summary>
        public void UpdateBlockEntities(bool fromUndo = false, bool updateCompEdges = false)
        {
            ScmBlocking.UpdateBlockEntities(fromUndo, true);

            if (fromUndo)
            {
                // discard composite edges associated to destroyed block edges
                compEdgeTable.Prune();
            }

            if (updateCompEdges)
            {
                UpdateCompositeEdges();
            }
        }

        /// <summary>
        /// With remove set and a config present, drops the region mesh config and the scoped-body
        /// references and clears HasRegionMesh; otherwise adopts the mesh modeler's config only
        /// when none is set yet, marking the region mesh as out of date.
        /// </summary>
        public void SetRegionMeshConfig(bool remove)
        {
            if (remove && RegionMeshConfig != null)
            {
                RegionMeshConfig = null;
                HasRegionMesh = false;
                ScopedBodyRefsByPartRef = null;
            }
            else
            {
                if (this.MeshModeler != null && RegionMeshConfig == null)
                {
                    RegionMeshConfig = MeshModeler.RegionMeshConfig;
                    IsRegionMeshUpToDate = false;
                    ScopedBodyRefsByPartRef = null;
                }
            }
        }

        /// <summary>
        /// Splits the evaluations into topology entities and block entities, removes oldName and
        /// applies newName on each group, and skips any other evaluation type. An empty newName
        /// performs removal only.
        /// </summary>
        private void editNamedSelectionNameOnEntity(IList<IEvaluation> evals, string newName, string oldName)
        {
            List<IEvaluation> topoEntities = new List<IEvaluation>();   // also point location on edge/face
            List<IEvaluation> blockEntities = new List<IEvaluation>();

            foreach (var eval in evals)
            {
                if (eval is INominalBody || eval is INominalFace || eval is INominalEdge || eval is IEdgePoint)
                {
                    topoEntities.AddUnique(eval);
                }
                else if (eval is IBlockFace || eval is IBlockEdge || eval is IBlockVertex || eval is IBlockVolume)
                {
                    blockEntities.AddUnique(eval);
                }
            }

            if (!topoEntities.IsEmpty())
            {
                AdjustNamedSelectionFamily(topoEntities, newName, oldName);
            }

            if (!blockEntities.IsEmpty())
            {
                // For block entities the old name's subset is emptied rather than deleted, and
                // entities are added to the new subset only when CreateSubset returns 0.
                if (!string.IsNullOrEmpty(oldName) && SubsetExist(oldName))
                {
                    SubsetRemoveItems(oldName);
                }
                if (!string.IsNullOrEmpty(newName) && CreateSubset(newName) == 0)
                {
                    SubsetAddEntities(newName, blockEntities);
                }
            }
        }

        /// <summary>
        /// Syncs one named selection with the table: removes it when the new evaluation list is
        /// empty, adds it when the table has no entry, renames when only the name changed, and
        /// otherwise adds and removes the name on the changed evaluations. Returns true when it
        /// edited names or the table, except on removal.
        /// </summary>
        public bool ProcessNamedSelection(
                IMoniker namedSelectionMoniker, 
                string namedSelectionName, 
                IList<IEvaluation> namedSelectionEvalsOnHexaBlocking)
        {
            bool bModified = false;

            IList<IEvaluation> evalsInTable = nsInfoTable.GetEvals(namedSelectionMoniker);

            // The removal path returns false even after names were taken off the entities.
            if (namedSelectionEvalsOnHexaBlocking == null || namedSelectionEvalsOnHexaBlocking.IsEmpty())
            {
                if (evalsInTable != null && !evalsInTable.IsEmpty())
                {
                    // remove name from all current evals
                    string oldName = nsInfoTable.GetName(namedSelectionMoniker);
                    editNamedSelectionNameOnEntity(evalsInTable, string.Empty, oldName);
                }
                nsInfoTable.Remove(namedSelectionMoniker);
                return bModified;
            }

            IList<IEvaluation> evalsNeedAppendName = null;
            IList<IEvaluation> evalsNeedRemoveName = null;

            if (evalsInTable != null && !evalsInTable.IsEmpty())
            {
                // Except gives distinct set differences; for table {A, B} and new list {B, C}, C
                // needs the name added and A needs it removed.
                evalsNeedAppendName = namedSelectionEvalsOnHexaBlocking.Except(evalsInTable).ToList();
                evalsNeedRemoveName = evalsInTable.Except(namedSelectionEvalsOnHexaBlocking).ToList();
            }
            else
            {
                bModified = true;
                nsInfoTable.AddReplace(namedSelectionMoniker, namedSelectionName, namedSelectionEvalsOnHexaBlocking);
                editNamedSelectionNameOnEntity(namedSelectionEvalsOnHexaBlocking, namedSelectionName, string.Empty);
                return bModified;
            }

            if (evalsNeedRemoveName == null || evalsNeedRemoveName.IsEmpty())
            {
                if (evalsNeedAppendName == null || evalsNeedAppendName.IsEmpty())
                {
                    // remove and add namedSelection evaluations are both empty: check name change only
                    string oldName = nsInfoTable.GetName(namedSelectionMoniker);
                    if (oldName != namedSelectionName)
                    {
                        // if name change, set name on evaluation instead of removing and re-adding name to evaluation
                        bModified = true;
                        editNamedSelectionNameOnEntity(namedSelectionEvalsOnHexaBlocking, namedSelectionName, oldName);
                        nsInfoTable.ReplaceName(namedSelectionMoniker, namedSelectionName);
                    }
                    return bModified;
                }
            }

            bModified = true;
            // The table entry is replaced with the full new list before the per-entity edits, so
            // the table matches the new membership.
            nsInfoTable.AddReplace(namedSelectionMoniker, namedSelectionName, namedSelectionEvalsOnHexaBlocking);
            editNamedSelectionNameOnEntity(evalsNeedRemoveName, string.Empty, namedSelectionName);
            editNamedSelectionNameOnEntity(evalsNeedAppendName, namedSelectionName, string.Empty);
            return bModified;
        }

        /// <summary>
        /// Replaces the table entry only; names on the entities themselves are not edited, unlike
        /// ProcessNamedSelection.
        /// </summary>
        public void AddReplaceNamedSelection(
                IMoniker namedSelectionMoniker, 
                string namedSelectionName, 
                IList<IEvaluation> namedSelectionEvalsOnHexaBlocking)
        {
            nsInfoTable.Remove(namedSelectionMoniker);
            nsInfoTable.AddReplace(namedSelectionMoniker, namedSelectionName, namedSelectionEvalsOnHexaBlocking);
        }

        public void ClearNamedSelections()
        {
            nsInfoTable.Reset();
        }

        /// <summary>
        /// Asks the engine for the name of projection target pj_id at dimension dim, turns the
        /// fixed-size name into a string, and resolves it through the string overload; returns null
        /// when the engine reports an error.
        /// </summary>
        public IEvaluation GetProjTopo(int dim, int pj_id)
        {
            int ierr = 0;
            _sIcemEntityName name = default(_sIcemEntityName);
            icemHexaBlocking.GetProjName(dim, pj_id, ref name, ref ierr);

            if (ierr == 0)
            {
                string proj_name = CNameToString(name.val);
                return GetProjTopo(proj_name);
            }
            return null;
        }

        /// <summary>
        /// Appends to nomBodyOccList the occurrences of nomBody's master body, either across
        /// occurrences of the blocking's owner part found under rootPart or, when there are none,
        /// inside the owner part's own tree. The list is not cleared, and AddUnique prevents
        /// duplicates.
        /// </summary>
        public void FindNominalBodyOcc(IPart rootPart, INominalBody nomBody, List<IEvaluation> nomBodyOccList)
        {
            IPart blockingNominalBodyOwnerPart = ScmBlocking.Parent;

            IPart originalPart = blockingNominalBodyOwnerPart.GetMaster<IPart>();
            Set<IPart> partOccList = new Set<IPart>();

            bool assemblyNodesAttached = false;

            // Collects every part occurrence under rootPart whose master is the blocking owner's
            // master part.
            foreach(var part in rootPart.WalkParts)
            {
                if (part.GetMaster<IPart>() == originalPart && part is IPartOcc)
                {
                    partOccList.AddUnique<IPart>(part);
                }
            }

            if(partOccList.IsEmpty())
            {
                // With no occurrences found, the master part is used as the only entry, and the
                // search inside the owner part's tree below is used instead.
                partOccList.AddUnique<IPart>(originalPart);
            }
            else
            {
                assemblyNodesAttached = true;
            }

            var masterNominalBody = nomBody.GetMaster<INominalBody>();
                              
            if (!assemblyNodesAttached)
            {
                // Add to the list of occurrences if the coordinate system is different in the occurrence
                if (modelManager.QueryHelper.GetTopologyReferenceFromMoniker(masterNominalBody.Moniker) == null)
                {
                    foreach (var part in blockingNominalBodyOwnerPart.WalkParts)
                    {
                        IPartOcc partOcc = part as IPartOcc;
                        if (partOcc != null)
                        {
                            INominalBody nbOcc = partOcc.GetEquivalentOccurrence<INominalBody>(masterNominalBody);
                            if(nbOcc != null)
                            {
                                nomBodyOccList.AddUnique(nbOcc);
                            }
                        }
                    }
                }
             }
             else
             {
                foreach (var partOcc in partOccList)
                {
                    // The cast is valid because this branch runs only when every entry came from
                    // the IPartOcc filter above.
                    INominalBody nbOcc = ((IPartOcc)partOcc).GetEquivalentOccurrence<INominalBody>(masterNominalBody);
                    if (nbOcc != null)
                    {
                        nomBodyOccList.AddUnique(nbOcc);
                    }
                }
            }
        }
        #endregion Icem Interfaces


    }
}
