/*
 * Converts the hexa blocking's unstructured mesh into an assembly mesh, and separately hands a
 * blocking mesh to a region mesh configuration. ConvertToAssemblyMesh first makes sure a ".uns"
 * mesh file exists, reusing one named by the prefix or writing one from the unsuppressed block
 * materials. It then finds the part instances that share the blocking parent's master and resolves
 * each blocking body to topology and part reference ids per instance. It removes the old meshes of
 * those bodies from the assembly mesh, merges the file in for each instance, and removes the
 * meshes of instances whose merge failed. Native failures are gathered in one integer flag that
 * decides the final result, and a file the method wrote itself is deleted before it returns.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.HydraMesh;
using Melmedex.Common.Interop.IcemGateway;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;


namespace OblaLio.BlockModeler
{
    public partial class HexaBlocking : IHexaBlocking
    {
        /// <summary>
        /// Returns false on any native failure or on a body that cannot be resolved to references,
        /// and true when the mesh was merged or when visible materials exist but none is
        /// unsuppressed. IsAssemblyMeshUpToDate is set only on the full success path.
        /// </summary>
        public bool ConvertToAssemblyMesh(IAssemblyMesh assemblyMesh, IPart rootPart, string existingFilesPrefix = null)
        {
            if (assemblyMesh == null) { return false; }
            // With a null prefix filePath stays empty, File.Exists("") is false, and the branch
            // below writes a fresh temporary file.
            string filePath = string.Empty;
            if (existingFilesPrefix != null)
                filePath = existingFilesPrefix + ".uns";

            // Shared failure flag for the native calls: zero means success, and any nonzero value
            // makes the method return false at the end.
            int bIceFail = 0;
            // The inverse of the part transform is passed to each domain-to-assembly merge, while
            // the file itself is written with the identity transform.
            Matrix trans = Matrix.Identity;
            if (ScmBlocking.MelmedexPartTransform != null)
                trans = ScmBlocking.MelmedexPartTransform.Inverse;

            bool bExistingFileUsed = false;
            if (!File.Exists(filePath))
            {
                if (existingFilesPrefix == null)
                {
                    // GetTempFileName creates an empty file to reserve a unique name. Only the
                    // ".uns" variant of that name is used, so the reserved file is deleted
                    // straight away.
                    string temp = Path.GetTempFileName();
                    filePath = Path.ChangeExtension(temp, ".uns");
                    File.Delete(temp);
                }
                else
                {
                    filePath = existingFilesPrefix + ".uns";
                }

                bool hasVisibleMaterials = false;
                IAnsUINTColl materialIndices = new AnsUINTColl();
                // Fills materialIndices with the unsuppressed block materials and reports whether
                // any visible materials exist.
                GetUnsuppressedBlockMaterials(ref materialIndices, ref hasVisibleMaterials);
                // With no visible materials the index list is cleared before writing. When visible
                // materials exist but none is unsuppressed, there is nothing to mesh, and the
                // method returns true before any file has been written.
                if (!hasVisibleMaterials)
                {
                    materialIndices.Clear();
                }
                else if (hasVisibleMaterials && materialIndices.Count == 0)
                {
                    return true;
                }

                icemHexaBlocking.WriteUnstructMeshWithTrans(filePath, materialIndices, 0, Matrix.Identity.ToDouble(), 1.0, ref bIceFail);

                // A nonzero flag or a missing output file counts as a failed write, and any
                // partial file is removed before returning false.
                if (bIceFail != 0 || !File.Exists(filePath))
                {
                    File.Delete(filePath);
                    return false;
                }
            }

            else
            {
                // Existing file found. We can fail later and will not need to delete the file since it was not created by this method
                bExistingFileUsed = true;
            }

            // Build collections of:
            // Part Instances using the master Part to which we will attach this blocking
            IPart blockingParentPart = ScmBlocking.Parent;
            // Instances are matched by master, so every occurrence of the blocking's parent
            // anywhere under rootPart is collected once.
            IPart blockingParentMaster = blockingParentPart.GetMaster();
            Set<OblaLio.IPart> partInstances = new Set<IPart>();
            foreach (IPart cp in rootPart.WalkParts)
            {
                if (cp.GetMaster() == blockingParentMaster && cp is IPartOcc)
                    partInstances.AddUnique(cp);
            }

            bool bFoundAsmBlocking = false;
            // When no occurrence matches, the master itself stands in as the only entry. The body
            // loop then takes the non-assembly branch, which never casts entries to IPartOcc.
            if (partInstances.IsEmpty())
            {
                // so the blocking may have been built in the root part instance or in the master part
                partInstances.AddUnique(blockingParentMaster);
            }
            else
            {
                bFoundAsmBlocking = true;
            }

            // Master bodies that are suppressed or have failed meshes to remove from the existing nominal mesh in rootPart 
            ICollection<ICollection<int>> partReferenceIdsPerPartInstance = new List<ICollection<int>>();
            // Maps each part reference id to the topology reference ids of its bodies, so that
            // failed part references can be turned back into body meshes to remove.
            IDictionary<int, Set<int>> topologyReferenceIdsPerPartReferenceId = new Dictionary<int, Set<int>>();

            if (Bodies.Count > 0 && modelManager != null)
            {
                // Pre-creates exactly one list per instance, so the index ii used below lines up
                // with the position of each instance in partInstances.
                for (int i = partInstances.Count; i > 0; i--)
                {
                    ICollection<int> ptsR = new List<int>();
                    partReferenceIdsPerPartInstance.Add(ptsR);
                }

                Set<int> refsToRemove = new Set<int>();
                foreach (INominalBodyDef def in Bodies)
                {
                    IEvalContext evalCtx = DocManager.Instance.GetContext(def.Document);
                    INominalBody nBody = def.GetEvaluation(evalCtx).GetMaster();

                    // In the single-entry case every id is stored in the first list.
                    if (!bFoundAsmBlocking)
                    {
                        // The all hexa blocking may have been generated at a specific instance level
                        // and the planar blockings required for the subsequent node assemblies at high instance level
                        IMelmedexTopologyReference topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nBody.Moniker);
                        // If the body's moniker has no topology reference, the body's equivalent
                        // in each occurrence under the blocking parent is tried, and the first one
                        // that resolves is used. Failing all of them aborts the conversion with
                        // false.
                        if (topoRef == null)
                        {
                            // try again by occurrence
                            foreach (IPart cp in blockingParentPart.WalkParts)
                            {
                                if (cp is IPartOcc occ)
                                {
                                    INominalBody body = occ.GetEquivalentOccurrence(nBody);
                                    if (body != null)
                                    {
                                        topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(body.Moniker);
                                        if (topoRef != null)
                                            break;
                                    }
                                }
                            }
                            if (topoRef == null)
                            {
                                return false;
                            }
                        }

                        // The reference is marked for removal before the suppression check, so
                        // even suppressed or failed-mesh bodies lose their existing mesh in the
                        // assembly mesh.
                        refsToRemove.AddUnique((int)topoRef.ReferenceId);

                        // Suppressed bodies and bodies with failed meshes are left out of the
                        // merge lists, so they end up with no mesh at all.
                        if (IsBodyWithFailedMesh(nBody) || SuppressAttributeHelper.IsSuppressed(nBody))
                            continue;

                        IMelmedexPartReference pRef = modelManager.QueryHelper.GetParentPartReference(topoRef);
                        if (pRef != null)
                        {
                            // The membership checks keep each part reference id once per instance,
                            // even when several bodies share a part reference.
                            if (!partReferenceIdsPerPartInstance.GetFirstMember().Contains((int)pRef.Id))
                                partReferenceIdsPerPartInstance.GetFirstMember().Add((int)pRef.Id);

                            if (topologyReferenceIdsPerPartReferenceId.ContainsKey((int)pRef.Id))
                            {
                                topologyReferenceIdsPerPartReferenceId[(int)pRef.Id].AddUnique((int)topoRef.ReferenceId);
                            }
                            else
                            {
                                Set<int> tempRefIdSet = new Set<int>();
                                tempRefIdSet.Add((int)topoRef.ReferenceId);
                                topologyReferenceIdsPerPartReferenceId.Add((int)pRef.Id, tempRefIdSet);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Position of the current instance, which must advance on every path
                        // through the loop so it keeps pointing at that instance's list. Each
                        // early continue therefore increments it first.
                        int ii = 0;
                        foreach (IPart part in partInstances)
                        {
                            INominalBody nBodyEq = ((IPartOcc)part).GetEquivalentOccurrence(nBody);
                            if (nBodyEq != null)
                            {
                                IMelmedexTopologyReference topoRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(nBodyEq.Moniker);
                                // A body equivalent whose moniker has no topology reference is
                                // skipped for this instance only. A missing equivalent or parent
                                // part reference aborts the whole conversion instead.
                                if (topoRef == null) { ii++; continue; }
                                refsToRemove.AddUnique((int)topoRef.ReferenceId);

                                if (IsBodyWithFailedMesh(nBody) || SuppressAttributeHelper.IsSuppressed(nBodyEq))
                                {
                                    ii++;
                                    continue;
                                }
                                IMelmedexPartReference pRef = modelManager.QueryHelper.GetParentPartReference(topoRef);
                                if (pRef != null)
                                {
                                    if (!partReferenceIdsPerPartInstance.GetMemberByIndex(ii).Contains((int)pRef.Id))
                                        partReferenceIdsPerPartInstance.GetMemberByIndex(ii).Add((int)pRef.Id);

                                    if (topologyReferenceIdsPerPartReferenceId.ContainsKey((int)pRef.Id))
                                    {
                                        topologyReferenceIdsPerPartReferenceId[(int)pRef.Id].AddUnique((int)topoRef.ReferenceId);
                                    }
                                    else
                                    {
                                        Set<int> tempRefIdSet = new Set<int>();
                                        tempRefIdSet.Add((int)topoRef.ReferenceId);
                                        topologyReferenceIdsPerPartReferenceId.Add((int)pRef.Id, tempRefIdSet);
                                    }
                                }
                                else
                                {
                                    return false; //shouldn't really happen
                                }
                            }
                            else
                            {
                                return false; //shouldn't really happen
                            }

                            ii++;
                        }
                    }
                }

                // Delete any meshes from the blocking bodies not required for this blocking
                if (!refsToRemove.IsEmpty())
                {
                    // The ids are copied into unmanaged memory as a contiguous int array. For
                    // example, 3 ids at 4 bytes each take a 12-byte block.
                    int pts = refsToRemove.Count;
                    var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(refsToRemove.GetFirstMember()) * pts);

                    try
                    {
                        Marshal.Copy(refsToRemove.ToArray(), 0, ptr, pts);
                        // Any exception from the copy or the native call is turned into the
                        // failure flag, and the finally block frees the buffer in every case.
                        icemHexaBlocking.RemoveBodyMeshesFromAssemblyMesh(assemblyMesh, pts, ptr, ref bIceFail);
                    }
                    catch
                    {
                        bIceFail = 1;
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(ptr);
                    }
                }
            }

            // The merge runs only when no native call has failed so far and the first instance has
            // at least one part reference. Otherwise the flag is set and the method returns false
            // after cleanup.
            if (bIceFail == 0 && !partReferenceIdsPerPartInstance.IsEmpty() && !partReferenceIdsPerPartInstance.GetFirstMember().IsEmpty())
            {
                ApplyMidsideNodesSettings(rootPart);

                // Mixed-order handling is applied to the written file only when some body, sheet
                // body or block uses quadratic elements.
                if (HasBodiesWithQuadraticElements() || HasSheetBodiesWithQuadraticElements() || AnyBlockWithQuadraticElements())
                    MixedOrderLinearQuadratic(filePath, Matrix.Identity, 1, ref bIceFail);

                if (bIceFail == 0)
                {
                    double tol = 0.0;
                    // The count comes from the first instance's list and is used for every copy
                    // below, so each instance's list is assumed to hold the same number of ids.
                    int pts = partReferenceIdsPerPartInstance.GetMemberByIndex(0).Count;
                    IntPtr domainPtsPtr = new IntPtr();
                    IntPtr assemblyPtsPtr = new IntPtr();
                    if (pts > 0)
                    {
                        // Both buffers are sized from that count. They are only allocated, and
                        // later freed, when it is positive.
                        var size = Marshal.SizeOf(partReferenceIdsPerPartInstance.GetMemberByIndex(0).ToArray()[0]) * pts;
                        domainPtsPtr = Marshal.AllocHGlobal(size);
                        assemblyPtsPtr = Marshal.AllocHGlobal(size);
                    }

                    // Actions for failed hexa nodal merge for whole body:
                    // 1. add failed ref ids to collection
                    // 2. skip merging the remaining part instances
                    Set<int> failedRefIds = new Set<int>();

                    // special handling for second part instance if in context of a boss where
                    // only the boss has hexa mesh
                    ICollection<int> examinedRefIds = null;
                    // With several instances, the first scoped part reference id returned by the
                    // native side picks which instance's list serves as the domain ids. Without a
                    // match, the first list is used.
                    if (partInstances.Count > 1)
                    {
                        IAnsUINTColl colPartRef = new AnsUINTColl();
                        icemHexaBlocking.GetScopedPartRefIdsFromFamilyNames(colPartRef);
                        if (colPartRef.Count > 0)
                        {
                            // The element at index 1 of the returned collection is taken as the
                            // scoped part reference id.
                            int partRefId = (int)colPartRef[1];
                            foreach (var pts2 in partReferenceIdsPerPartInstance)
                            {
                                if (pts2.Contains(partRefId))
                                {
                                    examinedRefIds = pts2;
                                    break;
                                }
                            }
                        }
                    }
                    if (examinedRefIds == null)
                    {
                        examinedRefIds = partReferenceIdsPerPartInstance.GetFirstMember();
                    }

                    try
                    {
                        int iceFail = 0;
                        bool bSuccess = true;
                        double tolerance;
                        if (pts > 0)
                        {
                            // Fills the domain buffer once. The same buffer is reused for the
                            // domain side of every merge that follows.
                            Marshal.Copy(examinedRefIds.ToArray<int>(), 0, domainPtsPtr, pts);
                        }
                        try
                        {
                            tolerance = tol;
                            // The first merge passes the domain ids as both the source and the
                            // target ids, which merges the domain instance onto itself.
                            icemHexaBlocking.DomainToAssemblyMesh(assemblyMesh, filePath, trans.ToDouble(), pts, domainPtsPtr,domainPtsPtr, ref tolerance, ref iceFail);
                        }
                        catch
                        {
                            iceFail = 1;
                        }
                        // When the domain merge fails, all of its part reference ids are recorded
                        // as failed, and bSuccess stops any further native merges.
                        if (iceFail == 1)
                        {
                            bSuccess = false;
                            bIceFail = 1;
                            if (pts > 0)
                            {
                                foreach (int id in examinedRefIds)
                                {
                                    failedRefIds.AddUnique(id);
                                }
                            }
                        }

                        if (partInstances.Count > 1)
                        {
                            foreach (var pts2 in partReferenceIdsPerPartInstance)
                            {
                                // Lists are told apart by their first id, so the domain instance
                                // is skipped here. Each other instance is merged from the domain
                                // ids onto its own ids.
                                if (examinedRefIds.GetFirstMember() != pts2.GetFirstMember())
                                {
                                    iceFail = 0;
                                    if (bSuccess)
                                    {
                                        if (pts > 0)
                                        {
                                            Marshal.Copy(pts2.ToArray<int>(), 0, assemblyPtsPtr, pts);
                                        }
                                        try
                                        {
                                            tolerance = tol;
                                            icemHexaBlocking.DomainToAssemblyMesh(assemblyMesh, filePath, trans.ToDouble(), pts, domainPtsPtr, assemblyPtsPtr, ref tolerance, ref iceFail);
                                        }
                                        catch
                                        {
                                            iceFail = 1;
                                        }
                                    }
                                    else
                                    {
                                        // After a failed domain merge, each remaining instance is
                                        // marked failed without calling the native side.
                                        iceFail = 1;
                                    }

                                    if (iceFail == 1)
                                    {
                                        bIceFail = 1;
                                        if (pts > 0)
                                        {
                                            foreach (int id in pts2)
                                            {
                                                failedRefIds.AddUnique(id);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        bIceFail = 1;
                    }
                    finally
                    {
                        // The free is guarded by the same count check as the allocation, so
                        // unallocated pointers are never freed.
                        if (pts > 0)
                        {
                            Marshal.FreeHGlobal(domainPtsPtr);
                            Marshal.FreeHGlobal(assemblyPtsPtr);
                        }
                    }

                    // Deal with failed hexa mesh outcomes:
                    // delete prior node assembly mesh for failed body
                    if (!failedRefIds.IsEmpty())
                    {
                        // collect topology reference ids for the failed part references
                        Set<int> failedTopoRefIds = new Set<int>();
                        // Failed part reference ids are mapped through the dictionary to the
                        // topology reference ids of their bodies. Ids with no entry contribute
                        // nothing.
                        foreach (int id in failedRefIds)
                        {
                            if (topologyReferenceIdsPerPartReferenceId.ContainsKey(id))
                            {
                                foreach (int topoRefId in topologyReferenceIdsPerPartReferenceId[id])
                                {
                                    failedTopoRefIds.AddUnique(topoRefId);
                                }
                            }
                        }

                        // Delete node assembly mesh for failed body
                        if (!failedTopoRefIds.IsEmpty())
                        {
                            int failedCount = failedTopoRefIds.Count;
                            var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(failedTopoRefIds.GetFirstMember()) * failedCount);
                            int iceFail = 0;
                            try
                            {
                                Marshal.Copy(failedTopoRefIds.ToArray<int>(), 0, ptr, failedCount);
                                // Removes the meshes of the failed bodies so that no partly merged
                                // result stays in the assembly mesh. The method has already been
                                // marked failed at this point.
                                icemHexaBlocking.RemoveBodyMeshesFromAssemblyMesh(assemblyMesh, failedCount, ptr, ref iceFail);
                            }
                            catch
                            {
                                iceFail = 1;
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(ptr);
                            }
                        }
                    }
                }
            }
            else
            {
                bIceFail = 1;
            }

            // Only a file this method wrote is deleted. A file found under the given prefix is
            // left in place for the caller.
            if (!bExistingFileUsed)
            {
                File.Delete(filePath);
            }

            if (bIceFail != 0)
            {
                return false;
            }

            IsAssemblyMeshUpToDate = true;
            return true;
        }
        /// <summary>
        /// Passes the assembly mesh to the native call that builds a region mesh from the blocking
        /// mesh. It returns false on a null argument, an exception or a nonzero failure flag, and
        /// true otherwise.
        /// </summary>
        public bool ConvertBlockingMeshToRegionMesh(IAssemblyMesh assemblyMesh, IRegionMeshConfig regionMeshConfig)
        {
            if (assemblyMesh == null || regionMeshConfig == null) { return false; }
            int bIceFail = 0;
            try
            {
                icemHexaBlocking.BlockingMeshToHydraRegionMesh(regionMeshConfig, assemblyMesh, ref bIceFail);
            }
            catch
            {
                bIceFail = 1;
            }
            if (bIceFail != 0)
            {
                return false;
            }
            return true;
        }
    }
}
