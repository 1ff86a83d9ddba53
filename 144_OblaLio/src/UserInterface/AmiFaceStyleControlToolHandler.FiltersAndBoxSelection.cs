/*
 * Holds the rules that decide which picks the face style control tool accepts, and keeps the
 * tool's vertex bookkeeping in step with what the user picks. The filter methods check blocks,
 * faces and vertices against the target block type, the convert type and the current selection.
 * Faces gathered from the selection or a box pick go through ProcessFaces, which fills the vertex
 * key sets that IsVertexSelectionValid later reads and then refreshes the options panel. Vertex
 * picks toggle a point between the side, corner and end groups, and each group keeps a point list
 * and a position-key set together. CleanUpSelection removes the tool's own element types from the
 * shared selection and resets all of this state.
 */
using BriveVik.MeshModeler;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using EvaluationFilter = System.Predicate<OblaLio.IEvaluation>;
using OblaLio.BlockModeler;

namespace OblaLio.UserInterface
{
	internal partial class AmiFaceStyleControlToolHandler : BaseToolHandler, IComparer<SelectionHit>, IKeyboardHandler, IUndoableState<AmiFaceStyleControlToolHandler.HandlerUndoState>
	{
		/// <summary>
		/// Mapped control accepts any block that is not Structured. Otherwise a 3D block passes if
		/// it is Structured or SemiStructured, and a block of any other dimension passes only if it
		/// is Structured.
		/// </summary>
		private bool ValidBlockFilter(IBlockVolume block)
		{
			if (IsMappedControl())
			{
				return block.HexaBlockType != HexaBlockType.Structured;
			}
			if (BlockingHelper.GetBlockDimension(block) == 3)
			{
				if (block.HexaBlockType != HexaBlockType.Structured)
				{
					return block.HexaBlockType == HexaBlockType.SemiStructured;
				}
				return true;
			}
			return block.HexaBlockType == HexaBlockType.Structured;
		}

		/// <summary>
		/// The checks run in order and the first match decides. Mapped control accepts every face
		/// except Extruded ones, free control accepts only Extruded faces, and swept control
		/// accepts any face while no block volume is chosen. Otherwise the face must belong to one
		/// of the chosen volumes. Any other target type accepts all faces.
		/// </summary>
		private bool ValidFaceFilter(IBlockFace face)
		{
			if (IsMappedControl())
			{
				return face.HexaBlockType != HexaBlockType.Extruded;
			}
			if (IsFreeControl())
			{
				return face.HexaBlockType == HexaBlockType.Extruded;
			}
			if (IsSweptControl())
			{
				if (blockVolumes.Count <= 0)
				{
					return true;
				}
				foreach (IBlockVolume blockVolume in blockVolumes)
				{
					if (blockVolume.BlockFaces.Contains(face))
					{
						return true;
					}
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// A nominal face is judged by its body only when a target body is given and no block
		/// volume is chosen, and it passes only if that body is already selected.
		/// </summary>
		private bool IsFaceSelectionValid(IEvaluation eval, INominalBody targetBody)
		{
			if (eval is INominalFace && targetBody != null && blockVolumes.Count == 0)
			{
				if (CurrentContext.Selection != null && CurrentContext.Selection.OfType<INominalBody>().Contains(targetBody))
				{
					return true;
				}
				return false;
			}
			// A nominal face with a null target body reaches this point and fails the IBlockFace
			// test, so it is rejected.
			IBlockFace blockFace = eval as IBlockFace;
			// A block face must pass ValidFaceFilter and also share at least one volume with the
			// block volumes in the current selection.
			if (!(eval is IBlockFace) || !ValidFaceFilter(blockFace) || CurrentContext.Selection == null || !CurrentContext.Selection.OfType<IBlockVolume>().Intersect(blockFace.BlockVolumes).Any())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Applies only when exactly one block face is chosen, and returns false for zero or
		/// several faces. The vertex passes if it or its master is on that face. Top faces are
		/// checked against TopFaceVerts rather than BlockVertices.
		/// </summary>
		private bool ValidVertexFilter(IBlockVertex vtx)
		{
			if (blockFaces.Count == 1)
			{
				IBlockVertex master = vtx.GetMaster();
				IBlockFace blockFace = blockFaces.First();
				if (!blockFace.TopFace)
				{
					if (!blockFace.BlockVertices.Contains(master))
					{
						return blockFace.BlockVertices.Contains(vtx);
					}
					return true;
				}
				if (!blockFace.TopFaceVerts.Contains(master))
				{
					return blockFace.TopFaceVerts.Contains(vtx);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// True when the target block type is Structured, or when in Face mode the convert type is
		/// one of the three mapped kinds.
		/// </summary>
		private bool IsMappedControl()
		{
			if (convertBlockTypeOptionsGroup.TargetBlockType == HexaBlockType.Structured)
			{
				return true;
			}
			if (SelectMode == MappedMeshControlSelectMode.Face && IsFaceMappedControl())
			{
				return true;
			}
			return false;
		}

		private bool IsSweptControl()
		{
			if (convertBlockTypeOptionsGroup.TargetBlockType == HexaBlockType.SemiStructured)
			{
				return true;
			}
			return false;
		}

		private bool IsFreeControl()
		{
			if (convertBlockTypeOptionsGroup.TargetBlockType == HexaBlockType.Unstructured)
			{
				return true;
			}
			return false;
		}

		private bool IsFaceMappedControl()
		{
			ConvertBlockType convertBlockType = faceStyleToolOptionsGroup.ConvertBlockType;
			if (convertBlockType == ConvertBlockType.Mapped || convertBlockType == ConvertBlockType.FaceMapped || convertBlockType == ConvertBlockType.FaceMappedQuad)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The guide needs exactly one nominal face or exactly one block face, Ctrl not held, and
		/// Face or Vertex mode. For example, a single nominal face with one loop and six edges
		/// enables it, because it has no holes and more than four edges.
		/// </summary>
		private bool IsVertexSelectionToolGuideEnabled()
		{
			if (nomFaces.Count != 1 && blockFaces.Count != 1)
			{
				return false;
			}
			if (ModifierKeyHelper.IsPressed(Keys.Control))
			{
				return false;
			}
			if (SelectMode != MappedMeshControlSelectMode.Face && SelectMode != MappedMeshControlSelectMode.Vertex)
			{
				return false;
			}
			// The two Any checks run separately, so with several nominal faces a face without
			// holes and a face with more than four edges can be different faces.
			if (nomFaces.Select(IsFaceContainingHoles).Any((bool hasHole) => !hasHole) && nomFaces.Select(FaceNeedVertexSelection).Any((bool needVtx) => needVtx))
			{
				return true;
			}
			// If the nominal-face test fails, any chosen block face that NeedVertexSelection
			// accepts still enables the guide.
			return blockFaces.Where((IBlockFace face) => NeedVertexSelection(face)).Any();
		}

		/// <summary>
		/// A pick is accepted only if the guide is enabled and the master of the picked edge point
		/// sits at a position that ProcessFaces recorded in allVertices. ProcessFaces must
		/// therefore have run first.
		/// </summary>
		private bool IsVertexSelectionValid(IEvaluation selection)
		{
			if (nomFaces.Count > 1)
			{
				return false;
			}
			if (!IsVertexSelectionToolGuideEnabled())
			{
				return false;
			}
			IEdgePoint edgePoint = selection as IEdgePoint;
			IAnalysisMeshFaceStyleControl analysisMeshFaceStyleControl = selection as IAnalysisMeshFaceStyleControl;
			if (edgePoint == null)
			{
				return false;
			}
			// Any pick that is not an edge point is rejected above, so edgePoint is set here.
			EdgePoint edgePoint2 = edgePoint.GetMaster() as EdgePoint;
			if (edgePoint2 == null)
			{
				return false;
			}
			if (edgePoint2.Vertex == null)
			{
				return false;
			}
			// Vertices are matched by position key, not by object, so a different object at the
			// same position also counts as a match.
			VertexKey item = new VertexKey(edgePoint2.Vertex.Position);
			return allVertices.Contains(item);
		}

		/// <summary>
		/// Returns true at the first block face whose type differs from the requested mesh type. It
		/// also returns true for a Structured request while any side or end vertex is set. Entries
		/// that are not block faces are skipped, and an empty collection gives false.
		/// </summary>
		private bool ChangeBlockFaceType(ICollection<IEvaluation> evals)
		{
			foreach (IEvaluation eval in evals)
			{
				if (eval is IBlockFace blockFace)
				{
					if (faceStyleToolOptionsGroup.FaceStyleMeshType == MapMeshType.Unstructured && blockFace.Structured)
					{
						return true;
					}
					if (faceStyleToolOptionsGroup.FaceStyleMeshType == MapMeshType.Structured && !blockFace.Structured)
					{
						return true;
					}
					if (faceStyleToolOptionsGroup.FaceStyleMeshType == MapMeshType.Structured && (endVertices.Any() || sideVertices.Any()))
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Each point list is paired with a position-key set, and both sides of every pair are
		/// cleared together.
		/// </summary>
		private void CleanVertexCollection()
		{
			cornerPoints.Clear();
			sidePoints.Clear();
			endPoints.Clear();
			allVertices.Clear();
			cornerVertices.Clear();
			sideVertices.Clear();
			endVertices.Clear();
			blkSidePoints.Clear();
			blkEndPoints.Clear();
		}

		/// <summary>
		/// Works on copies of the primary and secondary selections and strips out every element
		/// type this tool picks. It then writes both copies back, so the context receives new
		/// collections rather than edited ones.
		/// </summary>
		private void CleanUpSelection()
		{
			ICollection<IEvaluation> initialSelection = new List<IEvaluation>(CurrentContext.Selection);
			initialSelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is INominalFace nominalFace ? true : false;
			});
			initialSelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is INominalEdge nominalEdge ? true : false;
			});
			initialSelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is IEdgePoint edgePoint ? true : false;
			});
			initialSelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is INominalBody nominalBody ? true : false;
			});
			initialSelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is INominalVolumeBody nominalVolume ? true : false;
			});
			initialSelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is IBlockVolume blockVolume ? true : false;
			});
			initialSelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is IBlockFace blockFace ? true : false;
			});
			initialSelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is IAnalysisMeshFaceStyleControl analysisMeshFaceStyleControl ? true : false;
			});
			CurrentContext.Preselection = null;
			ICollection<IEvaluation> initialSecondarySelection = new List<IEvaluation>(CurrentContext.SecondarySelection);
			initialSecondarySelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is IEdgePoint edgePoint ? true : false;
			});
			initialSecondarySelection.RemoveItems((EvaluationFilter)delegate (IEvaluation eval)
			{
				IEvaluation res = eval;
				return res is INominalFace nominalFace ? true : false;
			});
			CurrentContext.SecondarySelection = initialSecondarySelection;
			CurrentContext.Selection = initialSelection;
			// The tool state is reset after the selection is written back, and the panels and
			// scenes are refreshed last so they show the emptied state.
			Reset();
			if (dimScheme != null)
			{
				dimScheme.Reset();
			}
			faceStyleToolOptionsGroup.ResetVisibility(isActive: false);
			convertBlockTypeOptionsGroup.ResetDefaults();
			convertBlockTypeOptionsGroup.UpdateConvertBlockTypeOptionsGroupPanel();
			base.Window.UpdateScenes();
		}

		/// <summary>
		/// Only a face with exactly two loops counts. A face with one loop or three loops returns
		/// false.
		/// </summary>
		private bool IsFaceContainingHoles(INominalFace nomface)
		{
			return nomface.ModelerFace.Loops.Count == 2;
		}

		/// <summary>
		/// A face bounded by more than four edges needs vertices picked by hand. Four edges or
		/// fewer does not.
		/// </summary>
		private bool FaceNeedVertexSelection(INominalFace nomface)
		{
			return nomface.Edges.Count > 4;
		}

		/// <summary>
		/// An empty pick does nothing. In SweepFaces mode the faces go to sweepFaces and to the
		/// secondary selection; in every other mode they go only to nomFaces. AddUnique skips faces
		/// already held.
		/// </summary>
		public void SetBoxFaceSelection(IEnumerable<INominalFace> selectedFaces)
		{
			if (selectedFaces.Any())
			{
				if (SelectMode == MappedMeshControlSelectMode.SweepFaces)
				{
					sweepFaces.AddUnique(selectedFaces);
					UpdateSecondarySelection(selectedFaces);
				}
				else
				{
					nomFaces.AddUnique(selectedFaces);
				}
				UpdateDimensions(drawGraphics: true, elementSizeOnly: true);
			}
		}

		/// <summary>
		/// Each block vertex is toggled through UpdateBlockingPoint, so picking the same vertex
		/// twice in one mode removes it again. Dimensions are refreshed without drawing graphics.
		/// </summary>
		public void SetBoxPointSelection(IEnumerable<IBlockVertex> selectedVertices)
		{
			if (selectedVertices.Any())
			{
				foreach (IBlockVertex selectedVertex in selectedVertices)
				{
					UpdateBlockingPoint(selectedVertex);
				}
				UpdateSecondarySelection(selectedVertices);
				UpdateDimensions(drawGraphics: false, elementSizeOnly: true);
			}
		}

		public void SetBoxPointSelection(IEnumerable<IEdgePoint> selectedVertices)
		{
			if (selectedVertices.Any())
			{
				foreach (IEdgePoint selectedVertex in selectedVertices)
				{
					UpdateEdgePoint(selectedVertex);
				}
				UpdateSecondarySelection(selectedVertices);
				UpdateDimensions(drawGraphics: false, elementSizeOnly: true);
			}
		}

		/// <summary>
		/// The current selection is copied, the bodies are added without duplicates, and the list
		/// is assigned back rather than edited in place.
		/// </summary>
		public void SetBoxBodySelection(IEnumerable<INominalBody> selectedBodies)
		{
			if (selectedBodies.Any())
			{
				List<IEvaluation> selection = ((!CurrentContext.Selection.Any()) ? new List<IEvaluation>() : new List<IEvaluation>(CurrentContext.Selection));
				selection.AddUnique(selectedBodies);
				CurrentContext.Selection = selection;
				// For SweepConstrained, only the newly picked bodies are searched for sweep info,
				// not bodies that were selected earlier.
				if (convertBlockTypeOptionsGroup.ConvertBlockType == ConvertBlockType.SweepConstrained)
				{
					FindDefaultSweepableInfoForBodies(selectedBodies.ToList());
				}
			}
		}

		public void SetBoxBlockVolumeSelection(IEnumerable<IBlockVolume> selectedBlockVolumes)
		{
			if (selectedBlockVolumes.Any())
			{
				List<IEvaluation> selection = ((!CurrentContext.Selection.Any()) ? new List<IEvaluation>() : new List<IEvaluation>(CurrentContext.Selection));
				selection.AddUnique(selectedBlockVolumes);
				CurrentContext.Selection = selection;
			}
		}

		/// <summary>
		/// Clears the face and vertex state and steps the select mode back one level: SweepFaces
		/// goes to Body, and Vertex goes to Face. Other modes stay as they are.
		/// </summary>
		private void Reset()
		{
			nomFaces.Clear();
			selectedFaceStyleControls.Clear();
			CleanVertexCollection();
			ctrlSelectedVertices.Clear();
			if (SelectMode == MappedMeshControlSelectMode.SweepFaces)
			{
				SelectMode = MappedMeshControlSelectMode.Body;
			}
			else if (SelectMode == MappedMeshControlSelectMode.Vertex)
			{
				SelectMode = MappedMeshControlSelectMode.Face;
			}
		}

		/// <summary>
		/// Faces are added to the current nomFaces, which is not cleared first. If the selection
		/// holds no nominal faces, ProcessFaces and the panel refresh are skipped.
		/// </summary>
		private void InitFromSelection(IEnumerable<IEvaluation> selection)
		{
			foreach (INominalFace item in selection.OfType<INominalFace>())
			{
				nomFaces.Add(item);
			}
			if (nomFaces.Count > 0)
			{
				ProcessFaces();
			}
		}

		/// <summary>
		/// Compares the master controls of all chosen faces against the first face that has a
		/// control. Each parameter that differs is recorded once in conflictsList. Faces without a
		/// control are skipped.
		/// </summary>
		private void InitializePanelAndDimensions(bool setfocus = true)
		{
			conflictsList.Clear();
			bool goEnable = false;
			int? numberDivision = null;
			double? elementSize = null;
			int? constrainBoundary = null;
			int? meshType = null;
			IAnalysisMeshFaceStyleControl analysisMeshFaceStyleControl = null;
			foreach (INominalFace nomFace in nomFaces)
			{
				// One face with holes is enough to set goEnable, and goEnable then controls panel
				// visibility and the default division count.
				if (IsFaceContainingHoles(nomFace))
				{
					goEnable = true;
				}
				IAnalysisMeshFaceStyleControl control = AnalysisMeshFaceStyleControl.GetControl(nomFace);
				if (control == null)
				{
					continue;
				}
				control = control.GetMaster();
				if (analysisMeshFaceStyleControl == null)
				{
					numberDivision = control.NumberDivision;
					constrainBoundary = (int)control.ConstrainBoundary;
					elementSize = control.ElementSize;
					meshType = (int?)control.MeshType;
				}
				else
				{
					if (numberDivision != control.NumberDivision)
					{
						conflictsList.AddUnique(AnalysisFaceStyleControlParameterType.NumberDivisions);
					}
					// On an element-size mismatch the value is cleared so the panel receives null.
					// The other parameters keep the first face's value and are only recorded as
					// conflicts.
					if (elementSize != control.ElementSize)
					{
						conflictsList.AddUnique(AnalysisFaceStyleControlParameterType.ElementSize);
						elementSize = null;
					}
					if (constrainBoundary != (int?)control.ConstrainBoundary)
					{
						conflictsList.AddUnique(AnalysisFaceStyleControlParameterType.ConstrainBoundary);
					}
					if (meshType != (int?)control.MeshType)
					{
						conflictsList.AddUnique(AnalysisFaceStyleControlParameterType.MeshType);
					}
				}
				analysisMeshFaceStyleControl = control;
			}
			// Without an options group the method stops after the conflicts are collected, so the
			// panel is left unchanged.
			if (faceStyleToolOptionsGroup == null)
			{
				return;
			}
			faceStyleToolOptionsGroup.ResetVisibility(goEnable);
			// UsePrime is the default. It is replaced by the control's method only when a control
			// exists and no conflicts were found.
			bool usePrime = UsePrime;
			if (analysisMeshFaceStyleControl == null)
			{
				faceStyleToolOptionsGroup.SetDefaultElementSize();
				if (goEnable)
				{
					faceStyleToolOptionsGroup.SetDefaultNumberOfDivisions();
				}
			}
			else if (!conflictsList.Any())
			{
				usePrime = analysisMeshFaceStyleControl.Method == MapMeshMethod.Prime3D || analysisMeshFaceStyleControl.Method == MapMeshMethod.DeltaPrime3D;
			}
			faceStyleToolOptionsGroup.UpdatePanelGroup(elementSize, numberDivision, constrainBoundary, meshType, usePrime);
			convertBlockTypeOptionsGroup.Visible = SelectMode == MappedMeshControlSelectMode.Face || SelectMode == MappedMeshControlSelectMode.SweepFaces;
		}

		/// <summary>
		/// Records both end positions of every edge of each chosen face in allVertices. It then
		/// loads the side, corner and end points stored on each face's master control into the
		/// point lists.
		/// </summary>
		private void ProcessFaces()
		{
			foreach (INominalFace nomFace in nomFaces)
			{
				foreach (INominalEdge edge in nomFace.Edges)
				{
					VertexKey vertexKey = new VertexKey(edge.ModelerEdge.Start.Position);
					VertexKey vertexKey2 = new VertexKey(edge.ModelerEdge.End.Position);
					allVertices.Add(vertexKey);
					allVertices.Add(vertexKey2);
				}
				IAnalysisMeshFaceStyleControl control = AnalysisMeshFaceStyleControl.GetControl(nomFace);
				if (control == null)
				{
					continue;
				}
				control = control.GetMaster();
				foreach (IEdgePoint sideVertex in control.SideVertices)
				{
					sidePoints.Add(sideVertex);
					// Only concrete EdgePoint instances add a position key. Other IEdgePoint kinds
					// go into the point list without a key.
					if (sideVertex is EdgePoint edgePoint)
					{
						VertexKey item = new VertexKey(edgePoint.Vertex.Position);
						sideVertices.Add(item);
					}
				}
				foreach (IEdgePoint cornerVertex in control.CornerVertices)
				{
					cornerPoints.Add(cornerVertex);
					if (cornerVertex is EdgePoint edgePoint2)
					{
						VertexKey item2 = new VertexKey(edgePoint2.Vertex.Position);
						cornerVertices.Add(item2);
					}
				}
				foreach (IEdgePoint endVertex in control.EndVertices)
				{
					endPoints.Add(endVertex);
					if (endVertex is EdgePoint edgePoint3)
					{
						VertexKey item3 = new VertexKey(edgePoint3.Vertex.Position);
						endVertices.Add(item3);
					}
				}
			}
			// The panel is refreshed only after all faces are processed.
			InitializePanelAndDimensions();
		}

		/// <summary>
		/// Toggles a block vertex, keyed by its master's position. If it is already a side or end
		/// vertex it is removed from that group first. It is added to the group of the current
		/// VertexMode only if it was not already in that group. For example, a side vertex picked
		/// in End mode moves to the end group, and picked again in Side mode it is removed. There
		/// is no case for Corner mode here, so in that mode a pick only removes.
		/// </summary>
		private void UpdateBlockingPoint(IBlockVertex blkPoint)
		{
			BlockVertex blockVertex = blkPoint.GetMaster() as BlockVertex;
			if (blockVertex == null)
			{
				return;
			}
			VertexKey item = new VertexKey(blockVertex.Position);
			bool wasSide = false;
			if (sideVertices.Contains(item))
			{
				sideVertices.Remove(item);
				blkSidePoints.Remove(blkPoint);
				wasSide = true;
			}
			bool wasEnd = false;
			if (endVertices.Contains(item))
			{
				endVertices.Remove(item);
				blkEndPoints.Remove(blkPoint);
				wasEnd = true;
			}
			switch (VertexMode)
			{
			case MappedMeshControlVertexTypeMode.Side:
				if (!wasSide)
				{
					blkSidePoints.Add(blkPoint);
					sideVertices.Add(item);
				}
				break;
			case MappedMeshControlVertexTypeMode.End:
				if (!wasEnd)
				{
					blkEndPoints.Add(blkPoint);
					endVertices.Add(item);
				}
				break;
			}
		}

		/// <summary>
		/// Clears only the block point lists. The matching position-key sets are left as they are.
		/// </summary>
		private void ResetBlockPoints()
		{
			blkEndPoints.Clear();
			blkSidePoints.Clear();
		}

		/// <summary>
		/// Works like UpdateBlockingPoint but also covers corners. The key comes from the master's
		/// position, while the lists add and remove the picked point itself.
		/// </summary>
		private void UpdateEdgePoint(IEdgePoint edgePoint)
		{
			EdgePoint edgePoint2 = edgePoint.GetMaster() as EdgePoint;
			if (edgePoint2 == null)
			{
				return;
			}
			VertexKey item = new VertexKey(edgePoint2.Vertex.Position);
			bool wasSide = false;
			if (sideVertices.Contains(item))
			{
				sideVertices.Remove(item);
				sidePoints.Remove(edgePoint);
				wasSide = true;
			}
			bool wasCorner = false;
			if (cornerVertices.Contains(item))
			{
				cornerVertices.Remove(item);
				cornerPoints.Remove(edgePoint);
				wasCorner = true;
			}
			bool wasEnd = false;
			if (endVertices.Contains(item))
			{
				endVertices.Remove(item);
				endPoints.Remove(edgePoint);
				wasEnd = true;
			}
			switch (VertexMode)
			{
			case MappedMeshControlVertexTypeMode.Side:
				if (!wasSide)
				{
					sidePoints.Add(edgePoint);
					sideVertices.Add(item);
				}
				break;
			case MappedMeshControlVertexTypeMode.Corner:
				if (!wasCorner)
				{
					cornerPoints.Add(edgePoint);
					cornerVertices.Add(item);
				}
				break;
			case MappedMeshControlVertexTypeMode.End:
				if (!wasEnd)
				{
					endPoints.Add(edgePoint);
					endVertices.Add(item);
				}
				break;
			}
		}
	}
}
