using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Scripting;
using OblaLio.Collections;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using System.Collections.ObjectModel;

namespace OblaLio.BlockModeler
{
    public static class BlockModelerHelper
    {
        /// <summary>
        /// Propagate the meshing information (blocking) from source body to destination bodies.
        /// </summary>
        /// <param name="sourceBody"></param>
        /// <param name="destinationBodies"></param>
        /// <param name="blockModeler"></param>
        /// <param name="modelManager"></param>
        public static void PropagateBlockingMesh(INominalBody sourceBody, ICollection<INominalBody> destinationBodies, IBlockModeler blockModeler, ICyroTra modelManager = null)
        {
            if (blockModeler == null)
                return;

            IBlocking blocking = null;
            INominalBody body = null;
            //is sourceBody deleted
            if (sourceBody.IsDeleted == false)
            {
                blocking = Blocking.GetBlocking(sourceBody);
                body = sourceBody;
            }
            else if (destinationBodies.Any())
            {
                //get sourceBody from destination bodies : destinationBodies is modified during operation on deleting bodies, so we pickup the correct source body here

                foreach (INominalBody tmpBody in destinationBodies)
                {
                    if (tmpBody.IsDeleted == false)
                    {
                        blocking = Blocking.GetBlocking(tmpBody);
                        if (blocking != null)
                        {
                            body = tmpBody;
                            break;
                        }
                    }
                }
            }

            // Nothing is cached when no blocking is found, including a deleted source with an
            // empty destination set.
            if (blocking == null)
                return;

            //cache the master as a source topo. This is why we keep an original unrolled body in hexa API.
            CollectionHelper.AddUnique(blockModeler.CachedTopos, body);

            //Get the body from reference to compare with the bodies cached in Hexa API created from body in SCA.
            if (modelManager != null)
            {
                // Maps the evaluation's reference to its master body so the matching cached body
                // can be found later; occurrences with no reference or no master are left out.
                IMelmedexTopologyReference tmpAnsRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(body);
                if (tmpAnsRef != null)
                {
                    var nominalBody = Occurrence.GetMaster<INominalBody>(body);
                    if (nominalBody != null)
                        blockModeler.ToposToDelete[tmpAnsRef] = nominalBody;
                }
            }

            BlockingInitType initType = Blocking.GetBlockingInitType(blockModeler, blocking);

            // The first recorded init type is kept; repeated calls for the same body never
            // overwrite it.
            if (!blockModeler.DictBodyToBlockingInitType.ContainsKey(body))
                blockModeler.DictBodyToBlockingInitType.Add(body, initType);

            CollectionHelper.AddUnique(blockModeler.CachedTopos, destinationBodies);

            //Cache face settings for source.
            IDictionary<INominalFace, IAnalysisMeshFaceSettings> cachedFaceSettings = AnalysisMeshFaceSettings.GetSettings(body.Faces);
            CollectionHelper.AddUnique(blockModeler.CachedTopos, cachedFaceSettings.Keys);

            foreach (INominalBody destBody in destinationBodies)
            {
                //no need to find default type again.
                if (!blockModeler.DictBodyToBlockingInitType.ContainsKey(destBody))
                    blockModeler.DictBodyToBlockingInitType.Add(destBody, initType);

                //Cache the face settings of the destination body.
                // This is needed to establish a mapping later when we re-map old face settings with new face settings
                IDictionary<INominalFace, IAnalysisMeshFaceSettings> cachedDestBodyFaceSetting = AnalysisMeshFaceSettings.GetSettings(destBody.Faces);
                CollectionHelper.AddUnique(blockModeler.CachedTopos, cachedDestBodyFaceSetting.Keys);
            }
        }

        /// <summary>
        /// Propagate the meshing information (blocking) from source face to destination faces.
        /// </summary>
        /// <param name="sourceFace"></param>
        /// <param name="destinationFaces"></param>
        /// <param name="blockModeler"></param>
        /// <param name="modelManager"></param>
        public static void PropagateBlockingMesh(INominalFace sourceFace, ICollection<INominalFace> destinationFaces, IBlockModeler blockModeler, ICyroTra modelManager = null)
        {
            if (blockModeler == null)
                return;

            // Bodies are collected uniquely, so two destination faces on the same body trigger
            // only one blocking lookup.
            ICollection<INominalBody> bodies = new Collection<INominalBody>();

            // Note: can't use properties that use DMIs (like IsModifiable) because they will fail
            //is sourceFace deleted
            if (sourceFace.IsDeleted == false)
            {
                // body is taken from sourceFace.
                bodies.AddUnique(sourceFace.Parent);
            }
            else if (destinationFaces.Any())
            {
                //get sourceFace from destination faces/edges : destinationFaces is modified during operation on deleting bodies, so we pickup the correct source face here
                //For Face Group -> Edge Group operation for symmetry (propagate opposite edges) pick up source body from destination face:
                //destinationFaces: two faces in a group that propagate symmetric edges. SourceFace is face that was introducing the symmetric relation (face group/sweep relation with target edges).
                foreach (INominalFace destFace in destinationFaces)
                {
                    if(destFace.IsDeleted == false)
                    {
                        // body is taken from destFace.
                        bodies.AddUnique(destFace.Parent);
                    }
                }
            }

            //Sanity
            if (bodies.Any() == false)
                return;

            foreach (INominalBody body in bodies)
            {
                IBlocking blocking = Blocking.GetBlocking(body);
                // Bodies without blocking are skipped silently, so a face on an unblocked body
                // caches nothing.
                if (blocking != null)
                {
                    //cache the master as a source topo. This is why we keep an original unrolled body in hexa API.
                    CollectionHelper.AddUnique(blockModeler.CachedTopos, body);

                    //Get the body from reference to compare with the bodies cached in Hexa API created from body in SCA.
                    if (modelManager != null)
                    {
                        IMelmedexTopologyReference tmpAnsRef = modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(body);
                        if (tmpAnsRef != null)
                        {
                            var nominalBody = Occurrence.GetMaster<INominalBody>(body);
                            if (nominalBody != null )
                                blockModeler.ToposToDelete[tmpAnsRef] = nominalBody;
                        }
                    }

                    //For FaceGroup/Sweep creates 3d sweeping body group to sweep along the sweep direction(s) of the faces in the group, so cache the sweeping body faces.
                    ICollection<IEvaluation> sweepFaces = Blocking.GetBlockingSeepFaces(blockModeler, blocking);
                    if (sweepFaces != null)
                    {
                        CollectionHelper.AddUnique(blockModeler.CachedBlockingSweepFaces, sweepFaces);

                        //Also cache the sweep faces of both body A/B while sweeping between two bodies/faces 
                        if (sweepFaces.Contains(sourceFace))
                        {
                            CollectionHelper.AddUnique(blockModeler.CachedBlockingSweepFaces, destinationFaces);
                        }
                    }

                    if (!blockModeler.DictBodyToBlockingInitType.ContainsKey(body))
                        blockModeler.DictBodyToBlockingInitType.Add(body, Blocking.GetBlockingInitType(blockModeler, blocking));

                    // This loop runs once per blocked body, so destination faces are checked
                    // repeatedly; AddUnique keeps the cache free of duplicates.
                    foreach (INominalFace destFace in destinationFaces)
                    {
                        //Get face settings and document setting for destination faces/edges to be restored before propogation.

                        //save meshing settings of destination edges/faces.
                        if (AnalysisMeshFaceSettings.GetSettings(destFace) != null)
                        {
                            CollectionHelper.AddUnique(blockModeler.CachedTopos, destFace);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Propagate the blocking properties from source body to destination body.
        /// This function will help to Map COPY operation on hexa side. This function will cache all the source and destination bodies before proapgation.
        /// </summary>
        /// <param name="sourceBody"></param>
        /// <param name="destinationBody"></param>
        /// <param name="mapTable"></param>
        /// <param name="blockModeler"></param>
        public static void PropagateBlockingMeshForCopy(INominalBody sourceBody, INominalBody destinationBody, IDictionary<IEvaluation, IEvaluation> mapTable, IBlockModeler blockModeler)
        {
            if (blockModeler == null)
                return;

            // Unlike the other overloads, the model manager comes from the block modeler, so a
            // null one only skips the reference steps.
            ICyroTra cyroTra = blockModeler.ModelManager;

            IBlocking blocking = null;
            INominalBody body = null;
            //is sourceBody deleted
            if (sourceBody.IsDeleted == false)
            {
                blocking = Blocking.GetBlocking(sourceBody);
                body = sourceBody;
            }
            else if (destinationBody != null && !destinationBody.IsDeleted)
            {
                blocking = Blocking.GetBlocking(destinationBody);
                body = destinationBody;
            }

            if (blocking == null)
                return;

            //cache the master as a source topo. This is why we keep an original unrolled body in hexa API.
            CollectionHelper.AddUnique(blockModeler.CachedToposToCopy, body);

            //Get the body from reference to compare with the bodies cached in Hexa API created from body in SCA.
            if (cyroTra != null)
            {
                IMelmedexTopologyReference tmpAnsRef = cyroTra.QueryHelper.GetTopologyReferenceFromEvaluation(body);
                if (tmpAnsRef != null)
                {
                    var nominalBody = Occurrence.GetMaster<INominalBody>(body);
                    if (nominalBody != null)
                        blockModeler.ToposToDelete[tmpAnsRef] = nominalBody;
                }
            }

            BlockingInitType initType = Blocking.GetBlockingInitType(blockModeler, blocking);
            if (!blockModeler.DictBodyToBlockingInitType.ContainsKey(body))
                blockModeler.DictBodyToBlockingInitType.Add(body, initType);

            // Keyed from destination to the body whose blocking was read, so a copy can be traced
            // back to its source; when the source is deleted both sides are the destination body
            // itself.
            var tmpTopoDict = new KeyValuePair<IEvaluation, IEvaluation>(destinationBody, body);
            CollectionHelper.AddUnique(blockModeler.DictToposCopyDestinationToTopo, tmpTopoDict);

            //Cache face settings for source body.
            IDictionary<INominalFace, IAnalysisMeshFaceSettings> cachedFaceSettings = AnalysisMeshFaceSettings.GetSettings(body.Faces);
            CollectionHelper.AddUnique(blockModeler.CachedToposToCopy, cachedFaceSettings.Keys);

            //##Cache the new destinatino body and its face settings as we need to map old reference face settings to new one.##
            if (!blockModeler.DictBodyToBlockingInitType.ContainsKey(destinationBody))
                blockModeler.DictBodyToBlockingInitType.Add(destinationBody, initType);

            // The destination body goes into the general cache, while its faces go into the copy
            // cache below.
            CollectionHelper.AddUnique(blockModeler.CachedTopos, destinationBody);

            //Cache face settings for destination body. 
            //NOTE: when source body id deleted, we use destination body (and cache it first) as new source now. We need its face settings to be restored.
            IDictionary<INominalFace, IAnalysisMeshFaceSettings> cachedDestBodyFaceSetting = AnalysisMeshFaceSettings.GetSettings(destinationBody.Faces);
            CollectionHelper.AddUnique(blockModeler.CachedToposToCopy, cachedDestBodyFaceSetting.Keys);

            //Cache the hexa blocking to copy.
            IHexaBlocking hexaBlocking = blockModeler.GetHexaBlocking(BlockModeler.GetSCObjectID(blocking));
            CollectionHelper.AddUnique(blockModeler.CachedHexaBlockingToCopy, hexaBlocking);

            //Cache melmedex topo with sc topo for destination body.
            blockModeler.DictOldAnsRefsToNewTopos.Clear();
            if (cyroTra != null && mapTable != null)
            {
                foreach (var item in mapTable)
                {
                    var sourceChild = item.Key;
                    var destChild = item.Value;
                    IMelmedexTopologyReference melmedexTopoRef = cyroTra.QueryHelper.GetTopologyReferenceFromEvaluation(sourceChild);
                    // Occurrence children may carry no reference of their own, so the master is
                    // tried as a fallback; entries with no reference on either, or with a null
                    // destination, are skipped.
                    if (melmedexTopoRef == null)
                    {
                        var tmpMaster = Occurrence.GetMaster<IEvaluation>(sourceChild);
                        melmedexTopoRef = cyroTra.QueryHelper.GetTopologyReferenceFromEvaluation(tmpMaster);
                    }

                    if (melmedexTopoRef != null && destChild != null)
                    {
                        var tmpMelmedexDict = new KeyValuePair<IMelmedexTopologyReference, IEvaluation>(melmedexTopoRef, destChild);
                        CollectionHelper.AddUnique(blockModeler.DictOldAnsRefsToNewTopos, tmpMelmedexDict);
                        //cache the master as a source topo. This is why we keep an original unrolled body in hexa API.
                        if (destChild is INominalBody)
                        {
                            CollectionHelper.AddUnique(blockModeler.CachedTopos, destChild);
                        }
                    }
                }
            }
        }
    }
}
