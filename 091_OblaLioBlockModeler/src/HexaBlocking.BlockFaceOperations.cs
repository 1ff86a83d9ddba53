/*
 * Builds text commands for the hexa blocking engine from block faces, sends each one through
 * `ProcessHexaCommand` and returns the status the engine writes back. A nonzero status from an
 * earlier command makes a method return at once, and the methods return 1 themselves when their
 * own preconditions fail. A face is written in one of three forms: its four small-face corner
 * numbers in braces, a `{ superblock - neighbor u }` tuple, or a bare superblock number. Merge,
 * extrude and revolve first send a `mark_blocks` command and only then the operation itself.
 * `CreateBlockFaces` rebuilds the face table from the engine's super faces, s-blocks and super
 * blocks while holding the shared init lock, and reuses cached display facets when a cached face
 * is `SameAs` the rebuilt one.
 */
namespace OblaLio.BlockModeler
{
    using System;
    using System.CodeDom.Compiler;
    using Melmedex.Common.Interop.IcemGateway;
    using OblaLio.Geometry;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;
    
    
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// The first command marks the non-blanked blocks of every live family, and it is sent
        /// before the face count is checked. A call with fewer than two faces therefore still
        /// changes the marks before returning 1. For example, a structured face with corners 10 11
        /// 12 13 and a face on superblock 3 with neighbor 5 produce `merge_face -faces { 10 11 12
        /// 13 } { 3 - 5 u }`.
        /// </summary>
        public int MergeBlockFaces(ICollection<IBlockFace> blkFaces)
        {
            int status = 0;
            string cmd = "mark_blocks";
            string[] array = this.LiveHexaFamilies();
            // Appends each live family name after a space, so families "A" and "B" give
            // `mark_blocks A B -not_blanked`.
            for (int index = 0; index < array.Length; index++)
            {
                string family = array[index];
                cmd += " " + family;
            }
            cmd += " -not_blanked";
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            if (0 != status)
            {
                return status;
            }
            if (blkFaces.Count < 2)
            {
                return 1;
            }
            // Only faces bordering exactly one volume are examined. `sheetBlock` keeps the last
            // sheet volume seen, and any single non-sheet volume sets `foundOtherVol`.
            if (this.MixedDimension)
            {
                IBlockVolume sheetBlock = null;
                bool foundOtherVol = false;
                foreach (IBlockFace blkFace in blkFaces)
                {
                    if (blkFace.BlockVolumes.Count == 1)
                    {
                        IBlockVolume blkVol = blkFace.BlockVolumes.First<IBlockVolume>();
                        if (blkVol.Sheet)
                        {
                            sheetBlock = blkVol;
                        }
                        else
                        {
                            foundOtherVol = true;
                        }
                    }
                }
                // A sheet volume and a non-sheet volume must both occur among the faces. The merge
                // is then replaced by `SolidifySheetBlocks` using the sheet volume's material
                // name, and no `merge_face` command is sent.
                if (sheetBlock != null && foundOtherVol)
                {
                    string mat = sheetBlock.BlockMaterial.Name;
                    status = this.SolidifySheetBlocks(blkFaces, mat);
                    return status;
                }
            }
            cmd = "merge_face -faces";
            foreach (IBlockFace blkFace2 in blkFaces)
            {
                // The corner form is used only for structured faces whose `SmallFaceCorners` holds
                // exactly four entries. `Count<int>()` enumerates the array, and a null array
                // falls through to the tuple or bare forms.
                if (blkFace2.Structured && blkFace2.SmallFaceCorners != null && blkFace2.SmallFaceCorners.Count<int>() == 4)
                {
                    cmd += " {";
                    for (int index2 = 0; index2 < 4; index2++)
                    {
                        cmd = cmd + " " + blkFace2.SmallFaceCorners[index2];
                    }
                    cmd += " }";
                }
                else if (blkFace2.NeighborSuperBlock >= 0)
                {
                    // A nonnegative neighbor selects the tuple form, for example superblock 3 and
                    // neighbor 5 give ` { 3 - 5 u }`.
                    cmd = cmd + " { " + blkFace2.SuperBlock + " - " + blkFace2.NeighborSuperBlock + " u }";
                }
                else
                {
                    // A face with no corners and a negative neighbor is only accepted in 2D
                    // blocking. In any other dimension the method returns 1 partway through
                    // building the command, so nothing is merged, but the marks from the first
                    // command stay set.
                    if (this.BlockingDimension != 2)
                    {
                        return 1;
                    }
                    // In 2D such a face is written as its bare superblock number.
                    cmd = cmd + " " + blkFace2.SuperBlock;
                }
            }
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            // Composite edges are refreshed after the merge command whatever status it returned.
            this.UpdateCompositeEdges();
            return status;
        }
        /// <summary>
        /// Returns true only when the engine reports status exactly 2. Status 0 and every other
        /// value give false. Faces without four small corners always use the tuple form, even with
        /// a negative neighbor, so superblock 7 with neighbor -1 is written as `{ 7 - -1 u }`. An
        /// empty collection sends the bare command.
        /// </summary>
        public bool AnyFaceBlockLocked(ICollection<IBlockFace> blkFaces)
        {
            int status = 0;
            string cmd = "check_face_block_locked";
            foreach (IBlockFace blkFace in blkFaces)
            {
                if (blkFace.Structured && blkFace.SmallFaceCorners != null && blkFace.SmallFaceCorners.Count<int>() == 4)
                {
                    cmd += " {";
                    for (int corner = 0; corner < 4; corner++)
                    {
                        cmd = cmd + " " + blkFace.SmallFaceCorners[corner];
                    }
                    cmd += " }";
                }
                else
                {
                    cmd = cmd + " { " + blkFace.SuperBlock + " - " + blkFace.NeighborSuperBlock + " u }";
                }
            }
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            if (2 != status)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The exact string "all_tris" selects `set_mapped_tri_face`, and any other value, null
        /// included, selects `unset_mapped_tri_face`. Corners 0 to 3 of `SmallFaceCorners` are read
        /// directly, so the face must carry at least four corner numbers.
        /// </summary>
        public int SetMappedFaceType(IBlockFace blkFace, string type)
        {
            int status = 0;
            string cmd = (type == "all_tris") ? "set_mapped_tri_face" : "unset_mapped_tri_face";
            cmd += " node_numbers {";
            for (int corner = 0; corner < 4; corner++)
            {
                cmd = cmd + " " + blkFace.SmallFaceCorners[corner];
            }
            cmd += " }";
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            return status;
        }
        /// <summary>
        /// Structured faces are handed to `SetMappedFaceType`, where only "all_tris" versus
        /// anything else matters. For unstructured faces the type string is passed unchanged to
        /// `set_sblock_mesh_type`.
        /// </summary>
        public int ConvertFaceElementShape(IBlockFace blkFace, string type)
        {
            if (blkFace.Structured)
            {
                return this.SetMappedFaceType(blkFace, type);
            }
            int status = 0;
            string cmd = "set_sblock_mesh_type " + type;
            if (blkFace.NeighborSuperBlock >= 0)
            {
                // A nonnegative neighbor is written as it is. Any negative neighbor is written as
                // the literal -1, so both -1 and -3 give `{ s - -1 u }`.
                cmd = cmd + " { " + blkFace.SuperBlock + " - " + blkFace.NeighborSuperBlock + " u }";
            }
            else
            {
                cmd = cmd + " { " + blkFace.SuperBlock + " - -1 u }";
            }
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            return status;
        }
        /// <summary>
        /// `faceType` starts at -1 and is returned as it is if the engine does not overwrite it.
        /// Structured faces are looked up by a face struct and unstructured ones by superblock
        /// number.
        /// </summary>
        public int GetBlockFaceElementShape(IBlockFace blkFace)
        {
            int faceType = -1;
            if (blkFace.Structured)
            {
                _sIcemHexaFace _sIcemHexaFace = default(_sIcemHexaFace);
                // `sides` is allocated with four entries before the call. Only `InternalFace`
                // faces fill it, so other structured faces send four zero sides with the remaining
                // fields at their defaults.
                _sIcemHexaFace.sides = new int[4];
                if (blkFace.HexaBlockType == HexaBlockType.InternalFace)
                {
                    // `CornerNumbers` is indexed 0 to 3 and must hold at least four entries.
                    int[] cornerNums = blkFace.CornerNumbers;
                    for (int corner = 0; corner < 4; corner++)
                    {
                        _sIcemHexaFace.sides[corner] = cornerNums[corner];
                    }
                    int[] smallFaceCorners = blkFace.SmallFaceCorners;
                    _sIcemHexaFace.nsmall = blkFace.NumSmallFaces;
                    // `small_face` is left at its default when the face has no small-face corners,
                    // while `nsmall` is still copied.
                    if (smallFaceCorners != null)
                    {
                        _sIcemHexaFace.small_face = smallFaceCorners;
                    }
                }
                this.icemHexaBlocking.GetDefaultOrSelectedMappedFaceType(ref _sIcemHexaFace, ref faceType);
            }
            else
            {
                this.icemHexaBlocking.GetDefaultOrSelectedUnstructFaceType(blkFace.SuperBlock, ref faceType);
            }
            return faceType;
        }
        /// <summary>
        /// Only faces that are not written in the four-corner form add their superblock number.
        /// When every face has four corners, or the collection is empty, the command is sent with
        /// no arguments.
        /// </summary>
        public int SetFacesSemistruct(ICollection<IBlockFace> blkFaces)
        {
            int status = 0;
            string cmd = "set_face_semistruct";
            foreach (IBlockFace blkFace in blkFaces)
            {
                if (!blkFace.Structured || blkFace.SmallFaceCorners == null || blkFace.SmallFaceCorners.Count<int>() != 4)
                {
                    cmd = cmd + " " + blkFace.SuperBlock;
                }
            }
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            return status;
        }
        /// <summary>
        /// `remove` picks between the remove and set commands. Structured four-corner faces return
        /// 0 without contacting the engine, and every other face sends its bare superblock number.
        /// </summary>
        public int SetRemoveFaceSemistruct(IBlockFace face, bool remove = false)
        {
            int status = 0;
            string cmd = (remove) ? "remove_face_semistruct" : "set_face_semistruct";
            if (face.Structured && face.SmallFaceCorners != null && face.SmallFaceCorners.Count<int>() == 4)
            {
                return 0;
            }
            cmd = cmd + " " + face.SuperBlock;
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            return status;
        }
        /// <summary>
        /// The table is reset before the engine null check, so with no engine attached the face
        /// table is left empty. All engine reads happen under `initLock`, in three passes: super
        /// faces, then s-block faces, then u-block super faces.
        /// </summary>
        public void CreateBlockFaces()
        {
            this.blockFaceTable.Reset();
            if (this.icemHexaBlocking == null)
            {
                return;
            }
            lock (HexaBlocking.initLock)
            {
                int numSuperBlocks = 0;
                eIcemHexaFaceType faceTypeFlag = (eIcemHexaFaceType)0;
                this.icemHexaBlocking.GetNumSuperFaces(faceTypeFlag, ref numSuperBlocks);
                // A nonzero `ProjectedEdgeShapeFlag` becomes 2 and zero stays 0. The same value is
                // passed to both the super-face and the s-block triangle requests.
                int edgeShapeFlag = (this.ProjectedEdgeShapeFlag == 0U) ? 0 : 2;
                for (int sBlColNum = 0; sBlColNum < numSuperBlocks; sBlColNum++)
                {
                    _sIcemHexaFace _sIcemHexaFace = default(_sIcemHexaFace);
                    this.icemHexaBlocking.GetSuperFace(sBlColNum, ref _sIcemHexaFace);
                    // Only super faces that `StructuredFace` accepts become block faces in this
                    // pass, and the rest are skipped.
                    if (StructuredFace(_sIcemHexaFace))
                    {
                        int[] semiStructCorners = null;
                        // The corner loop is fetched only for faces with more than one small face.
                        // It holds four corner numbers per small face, so `nsmall` of 3 gives 12
                        // ints, a 48-byte buffer because `Marshal.SizeOf` of an int is 4.
                        if (_sIcemHexaFace.nsmall > 1)
                        {
                            int numCornerNums = _sIcemHexaFace.nsmall * 4;
                            semiStructCorners = new int[numCornerNums];
                            int structCornerLen = Marshal.SizeOf(semiStructCorners[0]) * numCornerNums;
                            // The unmanaged buffer is freed in `finally`, so it is released even
                            // if the engine call or `Marshal.Copy` throws.
                            IntPtr outBufferAddr = Marshal.AllocHGlobal(structCornerLen);
                            try
                            {
                                this.icemHexaBlocking.GetSuperFaceLoop(ref _sIcemHexaFace, numCornerNums, outBufferAddr);
                                Marshal.Copy(outBufferAddr, semiStructCorners, 0, semiStructCorners.Length);
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(outBufferAddr);
                            }
                        }
                        // `CreateBlockFace` may return null, and in that case the facet work below
                        // is skipped.
                        IBlockFace blkFace = this.CreateBlockFace(_sIcemHexaFace, semiStructCorners);
                        // Display facets are only produced when the server type is `ToDisplay`.
                        if (this.blkServerType == BlockingServerType.ToDisplay && blkFace != null)
                        {
                            Point3D[] displayFacets = null;
                            IBlockFace prevDispFacetsIfUnchanged = null;
                            // The cache is keyed by corner numbers, and a cached face's facets and
                            // normals are copied only when the cached face is `SameAs` the new
                            // one.
                            this.blockFacesCachedTable.GetBlockFace(blkFace.CornerNumbers, out prevDispFacetsIfUnchanged);
                            if (prevDispFacetsIfUnchanged != null && prevDispFacetsIfUnchanged.SameAs(blkFace))
                            {
                                double[] normals;
                                displayFacets = prevDispFacetsIfUnchanged.GetFacets(out normals);
                                if (displayFacets != null)
                                {
                                    blkFace.SetFacets(displayFacets, normals);
                                }
                            }
                            // The face is triangulated by the engine when there is no matching
                            // cached face or the cached face had no facets. A result with zero
                            // triangles leaves the face without facets.
                            if (displayFacets == null)
                            {
                                _sIcemHexaFacetMesh _sIcemHexaFacetMesh = default(_sIcemHexaFacetMesh);
                                this.icemHexaBlocking.GetSuperFaceTriangles(sBlColNum, edgeShapeFlag, ref _sIcemHexaFacetMesh);
                                if (_sIcemHexaFacetMesh.ntris > 0)
                                {
                                    this.SetDisplayFacets(blkFace, _sIcemHexaFacetMesh);
                                }
                            }
                        }
                    }
                }
                // Servers that are not for display stop after the super-face pass and never build
                // s-block or u-block faces.
                if (this.blkServerType != BlockingServerType.ToDisplay)
                {
                    return;
                }
                int numSBlocks = 0;
                this.icemHexaBlocking.GetNumSBlocks(ref numSBlocks);
                for (int sBlNum = 0; sBlNum < numSBlocks; sBlNum++)
                {
                    int sblStatus = 0;
                    _sIcemHexaSBlock _sIcemHexaSBlock = default(_sIcemHexaSBlock);
                    this.icemHexaBlocking.GetSBlock(sBlNum, ref _sIcemHexaSBlock, ref sblStatus);
                    // An s-block is used only when `GetSBlock` reports status 0, and also only
                    // when `GetSBlockLoops` returns a non-null loop set.
                    if (sblStatus == 0)
                    {
                        int[][] cornerLoops = this.GetSBlockLoops(_sIcemHexaSBlock);
                        if (cornerLoops != null)
                        {
                            // Each s-block offers two faces, index 0 and 1. `ShowSBlockFace`
                            // filters them, and `CreateSUBlockFace` receives the index as a bool,
                            // true for index 1.
                            for (int sBlFace = 0; sBlFace <= 1; sBlFace++)
                            {
                                if (this.ShowSBlockFace(_sIcemHexaSBlock, sBlFace))
                                {
                                    IBlockFace sBlockFace = this.CreateSUBlockFace(_sIcemHexaSBlock, cornerLoops, sBlFace > 0);
                                    if (sBlockFace != null)
                                    {
                                        Point3D[] displayFacets2 = null;
                                        IBlockFace prevDispFacetsIfUnchanged2 = null;
                                        // Cached s-block faces are keyed by superblock, u-block
                                        // number and face index, and are reused only when `SameAs`
                                        // holds, just as in the super-face pass.
                                        this.blockFacesCachedTable.GetSUBlockFace(_sIcemHexaSBlock.superb, _sIcemHexaSBlock.ublock_num, sBlFace, out prevDispFacetsIfUnchanged2);
                                        if (prevDispFacetsIfUnchanged2 != null && prevDispFacetsIfUnchanged2.SameAs(sBlockFace))
                                        {
                                            double[] normals;
                                            displayFacets2 = prevDispFacetsIfUnchanged2.GetFacets(out normals);
                                            if (displayFacets2 != null)
                                            {
                                                sBlockFace.SetFacets(displayFacets2, normals);
                                            }
                                        }
                                        if (displayFacets2 == null)
                                        {
                                            _sIcemHexaFacetMesh _sIcemHexaFacetMesh = default(_sIcemHexaFacetMesh);
                                            this.icemHexaBlocking.GetSBlockFaceTriangles(sBlNum, sBlFace, edgeShapeFlag, ref _sIcemHexaFacetMesh);
                                            if (_sIcemHexaFacetMesh.ntris > 0)
                                            {
                                                this.SetDisplayFacets(sBlockFace, _sIcemHexaFacetMesh);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // When projected shapes are used, the computed mesh state is recorded as the
                // displayed one after the s-block facets are built.
                if (BlockingVisibility.UseProjectedShape)
                {
                    this.displayFacetMeshState = this.computedMeshState;
                }
                int numSuperSBlocks = 0;
                this.icemHexaBlocking.GetNumSuperBlocks(ref numSuperSBlocks);
                for (int sBlock = 0; sBlock < numSuperSBlocks; sBlock++)
                {
                    _sIcemHexaBlock _sIcemHexaBlock = default(_sIcemHexaBlock);
                    this.icemHexaBlocking.GetSuperBlock(sBlock, ref _sIcemHexaBlock);
                    // Only super blocks with a nonnegative `ublock_num` produce a u-block super
                    // face.
                    if (_sIcemHexaBlock.ublock_num >= 0)
                    {
                        this.CreateUBlockSuperFace(_sIcemHexaBlock);
                    }
                }
            }
        }
        /// <summary>
        /// The master of `upToFace` is mapped to a projection topology name, and the method returns
        /// 1 without sending anything when no mapping exists. Coordinates are formatted with the
        /// invariant culture, so a pull direction of (0, 0, 1.5) gives `-pull_direction { 0 0 1.5
        /// }`. Each original location adds one `{ x y z }` group, and an empty list sends only the
        /// direction.
        /// </summary>
        public int ProjectExtrudedFaces(List<Point3D> origLocs, Direction direction, INominalFace upToFace)
        {
            int status = 0;
            IEvaluation parent = (IEvaluation)Occurrence.GetMaster<INominalFace>(upToFace);
            string projTopoType = null;
            if (!this.docProjTopoMap.GetProjForDoc(parent, out projTopoType))
            {
                status = 1;
                return status;
            }
            string cmd = "project_extruded_faces -to_surface ";
            cmd += projTopoType;
            cmd = cmd + " -pull_direction { " + direction.X.ToString(CultureInfo.InvariantCulture) + " " + direction.Y.ToString(CultureInfo.InvariantCulture) + " " + direction.Z.ToString(CultureInfo.InvariantCulture) + " }";
            foreach (Point3D loc in origLocs)
            {
                cmd = cmd + " { " + loc.X.ToString(CultureInfo.InvariantCulture) + " " + loc.Y.ToString(CultureInfo.InvariantCulture) + " " + loc.Z.ToString(CultureInfo.InvariantCulture) + " }";
            }
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            return status;
        }
        /// <summary>
        /// All marks are cleared first. Only faces bordering exactly one volume are extruded, and
        /// `newSuperBlkMat` ends up as the material of the last such volume. The 2D path sends one
        /// `extrude_blocks translate_noassoc` command, and every other dimension sends
        /// `extrude_faces` with a face count and a description of each face.
        /// </summary>
        public int ExtrudeBlockFaces(ICollection<IBlockFace> blkFaces, double distance, Direction direction, Point3D endPoint, Point3D center, Point3D OriginPl, Direction dirPl, IEvaluation edgeEval = null, bool do_projection = false, INominalFace upToFace = null, INominalEdge edgePath = null, int nSplits = 0)
        {
            int status = 0;
            string cmd = "mark_blocks unmark";
            string eCurve = "0";
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            if (0 != status)
            {
                return status;
            }
            List<IBlockFace> blksToExtrude = new List<IBlockFace>();
            string newSuperBlkMat = string.Empty;
            bool assocInner = false;
            foreach (IBlockFace blkFace in blkFaces)
            {
                if (blkFace.BlockVolumes.Count == 1)
                {
                    IBlockVolume blkVol = blkFace.BlockVolumes.FirstOrDefault<IBlockVolume>();
                    if (blkVol != null)
                    {
                        blksToExtrude.Add(blkFace);
                        newSuperBlkMat = blkVol.BlockMaterial.Name;
                    }
                }
                // Body settings are read for every face in the collection, including faces that
                // are not extruded. `assocInner` takes the value from the last body whose
                // `AssociateInner` has a value.
                foreach (INominalBody body in blkFace.Parent.Bodies)
                {
                    IAnalysisMeshBodySettings settings = AnalysisMeshBodySettings.GetSettings(body);
                    if (settings != null)
                    {
                        bool? assocInnerVal = settings.AssociateInner;
                        if (assocInnerVal.HasValue)
                        {
                            assocInnerVal = settings.AssociateInner;
                            assocInner = assocInnerVal.Value;
                        }
                    }
                }
            }
            // When no face qualifies, the status from the unmark command, which is 0 at this
            // point, is returned without extruding.
            if (!blksToExtrude.Any<IBlockFace>())
            {
                return status;
            }
            int nsub = 0;
            if (2 == this.BlockingDimension)
            {
                cmd = "extrude_blocks translate_noassoc ";
                // The translation is distance times direction, so a distance of 2 along (0, 0, 1)
                // gives `0 0 2`.
                cmd = cmd + distance * direction.X + " " + distance * direction.Y + " " + distance * direction.Z + " -pre_project";
                if (assocInner)
                {
                    // With inner association the new blocks take the collected material name, and
                    // otherwise they inherit.
                    cmd = cmd + " -newfam " + newSuperBlkMat;
                }
                else
                {
                    cmd += " -inherit";
                }
                cmd = cmd + " -face_center " + center.X.ToString(CultureInfo.InvariantCulture) + " " + center.Y.ToString(CultureInfo.InvariantCulture) + " " + center.Z.ToString(CultureInfo.InvariantCulture);
                // Any positive split count is sent as one more, so 3 splits give `-nsub 4`. Zero
                // or a negative count gives 0.
                if (nSplits > 0)
                {
                    nsub = nSplits + 1;
                }
                else
                {
                    nsub = 0;
                }
                cmd = cmd + " -nsub " + nsub;
                // A target surface is used only when projection is requested and `upToFace` is
                // set, and a failed mapping returns 1. Otherwise a nonzero plane direction adds
                // the plane and clears `do_projection`, so `-project` is not appended.
                if (do_projection && upToFace != null)
                {
                    IEvaluation parent = (IEvaluation)Occurrence.GetMaster<INominalFace>(upToFace);
                    string projTopoType = null;
                    if (!this.docProjTopoMap.GetProjForDoc(parent, out projTopoType))
                    {
                        status = 1;
                        return status;
                    }
                    cmd = cmd + " -to_surface " + projTopoType;
                }
                else if (!dirPl.IsZero)
                {
                    do_projection = false;
                    cmd = cmd + " -dir_plane " + dirPl.X.ToString(CultureInfo.InvariantCulture) + " " + dirPl.Y.ToString(CultureInfo.InvariantCulture) + " " + dirPl.Z.ToString(CultureInfo.InvariantCulture);
                    cmd = cmd + " -origin_plane " + OriginPl.X.ToString(CultureInfo.InvariantCulture) + " " + OriginPl.Y.ToString(CultureInfo.InvariantCulture) + " " + OriginPl.Z.ToString(CultureInfo.InvariantCulture);
                }
                if (do_projection)
                {
                    cmd += " -project";
                }
                // With an edge path, the path is resolved to a composite curve name, and both a
                // failed mapping and a failed lookup return 1. The curve clause repeats the same
                // `nsub`. Without a path `-use_ogrid` is appended.
                if (edgePath != null)
                {
                    string edgProjTopoType = null;
                    if (!this.docProjTopoMap.GetProjForDoc(edgePath, out edgProjTopoType))
                    {
                        return 1;
                    }
                    _sIcemEntityName _sIcemEntityName = default(_sIcemEntityName);
                    this.icemHexaBlocking.FindCompCurve(edgProjTopoType, ref _sIcemEntityName, ref status);
                    if (0 != status)
                    {
                        return 1;
                    }
                    eCurve = CNameToString(_sIcemEntityName.val);
                    cmd = cmd + " -end " + endPoint.X.ToString(CultureInfo.InvariantCulture) + " " + endPoint.Y.ToString(CultureInfo.InvariantCulture) + " " + endPoint.Z.ToString(CultureInfo.InvariantCulture);
                    cmd = cmd + " -curve { " + eCurve + " } -twist 0 -nsub " + nsub + " -type normal";
                }
                else
                {
                    cmd += " -use_ogrid";
                }
                this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
                return status;
            }
            string topFaceBlksToExtrude = "";
            int nBlkFaces = 0;
            int nVertExtBlks = 0;
            int nSemiExtBlks = 0;
            foreach (IBlockFace faceBlk in blksToExtrude)
            {
                // A face with a nonnegative neighbor is written as a tuple when the neighbor
                // differs from its own superblock or the face has a u-block. A neighbor equal to
                // its own superblock, or a negative one, is written with -1 as the neighbor and
                // followed by its top-face vertex list.
                if (faceBlk.HexaBlockType == HexaBlockType.SuperBlockFace || faceBlk.HexaBlockType == HexaBlockType.MergedSuperBlockFace)
                {
                    bool semiExtForOneFace = false;
                    if (faceBlk.NeighborSuperBlock >= 0)
                    {
                        if (faceBlk.SuperBlock != faceBlk.NeighborSuperBlock || faceBlk.UBlockNumber >= 0)
                        {
                            topFaceBlksToExtrude = topFaceBlksToExtrude + " { " + faceBlk.SuperBlock + " - " + faceBlk.NeighborSuperBlock + " u }";
                        }
                        else if (2 != this.BlockingDimension)
                        {
                            topFaceBlksToExtrude = topFaceBlksToExtrude + " { " + faceBlk.SuperBlock + " - -1 u }";
                            semiExtForOneFace = true;
                        }
                        else
                        {
                            topFaceBlksToExtrude = topFaceBlksToExtrude + " " + faceBlk.SuperBlock;
                        }
                    }
                    else if (2 != this.BlockingDimension)
                    {
                        topFaceBlksToExtrude = topFaceBlksToExtrude + " { " + faceBlk.SuperBlock + " - -1 u }";
                        semiExtForOneFace = true;
                    }
                    else
                    {
                        topFaceBlksToExtrude = topFaceBlksToExtrude + " " + faceBlk.SuperBlock;
                    }
                    // A qualifying face with no top-face vertices aborts the whole extrusion with
                    // 1. For the -1 form the vertex hexa numbers follow in braces, for example `{
                    // 4 - -1 u } { 21 22 23 24}`.
                    IBlockVertex[] topFaceVerts = faceBlk.TopFaceVerts;
                    if (topFaceVerts.Count<IBlockVertex>() <= 0)
                    {
                        return 1;
                    }
                    if (semiExtForOneFace)
                    {
                        topFaceBlksToExtrude += " {";
                        IBlockVertex[] array = topFaceVerts;
                        for (int index = 0; index < array.Length; index++)
                        {
                            IBlockVertex vert = array[index];
                            topFaceBlksToExtrude = topFaceBlksToExtrude + " " + vert.HexaNumber;
                        }
                        topFaceBlksToExtrude += "}";
                    }
                    nBlkFaces++;
                    nVertExtBlks++;
                }
                else if (faceBlk.SmallFaceCorners != null && faceBlk.SmallFaceCorners.Count<int>() == 4)
                {
                    // Other faces with exactly four small corners use the corner form. Faces that
                    // match neither branch are dropped without being counted.
                    topFaceBlksToExtrude += " {";
                    for (int corner = 0; corner < 4; corner++)
                    {
                        topFaceBlksToExtrude = topFaceBlksToExtrude + " " + faceBlk.SmallFaceCorners[corner];
                    }
                    topFaceBlksToExtrude += " }";
                    nBlkFaces++;
                    nSemiExtBlks++;
                }
            }
            // When nothing was counted, the method returns the current status without sending an
            // extrusion.
            if (0 == nBlkFaces)
            {
                return status;
            }
            // The count prefix matches the number of face descriptions appended, so two faces give
            // `extrude_faces 2 ...`.
            cmd = "extrude_faces " + nBlkFaces + topFaceBlksToExtrude;
            if (!assocInner)
            {
                // Without inner association the keyword `inherited` replaces the material name.
                cmd += " inherited";
            }
            else
            {
                cmd = cmd + " " + newSuperBlkMat;
            }
            cmd = cmd + " " + distance.ToString(CultureInfo.InvariantCulture);
            if (nSplits > 0)
            {
                nsub = nSplits + 1;
            }
            else
            {
                nsub = 0;
            }
            cmd = cmd + " -nsub " + nsub;
            // The path curve here comes from `edgeEval` cast to an edge, not from the `edgePath`
            // parameter. A null or non-edge evaluation gives `-type original`.
            INominalEdge nominalEdgePath = edgeEval as INominalEdge;
            if (nominalEdgePath != null)
            {
                IEvaluation parent = (IEvaluation)Occurrence.GetMaster<INominalEdge>(nominalEdgePath);
                string edgProjTopoType = null;
                if (!this.docProjTopoMap.GetProjForDoc(parent, out edgProjTopoType))
                {
                    // A failed mapping or composite-curve lookup returns 1 before anything is
                    // sent.
                    return 1;
                }
                _sIcemEntityName _sIcemEntityName2 = default(_sIcemEntityName);
                this.icemHexaBlocking.FindCompCurve(edgProjTopoType, ref _sIcemEntityName2, ref status);
                if (0 != status)
                {
                    return 1;
                }
                eCurve = CNameToString(_sIcemEntityName2.val);
                cmd = cmd + " -end " + endPoint.X.ToString(CultureInfo.InvariantCulture) + " " + endPoint.Y.ToString(CultureInfo.InvariantCulture) + " " + endPoint.Z.ToString(CultureInfo.InvariantCulture);
                cmd = cmd + " -curve " + eCurve + " -twist 0 -type normal";
            }
            else
            {
                cmd += " -type original";
            }
            // In this path a failed surface mapping leaves out `-to_surface` instead of returning
            // 1. `upToFace` takes precedence over the plane options.
            if (upToFace != null)
            {
                IEvaluation parent = (IEvaluation)Occurrence.GetMaster<INominalFace>(upToFace);
                string projTopoType = null;
                if (this.docProjTopoMap.GetProjForDoc(parent, out projTopoType))
                {
                    cmd += " -to_surface ";
                    cmd += projTopoType;
                }
            }
            else if (!dirPl.IsZero)
            {
                do_projection = false;
                cmd = cmd + " -dir_plane " + dirPl.X.ToString(CultureInfo.InvariantCulture) + " " + dirPl.Y.ToString(CultureInfo.InvariantCulture) + " " + dirPl.Z.ToString(CultureInfo.InvariantCulture);
                cmd = cmd + " -origin_plane " + OriginPl.X.ToString(CultureInfo.InvariantCulture) + " " + OriginPl.Y.ToString(CultureInfo.InvariantCulture) + " " + OriginPl.Z.ToString(CultureInfo.InvariantCulture);
            }
            // `-no_project` is appended whenever `do_projection` is false, including when the
            // plane branch has just cleared it.
            if (!do_projection)
            {
                cmd += " -no_project";
            }
            // Live family names are appended after the options, followed by a fixed version
            // argument.
            string[] fams = this.LiveHexaFamilies();
            for (int indexFams = 0; indexFams < fams.Length; indexFams++)
            {
                string fam = fams[indexFams];
                cmd = cmd + " " + fam;
            }
            cmd += " -version 50";
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            return status;
        }
        /// <summary>
        /// The spin angle arrives in radians and is converted to degrees, so π/2 becomes 90. Unlike
        /// the extrude method, body settings are read only for faces that border exactly one
        /// volume.
        /// </summary>
        public int RevolveBlockFaces(ICollection<IBlockFace> blkFaces, double spinAngle, ILine revolveAxisLine, bool doProjection, int nSplits = 0)
        {
            int status = 0;
            int nsub = 0;
            string cmd = "mark_blocks unmark";
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            if (0 != status)
            {
                return status;
            }
            List<IBlockFace> blksToExtrude = new List<IBlockFace>();
            string newSuperBlkMat = string.Empty;
            bool assocInner = false;
            foreach (IBlockFace blkFace in blkFaces)
            {
                if (blkFace.BlockVolumes.Count == 1)
                {
                    IBlockVolume blkVol = blkFace.BlockVolumes.FirstOrDefault<IBlockVolume>();
                    if (blkVol != null)
                    {
                        blksToExtrude.Add(blkFace);
                        newSuperBlkMat = blkVol.BlockMaterial.Name;
                    }
                    foreach (INominalBody body in blkFace.Parent.Bodies)
                    {
                        IAnalysisMeshBodySettings settings = AnalysisMeshBodySettings.GetSettings(body);
                        if (settings != null)
                        {
                            bool? assocInnerVal = settings.AssociateInner;
                            if (assocInnerVal.HasValue)
                            {
                                assocInnerVal = settings.AssociateInner;
                                assocInner = assocInnerVal.Value;
                            }
                        }
                    }
                }
            }
            if (!blksToExtrude.Any<IBlockFace>())
            {
                return status;
            }
            double spinAngleInDeg = 180.0 * spinAngle / Math.PI;
            if (2 == this.BlockingDimension)
            {
                // The 2D command lists axis origin, axis direction and angle in degrees, joined by
                // `string.Concat` using default number formatting.
                cmd = string.Concat(new object[]
                {
                    "extrude_blocks rotate_noassoc ",
                    revolveAxisLine.Origin.X,
                    " ",
                    revolveAxisLine.Origin.Y,
                    " ",
                    revolveAxisLine.Origin.Z,
                    " ",
                    revolveAxisLine.Direction.X,
                    " ",
                    revolveAxisLine.Direction.Y,
                    " ",
                    revolveAxisLine.Direction.Z,
                    " ",
                    spinAngleInDeg
                });
                cmd += " -norotate_geom";
                // Material handling, `-project` and the `nsub` rule are the same as in the
                // translation path of `ExtrudeBlockFaces`.
                if (assocInner)
                {
                    cmd = cmd + " -newfam " + newSuperBlkMat;
                }
                else
                {
                    cmd += " -inherit";
                }
                if (doProjection)
                {
                    cmd += " -project";
                }
                if (nSplits > 0)
                {
                    nsub = nSplits + 1;
                }
                else
                {
                    nsub = 0;
                }
                cmd = cmd + " -nsub " + nsub;
            }
            else
            {
                // The face descriptions follow the extrude rules, except that any nonnegative
                // neighbor always gives the tuple form, with no comparison against the face's own
                // superblock or u-block. A qualifying face with no top-face vertices returns 1.
                string topFaceBlksToRotate = "";
                int nBlkFaces = 0;
                int nVertExtBlks = 0;
                int nSemiExtBlks = 0;
                foreach (IBlockFace faceBlk in blksToExtrude)
                {
                    if (faceBlk.HexaBlockType == HexaBlockType.SuperBlockFace || faceBlk.HexaBlockType == HexaBlockType.MergedSuperBlockFace)
                    {
                        bool semiExtForOneFace = false;
                        if (faceBlk.NeighborSuperBlock >= 0)
                        {
                            topFaceBlksToRotate = topFaceBlksToRotate + " { " + faceBlk.SuperBlock + " - " + faceBlk.NeighborSuperBlock + " u }";
                        }
                        else if (2 != this.BlockingDimension)
                        {
                            topFaceBlksToRotate = topFaceBlksToRotate + " { " + faceBlk.SuperBlock + " - -1 u }";
                            semiExtForOneFace = true;
                        }
                        else
                        {
                            topFaceBlksToRotate = topFaceBlksToRotate + " " + faceBlk.SuperBlock;
                        }
                        IBlockVertex[] topFaceVerts = faceBlk.TopFaceVerts;
                        if (topFaceVerts.Count<IBlockVertex>() <= 0)
                        {
                            return 1;
                        }
                        if (semiExtForOneFace)
                        {
                            topFaceBlksToRotate += " {";
                            foreach (IBlockVertex vert in topFaceVerts)
                            {
                                topFaceBlksToRotate = topFaceBlksToRotate + " " + vert.HexaNumber;
                            }
                            topFaceBlksToRotate += "}";
                        }
                        nBlkFaces++;
                        nVertExtBlks++;
                    }
                    else if (faceBlk.SmallFaceCorners != null && faceBlk.SmallFaceCorners.Count<int>() == 4)
                    {
                        // Faces that are not superblock faces need exactly four small corners, and
                        // other faces are skipped without being counted.
                        topFaceBlksToRotate += " {";
                        for (int corner = 0; corner < 4; corner++)
                        {
                            topFaceBlksToRotate = topFaceBlksToRotate + " " + faceBlk.SmallFaceCorners[corner];
                        }
                        topFaceBlksToRotate += " }";
                        nBlkFaces++;
                        nSemiExtBlks++;
                    }
                }
                // When nothing was counted, the method returns before sending a rotation.
                if (0 == nBlkFaces)
                {
                    return status;
                }
                cmd = "extrude_faces " + nBlkFaces + topFaceBlksToRotate;
                if (!assocInner)
                {
                    cmd += " inherited";
                }
                else
                {
                    cmd = cmd + " " + newSuperBlkMat;
                }
                // The distance slot is fixed at 1.0, and the rotation is given by the angle, base
                // point and axis vector options that follow.
                cmd += " 1.0";
                if (nSplits > 0)
                {
                    nsub = nSplits + 1;
                }
                else
                {
                    nsub = 0;
                }
                cmd = cmd + " -nsub " + nsub;
                cmd += " -type rotate";
                cmd = cmd + " -rot_angle " + spinAngleInDeg.ToString(CultureInfo.InvariantCulture);
                cmd = cmd + " -rot_base " + revolveAxisLine.Origin.X.ToString(CultureInfo.InvariantCulture) + " " + revolveAxisLine.Origin.Y.ToString(CultureInfo.InvariantCulture) + " " + revolveAxisLine.Origin.Z.ToString(CultureInfo.InvariantCulture);
                cmd = cmd + " -rot_vector " + revolveAxisLine.Direction.X.ToString(CultureInfo.InvariantCulture) + " " + revolveAxisLine.Direction.Y.ToString(CultureInfo.InvariantCulture) + " " + revolveAxisLine.Direction.Z.ToString(CultureInfo.InvariantCulture);
                // `-no_project` is appended only when projection is not requested, and the family
                // list and version argument follow as in extrusion.
                if (!doProjection)
                {
                    cmd += " -no_project";
                }
                string[] fams = this.LiveHexaFamilies();
                for (int indexFams = 0; indexFams < fams.Length; indexFams++)
                {
                    string fam = fams[indexFams];
                    cmd = cmd + " " + fam;
                }
                cmd += " -version 50";
            }
            // Both dimensional paths share this single send, and the engine status is returned.
            this.icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            return status;
        }
    }
}
