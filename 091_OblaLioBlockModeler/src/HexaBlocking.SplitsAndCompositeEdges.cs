using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Globalization;
using System.IO;
using hb = OblaLio.BlockModeler;
using Melmedex.Common.Interop.IcemGateway;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio;

namespace OblaLio.BlockModeler
{
   public partial class HexaBlocking : IHexaBlocking
   {
      /// <summary>
      /// Split the specified block edge at the specified location.
      /// </summary>
      /// <param name="blkEdge"> Split this IC_Hex_Edges_LIVE or IBlockEdge. </param>
      /// <param name="blocks"> These IC_Hex_Blocks_LIVE or IBlockVolume. </param>
      /// <param name="splitLoc"> Location for the split. </param>
      /// <param name="snapVertices"> Project (snap) the split to the associated geometry? </param>
      /// <returns> non zero code if split fails. </returns>
      public int SplitEdge(IBlockEdge blkEdge, ICollection<IBlockVolume> blocks, Point3D splitLoc
          , bool snapVertices)
      {
         // Every engine step reports through status; the method returns at the first nonzero
         // value, so a failed mark leaves any later split unsent.
         int status = 0;

         // Marks left by an earlier command are cleared first, so only the blocks marked below
         // take part in the split.
         string cmd = "mark_blocks unmark";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         // Given blocks restrict the split to their superblocks; with none, every unblanked,
         // unlocked block in the live families is marked.
         if (blocks != null && blocks.Count > 0)
         {
            // The request involves one or more specific blocks
            cmd = "mark_blocks -not_blanked superblocks";

            foreach (var block in blocks)
            {
               cmd += " " + block.SuperBlock;
            }
         }
         else
         {
            // The request involves edges in the model
            cmd = "mark_blocks";

            foreach (var family in LiveHexaFamilies())
            {
               cmd += " " + family;
            }

            cmd += " -not_blanked -not_locked";
         }

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         // The edge to be split
         cmd = "split_grid ";
         // The edge is named by its start vertex and Mid1 vertex, the pair the engine uses to
         // identify an edge.
         cmd += blkEdge.StartVertex.HexaNumber + " " + blkEdge.Mid1VertexNumber + " ";

         // Specify the split location
         var split = GetEdgePar(blkEdge, splitLoc);
         // Invariant culture keeps the decimal point a period whatever the user locale.
         cmd += split.ToString(CultureInfo.InvariantCulture);
         cmd += " m";

         foreach (var family in LiveHexaFamilies())
         {
            cmd += " " + family;
         }

         cmd += " marked";

         // do_proj projects the new vertices onto the associated geometry.
         if (snapVertices) { cmd += " do_proj"; }
         cmd += " check_new_node";

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);

         return status;
      }

      /// <summary>
      /// Initialize edge split preview
      /// </summary>
      /// <param name="blkEdge"> The block edge being split. </param>
      /// <param name="splitLoc"> The candidate location for the split. </param>
      /// <returns> Nonzero status if preview failed. </returns>
      public int InitializeSplitGridPreview(IBlockEdge blkEdge, Point3D splitLoc)
      {
         var par = GetEdgePar(blkEdge, splitLoc);

         // Split preview not needed for split parameter of 0 and 1
         // as they correspond to already existing vertices.
         if (par <= 0.0 || par >= 1.0) { return 1; }

         int status = 0;

         _sIcemHexaEdge block_edge = default(_sIcemHexaEdge);
         block_edge.start_vnum = blkEdge.StartVertex.HexaNumber;
         block_edge.mid1_vnum = blkEdge.Mid1VertexNumber;

         // Generate the new grid lines and create TRIs. 
         icemHexaBlocking.InitializeSplitGridPreview(ref block_edge, par, ref status);

         // Create split preview polylines for block faces
         if (status == 0)
         {
            foreach (var blkFace in ScmBlocking.BlockFaces)
            {
               // Every face's old preview is cleared, so inactive or unstructured faces show none
               // after a new split.
               blkFace.SplitPreviewPolyLine = null;

               if (blkFace.Structured && blkFace.IsActive)
               {
                  SetBlockFaceSplitPreview(blkFace);
               }
            }
         }

         return status;
      }

      /// <summary>
      /// Split unstructured hex block by edge loop
      /// </summary>
      /// <param name="blockVolume"> Block to split. </param>
      /// <param name="blockEdges"> Edge loop for split. </param>
      /// <returns> result of the refine operation </returns>
      public int SplitUnstructBlockByEdges(IBlockVolume blockVolume, ICollection<IBlockEdge> blockEdges)
      {
         int status = 0;

         string cmd = "mark_blocks unmark";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         // The request involves edges in the model
         cmd = "mark_blocks";

         foreach (var family in LiveHexaFamilies())
         {
            cmd += " " + family;
         }

         cmd += " -not_blanked";

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         cmd = "split_unstruct_block3d " + blockVolume.UBlockNumber + " loop1";

         foreach (var blockEdge in blockEdges)
         {
            // Each edge is sent as a braced start and Mid1 pair followed by -1.
            cmd = cmd + " { " + 
               blockEdge.StartVertex.HexaNumber + " " + 
               blockEdge.Mid1VertexNumber + 
               " -1 }";
         }

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         return status;
      }

      /// <summary>
      /// Split unstructured hex block by opposing edge loops
      /// </summary>
      /// <param name="blockVolume"> Block to split. </param>
      /// <param name="edgeLoop1"> loop 1 for edge split blend. </param>
      /// <param name="edgeLoop2"> loop 2 for edge split blend. </param>
      /// <returns> result of the refine operation </returns>
      public int SplitUnstructBlockBlendAcrossLoops(IBlockVolume blockVolume, ICollection<IBlockEdge> edgeLoop1, ICollection<IBlockEdge> edgeLoop2)
      {
         int status = 0;

         string cmd = "mark_blocks unmark";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         // The request involves edges in the model
         cmd = "mark_blocks";

         foreach (var family in LiveHexaFamilies())
         {
            cmd += " " + family;
         }

         cmd += " -not_blanked";

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         cmd = "split_unstruct_block3d " + blockVolume.UBlockNumber + " loop1";

         foreach (var blockEdge in edgeLoop1)
         {
            cmd = cmd + " { " +
               blockEdge.StartVertex.HexaNumber + " " +
               blockEdge.Mid1VertexNumber +
               " -1 }";
         }

         foreach (var blockEdge in edgeLoop2)
         {
            cmd = cmd + " { " +
               blockEdge.StartVertex.HexaNumber + " " +
               blockEdge.Mid1VertexNumber +
               " -1 }";
         }

         // Both loops are listed in one run before the loop2 keyword.
         cmd += " loop2 -convert";

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         return status;
      }

      /// <summary>
      /// Split unstructured hex block between opposing block faces.
      /// </summary>
      /// <param name="blockVolume"> Block to split. </param>
      /// <param name="blockFaces"> Block faces for split blend. This must have two block faces. </param>
      /// <returns> result of the refine operation </returns>
      public int SplitUnstructBlockBlendFaces(IBlockVolume blockVolume, IBlockFace[] blockFaces)
      {
         // This must have two block faces
         if (blockFaces.Length != 2) { return 2; }

         // Both block faces are structured
         if (blockFaces[0].Structured && blockFaces[1].Structured)
         {
            string cmd = "create_block ";

            cmd += blockVolume.BlockMaterial.Name;

            // Two faces from two sides
            for (int i = 0; i < 2; ++i)
            {
               // A face with no corners adds nothing, so create_block may receive fewer than eight
               // corners.
               if (null != blockFaces[i].SmallFaceCorners)
               {
                  // Four corners per face
                  for (int j = 0; j < 4; ++j)
                  {
                     cmd += " " + blockFaces[i].SmallFaceCorners[j];
                  }
               }
            }

            cmd += " best_fit";
            foreach (var family in LiveHexaFamilies())
            {
               cmd += " " + family;
            }

            int status = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            return status;
         }

         // Mixed block faces
         if (blockVolume.UBlockNumber > 0)
         {
            if (blockFaces[0].Structured || blockFaces[1].Structured)
            {
               string cmd = "split_unstruct_block3d ";

               cmd += blockVolume.UBlockNumber;

               cmd += " loop1 ";

               for (int i = 0; i < 2; ++i)
               {
                  foreach (var blockEdge in blockFaces[i].BlockEdges)
                  {
                     // Unlike the loop methods, these edges are named by both end vertices rather
                     // than start and Mid1.
                     cmd += "{ " +
                        blockEdge.StartVertex.HexaNumber + " " +
                        blockEdge.EndVertex.HexaNumber +
                        " -1 } ";
                  }
               }

               cmd += " loop2 -convert";

               int status = 0;
               icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
               return status;
            }
         }

         // Both block faces are unstructured
         if (!blockFaces[0].Structured && !blockFaces[1].Structured)
         {
            string cmd = "create_swept_block ";

            for (int i = 0; i < 2; ++i)
            {
               cmd = cmd + " { " +
                  blockFaces[i].SuperBlock + " - " +
                  blockFaces[i].NeighborSuperBlock + " u }";
            }

            cmd += " -cut";

            int status = 0;
            icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
            return status;
         }

         // Unsupported case
         return 1;
      }

      /// <summary>
      /// Imprint specified loop onto block faces.
      /// </summary>
      /// <param name="blkFaces"> Block faces for imprint. </param>
      /// <param name="blockEdges"> Edge loop for imprint. </param>
      /// <param name="vtx1"> User specified first vertex or Null. </param>
      /// <param name="vtx2"> User specified second vertex or Null. </param>
      /// <param name="specifiedDir"> direction for snapping </param>
      /// <param name="snapAssociations"> controls imprint versus snap </param>
      /// <returns> result of the operation </returns>
      public int SplitUnstructBlockImprintLoop(ICollection<IBlockFace> blkFaces, ICollection<IBlockEdge> blockEdges, IBlockVertex vtx1, IBlockVertex vtx2,
                                               Direction? specifiedDir, bool snapAssociations)
      {
         int status = 0;

         string cmd = "mark_blocks unmark";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         // The request involves candidate blocks for split
         cmd = "mark_blocks";

         foreach (var family in LiveHexaFamilies())
         {
            cmd += " " + family;
         }

         cmd += " -not_blanked";

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         // Task for imprint 
         cmd ="imprint_loop";

         // This requires face folders
         foreach (var blkFace in blkFaces)
         {
            // Structured faces with corners are named by their four corners; all other faces are
            // named by the superblock pair on either side, with u marking them unstructured.
            if (blkFace.Structured && blkFace.SmallFaceCorners != null)
            {
               // Structured block face
               cmd += " {";

               for (int i = 0; i < 4; ++i)
               {
                  cmd += " " + blkFace.SmallFaceCorners[i];
               }

               cmd += " }";
            }
            else
            {
               // Either unstructured block face or one defined by blocks
               cmd = cmd + " { " +
                  blkFace.SuperBlock + " - " +
                  blkFace.NeighborSuperBlock + " u }";
            }
         }

         // The loop to used for the imprint
         foreach (var blockEdge in blockEdges)
         {
            cmd = cmd + " { " +
               blockEdge.StartVertex.HexaNumber + " " +
               blockEdge.Mid1VertexNumber +
               " -1 }";
         }

         // Reconvert to unstructured if operation succeds
         cmd += " -convert -split";

         // Specify two points to link topology
         if (vtx1 != null && vtx2 != null)
         {
            // The link is added only when both vertices are given; one alone is ignored.
            cmd += " -link " + vtx1.HexaNumber + " " + vtx2.HexaNumber;
         }

         // Direction.Zero has no unit vector, so it is treated the same as no direction.
         if (specifiedDir != null && specifiedDir != Direction.Zero)
         {
            // Use specified direction to snap.
            var pt1 = blockEdges.First().StartVertex.Position;
            var pt2 = pt1 + specifiedDir.Value.UnitVector;
            cmd += " -vector { " + pt1.X.ToString(CultureInfo.InvariantCulture) + " " + pt1.Y.ToString(CultureInfo.InvariantCulture) + " " + pt1.Z.ToString(CultureInfo.InvariantCulture)
                + " } { " + pt2.X.ToString(CultureInfo.InvariantCulture) + " " + pt2.Y.ToString(CultureInfo.InvariantCulture) + " " + pt2.Z.ToString(CultureInfo.InvariantCulture) + " }";
         }

         // Choose snap or imprint.
         if (snapAssociations)
         {
            cmd += " -snap_assoc";
         }

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         return status;
      }

      /// <summary>
      /// Imprint the specified `Blocks` that have not been blanked and match the grid on the
      /// specified block faces.
      /// </summary>
      /// <param name="blkEdges"> Edges that form the loop to be imprinted. </param>
      /// <param name="blkFaces"> For structured Block the corner´s number must be provided
      /// as Separate or Together. For unstructured blocks use the Pick by method. </param>
      /// <param name="specifiedDir"> Direction to moveto project to. </param>
      /// <returns> result of the operation </returns>
      public int ImprintLoop(ICollection<IBlockEdge> blkEdges, ICollection<IBlockFace> blkFaces, Direction? specifiedDir)
      {
         int status = 0;

         string cmd = "mark_blocks unmark";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         // The request involves candidate blocks for imprint
         cmd = "mark_blocks";

         foreach (var family in LiveHexaFamilies())
         {
            cmd += " " + family;
         }

         cmd += " -not_blanked";

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         // Task for imprint 
         cmd = "imprint_loop";

         // This requires face folders
         foreach (var blkFace in blkFaces)
         {
            if (blkFace.Structured && blkFace.SmallFaceCorners != null)
            {
               // Structured block face
               cmd += " {";

               for (int i = 0; i < 4; ++i)
               {
                  cmd += " " + blkFace.SmallFaceCorners[i];
               }

               cmd += " }";
            }
            else
            {
               cmd = cmd + " { " +
                  blkFace.SuperBlock + " - " +
                  blkFace.NeighborSuperBlock + " u }";
            }
         }

         // The loop to used for the imprint
         foreach (var blockEdge in blkEdges)
         {
            cmd = cmd + " { " +
               blockEdge.StartVertex.HexaNumber + " " +
               blockEdge.Mid1VertexNumber +
               " -1 }";
         }

         // Specify direction for moveto project
         if (specifiedDir != null && specifiedDir != Direction.Zero)
         {
            // As in SplitUnstructBlockImprintLoop, Direction.Zero is treated the same as no direction.
            var pt1 = blkEdges.First().StartVertex.Position;
            var pt2 = pt1 + specifiedDir.Value.UnitVector;
            cmd += " -vector { " + pt1.X.ToString(CultureInfo.InvariantCulture) + " " + pt1.Y.ToString(CultureInfo.InvariantCulture) + " " + pt1.Z.ToString(CultureInfo.InvariantCulture) + " } { "
                + pt2.X.ToString(CultureInfo.InvariantCulture) + " " + pt2.Y.ToString(CultureInfo.InvariantCulture) + " " + pt2.Z.ToString(CultureInfo.InvariantCulture) + " }";
         }

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         return status;
      }

      /// <summary>
      /// Extend split from the specified edge to the opposite side of the full H-block.
      /// </summary>
      /// <param name="blockEdge"> if this block has hex material, extend the split. </param>
      /// <param name="blocks"> These are IC_Hex_Blocks_LIVE or IBlockVolume. </param>
      /// <param name="snapVertices"> do vertex projection </param>
      /// <returns> nonzero integer on failure. </returns>
      public int ExtendSplit(IBlockEdge blockEdge, ICollection<IBlockVolume> blocks, bool snapVertices)
      {
         // A null edge returns success without touching the marking.
         if (blockEdge == null) { return 0; }

         int status = 0;

         string cmd = "mark_blocks unmark";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         if (blocks != null && blocks.Count > 0)
         {
            // The request involves one or more specific blocks
            cmd = "mark_blocks -not_blanked superblocks";

            foreach (var block in blocks)
            {
               cmd += " " + block.SuperBlock;
            }
         }
         else
         {
            // The request involves edges in the model
            cmd = "mark_blocks";

            foreach (var family in LiveHexaFamilies())
            {
               cmd += " " + family;
            }

            // In 3D the VORFN family is marked too, so the extension can cross blocks in it.
            if (BlockingDimension == 3) { cmd += " VORFN"; }

            cmd += " -not_blanked";
         }

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         // The edge to be split
         cmd = "extend_split nodes ";

         cmd += blockEdge.StartVertex.HexaNumber + " "
             + blockEdge.Mid1VertexNumber;

         cmd += " marked ";

         if (snapVertices)
         {
            cmd += " do_proj";
            cmd += " proj_split_vert";
         }
         else
         {
            cmd += " no_proj_split_vert";
         }

         cmd += " check_update_grid_len";

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);

         return status;
      }

      /// <summary>
      /// Unshare the specified edge. The edge is shared by at least two hexahedral
      /// blocks. The edge could have different number of elements in those blocks.
      /// The whole block needs to be refined before unsharing the edge.
      /// </summary>
      /// <param name="blockEdge"> The edge to be unshared. </param>
      /// <param name="blocks"> The blocks involved in the unsharing task. </param>
      /// <returns> nonzero integer on failure. </returns>
      public int UnshareEdge(IBlockEdge blockEdge, ICollection<IBlockVolume> blocks)
      {
         // A null edge returns success without touching the marking.
         if (blockEdge == null) { return 0; }

         int status = 0;

         string cmd = "mark_blocks unmark";
         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         if (blocks != null && blocks.Count > 0)
         {
            // The request involves one or more specific blocks
            cmd = "mark_blocks -not_blanked superblocks";

            foreach (var block in blocks)
            {
               cmd += " " + block.SuperBlock;
            }
         }
         else
         {
            // The request involves edges in the model
            cmd = "mark_blocks";

            foreach (var family in LiveHexaFamilies())
            {
               cmd += " " + family;
            }

            cmd += " -not_blanked";
         }

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         if (status != 0) { return status; }

         cmd = "unshare_edge ";
         cmd += blockEdge.StartVertex.HexaNumber + " " + blockEdge.Mid1VertexNumber;
         cmd += " marked ";

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);
         return status;
      }
      #region composite edge handling

      /// <summary>
      /// Provides the subset of the selection that can create a composite edge.
      /// </summary>
      /// <param name="nomEdgesToAddToCompEdgeRel"></param>
      /// <returns></returns>
      public ICollection<INominalEdge> GetEdgesToCreateComposite(ICollection<INominalEdge> nomEdgesToAddToCompEdgeRel)
      {
         ICollection<INominalEdge> edgesToCreateCompositeEdge = new List<INominalEdge>();

         // Get all the nominal composite curves and populate composite Edge curve list.
         ICollection<ICompositeEdgeRelationship> compositeCurvesUnAssociatedWithSelection = null;

         // Figure out which edges can be associated with a composite curve in the selection
         // 1. Find edges that builds up a composite curve.
         // 2. Find edges that are not common to a composite curve but are all part of 
         // another composite curve.
         foreach (var nomEdge in nomEdgesToAddToCompEdgeRel)
         {
            string projName = null;
            // Edges without a projection curve in the blocking are never candidates.
            if (docProjTopoMap.GetProjForDoc(nomEdge, out projName))
            {
               // The first edge with a projection sets the composite curves to compare against,
               // and it is always kept.
               if (compositeCurvesUnAssociatedWithSelection == null)
               {
                  compositeCurvesUnAssociatedWithSelection = compEdgeTable.GetCompositeEdges(nomEdge);
                  edgesToCreateCompositeEdge.AddUnique(nomEdge);
               }
               else
               {
                  ICollection<ICompositeEdgeRelationship> composite_curve1 = compEdgeTable.GetCompositeEdges(nomEdge);
                  bool isNewCompositeCurveNeeded = true;

                  if (composite_curve1 != null)
                  {
                     foreach (var cc in composite_curve1)
                     {
                        // An edge sharing any composite with the first edge adds nothing new and
                        // is left out.
                        if (compositeCurvesUnAssociatedWithSelection.Contains(cc))
                        {
                           isNewCompositeCurveNeeded = false;
                           break;
                        }
                     }
                  }

                  if (isNewCompositeCurveNeeded)
                  {
                     edgesToCreateCompositeEdge.AddUnique(nomEdge);
                  }
               }
            }
         }

         return edgesToCreateCompositeEdge;
      }

      /// <summary>
      /// Get the list of composite curves based on the selected nominal edge.
      /// </summary>
      /// <param name="nomEdge"></param>
      /// <returns></returns>
      public ICollection<ICompositeEdgeRelationship> GetCompositeEdges(INominalEdge nomEdge)
      {
         ICollection<ICompositeEdgeRelationship> compositeCurvesUnAssociatedWithSelection = compEdgeTable.GetCompositeEdges(nomEdge);

         return compositeCurvesUnAssociatedWithSelection;
      }

      /// <summary>
      /// Create the composite relationship.
      /// </summary>
      /// <param name="nomEdges"></param>
      /// <returns></returns>
      public INominalEdge CreateCompositeEdge(ICollection<INominalEdge> nomEdges)
      {
         // A composite needs at least two edges; fewer returns null before anything changes.
         if (nomEdges.Count() < 2)
         {
            return null;
         }

         INominalEdge nominalEdgeAssociatedWithCompositeEdge = null;
         INominalEdge consistentEdge = null;
         IDictionary<INominalBody, ICollection<INominalEdge>> dictBodyToEdgeRel = new Dictionary<INominalBody, ICollection<INominalEdge>>();

         foreach (var nomEdge in nomEdges)
         {
            if (consistentEdge == null)
            {
               // The first edge of the selection is returned when every body accepts the
               // composite.
               consistentEdge = nomEdge;
            }
            INominalBody nominalBody = Occurrence.GetMaster<INominalBody>(nomEdge.Parent);
            ICollection<INominalEdge> nomEdgesFroNB = null;

            try
            {
               dictBodyToEdgeRel.TryGetValue(nominalBody, out nomEdgesFroNB);
            }
            catch (ArgumentException)
            {
               //Error while reading dictionary through key
               nomEdgesFroNB = null;
            }

            if (nomEdgesFroNB != null)
            {
               nomEdgesFroNB.AddUnique(nomEdge);
            }
            else
            {
               nomEdgesFroNB = new List<INominalEdge>();
               nomEdgesFroNB.Add(nomEdge);
               dictBodyToEdgeRel.Add(nominalBody, nomEdgesFroNB);
            }
         }

         foreach (var obj in dictBodyToEdgeRel)
         {
            // Travarse for each nominal body.
            INominalBody nominalBody = obj.Key;
            ICollection<INominalEdge> nomEdgeForNB = obj.Value;
            ICompositeEdgeRelationship newComposite;

            // Each body gets its own relationship, but the whole selection is passed as well; only
            // a success for every body reaches the engine command below.
            if (compEdgeTable.AddEdgeGroupAsCompositeEdge(nominalBody, nomEdgeForNB, nomEdges, out newComposite))
            {
               nominalEdgeAssociatedWithCompositeEdge = consistentEdge;
            }
            else
            {
               // When the table refuses the group, the method returns at once with the first edge
               // of the relationship it reported, and the engine command is never sent.
               if (newComposite == null || newComposite.IsDeleted || newComposite.Edges.IsEmpty())
               {
                  return null;
               }
               nominalEdgeAssociatedWithCompositeEdge = newComposite.Edges.GetFirstMember();

               return nominalEdgeAssociatedWithCompositeEdge;
            }
         }

         // Target is to get the Projection Curves names from the nominal edges.

         List<string> listProjCurvesName = new List<string>();
         int status = 0;

         foreach (var nomEdge in nomEdges)
         {
            string projCurveName;
            if (!docProjTopoMap.GetProjForDoc(nomEdge, out projCurveName))
            {
               // An edge with no projection of its own may use the projection of a shared topology
               // parent edge; edges with neither are left out of the command.
               var edge = FindSharedTopoParentEdge(nomEdge);
               if (edge == null || !docProjTopoMap.GetProjForDoc(edge, out projCurveName))
               {
                  continue;
               }
            }

            _sIcemEntityName compCurveName = default(_sIcemEntityName);
            icemHexaBlocking.FindCompCurve(projCurveName, ref compCurveName, ref status);
            if (status == 0)
            {
               listProjCurvesName.AddUnique(CNameToString(compCurveName.val));
            }
            else
            {
               // With no composite found, the projection curve name is used directly; AddUnique
               // keeps a composite named once even when several of its members were selected.
               listProjCurvesName.AddUnique(projCurveName);
            }
         }

         // Now take these proj curves and create the composite edge.
         string cmd = "composite_curve";
         foreach (string str in listProjCurvesName)
         {
            cmd = cmd + " " + str;
         }

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);

         return nominalEdgeAssociatedWithCompositeEdge;
      }

      /// <summary>
      /// Break the composite curves.
      /// </summary>
      /// <param name="nomEdges"></param>
      /// <param name="nomEdgesRemovedFromCompCurve"></param>
      /// <returns></returns>
      public int BreakCompositeEdges(ICollection<INominalEdge> nomEdges, ref ICollection<INominalEdge> nomEdgesRemovedFromCompCurve)
      {
         int count = 0;
         // The caller's collection is cleared, so on return it holds only the edges broken in this
         // call.
         nomEdgesRemovedFromCompCurve.Clear();

         foreach (var nomEdge in nomEdges)
         {
            string projCurveName;
            if (docProjTopoMap.GetProjForDoc(nomEdge, out projCurveName))
            {
               // Check if it is part of any assembly curve. If yes then delete it.
               int status = 0;
               _sIcemEntityName compCurveName = default(_sIcemEntityName);

               icemHexaBlocking.FindCompCurve(projCurveName, ref compCurveName, ref status);
               // A nonzero status means the projection curve belongs to no composite, so nothing
               // is deleted.
               if (status == 0)
               {
                  // This curve belongs to a composite curve.
                  string cmd = "delete_composite " + CNameToString(compCurveName.val);

                  int stat1 = 0;
                  icemHexaBlocking.ProcessHexaCommand(cmd, ref stat1);

                  // An edge is reported as removed only when the engine deletes its composite;
                  // failures are skipped without stopping the loop.
                  if (stat1 == 0)
                  {
                     // Breaking is successful.
                     nomEdgesRemovedFromCompCurve.Add(nomEdge);
                     ++count;
                  }
               }
            }
         }
         return count;
      }

      /// <summary>
      /// Synchronize the composite edge relationships with the composite curves of the blocking.
      /// </summary>
      public void UpdateCompositeEdges()
      {
         // Prune runs first so stale relationships are not matched against the engine's current
         // composite curves.
         compEdgeTable.Prune();
         int projectionCurveCount = 0;

         icemHexaBlocking.GetNumProjCurves(ref projectionCurveCount);

         bool[] isVisited = new bool[projectionCurveCount];

         for (int i = 0; i < projectionCurveCount; i++)
         {
            isVisited[i] = false;
         }

         IDocument doc = ScmBlockingDef.Document;

         IEvalContext evalContext = DocManager.Instance.GetContext(doc);

         // Database 1 is the one passed to GetSCObjectId for mapping sub-curves to document
         // objects.
         int database = 1;

         for (int i = 0; i < projectionCurveCount; i++)
         {
            int index = i;
            if (isVisited[index])
            {
               continue;
            }

            int numSubCurves = 0;
            icemHexaBlocking.GetNumCompSubCurves(index, ref numSubCurves);

            // A count of 0 marks the index as done without building a relationship.
            if (numSubCurves == 0)
            {
               isVisited[index] = true;
               continue;
            }

            int[] arraySubCurves;

            // A curve with one sub-curve is its own member, so the engine is not asked for an
            // array.
            if (numSubCurves == 1)
            {
               arraySubCurves = new int[1] { index };
            }
            else
            {
               // Need to get this array from ICEM.
               arraySubCurves = new int[numSubCurves];
               // The engine fills an unmanaged buffer of numSubCurves ints; the finally block
               // frees it even when the copy throws.
               IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf(arraySubCurves[0]) * numSubCurves);

               try
               {
                  icemHexaBlocking.GetCompSubCurves(index, numSubCurves, ptr);
                  Marshal.Copy(ptr, arraySubCurves, 0, arraySubCurves.Length);
               }
               finally
               {
                  Marshal.FreeHGlobal(ptr);
               }
            }
            int subCurve;
            List<INominalEdge> nomEdgeList = new List<INominalEdge>();

            for (int i1 = 0; i1 < numSubCurves; ++i1)
            {
               int techCode = 0;
               int objectId = 0;
               subCurve = arraySubCurves[i1];
               // Sub-curve indices outside the projection curve range are skipped, so isVisited is
               // never indexed out of bounds.
               if (subCurve >= 0 && subCurve < projectionCurveCount)
               {
                  // Marking every sub-curve as visited makes each composite get processed once,
                  // from its first member index.
                  isVisited[subCurve] = true;
                  icemHexaBlocking.GetSCObjectId(database, subCurve, ref techCode, ref objectId);

                  // An object id of 0 or less means the sub-curve has no document edge to resolve.
                  if (objectId > 0)
                  {
                     ObjectId id = new ObjectId(techCode, objectId);
                     ObjectId<INominalEdgeDef> objId = new ObjectId<INominalEdgeDef>(id);
                     IDefinition edgeDef = objId.Resolve(doc);

                     if (edgeDef != null)
                     {
                        INominalEdge edge = edgeDef.GetEvaluation(evalContext) as INominalEdge;
                        if (edge != null)
                        {
                           nomEdgeList.Add(edge);
                        }
                     }
                  }
               }
            }

            // Go on deleting the edges from already ditected composite curves.
            foreach (var nomEdge in nomEdgeList)
            {
               IDictionary<INominalBody, ICompositeEdgeRelationship> dictBodyToComp;
               compEdgeTable.GetCompositeEdgesByBody(nomEdge, out dictBodyToComp);

               if (dictBodyToComp != null)
               {
                  foreach (var compRel in dictBodyToComp.Values)
                  {
                     if (compRel != null && !compRel.IsDeleted)
                     {
                        // A relationship with no more edges than the engine curve may already be a
                        // subset of it; when it holds edges outside the list, it absorbs the
                        // list's missing edges instead of being dismantled.
                        if (compRel.Edges.Count <= nomEdgeList.Count)
                        {
                           #region edge not set inside comp curve

                           bool moveToOtherComp = false;

                           foreach (var edge in compRel.Edges)
                           {
                              if (!nomEdgeList.Contains(edge))
                              {
                                 moveToOtherComp = true;
                              }
                           }

                           if (moveToOtherComp)
                           {
                              // Equal counts with a differing member set leave this relationship
                              // unchanged and stop scanning this edge's relationships.
                              if (compRel.Edges.Count == nomEdgeList.Count)
                              {
                                 break;
                              }

                              foreach (var edge in nomEdgeList)
                              {
                                 if (!compRel.Edges.Contains(edge))
                                 {
                                    compRel.AddEdge(edge);
                                    compEdgeTable.AddCompositeEdge(edge, compRel);
                                 }
                              }
                              break;
                           }
                           #endregion
                        }

                        // Remove the edge and it is associated relationship.
                        compRel.RemoveEdge(nomEdge);

                        INominalBody body = Occurrence.GetMaster<INominalBody>(compRel.ParentBody);

                        compEdgeTable.RemoveCompositeEdge(nomEdge, body);

                        if (dictBodyToComp.Count <= 0)
                        {
                           break;
                        }
                     }
                  }
               }
            }

            // I need to check if more than one edges do not have a composite edge and create one if needed for every body.
            if (nomEdgeList.Count > 1)
            {
               IDictionary<INominalBody, ICollection<INominalEdge>> dictBodyToEdge = new Dictionary<INominalBody, ICollection<INominalEdge>>();

               foreach (var nomEdge in nomEdgeList)
               {
                  INominalBody nominalBody = Occurrence.GetMaster<INominalBody>(nomEdge.Parent);
                  ICollection<INominalEdge> nomEdgesFroNB = null;

                  try
                  {
                     dictBodyToEdge.TryGetValue(nominalBody, out nomEdgesFroNB);
                  }
                  catch (ArgumentException)
                  {
                     //Error while reading dictionary through key
                     nomEdgesFroNB = null;
                  }

                  if (nomEdgesFroNB != null)
                  {
                     nomEdgesFroNB.AddUnique(nomEdge);
                  }
                  else
                  {
                     nomEdgesFroNB = new List<INominalEdge>();
                     nomEdgesFroNB.Add(nomEdge);
                     dictBodyToEdge.Add(nominalBody, nomEdgesFroNB);
                  }
               }

               foreach (var obj in dictBodyToEdge)
               {
                  ICollection<INominalEdge> edges = obj.Value;
                  // The relationship is created under the parent of the first edge's parent;
                  // Point3D.Origin is passed as the location.
                  var newComRelationship = CompositeEdgeRelationship.Create(edges.FirstOrDefault().Parent.Parent, edges, Point3D.Origin);

                  // Only this body's edges are mapped to its new relationship.
                  foreach (var edge in edges)
                  {
                     compEdgeTable.AddCompositeEdge(edge, newComRelationship);
                  }
               }
            }
         }
      }

      #endregion

      /// <summary>
      /// Get the segment index for the point relative to the edge. This method assumes that the point is on this edge.
      /// </summary>
      /// <param name="blkEdge">Block edge.</param>
      /// <param name="point">Point on curve.</param>
      /// <returns>Segment index.</returns>
      public int GetEdgeCurveSegment(IBlockEdge blkEdge, Point3D point)
      {
         const int defaultSegment = 0;

         Point3D[] curveSegments = blkEdge.SegmentPoints;
         int pointCount = curveSegments.Length;
         // Two or fewer points form a single segment, so no search is needed.
         if (pointCount <= 2)
         {
            // A line represented by only 2 points has just one segment.
            return defaultSegment;
         }

         for (int i = 0; i < pointCount-1; i++)
         {
            // A negative dot product of the vectors from both segment ends to the point
            // means that the point lies between them.
            Vector v1 = new Vector(curveSegments[i],point);
            Vector v2 = new Vector(curveSegments[i + 1], point);
            double dot = Vector.Dot(v1, v2);
            // Vectors from the two ends to a point lying between them point in opposite
            // directions, giving a negative dot product; the first such segment wins, and a point
            // beyond every segment falls back to segment 0.
            if (dot < 0)
            {
               return i;
            }
         }
         return defaultSegment;
      }

      /// <summary>
      /// The method checks is the point is the vertex for the curve. If it is not then -1 is returned otherwise the
      /// segment number for the point is returned.
      /// </summary>
      /// <param name="blkEdge"> Block edge. </param>
      /// <param name="point"> Split location. </param>
      /// <returns>Split on the vertex or not</returns>
      public int GetEdgePointIndex(IBlockEdge blkEdge, Point3D point)
      {
         Point3D[] curveSegments = blkEdge.SegmentPoints;
         int pointCount = curveSegments.Length;

         if (pointCount <= 2)
         {
            return -1;
         }

         // Only interior points are tested; the two end points are block vertices, not edge
         // points.
         for (int i = 1; i <= pointCount-2; i++)
         {
            Vector v1 = new Vector(curveSegments[i], point);
            Vector v2 = new Vector(curveSegments[i-1], curveSegments[i]);
            // A point within 10% of the incoming segment length of interior point i counts as that
            // point; e.g. a segment of length 2 gives a radius of 0.2, compared squared as 0.04
            // against MagnitudeSquared 4 times 0.01. The returned value is i - 1, the segment that
            // ends at that point.
            if (v1.MagnitudeSquared < (0.1*0.1)  * v2.MagnitudeSquared)
            {
               return (i - 1);
            }
         }
         return -1;
      }

      /// <summary>
      /// Add a split at the specified location.
      /// </summary>
      /// <param name="blkEdge"> Selected edge. </param>
      /// <param name="seg"> which segment to split. </param>
      /// <param name="splitLoc"> Split location where ICEM creates a new point. </param>
      /// <param name="curveType"> Edge curve type. </param>
      public void AddEdgePoint(IBlockEdge blkEdge, int seg, Point3D splitLoc, HexaEdgeCurveType curveType)
      {
         // The engine numbers segments along the edge curve, so a reversed curve swaps which
         // vertex the command starts from.
         bool useReverse = blkEdge.EdgeCurve != null ? blkEdge.EdgeCurve.Reversed : false;

         var startVert = useReverse ? blkEdge.EndVertex.HexaNumber : blkEdge.StartVertex.HexaNumber;
         // If the reversed start equals Mid1VertexNumber, the other end is StartVertex, so the
         // pair always names both ends of the edge in curve order.
         var endVert = (startVert != blkEdge.Mid1VertexNumber) ? blkEdge.Mid1VertexNumber : blkEdge.StartVertex.HexaNumber;

         if (useReverse)
         {
            // Mirrors the segment index when the curve runs backwards: with 5 segment points there
            // are 4 segments, so segment 0 becomes 5 - 2 - 0 = 3.
            seg = blkEdge.SegmentPoints.Length - 2 - seg;
         }

         var cmd = "split_edge " + startVert + " " + endVert + " " + seg + " " + splitLoc.X.ToString(CultureInfo.InvariantCulture) + " "
             + splitLoc.Y.ToString(CultureInfo.InvariantCulture) + " " + splitLoc.Z.ToString(CultureInfo.InvariantCulture);

         int status = 0;

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);

         if (status != 0) { return; }

         if (curveType != HexaEdgeCurveType.Polyline)
         {
            string type = (curveType == HexaEdgeCurveType.Spline) ? "spline" : "control_point";

            cmd = "make_edge_curve_type " + startVert + " " + endVert + " " + type;

            icemHexaBlocking.ProcessHexaCommand(cmd, ref status);

            if (status != 0) { return; }
         }

         // Regenerate drawing for block edge.
         SetBlockEdgeShape(blkEdge, true);
      }

      /// <summary>
      /// Split edge automatically.
      /// </summary>
      /// <param name="blkEdge"> edge to be split. </param>
      /// <param name="curveType"> Edge curve type. </param>
      public void SplitEdgeAutomatic(IBlockEdge blkEdge, HexaEdgeCurveType curveType)
      {
         var cmd = "auto_split_edge ";
         if (curveType != HexaEdgeCurveType.Polyline)
         {
            cmd += "-spline ";
         }

         if (blkEdge == null) { return; }

         var startVert = (blkEdge.EdgeCurve != null ? blkEdge.EdgeCurve.Reversed : false)
            ? blkEdge.EndVertex.HexaNumber : blkEdge.StartVertex.HexaNumber;
         var endVert = (startVert != blkEdge.Mid1VertexNumber) ? blkEdge.Mid1VertexNumber : blkEdge.StartVertex.HexaNumber;

         cmd += startVert + " " + endVert;

         int status = 0;

         icemHexaBlocking.ProcessHexaCommand(cmd, ref status);

         if (status != 0) { return; }

         this.UpdateCompositeEdges();

         SetBlockEdgeShape(blkEdge, true);
      }
   }
}
