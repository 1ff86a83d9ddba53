/*
 * Turns block-face operations of a hex blocking into calls on the native hexa blocking interface,
 * mostly by building text commands for ProcessHexaCommand and passing its error code back. A face
 * is named to the native side either by four small-face corner numbers when mapped or by a
 * superblock, neighbor superblock and U-block triple, and several methods rebuild that face
 * descriptor from an IBlockFace the same way. Display facets and split previews arrive as native
 * buffers, are copied with Marshal.Copy into managed arrays, turned into Point3D values and moved
 * by transformToMaster when it is not the identity. Connectivity methods look up volumes and faces
 * in blockVolumeTable and blockFaceTable, and GetBestCorners fills a vertex collection of the kind
 * ConvertFaceToMapped takes as end vertices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Melmedex.Common.Interop.AnsCoreObjects;

using Melmedex.Common.Interop.IcemGateway;
using System.Runtime.InteropServices;
using System.Globalization;

using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.BlockModeler
{
   /// <summary>
   /// Scm for IBlocking.
   /// </summary>
   public partial class HexaBlocking : IHexaBlocking
   {
      #region IHexaBlocking methods
      #region IHexaBlocking: Block methods. None delegated
      #endregion
      #region IHexaBlocking: BlockFace methods
      /// <summary>
      /// A face counts as structured when its fourth side entry is zero or more; the descriptors
      /// built below put -1 or -2 there for faces that are not U-blocks, so those read as
      /// unstructured.
      /// </summary>
      public bool StructuredFace(_sIcemHexaFace hexFace)
      {
         if (hexFace.sides[3] > -1)
            return true;
         else
            return false;
      }

      /// <summary>
      /// Structured faces are looked up by all four side numbers, others by the third and fourth
      /// entries with 0 as the last key, which in the descriptors built below are the U-block
      /// number and the -1/-2 top-face marker; the result is whatever the table hands back through
      /// its out argument.
      /// </summary>
      public IBlockFace GetBlockFace(_sIcemHexaFace hexFace)
      {
         IBlockFace blkFace = null;
         if (StructuredFace(hexFace))
            blockFaceTable.GetBlockFace(hexFace.sides, out blkFace);
         else
            blockFaceTable.GetSUBlockFace(hexFace.sides[2], hexFace.sides[3], 0, out blkFace);
         return blkFace;
      }

      /// <summary>
      /// Registers the face in blockToFacesTable against each block volume on its two sides and
      /// stores how many registrations were made in NCount. A positive NCount ends the call at
      /// once, so repeated calls do not add the face twice; a face that found no volumes keeps
      /// NCount at zero and is scanned again on the next call.
      /// </summary>
      public void SetFaceConnectivityCount(IBlockFace blkFace)
      {
         int ncount = 0;

         if (blkFace.NCount > 0) return; // Already done

         for (int i = 0; i < 2; i++) // One at a time to avoid <double count> mistake
         {
            // No connectivity on exterior edge of 2D part
            if ((i == 1) && (blkFace.UBlockNumber > -1) && (blkFace.NeighborHexaId == -1))
                  continue;

            // Pass 0 uses the face's own block, preferring the U-block number when it is above -1,
            // and pass 1 uses the neighbor superblock. Example: UBlockNumber -1, SuperBlock 7,
            // NeighborSuperBlock 9 gives index 7 and then 9.
            int blkVolIndex = (i == 1) //both side recorded in facet table as neighbors of each other
               ? blkFace.NeighborSuperBlock
               : (blkFace.UBlockNumber > -1)
                  ? blkFace.UBlockNumber
                  : blkFace.SuperBlock;

            IBlockVolume blkVol;
            blockVolumeTable.GetBlockVolume(blkVolIndex, out blkVol); // Block
            if (blkVol != null)
            {
               this.blockToFacesTable.AddBlockFace(blkVolIndex, blkFace);
               ncount++;
            }

            // Check for a sub-block on a U-block
            IBlockFace subFace = null;
            // The sub-block lookup runs whether or not a volume was found for blkVolIndex, so one
            // side can add two registrations, one for the block and one for the sub-block's
            // U-block.
            blockFaceTable.GetSUBlockFace(blkVolIndex, -1, 0, out subFace);
            if (subFace != null)
            {
               blockVolumeTable.GetBlockVolume(subFace.UBlockNumber, out blkVol);
               if (blkVol != null)
               {
                  this.blockToFacesTable.AddBlockFace(subFace.UBlockNumber, blkFace); // Block
                  ncount++;
               }
            }
         }         
         // NCount is written only after both passes; a count of zero leaves the early-exit test
         // above unmet.
         blkFace.NCount = ncount;
         return;

      }

      /// <summary>
      /// Collects the volumes touching the face. In 3D it reads the two sides as
      /// SetFaceConnectivityCount does, but falls back to the sub-block's U-block only when no
      /// volume exists for the index itself, so each side adds at most one volume; in other
      /// dimensions it gathers the volumes of every edge of the face. An empty list, not null,
      /// comes back when nothing is attached.
      /// </summary>
      public ICollection<IBlockVolume> GetAttachedBlocks(IBlockFace blkFace)
      {
         ICollection<IBlockVolume> attachedVols = new List<IBlockVolume>();
         int ncount = 0;

         if (blkFace.Parent.BlockingDimension == 3)
         {
            for (int i = 0; i < 2; i++) // One at a time to avoid the <double counting> bug
            {
               int blkVolIndex = (i == 1) //both side recorded in facet table as neighbors of each other
                   ? blkFace.NeighborSuperBlock
                   : (blkFace.UBlockNumber > -1) 
                        ? blkFace.UBlockNumber 
                        : blkFace.SuperBlock;

               IBlockVolume blkVol;
               blockVolumeTable.GetBlockVolume(blkVolIndex, out blkVol); // Block
               if (blkVol != null)
               {
                  attachedVols.Add(blkVol);
                  ncount++;
               }
               else
               {
                  // Check for a sub-block on a U-block
                  IBlockFace subFace = null;
                  blockFaceTable.GetSUBlockFace(blkVolIndex, -1, 0, out subFace);
                  if (subFace != null)
                  {
                     blockVolumeTable.GetBlockVolume(subFace.UBlockNumber, out blkVol);
                     if (blkVol != null)
                     {
                        attachedVols.Add(blkVol);
                        ncount++;
                     }
                  }
               }
            }
         }
         else
         {
            // Loop through edges and get all the attached volumes
            foreach (IBlockEdge blkEdge in blkFace.BlockEdges)
            {
               foreach (IBlockVolume attachedVol in blkEdge.BlockVolumes)
               {
                  if (attachedVol == null)
                     continue;

                  // AddUnique keeps a volume that borders several edges of the face to a single
                  // entry; null entries are skipped just above.
                  attachedVols.AddUnique(attachedVol);
                  ncount++;

               }
            }
         }
         return attachedVols;

      }


      /// <summary>
      /// Refreshes the facets of each active face of the wrapped blocking, and does nothing when
      /// there is no ScmBlocking or it reports itself deleted; the cast requires ScmBlocking to
      /// implement IDeleteStateProvider.
      /// </summary>
      public void UpdateAllDisplayFacets()
      {
         if ((ScmBlocking == null) || ((IDeleteStateProvider)ScmBlocking).IsDeleted)
            return;

         foreach (var blkFace in ScmBlocking.BlockFaces)
         {
            if (blkFace.IsActive)
               UpdateDisplayFacets(blkFace);
         }
      }


      // Cannot delegate this because IcemHexaBlocking interface does not take a block-face
      // as an argument.
      public void UpdateDisplayFacets(IBlockFace blkFace)
      {
         // this is very messy. Hexa bug causes things like Face_1_2 recorded as [2 0 3 2] instead of [2 0 3 -1]
         _sIcemHexaFace hexaFace = new _sIcemHexaFace();
         // The four-entry side array must exist before either branch fills it; a swept face
         // matches neither branch and is sent with all four entries at their default of zero.
         hexaFace.sides = new int[4];
         // U-blocks pass their corner numbers and small-face data; other non-swept faces are
         // described by superblock, neighbor, U-block and -2 for a top face or -1 otherwise.
         // Example: SuperBlock 3, NeighborSuperBlock -1, UBlockNumber -1, not a top face gives [3
         // -1 -1 -1].
         if (blkFace.HexaBlockType == HexaBlockType.U_Block)
         {
            int[] cornerNumbers = blkFace.CornerNumbers;

            for (int i = 0; i < 4; i++) 
               hexaFace.sides[i] = cornerNumbers[i];

            // Should be a more direct way to avoid marshalling
            int[] smallFaceCornerNos = blkFace.SmallFaceCorners;
            hexaFace.nsmall = blkFace.NumSmallFaces;
            if (smallFaceCornerNos != null)
               hexaFace.small_face = smallFaceCornerNos;

         }
         else if (blkFace.HexaBlockType != HexaBlockType.Swept)
         {
            hexaFace.sides[0] = blkFace.SuperBlock;
            hexaFace.sides[1] = blkFace.NeighborSuperBlock;
            hexaFace.sides[2] = blkFace.UBlockNumber;
            hexaFace.sides[3] = blkFace.TopFace ? -2 : -1;
         }

         // Any nonzero projected edge shape setting sends flag 2; zero sends 0.
         int flags = this.ProjectedEdgeShapeFlag == 0 ? 0 : 2;
         _sIcemHexaFacetMesh faceMesh = new _sIcemHexaFacetMesh();

         // Exceptions from the native call are caught and dropped, leaving the face's current
         // facets in place; a mesh with no triangles is also ignored.
         try
         {
            icemHexaBlocking.GetFaceTriangles(ref hexaFace, flags, ref faceMesh);
            if (faceMesh.ntris > 0)
               this.SetDisplayFacets(blkFace, faceMesh);
         }
         catch { }
      }

      /// <summary>
      /// Expands a native triangle mesh into an unindexed list of points, three per triangle,
      /// optionally with texture coordinates, and hands it to the face. Runs only for the
      /// interactive server type, and if either native buffer cannot be copied the method returns
      /// without touching the face.
      /// </summary>
      internal void SetDisplayFacets(IBlockFace blkFace, _sIcemHexaFacetMesh hexFacetMesh)
      {
         if (blkServerType != BlockingServerType.InteractiveScm)
            return;

         double[] tmpArray = new double[hexFacetMesh.nverts * 3];
         try 
         {
            Marshal.Copy((IntPtr)hexFacetMesh.vlocs, tmpArray, 0, tmpArray.Length);
         }
         catch 
         {
            return;
         }

         int[] triConnectivity = new int[hexFacetMesh.ntris * 3];
         try
         {
            Marshal.Copy((IntPtr)hexFacetMesh.tris, triConnectivity, 0, triConnectivity.Length);
         }
         catch
         {
            return;
         }

         Point3D[] pntTris = new Point3D[3 * hexFacetMesh.ntris];

         // Format is nojumps so we can do this inefficient thing
         for (int i = 0; i < hexFacetMesh.ntris; i++)
         {
            for (int j = 0; j < 3; j++)
            {
               // Vertex coordinates are packed x, y, z per vertex, so vertex n starts at entry 3n;
               // a connectivity entry of 4 reads tmpArray[12], [13] and [14].
               int vloc = triConnectivity[i * 3 + j] * 3;
               pntTris[i * 3 + j] = new Point3D(tmpArray[vloc], tmpArray[vloc + 1], tmpArray[vloc + 2]);
            }
         }

         if (transformToMaster != Matrix.Identity)
         {
            for (int i = 0; i < pntTris.Length; i++)
               pntTris[i] = transformToMaster * pntTris[i];
         }
         
         double[] texCoords = null;
         // For mapped faces each six-point group gets a 0.1-wide cell in a texture grid four cells
         // across: group i sits at u = (i % 4) * 0.1 and v = (i / 4) * 0.1, and its twelve
         // coordinates start at index 12i. Example: group 5 gets u 0.1, v 0.1 from index 60. Faces
         // that are not mapped get null texture coordinates.
         if (blkFace.Structured)
         {
            texCoords = new double[2 * pntTris.Length];
            for (int i = 0; i < pntTris.Length / 6; i++) // A quad is represented by 6 points
            {
               double uparm = (i % 4) * .1;
               double vparm = (i / 4) * .1;

               int k = i * 6 * 2;

               // The six points get (u,v), (u+0.1,v), (u,v+0.1), then (u+0.1,v), (u+0.1,v+0.1),
               // (u,v+0.1), so the cell is split along the diagonal from (u+0.1,v) to (u,v+0.1).
               texCoords[k++] = uparm;         texCoords[k++] = vparm;
               texCoords[k++] = uparm + .1;  texCoords[k++] = vparm;
               texCoords[k++] = uparm;         texCoords[k++] = vparm + .1;

               texCoords[k++] = uparm + .1;  texCoords[k++] = vparm;
               texCoords[k++] = uparm + .1;  texCoords[k++] = vparm + .1;
               texCoords[k++] = uparm;         texCoords[k++] = vparm + .1;
            }
         }
         blkFace.SetFacets(pntTris, texCoords);
      }

      /// <summary>
      /// Fetches from the native side the polyline a split of a U-block face would create and
      /// stores it in SplitPreviewPolyLine in master coordinates. Faces of other types are left
      /// untouched, as are faces whose query reports an error, returns no points or gives a buffer
      /// that cannot be copied; in those cases the stored preview keeps its old value.
      /// </summary>
      public void SetBlockFaceSplitPreview(IBlockFace blkFace)
      {
         if (blkFace.HexaBlockType != HexaBlockType.U_Block)
            return;

         // this is very messy. Hexa bug causes things like Face_1_2 recorded as [2 0 3 2] instead of [2 0 3 -1]
         _sIcemHexaFace hexaFace = new _sIcemHexaFace();
         hexaFace.sides = new int[4];
         if (blkFace.HexaBlockType == HexaBlockType.U_Block)
         {
            int[] cornerNumbers = blkFace.CornerNumbers;
            for (int i = 0; i < 4; i++)
               hexaFace.sides[i] = cornerNumbers[i];

            int[] smallFaceCornerNos = blkFace.SmallFaceCorners;
            hexaFace.nsmall = blkFace.NumSmallFaces;
            if (smallFaceCornerNos != null)
               hexaFace.small_face = smallFaceCornerNos;
         }

         eIcemHexaEdgeShapeType shapeType = eIcemHexaEdgeShapeType.eIcemHexaEdgeShapeType_Normal;

         // Settings 0 to 3 choose normal, straight, 2D-arc or 3D-arc edges; any other value keeps
         // the normal shape set above.
         switch (ProjectedEdgeShapeFlag)
         {
            case 0: shapeType = eIcemHexaEdgeShapeType.eIcemHexaEdgeShapeType_Normal; break;
            case 1: shapeType = eIcemHexaEdgeShapeType.eIcemHexaEdgeShapeType_Straight; break;
            case 2: shapeType = eIcemHexaEdgeShapeType.eIcemHexaEdgeShapeType_2D_Arc; break;
            case 3: shapeType = eIcemHexaEdgeShapeType.eIcemHexaEdgeShapeType_3D_Arc; break;
         }

         _sIcemEdgeShape curveShape = new _sIcemEdgeShape();

         int ierr = 0;
         icemHexaBlocking.GetFaceSplitEdgePreview(ref hexaFace, shapeType, ref curveShape, ref ierr);
         // ResetEdgeShape is called on every exit after the query, including this error return and
         // the copy-failure return, so the shape structure is reset however the method ends.
         if ((ierr != 0) || (curveShape.numPoints == 0))
         {
            icemHexaBlocking.ResetEdgeShape(ref curveShape);
            return;
         }

         double[] tmpArray = new double[3 * curveShape.numPoints];
         try
         {
            Marshal.Copy(curveShape.pointCoords, tmpArray, 0, tmpArray.Length);
         }
         catch
         {
            icemHexaBlocking.ResetEdgeShape(ref curveShape);
            return;
         }

         Point3D[] curveVerts = new Point3D[curveShape.numPoints];
         for (int i = 0; i < curveShape.numPoints; i++)
         {
            // Coordinates are packed three per point, so point i reads entries 3i to 3i+2.
            curveVerts[i] = new Point3D(tmpArray[i * 3], tmpArray[i * 3 + 1], tmpArray[i * 3 + 2]);
         }

         if (transformToMaster != Matrix.Identity)
         {
            for (int i = 0; i < curveVerts.Length; i++)
               curveVerts[i] = transformToMaster * curveVerts[i];
         }

         blkFace.SplitPreviewPolyLine = curveVerts;

         icemHexaBlocking.ResetEdgeShape(ref curveShape);

      }

      /// <summary>
      /// Sends a project_face command that ties the face to design geometry, or marks it not
      /// projected when deleteAssoc is set. Returns false when the command fails or when a single
      /// target surface has no projection name in docProjTopoMap, and true otherwise.
      /// </summary>
      public bool SetFaceDesignAssoc(IBlockFace blkFace, ICollection<IEvaluation> designEvals, bool deleteAssoc = false)
      {
         bool bSingleProjInCollection = true;
         // With bSingleProjInCollection set to true the condition is false, so the verb is
         // project_face in every case and a delete relies on the do_not_project option below.
         string cmd = (deleteAssoc && (BlockingDimension == 3) && (!bSingleProjInCollection)) ? "unproject_face" : "project_face";
         int ierr = 0;

         INominalFace srfProj = null;

         string strConcatProj = null;
         // A single evaluation for which no family name is found (a negative result) is treated as
         // one surface to project to; otherwise a non-empty family string, if returned, becomes
         // the target.
         if ((this.TryGetFamilyName(designEvals, out strConcatProj) < 0) && designEvals.Count == 1)
         {
            srfProj = designEvals.First()  as INominalFace;
         }

         string optionStr = " any";

         // Mapped faces are named by their four small-face corner numbers, so SmallFaceCorners
         // must hold at least four entries; others by superblock, neighbor (or -1 for an external
         // face) and the u marker. Example: SuperBlock 12 and NeighborSuperBlock 15 with no known
         // target give "project_face node_numbers  { 12 - 15 u } any".
         if (blkFace.Structured == true)
         {
            int[] smallFaceCornerNos = blkFace.SmallFaceCorners;

            cmd += " node_numbers {";
            for (int i = 0; i < 4; i++)
               cmd += " " + smallFaceCornerNos[i];

            cmd += " }";
         }
         else
         {
            cmd += " node_numbers ";
            if (blkFace.NeighborSuperBlock >= 0)
               cmd += " { " + blkFace.SuperBlock + " - " + blkFace.NeighborSuperBlock + " u }";
            else // External face
               cmd += " { " + blkFace.SuperBlock + " - -1 u }";
         }

         // The option is chosen in priority order: delete, single surface, family string, then "
         // any" for generic inference.
         if (deleteAssoc)
         {
            optionStr = ((BlockingDimension == 3) && (!bSingleProjInCollection)) ? "" : " do_not_project";
         }
         else if (srfProj != null)
         {
            string projName;
            if (!docProjTopoMap.GetProjForDoc(srfProj, out projName))
               return false;

            optionStr = " -to_surface " + projName;
         }
         else if (strConcatProj != null && strConcatProj != string.Empty)
            optionStr = " " + strConcatProj;
         else // Generic geometry inference
            optionStr = " any";

         cmd += optionStr;

         ierr = 0;
         icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
         if (ierr != 0)
            return false;

         return true;
      }

      /// <summary>
      /// Replaces the contents of assocDesigns with the design evaluations the face is projected to
      /// and returns their number. Returns -1, with the collection left empty, when the native
      /// query fails or finds no projections; 0 means projections exist but none could be named and
      /// mapped to a document evaluation.
      /// </summary>
      public int GetFaceDesignAssocs(IBlockFace blkFace, ref ICollection<IEvaluation> assocDesigns)
      {
         assocDesigns.Clear();

         _sIcemHexaFace cFace = new _sIcemHexaFace();
         cFace.sides = new int[4];
         if (blkFace.HexaBlockType == HexaBlockType.U_Block)
         {
            int[] cornerNumbers = blkFace.CornerNumbers;
            for (int i = 0; i < 4; i++)
               cFace.sides[i] = cornerNumbers[i];

            int[] smallFaceCornerNos = blkFace.SmallFaceCorners;
            cFace.nsmall = blkFace.NumSmallFaces;
            if (smallFaceCornerNos != null)
               cFace.small_face = smallFaceCornerNos;
         }
         else if (blkFace.HexaBlockType != HexaBlockType.Swept)
         {
            cFace.sides[0] = blkFace.SuperBlock;
            cFace.sides[1] = blkFace.NeighborSuperBlock;
            cFace.sides[2] = blkFace.UBlockNumber;
            cFace.sides[3] = blkFace.TopFace ? -2 : -1;
         }

         AnsUINTColl projIdColl = new AnsUINTColl();
         int ierr = 0;
         icemHexaBlocking.GetFaceProjSrfAssocs(ref cFace, projIdColl, ref ierr);
         if ((ierr != 0) || (projIdColl.Count == 0))
            return -1;

         uint projCount = projIdColl.Count;
         // The id collection is read with indices 1 to Count.
         for (uint i = 1; i <= projCount; i++)
         {
            int projId = (int)projIdColl[i];

            _sIcemEntityName projNameCN = new _sIcemEntityName();
            // Projection ids whose name lookup fails are skipped; names are converted with
            // CNameToString and mapped back through docProjTopoMap, and only non-null matches are
            // added.
            icemHexaBlocking.GetProjName(2, projId, ref projNameCN, ref ierr);
            if (ierr != 0)
               continue;

            string projName = CNameToString(projNameCN.val); 
            IEvaluation designEval = null;
            if (docProjTopoMap.GetDocForProj(projName, out designEval) && (designEval != null))
               assocDesigns.Add(designEval);               
         }

         return assocDesigns.Count;
      }


      /// <summary>
      /// Converts a face to mapped form through native commands and returns the native error code,
      /// 0 on success. A mapped face with no vertices given is left as it is; with vertices given
      /// it is first made free so it can be remapped from the new corners or sides. A free face
      /// goes through SetRemoveFaceSemistruct(blkFace, true) first.
      /// </summary>
      public int ConvertFaceToMapped(IBlockFace blkFace, ICollection<IBlockVertex> endVertices, ICollection<IBlockVertex> sideVertices)
      {
         int ierr = 0;

         if (blkFace.Structured)
         {
            if (((endVertices != null) && (endVertices.Count > 0))
               || ((sideVertices != null) && (sideVertices.Count > 0)))
            {
               ierr = ConvertFaceToFree(blkFace); 
               if (ierr != 0)
                  return ierr;
            }
            else
               return 0; // Already mapped
         }
         else
         {
            SetRemoveFaceSemistruct(blkFace, true);
         }

         string cmd = null;

         // Force it even ff structured
         bool bInitBCLaw = true;

         // Without vertices, an interior face uses its top-face vertices: fewer than four fails
         // with 1, exactly four become the end corners with -convert_matched, and more than four
         // send check_split_mappable_convert_face and return its result at once without a split
         // angle. An external face uses convert_to_struct on its superblock and also gets no split
         // angle.
         if (((endVertices == null) || (endVertices.Count == 0))
            && ((sideVertices == null) || (sideVertices.Count == 0)))
         {
            if (blkFace.NeighborSuperBlock >= 0)
            {
               int topFaceVertCount = 0;
               IBlockVertex[] topFaceVerts = blkFace.TopFaceVerts;

               topFaceVertCount = topFaceVerts.Count();
               if (topFaceVertCount < 4)
               {
                  ierr = 1;
                  return ierr;
               }
               else if (topFaceVertCount > 4)
               {
                  // split into multiple blocks
                  cmd = "check_split_mappable_convert_face { " + blkFace.SuperBlock + " - " + blkFace.NeighborSuperBlock + " u } {";

                  foreach (IBlockVertex topFaceVert in topFaceVerts)
                  {
                     cmd += " " + topFaceVert.HexaNumber;
                  }
                  cmd += "}";
                  icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
                  return ierr;
               }
               else
               {
                  cmd = "convert_to_struct_from_nodes -face { "
                     + blkFace.SuperBlock + " - " + blkFace.NeighborSuperBlock + " u } -v_end {";
                  foreach (IBlockVertex topFaceVert in topFaceVerts)
                  {
                     cmd += " " + topFaceVert.HexaNumber;
                  }
                  cmd += "} -convert_matched";
               }
            }
            else
            {
               cmd = "convert_to_struct " + blkFace.SuperBlock;
               bInitBCLaw = false;
            }
         }
         else if ((endVertices != null) && (endVertices.Count == 4))
         {
            // This branch needs exactly four end vertices; otherwise side vertices are sent with
            // -v_side, and a call with, say, three end vertices and no side vertices reaches the
            // final branch and returns 1.
            if (blkFace.NeighborSuperBlock >= 0)
            {
               cmd = "convert_to_struct_from_nodes -face { "
                  + blkFace.SuperBlock + " - " + blkFace.NeighborSuperBlock + " u } -v_end {";
            }
            else
            {
               cmd = "convert_to_struct_from_nodes -face " + blkFace.SuperBlock + " -v_end {";
            }

            // Vertices are written by HexaNumber in the collection's enumeration order.
            foreach (IBlockVertex vertexCN in endVertices)
            {
               cmd += " " + vertexCN.HexaNumber;
            }
            cmd += "}";
         }
         else if ((sideVertices != null) && (sideVertices.Count > 0))
         {
            if (blkFace.NeighborSuperBlock >= 0)
            {
               cmd = "convert_to_struct_from_nodes -face { "
                  + blkFace.SuperBlock + " - " + blkFace.NeighborSuperBlock + " u } -v_side {";
            }
            else
            {
               cmd = "convert_to_struct_from_nodes -face " + blkFace.SuperBlock + " -v_side {";
            }

            foreach (IBlockVertex vertexCN in sideVertices)
            {
               cmd += " " + vertexCN.HexaNumber;
            }
            cmd += "}";
         }
         else
         {
            // Invalid options
            return 1;
         }

         // The split angle defaults to -1. For each body of the parent blocking, a body setting
         // with a positive value replaces it, a body setting of zero or less keeps the current
         // one, and a body without a value uses the user setting when UseSplitAngle is on, so the
         // last body that sets it wins; with no bodies only the user setting applies.
         // InvariantCulture keeps a dot as the decimal separator, e.g. " -split_angle 30.5".
         if (bInitBCLaw)
         {
            double splitAngle = -1;

            if (blkFace.Parent.Bodies.Count > 0)
            {
               foreach (INominalBody body in blkFace.Parent.Bodies)
               {
                  IAnalysisMeshBodySettings meshSettings = AnalysisMeshBodySettings.GetSettings(body);

                  if ((meshSettings != null) && meshSettings.SplitAngle.HasValue)
                  {
                     if (meshSettings.SplitAngle > 0)
                        splitAngle = meshSettings.SplitAngle.Value;
                  }
                  else if (UserSettings.Default.BlockingSettings.UseSplitAngle == true)
                  {
                     splitAngle = UserSettings.Default.BlockingSettings.SplitAngle;
                  }
               }
            }
            else if (UserSettings.Default.BlockingSettings.UseSplitAngle == true)
            {
               splitAngle = UserSettings.Default.BlockingSettings.SplitAngle;
            }
            cmd += " -split_angle " + splitAngle.ToString(CultureInfo.InvariantCulture);
         }

         icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
         return ierr;
      }

      /// <summary>
      /// Picks four corner vertices for mapping a face with more than four boundary vertices and
      /// adds them to endVertices. Returns 0 when a set scoring below 3.0 is found, 1 when the face
      /// is skipped (four or fewer vertices, null or non-empty endVertices, more than one swept
      /// loop), and 2 when no set is good enough, including when no four vertices qualify and the
      /// best score stays at double.MaxValue.
      /// </summary>
      public int GetBestCorners(IBlockFace blkFace, ICollection<IBlockVertex> endVertices)
      {
         IBlockVertex[] cnrVertexCNs = null;

         if (blkFace.NeighborSuperBlock >= 0)
         {
            // Interior faces use their top-face vertices and external faces their block vertices;
            // in both cases the array order is taken as the cyclic boundary order.
            cnrVertexCNs = blkFace.TopFaceVerts;
         }
         else
         {
            cnrVertexCNs = blkFace.BlockVertices;
         }

         int nSides = cnrVertexCNs.Count();
         if ((nSides <= 4) 
            || (endVertices == null) || (endVertices.Count() > 0)
            || (blkFace.NumSweptLoops > 1))
         {
            return 1; // Silently fall-back to automatic
         }

         double blockyAngle = AngleHelper.ToRadians(170); // Much greater than 90 degree mapped
         double bestScoreThreshold = 3.0; // Not sure where it came from

         double[] angles = new double[nSides];
         // Each angle is measured at vertex i between its previous and next vertex, with indices
         // wrapping, so for six vertices vertex 0 uses vertices 5 and 1; a negative value is
         // replaced by the angle between the incoming and outgoing directions.
         for (int i = 0; i < nSides; i++)
         {
            icemHexaBlocking.GetAngleAtEdgeNode(cnrVertexCNs[i].HexaNumber, cnrVertexCNs[(i - 1 + nSides) % nSides].HexaNumber, 
               cnrVertexCNs[(i + 1) % nSides].HexaNumber, ref angles[i]);
            if (angles[i] < 0) // Counter-clockwise
            {
               // Bug fixed in Hexa v19R3, but need to work with earlier
               Direction dir1 = new Direction(cnrVertexCNs[(i - 1 + nSides) % nSides].Position, cnrVertexCNs[i].Position);
               Direction dir2 = new Direction(cnrVertexCNs[i].Position, cnrVertexCNs[(i + 1) % nSides].Position);
               angles[i] = AngleHelper.GetAngle(dir1, dir2);
            }
         }

         double bestScore = double.MaxValue;
         // cornerVertexId keeps the indices of the best set so far. Every increasing quadruple i <
         // j < k < l is tried, which grows with the fourth power of the vertex count, but only
         // super nodes with an angle of at most 170 degrees may be corners.
         int[] cornerVertexId = new int[4];

         // select good corner vertices
         for (int i = 0; i < nSides - 3; i++)
         {
            if (!cnrVertexCNs[i].SuperNode || (angles[i] > blockyAngle))
               continue;
            for (int j = i + 1; j < nSides - 2; j++)
            {
               if (!cnrVertexCNs[j].SuperNode || (angles[j] > blockyAngle))
                  continue;

               for (int k = j + 1; k < nSides - 1; k++)
               {
                  if (!cnrVertexCNs[k].SuperNode || (angles[k] > blockyAngle))
                     continue;

                  for (int l = k + 1; l < nSides; l++)
                  {
                     if (!cnrVertexCNs[l].SuperNode || (angles[l] > blockyAngle))
                        continue;

                     // Side lengths count boundary steps between successive corners, the last one
                     // wrapping past the end. Example with six vertices and corners 0, 1, 3, 4:
                     // the sides are 1, 2, 1 and 2.
                     int nSides12 = (j - i) % nSides;
                     int nSides23 = (k - j) % nSides;
                     int nSides34 = (l - k) % nSides;
                     int nSides41 = (i - l + nSides) % nSides;

                     // 1. Deviation of angles from 90 degree
                     double score = Math.Abs(angles[i] - Math.PI / 2) + Math.Abs(angles[j] - Math.PI / 2)
                        + Math.Abs(angles[k] - Math.PI / 2) + Math.Abs(angles[l] - Math.PI / 2);
                     score /= 2 * Math.PI;

                     // 2. Deviation of angles on the side from 180 degree
                     double score1 = 0.0;
                     double score2 = 0.0;
                     double score3 = 0.0;
                     double score4 = 0.0;
                     // Only sides with vertices between their corners add a straightness term,
                     // each inner angle compared with 180 degrees and the sum divided by pi.
                     if (nSides12 > 1)
                     {
                        for (int m = 1; m < nSides12; m++)
                           score1 += Math.Abs(angles[(i + m) % nSides] - Math.PI);
                        score1 /= Math.PI;
                     }
                     if (nSides23 > 1)
                     {
                        for (int m = 1; m < nSides23; m++)
                           score2 += Math.Abs(angles[(j + m) % nSides] - Math.PI);
                        score2 /= Math.PI;
                     }
                     if (nSides34 > 1)
                     {
                        for (int m = 1; m < nSides34; m++)
                           score3 += Math.Abs(angles[(k + m) % nSides] - Math.PI);
                        score3 /= Math.PI;
                     }
                     if (nSides41 > 1)
                     {
                        for (int m = 1; m < nSides41; m++)
                           score4 += Math.Abs(angles[(l + m) % nSides] - Math.PI);
                        score4 /= Math.PI;
                     }
                     double score5 = 0.25 * (score1 + score2 + score3 + score4);

                     // 3. The longer the side is, the lower score. 
                     double score6 = 2.0 * (Math.Max(Math.Max(Math.Max(nSides12, nSides23), nSides34), nSides41)
                        - Math.Min(Math.Min(Math.Min(nSides12, nSides23), nSides34), nSides41)) / nSides;

                     // 4. The block shouldn't be twisted
                     double score7 = (double)(Math.Abs(nSides41 - nSides23) + Math.Abs(nSides34 - nSides12)) / nSides;

                     // The terms are weighted 1, 0.1, 0.01 and 0.001, so corner angles near 90
                     // degrees count most, then straightness between corners, then balanced side
                     // lengths, then matching opposite sides. For corners 0, 1, 3, 4 of six,
                     // score6 is 2 * (2 - 1) / 6, about 0.33, and score7 is 0 because opposite
                     // sides match.
                     double combinedScore = 1.0 * score + 0.1 * score5 + 0.01 * score6 + 0.001 * score7;
                     if (combinedScore < bestScore)
                     {
                        bestScore = combinedScore;
                        cornerVertexId[0] = i;
                        cornerVertexId[1] = j;
                        cornerVertexId[2] = k;
                        cornerVertexId[3] = l;
                     }
                  }
               }
            }
         }

         // Corners are added in loop order i, j, k, l and their indices are written to the log.
         if (bestScore < bestScoreThreshold)
         {
            for (int i = 0; i < 4; i++)
            {
               endVertices.Add(cnrVertexCNs[cornerVertexId[i]]);
            }
            PrintToLog("The best corner vertices are " + cornerVertexId[0] + "-"
               + cornerVertexId[1] + "-" + cornerVertexId[2] + "-" + cornerVertexId[3]
               + ".");
            return 0;
         }

         return 2;
      }

      /// <summary>
      /// Turns a mapped face into a swept or free form through a native command and returns its
      /// error code. A face that is already free only goes through SetRemoveFaceSemistruct(blkFace,
      /// true), and 0 is returned whatever that call gives.
      /// </summary>
      public int ConvertFaceToFree(IBlockFace blkFace, bool semiMapped = false)
      {
         int ierr = 0;
         if (!blkFace.Structured)
         {
            ierr = SetRemoveFaceSemistruct(blkFace, true);
            return 0; // Already free
         }

         string cmd = null; 
         // Interior or sheet faces with exactly four small-face corners become swept, adding
         // -semi_mapped when asked; every other mapped face is made unstructured by superblock.
         // Appending to the null cmd yields just the appended text in C#.
         if (((blkFace.NeighborSuperBlock >= 0) || blkFace.Sheet)
            && (blkFace.SmallFaceCorners != null) && (blkFace.SmallFaceCorners.Count() == 4))
         {
            cmd += "convert_to_swept {";
            for (int i = 0; i < 4; i++)
               cmd += " " + blkFace.SmallFaceCorners[i];
            cmd += " }";
            if (semiMapped)
               cmd += " -semi_mapped";
         }
         else
         {
            cmd += "convert_to_unstruct " + blkFace.SuperBlock;
         }
         icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
         return ierr;
      }
      /// <summary>
      /// A free face is passed to SetRemoveFaceSemistruct with false and 0 is returned; a mapped
      /// face goes through ConvertFaceToFree with semiMapped set, which affects only its swept
      /// branch.
      /// </summary>
      public int ConvertFaceToSemiMapped(IBlockFace blkFace)
      {
         if (!blkFace.Structured)
         {
            SetRemoveFaceSemistruct(blkFace, false);
            return 0;
         }

         return ConvertFaceToFree(blkFace, true);
      }
      /// <summary>
      /// Runs the native automatic split on a mapped face named by its four small-face corners,
      /// with the merge tolerance written in invariant culture; free faces and faces without
      /// exactly four corners return 1 without any command.
      /// </summary>
      public int SplitMappedFaceAuto(IBlockFace blkFace, double mergeTolerance)
      {
         int ierr = 0;
         if (!blkFace.Structured)
         {
            return 1;
         }

         string cmd = null;
         if ((blkFace.SmallFaceCorners != null) && (blkFace.SmallFaceCorners.Count() == 4))
         {
            cmd += "split_face_auto -numbers {";
            for (int i = 0; i < 4; i++)
               cmd += " " + blkFace.SmallFaceCorners[i];
            cmd += " }";
            cmd += " -tol_merge " + mergeTolerance.ToString(CultureInfo.InvariantCulture);
         }
         else
            return 1;
         icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);

         return ierr;
      }


      /// <summary>
      /// Splits free blocks along a cut through two or four vertices and returns the native error
      /// code, or 1 when the count is neither; block marks are cleared first, before the count
      /// check. When two vertices share exactly one face and it is mapped, extend_split on its
      /// superblock is tried and returns at once on success; otherwise marks are cleared again and
      /// the general split follows.
      /// </summary>
      public int SplitUnstructBlockFace(ICollection<IBlockVertex> vertices)
      {
         int ierr = 0;

         string cmd = "mark_blocks unmark";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
         if (ierr != 0)
            return ierr;


         if ((vertices.Count != 2) && (vertices.Count != 4))
            return 1;

         IBlocking blocking = vertices.First().Parent;

         ICollection<IBlockVertex> vertexList = CollectionHelper.ToList(vertices);
         if (vertices.Count == 2)
         {
            // This is lame because it should swept-split in this case
            HashSet<IBlockFace> blkFaces1 = new HashSet<IBlockFace>();
            HashSet<IBlockFace> blkFaces2 = new HashSet<IBlockFace>();
            // Candidate faces are those on edges of the first vertex, limited to interior faces in
            // 3D and all faces in 2D; keeping only those also on edges of the last vertex leaves
            // the faces both vertices lie on.
            foreach (var blkEdge in vertexList.First().BlockEdges)
            {
               foreach (var blkFace in blkEdge.BlockFaces)
               {
                  if ((this.blockingDimension == 3) && (blkFace.NeighborSuperBlock >= 0))
                  {
                     blkFaces1.Add(blkFace);
                  }
                  else if (this.blockingDimension == 2)
                  {
                     blkFaces1.Add(blkFace);
                  }

               }
            }

            foreach (var blkEdge in vertexList.Last().BlockEdges)
            {
               foreach (var blkFace in blkEdge.BlockFaces)
               {
                  if (blkFaces1.Contains(blkFace))
                     blkFaces2.Add(blkFace);
               }
            }

            if (blkFaces2.Count == 1)
            {
               IBlockFace blkFace = blkFaces2.First();
               if (blkFace.Structured)
               {
                  // If a mapped sub-edge is selected instead of full edge, use mark_blocks
                  cmd = "mark_blocks superblock " + blkFace.SuperBlock;
                  icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
                  if (ierr != 0)
                     return ierr;
                  cmd = "extend_split nodes ";
                  cmd += vertexList.First().HexaNumber + " " + vertexList.Last().HexaNumber;
                  cmd += " marked ";
                  icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
                  if (ierr == 0)
                     return ierr;

                  cmd = "mark_blocks unmark";
                  icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
                  if (ierr != 0)
                     return ierr;
               }
            }
         }

         // The general split marks blocks of every live family that are not blanked, then names
         // the vertices by HexaNumber in collection order.
         cmd = "mark_blocks";
         foreach (string curFamily in this.LiveHexaFamilies())
         {
            cmd += " " + curFamily;
         }
         cmd += " -not_blanked";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
         if (ierr != 0)
            return ierr;

         cmd = "split_unstruct_block ";
         cmd += vertexList.First().HexaNumber + " " + vertexList.Skip(1).First().HexaNumber;
         if (vertexList.Count == 4)
            cmd += " " + vertexList.Skip(2).First().HexaNumber + " " + vertexList.Skip(3).First().HexaNumber;

         cmd += " -version 194";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);

         return ierr;
      }

      /// <summary>
      /// Builds one solidify_sheets command with matlName from the given faces and returns the
      /// native error code, or 1 for fewer than two faces. Faces whose first block volume is a
      /// sheet are left out; the rest are written by four small-face corners when mapped, by the
      /// superblock pair when interior, and by superblock alone only in 2D, while such a face in 3D
      /// returns 1 before any command is sent.
      /// </summary>
      public int SolidifySheetBlocks(ICollection<IBlockFace> blkFaces, string matlName)
      {
         int ierr = 0;

         if (blkFaces.Count < 2)
            return 1;

         string cmd = "solidify_sheets "+ matlName + " ";
         foreach (var face in blkFaces)
         {
            if (face.BlockVolumes.First().Sheet)
               continue;

            if ((face.Structured) && (face.SmallFaceCorners != null) && (face.SmallFaceCorners.Count() == 4))
            {
               cmd += " {";
               for (int i = 0; i < 4; i++)
                  cmd += " " + face.SmallFaceCorners[i];
               cmd += " }";
            }
            else if (face.NeighborSuperBlock >= 0)
            {
               cmd += " { " + face.SuperBlock + " - " + face.NeighborSuperBlock + " u }";
            }
            else
            {
               if (this.BlockingDimension != 2)
                  return 1;
               cmd += " " + face.SuperBlock;
            }
         }
         icemHexaBlocking.ProcessHexaCommand(cmd, ref ierr);
         return ierr;
      }

      #endregion
      #region IHexaBlocking: BlockEdge methods. None delegated
      #endregion
      #region IHexaBlocking: BlockVertex methods. None delegated
      #endregion
      #region IHexaBlocking: BlockHook methods. None delegated
      #endregion
      #endregion
   }
}
