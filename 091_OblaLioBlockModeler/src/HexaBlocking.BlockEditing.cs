/*
 * Builds HEXA command strings from block volumes, faces, edges and vertices and sends them through
 * icemHexaBlocking, which reports an integer return code. The commands rescale O-grids, merge,
 * delete and convert blocks, and create blocks from faces or vertices. CreateBlockVolumes reads
 * the super, swept and unstructured blocks from the engine and builds volume objects from them;
 * only after all volumes exist does it link faces to volumes, then face connectivity.
 * UpdateBlockEntsVisibility runs under initLock and copies the engine's active flags onto the
 * matching vertex, edge, volume and face objects. The protected Create*Face helpers turn engine
 * face records into block faces and register them in blockFaceTable.
 */
using OblaLio;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using System.Collections.Generic;
using System;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.IcemGateway;
using System.Linq;
using System.Globalization;
using System.Text;

namespace OblaLio.BlockModeler
{
	public partial class HexaBlocking : IHexaBlocking
	{
		/// <summary>
		/// Modify O-Grid Around Vertex or Edge
		/// </summary>
		/// <param name="blkEvals"></param>
		/// <param name="offset"></param>
		/// <param name="isAbsolute"></param>
		/// <returns></returns>
		public int ModifyOGrid(ICollection<IEvaluation> blkEvals, double offset = 1.0, bool isAbsolute = false)
		{
			// retCode is shared by every iteration, and the loop returns at the first nonzero
			// code, so later evaluations are not sent and earlier commands are not rolled back
			// here.
			int retCode = 0;
			foreach (IEvaluation blkEval in blkEvals)
			{
				string hexaCommand = "";
				string errorMessage = string.Empty;
				if (blkEval is IBlockEdge)
				{
					IBlockEdge bedge = blkEval as IBlockEdge;
					int direction = 0, index = 0;
					// The engine turns the edge, given by its start vertex and Mid1VertexNumber,
					// into the direction and index that become the first two arguments of
					// rescale_ogrid.
					icemHexaBlocking.GetEdgeNodeDim(bedge.StartVertex.HexaNumber, bedge.Mid1VertexNumber, ref direction, ref index);
					// The offset is formatted with the invariant culture so the decimal separator
					// is always a dot; for example, direction 2, index 3 and offset 1.5 give
					// "rescale_ogrid 2 3 1.5 m".
					hexaCommand = string.Format("rescale_ogrid {0} {1} {2} m", direction, index, offset.ToString(CultureInfo.InvariantCulture));
					// Every live family name is appended, separated by spaces, before the optional
					// abs flag.
					string[] families = LiveHexaFamilies();
					for (int i = 0; i < families.Length; ++i)
					{
						hexaCommand = hexaCommand + " " + families[i];
					}
					if (isAbsolute)
					{
						hexaCommand += " abs";
					}
				}

				icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
				if (retCode != 0)
				{
					return retCode;
				}
			}
			return retCode;
		}
		public int MergeBlocks(ICollection<IBlockVolume> blocks, HexaBlockType blockType, bool mappedSwept)
		{
			int retCode = 0;
			// Existing marks are cleared first; if the engine rejects the unmark, its code is
			// returned and nothing is merged.
			string hexaCommand = "mark_blocks unmark";
			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			if (retCode != 0)
			{
				return retCode;
			}

			// Block and Sweep share one command form with a version flag, Sheet lists only the
			// superblock numbers, and any other type returns 1 without sending a command.
			if (blockType == HexaBlockType.Block || blockType == HexaBlockType.Sweep)
			{
				hexaCommand = "merge_blocks ";

				foreach (IBlockVolume blk in blocks)
				{
					// For example, a Sweep merge of superblocks 4 and 7 with mappedSwept set gives
					// "merge_blocks  4 7 -version 51 mapped_swept -check_parallel_swept".
					hexaCommand = hexaCommand + " " + blk.SuperBlock;
				}
				hexaCommand += " -version 51";
				if (mappedSwept)
				{
					hexaCommand += " mapped_swept";
				}
				if (blockType == HexaBlockType.Sweep)
				{
					hexaCommand += " -check_parallel_swept";
				}
			}
			else if (blockType == HexaBlockType.Sheet)
			{
				hexaCommand = "merge_blocks ";

				foreach (IBlockVolume block in blocks)
				{
					hexaCommand = hexaCommand + " " + block.SuperBlock;
				}
			}
			else
			{
				retCode = 1;
				return retCode;
			}
			// UpdateCompositeEdges runs whatever code the merge command returned.
			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			// Re-create the composite edges after merge
			UpdateCompositeEdges();
			return retCode;
		}

		public int DeleteBlocks(ICollection<IBlockVolume> blocks)
		{
			int retCode = 0;
			// This flag is set to true and never changed, so the deletion always proceeds past the
			// check below.
			bool updateFaceAssoc = true;
			string hexaCommand = "mark_blocks unmark";
			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			if (retCode != 0)
			{
				return retCode;
			}

			// The blocks are marked so that change_element_id acts on them; the codes from this
			// call and from change_element_id are overwritten, so only the delete_blocks result is
			// returned.
			hexaCommand = "mark_blocks superblock";
			foreach (IBlockVolume block in blocks)
			{
				hexaCommand += " " + block.SuperBlock;
			}

			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);

			hexaCommand = "change_element_id VORFN";
			// projBlockAssoInner ends with the AssociateInner value of the last body, in iteration
			// order, whose settings exist and hold a value; it stays false if none does.
			bool projBlockAssoInner = false;
			foreach (IBlockVolume block in blocks)
			{
				foreach (INominalBody bdy in block.Parent.Bodies)
				{
					IAnalysisMeshBodySettings meshBodySetting = AnalysisMeshBodySettings.GetSettings(bdy);
					if (meshBodySetting != null)
					{
						if (meshBodySetting.AssociateInner != null)
						{
							Nullable<bool> temp = meshBodySetting.AssociateInner;
							projBlockAssoInner = temp.Value;
						}
					}
				}
			}
			// When inner association is off, both change_element_id and delete_blocks receive an
			// unproj_internal flag.
			if (!projBlockAssoInner)
			{
				hexaCommand += " -unproj_internal";
			}

			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);

			if (!updateFaceAssoc)
			{
				return retCode;
			}
			hexaCommand = "delete_blocks numbers";
			foreach (IBlockVolume block in blocks)
			{
				hexaCommand += " " + block.SuperBlock;
			}

			if (!projBlockAssoInner)
			{
				hexaCommand += " unproj_internal";
			}


			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			return retCode;
		}
		public int ConvertBlockToMapped(IBlockVolume blkVolume)
		{
			// A volume that is already a plain Block is left alone and reported as success.
			if (blkVolume.HexaBlockType == HexaBlockType.Block)
			{
				return 0;
			}
			int retCode = 0;
			string hexaCommand = "convert_to_struct " + blkVolume.SuperBlock + " -iterative";
			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			return retCode;
		}
		public int ConvertBlockToFree(IBlockVolume blkVolume)
		{
			// Sheets, and sweeps with fewer than two swept faces, are skipped with 0; a sweep
			// whose UBlockSweptFaces is null is still converted.
			if (blkVolume.HexaBlockType == HexaBlockType.Sheet ||
				(blkVolume.HexaBlockType == HexaBlockType.Sweep && blkVolume.UBlockSweptFaces!= null && blkVolume.UBlockSweptFaces.Length < 2))
			{
				return 0;
			}
			int retCode = 0;
			string hexaCommand = "convert_to_unstruct " + blkVolume.SuperBlock;
			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			return retCode;
		}
		public int ConvertToSwept(IBlockFace blkFace)
		{
			string hexaCommand = "convert_to_swept";
			// A structured face with small-face corners lists its first four corners in braces;
			// any other face is named by its neighbor and own superblock, e.g. neighbor 9 and
			// superblock 4 give "{ 9 - 4 u }".
			if(blkFace.Structured && blkFace.SmallFaceCorners!= null)
			{
				hexaCommand += " {";
				for (int i = 0; i < 4; ++i)
				{
					hexaCommand += " " + blkFace.SmallFaceCorners[i];
				}
				hexaCommand += " }";
			}
			else
			{
				hexaCommand += " { " + blkFace.NeighborSuperBlock + " - " + blkFace.SuperBlock + " u }";
			}
			hexaCommand += " -validate_selection";
			int retCode = 0;
			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			return retCode;
		}
		/// <summary>
		/// Links each face to the volumes on its two sides; it needs blockVolumeTable filled, so
		/// CreateBlockVolumes calls it after building every volume.
		/// </summary>
		internal void SetBlockFaceVolumes()
		{
			foreach (IBlockFace blkFace in ScmBlocking.BlockFaces)
			{
				for (int i = 0; i < 2; ++i)
				{
					// Side 0 is the face's own block, using UBlockNumber when it is above -1 and
					// SuperBlock otherwise; side 1 is the neighbor. For example UBlockNumber 5,
					// SuperBlock 2 and NeighborSuperBlock 9 look up volumes 5 and 9.
					int superBlock = i == 1 ? blkFace.NeighborSuperBlock : (blkFace.UBlockNumber > -1 ? blkFace.UBlockNumber : blkFace.SuperBlock);

					IBlockVolume tempBlkVolume = null;
					blockVolumeTable.GetBlockVolume(superBlock, out tempBlkVolume);

					if (tempBlkVolume != null)
					{
						blkFace.AddBlockVolume(tempBlkVolume);
						// One sheet volume on either side is enough to mark the face as a sheet;
						// the flag is never cleared here.
						if (tempBlkVolume.Sheet)
						{
							blkFace.Sheet = true;
						}

						// A super face registers itself with the volume, while a structured face
						// registers the super face found by its corner numbers instead.
						if (blkFace.HexaBlockType == HexaBlockType.Super)
						{
							tempBlkVolume.AddSuperFace(blkFace);
						}
						else if (blkFace.HexaBlockType == HexaBlockType.Structured)
						{
							IBlockFace superBlkFace = null;
							blockFaceTable.GetBlockFace(blkFace.CornerNumbers, out superBlkFace);
							if (superBlkFace != null)
							{
								tempBlkVolume.AddSuperFace(superBlkFace);
							}
						}
					}
					else
					{
						// When no volume has that number, the face table entry for that superblock
						// (unstructured slot -1, face 0) supplies a UBlockNumber to look up; no
						// super face is registered on this path.
						IBlockFace blkFace2 = null;
						blockFaceTable.GetSUBlockFace(superBlock, -1, 0, out blkFace2);
						if (blkFace2 != null)
						{
							blockVolumeTable.GetBlockVolume(blkFace2.UBlockNumber, out tempBlkVolume);
							if (tempBlkVolume != null)
							{
								blkFace.AddBlockVolume(tempBlkVolume);
								if (tempBlkVolume.Sheet)
								{
									blkFace.Sheet = true;
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// CreateBlockVolumes calls this after SetBlockFaceVolumes, so the counts see the volumes
		/// already linked to each face.
		/// </summary>
		internal void SetFaceToVolumesConnectivity()
		{
			foreach (IBlockFace blkFace in ScmBlocking.BlockFaces)
			{
				SetFaceConnectivityCount(blkFace);
			}
		}
		public int ConvertBlockElementShape(IBlockVolume blkVolume, string type)
		{
			// This accepts exactly the cases that ConvertBlockToFree skips, sheets and sweeps with
			// fewer than two swept faces, and returns 1 for anything else; type is passed to the
			// engine unchanged.
			if (!((blkVolume.HexaBlockType == HexaBlockType.Sheet) || (blkVolume.HexaBlockType == HexaBlockType.Sweep && blkVolume.UBlockSweptFaces !=null && blkVolume.UBlockSweptFaces.Length < 2)))
			{
				return 1;
			}
			int retCode = 0;
			string hexaCommand = "set_ublock_mesh_type " + blkVolume.UBlockNumber + " " + type;
			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			return retCode;
		}
		public int GetBlockElementShape(IBlockVolume blkVolume)
		{
			// meshType starts at -1 and is returned as the engine leaves it.
			int meshType = -1;
			icemHexaBlocking.GetDefaultOrSelectedUBMeshType(blkVolume.UBlockNumber,ref meshType);
			return meshType;
		}
		public int MergeByImprintLoop(ICollection<IBlockVolume> blkVolumes, double mergeTolerance, ref string errorMessage)
		{
			int retCode = 0;
			// Only Sheet volumes add their UBlockNumber, so with no sheets the command carries
			// just the tolerance.
			string hexCommand = "imprint_loop  ";
			foreach (IBlockVolume blkVolume in blkVolumes)
			{
				if (blkVolume.HexaBlockType == HexaBlockType.Sheet)
				{
					hexCommand = hexCommand + " " + blkVolume.UBlockNumber;
				}
			}
			hexCommand = hexCommand + " -tolerance " + mergeTolerance.ToString(CultureInfo.InvariantCulture);
			// The engine's message text is written into the caller's errorMessage.
			icemHexaBlocking.ProcessHexaCommandWithMessage(hexCommand, ref retCode, ref errorMessage);
			// Re-create the composite edges after merge
			UpdateCompositeEdges();
			return retCode;
		}
		/// <summary>
		/// Create Block From Multiple Block Faces using Create_Solid_welding HEXA command
		/// </summary>
		/// <param name="blockFaces"></param>
		/// <param name="snapAssociation"></param>
		/// <returns></returns>
		public int CreateBlockFromFaces(ICollection<IBlockFace> blockFaces, bool snapAssociation)
		{
			// Fewer than two faces returns 2 without sending a command.
			if(blockFaces.Count < 2)
			{
				return 2;
			}
			string hexaCommand;
			string materialName = string.Empty;
			// The material comes from the first volume of the first face and stays empty when that
			// face has no volume.
			IBlockVolume volume = blockFaces.First().BlockVolumes.FirstOrDefault();
			if (volume != null)
			{
				materialName = volume.BlockMaterial.Name;
			}
			int retCode = 0;
			// With an even face count, welding is tried first and a 0 result returns at once; a
			// failure or an odd count falls through to the two-face path below.
			if (blockFaces.Count % 2 == 0)
			{
				hexaCommand = "create_solid_welding " + materialName;
				foreach (IBlockFace blockFace in blockFaces)
				{
					if (blockFace.Structured)
					{
						// Structured corners are written in the order 0, 1, 3, 2 and tagged 1;
						// corners numbered 10, 11, 12, 13 give "{ 10 11 13 12 } 1" and then the
						// superblock.
						hexaCommand = hexaCommand + " { " + blockFace.Corners[0].HexaNumber + " " + blockFace.Corners[1].HexaNumber + " " + blockFace.Corners[3].HexaNumber + " " + blockFace.Corners[2].HexaNumber + " }";
						hexaCommand = hexaCommand + " 1 " + blockFace.SuperBlock;
						
					}
					else
					{
						// The vertex total divided by NumSweep gives the vertices per sweep layer.
						// Vertex i of a layer sits at i*NumSweep + ind, where ind is the last
						// layer for a top face and 0 otherwise; 12 vertices with NumSweep 3 give 4
						// per layer, and a top face uses indices 2, 5, 8 and 11.
						uint bvCount = 0;
						foreach (IBlockVertex bv in blockFace.BlockVertices)
						{
							bvCount++;
						}
						bvCount /= (uint)blockFace.NumSweep;
						uint ind = (uint)(blockFace.TopFace ? blockFace.NumSweep - 1 : 0);
						hexaCommand += " { ";
						for (uint i = 0; i < bvCount; ++i)
						{
							hexaCommand = hexaCommand + blockFace.BlockVertices[(int)i * blockFace.NumSweep + (int)ind].HexaNumber + " ";
						}
						hexaCommand = hexaCommand + "} 0 " + blockFace.SuperBlock;
					}

				}
				hexaCommand = hexaCommand + " best_fit ";
				string[] families = LiveHexaFamilies();
				foreach (string family in families)
				{
					hexaCommand = hexaCommand + " " + family;
				}

				if (!snapAssociation)
				{
					hexaCommand += " relax_assoc";
				}

				icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
				if (retCode == 0)
				{
					return retCode;
				}
			}
			// Reached when welding failed or the count was odd; only exactly two faces can still
			// form a block.
			if (blockFaces.Count != 2)
			{
				return 2;
			}
			IBlockFace face1 = blockFaces.First();
			// The second face is taken in the collection's enumeration order.
			IBlockFace face2 = blockFaces.ToArray()[1];
			if (face1.Structured && face2.Structured)
			{
				hexaCommand = "create_block " + materialName;
				// Both structured faces give eight corners, each face in the 0, 1, 3, 2 order.
				hexaCommand = hexaCommand + " " + face1.Corners[0].HexaNumber + " " + face1.Corners[1].HexaNumber + " " + face1.Corners[3].HexaNumber + " " + face1.Corners[2].HexaNumber;
				hexaCommand = hexaCommand + " " + face2.Corners[0].HexaNumber + " " + face2.Corners[1].HexaNumber + " " + face2.Corners[3].HexaNumber + " " + face2.Corners[2].HexaNumber;
			}
			else
			{
				// A structured face counts 4 corners, while a swept face counts its vertices per
				// layer as in the welding path.
				uint face1DCount = 0;
				if(face1.Structured)
				{
					face1DCount = 4;
				}
				else
				{
					foreach (IBlockVertex bv in face1.BlockVertices)
					{
						face1DCount++;
					}
					face1DCount /= (uint)face1.NumSweep;
				}
				uint face2DCount = 0;
				if (face2.Structured)
				{
					face2DCount = 4;
				}
				else
				{
					foreach (IBlockVertex bv in face2.BlockVertices)
					{
						face2DCount++;
					}
					face2DCount /= (uint)face2.NumSweep;
				}
				int face1IsStructured = face1.Structured ? 1 : 0;
				int face2IsStructured = face2.Structured ? 1 : 0;
				// The header gives each face's vertex count and a structured flag before the
				// vertices; a structured first face and a second face with 6 per layer give
				// "create_free_block <material> 4 1 6 0".
				hexaCommand = "create_free_block " + materialName + " " + face1DCount + " " + face1IsStructured + " " + face2DCount + " " + face2IsStructured;
				
				if(face1.Structured)
				{
					for (uint j = 0; j < face1DCount; ++j)
					{
						// Structured corners are listed here in index order 0 to 3, not in the 0,
						// 1, 3, 2 order used above.
						hexaCommand = hexaCommand + " " + face1.Corners[(int)j].HexaNumber;
					}
				}
				else
				{
					uint ind = (uint)(face1.TopFace ? face1.NumSweep - 1 : 0);
					for (uint j = 0; j < face1DCount; ++j)
					{
						hexaCommand = hexaCommand + " " + face1.BlockVertices[(int)j * face1.NumSweep + (int)ind].HexaNumber;
					}
				}
				if (face2.Structured)
				{
					for (uint j = 0; j < face2DCount; ++j)
					{
						hexaCommand = hexaCommand + " " + face2.Corners[(int)j].HexaNumber;
					}
				}
				else
				{
					uint ind = (uint)(face2.TopFace ? face2.NumSweep - 1 : 0);
					for (uint j = 0; j < face2DCount; ++j)
					{
						hexaCommand = hexaCommand + " " + face2.BlockVertices[(int)j * face2.NumSweep + (int)ind].HexaNumber;
					}
				}
			}
			hexaCommand = hexaCommand + " best_fit";
			string[] fams = LiveHexaFamilies();
			foreach (string family in fams)
			{
				hexaCommand = hexaCommand + " " + family;
			}
			// Both faces' superblocks are passed as neighbors of the new block.
			hexaCommand = hexaCommand + " -ngh " + face1.SuperBlock + " " + face2.SuperBlock;

			if (!snapAssociation)
			{
				hexaCommand += " relax_assoc";
			}

			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			return retCode;
		}
		/// <summary>
		/// Create Block From Corner Vertices
		/// </summary>
		/// <param name="blockVolume"></param>
		/// <param name="blockVertices"></param>
		/// <param name="snapAssociation"></param>
		/// <returns></returns>
		public int CreateBlockFromVertices(IBlockVolume blockVolume, ICollection<IBlockVertex> blockVertices, bool snapAssociation = true)
		{
			// Exactly four vertices are required; any other count returns 1.
			if (blockVertices.Count != 4) //ensure only 4 vertex selected
			{
				return 1;
			}
			int retCode = 0;
			string materialName = string.Empty;
			if (blockVolume != null)
			{
				materialName = blockVolume.BlockMaterial.Name;
			}
			string hexaCommand;
			// The count is always 4 by this point, so only BlockingDimension decides: 3 creates a
			// sheet and any other value a block.
			if (blockVertices.Count == 4 && BlockingDimension == 3) // if just 4 vertices are selected create a quad in 3D mode
			{
				hexaCommand = "create_sheet " + materialName;
			}
			else
			{
				hexaCommand = "create_block " + materialName;
			}
			// The vertices are written in the collection's enumeration order.
			IBlockVertex[] bvArray = blockVertices.ToArray();
			hexaCommand = hexaCommand + " " + bvArray[0].HexaNumber + " " + bvArray[1].HexaNumber + " " + bvArray[2].HexaNumber + " " + bvArray[3].HexaNumber;
			string[] families = LiveHexaFamilies();
			foreach (string family in families)
			{
				hexaCommand = hexaCommand + " " + family;
			}

			if (!snapAssociation)
			{
				hexaCommand += " relax_assoc";
			}

			icemHexaBlocking.ProcessHexaCommand(hexaCommand, ref retCode);
			return retCode;
		}

		/// <summary>
		/// Open View selectable blocks between Two vertices, query is not close both the vertices.
		/// </summary>
		/// <param name="vtx1"></param>
		/// <param name="vtx2"></param>
		/// <param name="blkVolumes"></param>
		/// <returns></returns>
		public int GetVolumeBlocksBetweenVertices(IBlockVertex vtx1, IBlockVertex vtx2, ref Set<IEvaluation> blkVolumes)
		{
			int retCode = 0;
			// The engine fills upBlockNos, which is read with indices 1 to Count; the caller's set
			// is replaced, numbers without a volume are skipped, and the result is always 0.
			IAnsUINTColl upBlockNos = new AnsUINTColl();
			
			icemHexaBlocking.GetVolumeBlocksFromVertices(vtx1.HexaNumber, vtx2.HexaNumber, upBlockNos);
			blkVolumes = new Set<IEvaluation>();
			uint upCount = upBlockNos.Count;
			for (uint i = 1; i <= upCount; i++)
			{
				IBlockVolume blk = this.getBlockVolume((int)upBlockNos[(uint)i]);
				if (blk != null)
				{
					blkVolumes.AddUnique(blk);
				}
			}
			return retCode;
		}
		//Create block volumes from HEXA modeller datastructures
		public void CreateBlockVolumes()
		{			
			// The lock and sheet counters are reset before rebuilding. Super blocks come first,
			// then non-empty swept blocks, then non-empty unstructured blocks that report at least
			// one face.
			numBlocksLocked = 0;
			numSheetBlocks = 0;
			int numBlocks = 0;
			icemHexaBlocking.GetNumSuperBlocks(ref numBlocks);
			for (int i = 0; i < numBlocks; i++)
			{
				_sIcemHexaBlock block = new _sIcemHexaBlock();
				icemHexaBlocking.GetSuperBlock(i, ref block);
				CreateBlockVolume(block);
			}

			int numSBlock = 0;
			icemHexaBlocking.GetNumSBlocks(ref numSBlock);
			for (int i = 0; i < numSBlock; ++i)
			{
				int empty = 0;
				_sIcemHexaSBlock sblock = new _sIcemHexaSBlock();
				icemHexaBlocking.GetSBlock(i, ref sblock, ref empty);
				if (empty == 0)
				{
					CreateSBlockVolume(sblock);
				}
			}
			int nUBlock = 0;
			icemHexaBlocking.GetNumUBlocks(ref nUBlock);
			for (int i = 0; i < nUBlock; ++i)
			{
				int empty = 0;
				_sIcemHexaUBlock blockUIce = new _sIcemHexaUBlock();
				icemHexaBlocking.GetUBlock(i, ref blockUIce, ref empty);
				if (0 == empty)
				{
					if (GetUBlockFaces(blockUIce, out int[] ublockFaceIndices, out int[] facePointers) > 0)
					{
						CreateUBlockVolume(blockUIce, ublockFaceIndices, facePointers);
					}
				}
			}
			// Face-to-volume links and connectivity come last because they look up the volumes
			// created above.
			SetBlockFaceVolumes();
			SetFaceToVolumesConnectivity();
		}
		/// <summary>
		/// Changes the blocks visibility.
		/// </summary>
		/// <param name="superb">array of SuperBlocks</param>
		/// <param name="active">true to show, false to hide</param>
		public void SetBlocksActive(int[] superb, bool active, bool addUndo)
		{
			// blocksCount actually holds the engine's return code for each command.
			int blocksCount = 0;

			// All three commands run inside one undo group, which is also closed on the early
			// return; that early return skips AddUndoAction.
			this.UndoGroupBegin();
			string commandString = "mark_blocks unmark";
			icemHexaBlocking.ProcessHexaCommand(commandString, ref blocksCount);
			// If the unmark fails, the undo group is closed and the method returns.
			if (blocksCount != 0)
			{
				this.UndoGroupEnd();
				return;
			}
			StringBuilder sb = new StringBuilder("mark_blocks superblocks");
			for(int sb_i = 0; sb_i<superb.Length; ++sb_i)
			{
				sb.AppendFormat(" {0}", superb[sb_i]);
			}
			icemHexaBlocking.ProcessHexaCommand(sb.ToString(), ref blocksCount);

			// Showing unblanks the marked blocks, while hiding also blanks their ublock faces;
			// e.g. superb [3, 8] with active false sends "mark_blocks superblocks 3 8" and then
			// "blank_blocks marked ubfaces".
			commandString = active ? "unblank_blocks marked" : "blank_blocks marked ubfaces";

			icemHexaBlocking.ProcessHexaCommand(commandString, ref blocksCount);
			this.UndoGroupEnd();
			if (addUndo)
			{
				this.AddUndoAction();
			}
		}
		/// <summary>
		/// Sets the locked state for blocks.
		/// </summary>
		/// <param name="superb">superblocks to be locked/unlocked</param>
		/// <param name="ublocks">ublocks to be locked/unlocked</param>
		/// <param name="locked">A value indicating lock.</param>
		/// <param name="addUndo">A value indicating to save after lock.</param>
		public void SetBlocksLocked(int[] superb, int[] ublocks, bool locked, bool addUndo)
		{
			//Creates The Lock/Unlock For Blocks HEXA Command, After Lock/Unlock OPERATIONS Sets The Block Restore Points For OBLALIO
			this.UndoGroupBegin();
			String commandString = "lock_blocks";
			if (!locked)
			{
				commandString = commandString + " unlock";
			}
			if (superb != null && superb.Length != 0)
			{
				// Each list is prefixed by its length; unlocking superblocks 2 and 5 with no
				// ublocks gives "lock_blocks unlock superblocks 2 2 5", and with both lists empty
				// only "lock_blocks" or "lock_blocks unlock" is sent.
				commandString = commandString + " superblocks " + superb.Length;
				for (int i = 0; i < superb.Length; i++)
				{
					commandString = commandString + " " + superb[i];
				}
			}
			if (ublocks != null && ublocks.Length != 0)
			{
				commandString = commandString + " ublocks " + ublocks.Length;
				for (int i = 0; i < ublocks.Length; i++)
				{
					commandString = commandString + " " + ublocks[i];
				}
			}
			int blocksCount = 0;
			icemHexaBlocking.ProcessHexaCommand(commandString, ref blocksCount);
			this.UndoGroupEnd();
			if (addUndo)
			{
				this.AddUndoAction();
			}
		}

		public void UpdateBlockEntsVisibility()
		{
			// The whole refresh runs under initLock so no other code holding that lock runs
			// between the passes.
			lock(initLock)
			{
				int k = 0;
				icemHexaBlocking.GetNumSuperNodes(ref k);
				for (int i = 0; i < k; ++i) //superNodes
				{
					_sIcemHexaVertex superNode = new _sIcemHexaVertex();
					icemHexaBlocking.GetSuperNode(i, ref superNode);
					bool vertexActive = Convert.ToBoolean(superNode.active);
					IBlockVertex blkVtx = null;
					blockVertexTable.GetBlockVertex(superNode.num, out blkVtx);
					if (blkVtx != null)
					{
						blkVtx.IsActive = vertexActive;
					}
				}
				int numSuperEdges = 0;
				icemHexaBlocking.GetNumSuperEdges(ref numSuperEdges);
				for (int i = 0; i < numSuperEdges; ++i)
				{
					_sIcemHexaEdge edge = new _sIcemHexaEdge();
					icemHexaBlocking.GetSuperEdge(i, ref edge);
					bool edgeActive = Convert.ToBoolean(edge.active);
					IBlockEdge tmpBlkEdge = null;
					blockEdgeTable.GetBlockEdge(edge.start_vnum, edge.end_vnum, out tmpBlkEdge);
					if (tmpBlkEdge != null)
					{
						tmpBlkEdge.IsActive = edgeActive;
					}
				}
				// Super, swept and unstructured passes all look volumes up by superb, so a volume
				// reached in more than one pass keeps the flag from the last one.
				int n3 = 0;
				icemHexaBlocking.GetNumSuperBlocks(ref n3);
				for (int i = 0; i < n3; ++i)
				{
					_sIcemHexaBlock sblk = new _sIcemHexaBlock();
					icemHexaBlocking.GetSuperBlock(i, ref sblk);
					bool blkActive = Convert.ToBoolean(sblk.active);
					IBlockVolume blkVol = null;
					blockVolumeTable.GetBlockVolume(sblk.superb, out blkVol);
					if (blkVol != null)
					{
						blkVol.IsActive = blkActive;
					}
				}
				int numSBlock = 0;
				icemHexaBlocking.GetNumSBlocks(ref numSBlock);
				for (int i = 0; i < numSBlock; ++i)
				{
					int empty = 0;
					_sIcemHexaSBlock swblk = new _sIcemHexaSBlock();
					icemHexaBlocking.GetSBlock(i, ref swblk, ref empty);
					if (empty == 0)
					{
						bool bActive = Convert.ToBoolean(swblk.active);
						IBlockVolume blkVol = null;
						blockVolumeTable.GetBlockVolume(swblk.superb, out blkVol);
						if (blkVol != null)
						{
							blkVol.IsActive = bActive;
						}
					}
				}
				int nUBlock = 0;
				icemHexaBlocking.GetNumUBlocks(ref nUBlock);
				for (int i = 0; i < nUBlock; ++i)
				{
					int empty = 0;
					_sIcemHexaUBlock uBlk = new _sIcemHexaUBlock();
					icemHexaBlocking.GetUBlock(i, ref uBlk, ref empty);
					if (0 == empty)
					{
						bool bActive = Convert.ToBoolean(uBlk.active);
						IBlockVolume blkVol = null;
						blockVolumeTable.GetBlockVolume(uBlk.superb, out blkVol);
						if (blkVol != null)
						{
							blkVol.IsActive = bActive;
						}
					}
				}
				int numFaces = 0;
				eIcemHexaFaceType ft = 0;
				icemHexaBlocking.GetNumSuperFaces(ft, ref numFaces);
				for (int i = 0; i < numFaces; ++i)
				{
					_sIcemHexaFace face = new _sIcemHexaFace();
					icemHexaBlocking.GetSuperFace(i, ref face);
					// Only faces that StructuredFace accepts are updated in this pass.
					if ((this.StructuredFace(face)))
					{
						bool bActive = Convert.ToBoolean(face.active);
						IBlockFace blkFace = null;
						blockFaceTable.GetBlockFace(face.sides, out blkFace);
						if (blkFace != null)
						{
							blkFace.IsActive = bActive;
						}
					}
				}
				int numSlock = 0;
				icemHexaBlocking.GetNumSBlocks(ref numSlock);

				for (int i = 0; i < numSlock; ++i)
				{
					int empty = 0;
					_sIcemHexaSBlock swblk = new _sIcemHexaSBlock();
					icemHexaBlocking.GetSBlock(i, ref swblk, ref empty);
					if (0 == empty)
					{
						bool blkActive = Convert.ToBoolean(swblk.active);
						// Each swept block has a bottom (0) and top (1) face, and ShowSBlockFace
						// decides which of them are updated.
						for (int whichFace = 0; whichFace <= 1; ++whichFace)
						{
							if (this.ShowSBlockFace(swblk, whichFace))
							{
								IBlockFace blkFace = null;
								blockFaceTable.GetSUBlockFace(swblk.superb, swblk.ublock_num, whichFace, out blkFace);
								if (blkFace != null)
								{
									blkFace.IsActive = blkActive;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Collects the distinct volumes sharing a face with block, using the same two-sided lookup
		/// and table fallback as SetBlockFaceVolumes.
		/// </summary>
		public ICollection<IBlockVolume> GetAttachedBlocks(IBlockVolume block)
		{
			ICollection<IBlockVolume> blocks = new List<IBlockVolume>();
			int count = 0;

			ICollection<IBlockFace> blkFaces = new List<IBlockFace>();
			// The cached face list is preferred, and block.BlockFaces is used when the table has
			// no entry.
			if (!blockToFacesTable.GetBlockFaces(block.SuperBlock, out blkFaces))
			{
				blkFaces = block.BlockFaces;
			}

			foreach (IBlockFace blkFace in blkFaces)
			{
				for (int i = 0; i < 2; ++i)
				{
					int superBlock = i == 1 ? blkFace.NeighborSuperBlock : (blkFace.UBlockNumber > -1 ? blkFace.UBlockNumber : blkFace.SuperBlock);

					IBlockVolume attachedBlk = null;
					blockVolumeTable.GetBlockVolume(superBlock, out attachedBlk);

					// A null lookup also passes this test and goes to the face-table fallback,
					// which checks again that the found volume is not block.
					if (attachedBlk != block)
					{
						if (attachedBlk != null)
						{
							blocks.AddUnique(attachedBlk);
							count++;
						}
						else
						{
							IBlockFace blkFace2 = null;
							blockFaceTable.GetSUBlockFace(superBlock, -1, 0, out blkFace2);
							if (blkFace2 != null)
							{
								blockVolumeTable.GetBlockVolume(blkFace2.UBlockNumber, out attachedBlk);
								if (attachedBlk != null && attachedBlk != block)
								{
									blocks.AddUnique(attachedBlk);
									count++;
								}
							}
						}
					}
				}
			}
			return blocks;
		}

		protected IBlockFace CreateBlockFace(_sIcemHexaFace hexFace, int[] loop)
		{
			if (this.ScmBlocking == null)
			{
				return null;
			}
			// A face with one small face keeps only its four corners; otherwise a second row holds
			// the super-node vertices of the loop.
			IBlockVertex[][] vertexTable = new IBlockVertex[hexFace.nsmall == 1 ? 1 : 2][];
			vertexTable[0] = new IBlockVertex[4];
			for (int i = 0; i < 4; ++i)
			{
				vertexTable[0][i] = null;
				blockVertexTable.GetBlockVertex(hexFace.sides[i], out vertexTable[0][i]);
				// A corner missing from the vertex table makes the whole face null.
				if (vertexTable[0][i] == null)
				{
					return null;
				}
			}
			if (hexFace.nsmall > 1)
			{
				List<IBlockVertex> vertices = new List<IBlockVertex>();
				for (int j = 0; j < loop.Length; ++j)
				{
					// Negative loop entries are skipped, as are vertices that are not super nodes.
					if (loop[j] >= 0)
					{
						IBlockVertex blockVertex = null;
						blockVertexTable.GetBlockVertex(loop[j], out blockVertex);
						if (blockVertex != null && blockVertex.SuperNode)
						{
							vertices.Add(blockVertex);
						}
					}
				}
				vertexTable[1] = vertices.ToArray();
			}
			// The two neighbor superblocks are passed into the face, and the face is registered
			// under its corner numbers.
			int n = hexFace.ngh_superb[0];
			int n2 = hexFace.ngh_superb[1];
			IBlockFace blockFace = OblaLio.BlockFace.Create(this.ScmBlocking, hexFace.id, n, hexFace.nsmall, hexFace.small_face, vertexTable, Convert.ToBoolean(hexFace.active), true, false, 0, -1, n2, -1, false);
			blockFaceTable.SetBlockFace(blockFace.CornerNumbers, blockFace);
			return blockFace;
		}

		protected IBlockFace CreateSUBlockFace(_sIcemHexaSBlock hexSBlock, int[][] loops, bool topFace = false)
		{
			if (this.ScmBlocking == null)
			{
				return null;
			}
			int loopCount = loops.Length;
			IBlockVertex[][] vArray = new IBlockVertex[loopCount][];
			// Each loop becomes one row of vertices, and any vertex missing from the table makes
			// the result null.
			for (int i = 0; i < loopCount; ++i)
			{
				int vertexCount = loops[i].Length;
				vArray[i] = new IBlockVertex[vertexCount];
				for (int j = 0; j < vertexCount; ++j)
				{
					vArray[i][j] = null;
					blockVertexTable.GetBlockVertex(loops[i][j], out vArray[i][j]);
					if (vArray[i][j] == null)
					{
						return null;
					}
				}
			}
			bool ublock = false;
			int whichFace = 0;

			// A top face reads its neighbor from index 1 of ngh_superb and ngh_pid, and a bottom
			// face from index 0.
			if (topFace)
			{
				whichFace = 1;
			}
			IBlockFace blockFace = OblaLio.BlockFace.Create(this.ScmBlocking, hexSBlock.ident, hexSBlock.superb, 0, null,
				vArray, Convert.ToBoolean(hexSBlock.active), ublock, Convert.ToBoolean(hexSBlock.source_face), hexSBlock.n_sweep,
				hexSBlock.ublock_num, hexSBlock.ngh_superb[whichFace], hexSBlock.ngh_pid[whichFace], topFace);

			IBlockFace tempFace = null;
			blockFaceTable.GetSUBlockFace(hexSBlock.superb, hexSBlock.ublock_num, whichFace, out tempFace);
			// The face is registered only if its slot is still empty, but the new face is returned
			// either way.
			if (tempFace == null)
			{
				blockFaceTable.SetSUBlockFace(hexSBlock.superb, hexSBlock.ublock_num, whichFace, blockFace);
			}

			return blockFace;
		}

		protected bool ShowSBlockFace(_sIcemHexaSBlock hexSBlock, int whichFace)
		{
			int connectedId = hexSBlock.ngh_superb[whichFace];
			int connectedPointer = hexSBlock.ngh_pid[whichFace];
			// The bottom face is always shown. The top face is shown only for a block with no
			// ublock whose neighbor exists, is another superblock and has pointer -1; e.g. superb
			// 4 with neighbor 7 and pointer -1 returns true.
			if (whichFace == 0)
			{
				return true;
			}
			if (connectedId == -1 || hexSBlock.ublock_num > -1)
			{
				return false;
			}
			if (connectedId == hexSBlock.superb)
			{
				return false;
			}
			if (connectedPointer == -1)
			{
				return true;
			}
			return false;
		}

		protected IBlockFace CreateUBlockSuperFace(_sIcemHexaBlock hexBlock)
		{
			if (this.ScmBlocking == null)
			{
				return null;
			}
			// Blocks without an unstructured block number (ublock_num below 0) get no super face.
			if (hexBlock.ublock_num < 0)
			{
				return null;
			}
			IBlockVertex[] vArray = new IBlockVertex[4];
			for (int i = 0; i < 4; ++i)
			{
				vArray[i] = null;
				blockVertexTable.GetBlockVertex(hexBlock.corners[i], out vArray[i]);
				if (vArray[i] == null)
				{
					return null;
				}
			}
			// The face holds one small face made of the block's first four corners and is stored
			// in face slot 0 of its superblock and ublock.
			int nSmallFaces = 1;
			IBlockVertex[][] vertexArray = new IBlockVertex[][] { vArray };


			IBlockFace blockFace = OblaLio.BlockFace.Create(this.ScmBlocking, hexBlock.id, hexBlock.superb, nSmallFaces, null,
					vertexArray, true, true, true, 0, hexBlock.ublock_num, -1, -1, false);
			blockFaceTable.SetSUBlockFace(hexBlock.superb, hexBlock.ublock_num, 0, blockFace);

			// The face is registered in the table and returned.
			return blockFace;
		}
	}
}
