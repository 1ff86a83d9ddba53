/*
 * Supplies the face-style control tool's undo snapshot, its two option panel groups, and the
 * handler's shape resolution, rendering and panel wiring. The option groups' Execute handlers
 * write the chosen element shape, mesh type, block conversion and mesh method into handler fields.
 * Their Update handlers read the shape back through GetResolvedFaceElementShape to decide which
 * button shows as checked. Render rebuilds the vertex sets when the refresh flag is set, then
 * draws the selected faces and the side, corner and end vertices, plus the preselected point in a
 * colour picked by the vertex mode. InitializeToolOptions must create both groups before
 * SetupPanelGroupHandlers binds their commands, and before a disabling call disposes them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Core.Design.Properties;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
	internal partial class AmiFaceStyleControlToolHandler : BaseToolHandler, IComparer<SelectionHit>, IKeyboardHandler, IUndoableState<AmiFaceStyleControlToolHandler.HandlerUndoState>
	{
		/// <summary>
		/// Snapshot of the tool's selection and mode values, handed to the undo system as an
		/// IUIState.
		/// </summary>
		public class HandlerUndoState : IUIState
		{
			private readonly ICollection<INominalFace> nomFaces;

			private readonly ICollection<IEdgePoint> sidePoints;

			private readonly ICollection<IEdgePoint> cornerPoints;

			private readonly ICollection<IEdgePoint> endPoints;

			private readonly ICollection<INominalFace> sweepFaces;

			/// <summary>
			/// The setter copies the items into the existing collection rather than replacing it,
			/// so a reference taken from the getter sees the restored contents. A null value throws
			/// in the foreach. The other four collection properties behave the same way.
			/// </summary>
			public ICollection<INominalFace> SelectedFaces
			{
				get
				{
					return this.nomFaces;
				}
				set
				{
					this.nomFaces.Clear();
					foreach (INominalFace item in value)
					{
						this.nomFaces.Add(item);
					}
				}
			}

			public ICollection<IEdgePoint> SidePoints
			{
				get
				{
					return this.sidePoints;
				}
				set
				{
					this.sidePoints.Clear();
					foreach (IEdgePoint item in value)
					{
						this.sidePoints.Add(item);
					}
				}
			}

			public ICollection<IEdgePoint> CornerPoints
			{
				get
				{
					return this.cornerPoints;
				}
				set
				{
					this.cornerPoints.Clear();
					foreach (IEdgePoint item in value)
					{
						this.cornerPoints.Add(item);
					}
				}
			}

			public ICollection<IEdgePoint> EndPoints
			{
				get
				{
					return this.endPoints;
				}
				set
				{
					this.endPoints.Clear();
					foreach (IEdgePoint item in value)
					{
						this.endPoints.Add(item);
					}
				}
			}

			public ICollection<INominalFace> SweepFaces
			{
				get
				{
					return this.sweepFaces;
				}
				set
				{
					this.sweepFaces.Clear();
					foreach (INominalFace item in value)
					{
						this.sweepFaces.Add(item);
					}
				}
			}

			public bool AutoMesh { get; set; }

			public double CachedSize { get; set; }

			public int SelectMode { get; set; }

			public int VertexMode { get; set; }

			public int SelectionFilter { get; set; }

			/// <summary>
			/// Constant whatever the snapshot holds.
			/// </summary>
			public string Name
			{
				get
				{
					return "AmiFaceStyleControlToolHandler";
				}
			}
		}

		/// <summary>
		/// Panel group with the remove and auto-mesh buttons; its handlers act only while the
		/// owning tool handler is active.
		/// </summary>
		public sealed class FaceStyleGeneralOptionsGroup : DynamicToolOptionsPanelGroupBuilder
		{
			private readonly AmiFaceStyleControlToolHandler handler;

			public FaceStyleGeneralOptionsGroup(IDynamicToolOptionsPanel panel, AmiFaceStyleControlToolHandler handler)
				: base(panel)
			{
				this.handler = handler;
				// The buttons of the two commands SetCommandHandlers binds.
				SubItems.Add(CreateButton("Ami.FaceStyleControlRemove"));
				SubItems.Add(CreateButton("Ami.FaceStyleControlAutoMesh"));
			}

			protected override string HeaderText
			{
				get
				{
					return OblaLio.Properties.Resources.AmiFaceStryleControlGeneralOptionsHeaderText;
				}
			}

			protected override System.Drawing.Image HeaderImage
			{
				get
				{
					return ImageResources.ToolOptionsHeader16;
				}
			}

			/// <summary>
			/// Passing true attaches the Execute/Update pair to each command and false detaches it,
			/// so calls must come in matching pairs or a handler stays bound to a disposed group.
			/// </summary>
			public void SetCommandHandlers(bool add)
			{
				UICommandHelper.SetCommandHandlers("Ami.FaceStyleControlRemove", RemoveFaceStyleControl_Execute, RemoveFaceStyleControl_Update, add);
				UICommandHelper.SetCommandHandlers("Ami.FaceStyleControlAutoMesh", FaceStyleControlAutoMesh_Execute, FaceStyleControlAutoMesh_Update, add);
			}

			/// <summary>
			/// Toggles the handler's AutoMesh flag, and does nothing while no face is selected.
			/// </summary>
			private void FaceStyleControlAutoMesh_Execute(object sender, UICommandEventArgs e)
			{
				if (handler.IsActive)
				{
					if (!handler.SelectedFaces.Any())
					{
						return;
					}
					handler.AutoMesh = !handler.AutoMesh;
				}
			}

			private void FaceStyleControlAutoMesh_Update(object sender, EventArgs e)
			{
				if (handler.IsActive)
				{
					UICommand uICommand = (UICommand)sender;
					// The command is enabled only while at least one selected face is still
					// unmeshed, and it mirrors the handler's AutoMesh flag as its checked state.
					uICommand.Enabled = AutoMeshGenerate();
					uICommand.Checked = handler.AutoMesh;
					uICommand.Visible = false;
				}
			}

			private void RemoveFaceStyleControl_Execute(object sender, UICommandEventArgs e)
			{
				if (handler.IsActive)
				{
					handler.RemoveFaceStyleControl();
				}
			}

			private void RemoveFaceStyleControl_Update(object sender, EventArgs e)
			{
				if (handler.IsActive)
				{
					UICommand uICommand = (UICommand)sender;
					if (!handler.SelectedFaces.Any())
					{
						uICommand.Enabled = false;
					}
					else
					{
						uICommand.Enabled = false;
						uICommand.Visible = false;
					}
				}
			}

			/// <summary>
			/// Counts down from the selection size for each meshed face. For example, 3 selected
			/// faces with 2 meshed leaves 1, so the result is true. If all 3 are meshed it reaches
			/// 0 and gives false, and an empty selection returns false at once.
			/// </summary>
			private bool AutoMeshGenerate()
			{
				if (!handler.SelectedFaces.Any())
				{
					return false;
				}
				int unmeshedCount = handler.SelectedFaces.Count;
				foreach (INominalFace selectedFace in handler.SelectedFaces)
				{
					if (AmiMeshHelper.IsTopologyMeshed(selectedFace))
					{
						unmeshedCount--;
					}
				}
				return unmeshedCount > 0;
			}
		}

		public sealed partial class FaceStyleToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
		{
			private readonly AmiFaceStyleControlToolHandler handler;

			/// <summary>
			/// The buttons of the shape commands SetCommandHandlers binds, then the element size and
			/// the number of divisions the handler reads back.
			/// </summary>
			public FaceStyleToolOptionsGroup(IDynamicToolOptionsPanel panel, AmiFaceStyleControlToolHandler handler)
				: base(panel)
			{
				this.handler = handler;
				foreach (IButtonOption button in CreateButtons(new[] { "Ami.MapAllQuad", "Ami.FreeAllQuad", "Ami.FreeQuadDom", "Ami.MapTriangles", "Ami.FreeTriangles", "Ami.SemiMapped", "Ami.UsePrime" }))
					SubItems.Add(button);
				ElementSize = CreateTextInputWithDefault(SubItems, OptionValueType.Length, () => OblaLio.Properties.Resources.AmiElementSize, handler, 0);
				NumberDivision = CreateIntegerSpinInputWithDefault(SubItems, () => OblaLio.Properties.Resources.AmiNumberOfDivisions, handler, 1, null, 1);
			}

			static FaceStyleToolOptionsGroup()
			{
				CreateCommands();
			}

			public MapMeshType FaceStyleMeshType { get; set; }

			public ActiveMapSize UseMapMeshSize { get; set; }

			public INumericInputOptionWithDefault ElementSize { get; set; }

			public MapMeshConstrainBoundary ConstrainBoundary { get; set; }

			public ISpinInputOptionWithDefault NumberDivision { get; set; }

			public HexaBlockType TargetBlockType { get; set; }

			public ConvertBlockType ConvertBlockType { get; set; }

			protected override string HeaderText
			{
				get
				{
					return OblaLio.Properties.Resources.FaceStyleToolOptionsGroupHeaderText;
				}
			}

			protected override System.Drawing.Image HeaderImage
			{
				get
				{
					return ImageResources.AmiMapMesh16;
				}
			}

			/// <summary>
			/// Skipped once disposed and while the undo manager is rolling back, so values restored
			/// by undo do not mark conflicts as resolved. A user edit clears the conflict for the
			/// edited property only.
			/// </summary>
			public override void OnValueChanged(IOption source)
			{
				if (!base.IsDisposed && !UndoManagerBase.Instance.IsRolling)
				{
					if (source == ElementSize)
					{
						handler.MarkPropertyConflictAsResolved(AnalysisFaceStyleControlParameterType.ElementSize);
						ElementSize.HasConflicts = false;
					}
					else if (source == NumberDivision)
					{
						handler.MarkPropertyConflictAsResolved(AnalysisFaceStyleControlParameterType.NumberOfDivisions);
						NumberDivision.HasConflicts = false;
					}
					// Runs for every accepted change, including a division change, so CachedSize
					// always follows the current element size input.
					handler.CachedSize = ElementSize.Value;
				}
			}

			/// <summary>
			/// Only the mesh type is reset; the block conversion and map-size choices keep their
			/// values.
			/// </summary>
			public void ResetDefaults()
			{
				FaceStyleMeshType = MapMeshType.MappedMesh;
			}

			private static void CreateCommands()
			{
			}

			public void SetCommandHandlers(bool add)
			{
				UICommandHelper.SetCommandHandlers("Ami.MapAllQuad", MapAllQuad_Execute, MapAllQuad_Update, add);
				UICommandHelper.SetCommandHandlers("Ami.FreeAllQuad", FreeAllQuad_Execute, FreeAllQuad_Update, add);
				UICommandHelper.SetCommandHandlers("Ami.FreeQuadDom", FreeQuadDom_Execute, FreeQuadDom_Update, add);
				UICommandHelper.SetCommandHandlers("Ami.MapTriangles", MapTriangles_Execute, MapTriangles_Update, add);
				UICommandHelper.SetCommandHandlers("Ami.FreeTriangles", FreeTriangles_Execute, FreeTriangles_Update, add);
				UICommandHelper.SetCommandHandlers("Ami.SemiMapped", SemiMapped_Execute, SemiMapped_Update, add);
				UICommandHelper.SetCommandHandlers("Ami.UsePrime", UsePrime_Execute, UsePrime_Update, add);
				// Runs on both attach and detach, so every call resets the map-size choice to
				// automatic.
				UseMapMeshSize = ActiveMapSize.AutoMapSize;
			}

			private void MapAllQuad_Execute(object sender, UICommandEventArgs e)
			{
				if (handler.IsActive)
				{
					// Clearing the default flag stops GetResolvedFaceElementShape from
					// substituting its own value when the stored shape is 5.
					handler.isDefaultElementShape = false;
					SwitchFaceElementShapeOption(ElementShapeType.Mapped);
					handler.currentElementShape = ElementShapeType.Mapped;
					FaceStyleMeshType = MapMeshType.MappedMesh;
					ConvertBlockType = ConvertBlockType.All_Tet;
					handler.currentMeshMethod = MapMeshMethod.AllQuad;
				}
			}

			private void MapAllQuad_Update(object sender, EventArgs e)
			{
				if (handler.IsActive)
				{
					UICommand uICommand = (UICommand)sender;
					ElementShapeType? resolvedFaceElementShape = handler.GetResolvedFaceElementShape();
					uICommand.Enabled = true;
					// The map and free all-quad buttons share the Mapped shape, so the mesh type
					// separates them: this one needs MappedMesh and also accepts Auto. Any
					// element-shape conflict leaves it unchecked.
					uICommand.Checked = (!handler.ConflictsList.Contains(AnalysisFaceStyleControlParameterType.ElementShape) && resolvedFaceElementShape.HasValue && (resolvedFaceElementShape == ElementShapeType.Mapped || resolvedFaceElementShape == ElementShapeType.Auto) && FaceStyleMeshType == MapMeshType.MappedMesh);
				}
			}

			private void FreeAllQuad_Execute(object sender, UICommandEventArgs e)
			{
				if (handler.IsActive)
				{
					handler.isDefaultElementShape = false;
					SwitchFaceElementShapeOption(ElementShapeType.Mapped);
					handler.currentElementShape = ElementShapeType.Mapped;
					FaceStyleMeshType = MapMeshType.FreeMesh;
					ConvertBlockType = ConvertBlockType.Mapped_Block;
					handler.currentMeshMethod = MapMeshMethod.MappedBlock;
				}
			}

			private void FreeAllQuad_Update(object sender, EventArgs e)
			{
				UICommand uICommand = (UICommand)sender;
				ElementShapeType? resolvedFaceElementShape = handler.GetResolvedFaceElementShape();
				uICommand.Enabled = true;
				// Checked only for a Mapped shape combined with FreeMesh and no element-shape
				// conflict.
				uICommand.Checked = (!handler.ConflictsList.Contains(AnalysisFaceStyleControlParameterType.ElementShape) && resolvedFaceElementShape.HasValue && resolvedFaceElementShape == ElementShapeType.Mapped && FaceStyleMeshType == MapMeshType.FreeMesh);
			}

			private void FreeQuadDom_Execute(object sender, UICommandEventArgs e)
			{
				if (handler.IsActive)
				{
					handler.isDefaultElementShape = false;
					// The UsePrime flag selects the variant: false gives QuadTree and true gives
					// FreeQuadTree. The same value goes to the panel option and to the handler.
					ElementShapeType elementShapeType = (!handler.UsePrime) ? ElementShapeType.QuadTree : ElementShapeType.FreeQuadTree;
					SwitchFaceElementShapeOption(elementShapeType);
					handler.currentElementShape = elementShapeType;
					FaceStyleMeshType = MapMeshType.FreeMesh;
					ConvertBlockType = ConvertBlockType.QuadTree_ChangeToBlock;
					handler.currentMeshMethod = MapMeshMethod.QuadTree;
				}
			}
		}

		/// <summary>
		/// Copies each argument into a deduplicated list first, so the handler's own point
		/// collections can be passed in while entries are removed from them. Each point is mapped
		/// to its master EdgePoint, keyed by vertex position, and dropped from the matching vertex
		/// set, from its point collection and from the ctrl-selected set. Sides are processed
		/// first, then ends, then corners.
		/// </summary>
		private void ResetEdgePoint(ICollection<IEdgePoint> sides, ICollection<IEdgePoint> corners, ICollection<IEdgePoint> ends)
		{
			Collection<IEdgePoint> collection = new Collection<IEdgePoint>();
			Collection<IEdgePoint> collection2 = new Collection<IEdgePoint>();
			Collection<IEdgePoint> collection3 = new Collection<IEdgePoint>();
			foreach (IEdgePoint item in sides)
			{
				collection.AddUnique(item);
			}
			foreach (IEdgePoint item2 in corners)
			{
				collection2.AddUnique(item2);
			}
			foreach (IEdgePoint item3 in ends)
			{
				collection3.AddUnique(item3);
			}
			foreach (IEdgePoint item4 in collection)
			{
				if (!(Occurrence.GetMaster(item4) is EdgePoint edgePoint))
				{
					return;
				}
				VertexKey item = new VertexKey(edgePoint.Vertex.Position);
				if (sideVertices.Contains(item))
				{
					sideVertices.Remove(item);
					sidePoints.Remove(item4);
				}
				if (ctrlSelectedVertices.Contains(item))
				{
					ctrlSelectedVertices.Remove(item);
				}
			}
			foreach (IEdgePoint item5 in collection3)
			{
				if (!(Occurrence.GetMaster(item5) is EdgePoint edgePoint2))
				{
					return;
				}
				VertexKey item2 = new VertexKey(edgePoint2.Vertex.Position);
				if (endVertices.Contains(item2))
				{
					endVertices.Remove(item2);
					endPoints.Remove(item5);
				}
				if (ctrlSelectedVertices.Contains(item2))
				{
					ctrlSelectedVertices.Remove(item2);
				}
			}
			foreach (IEdgePoint item6 in collection2)
			{
				EdgePoint edgePoint3 = Occurrence.GetMaster(item6) as EdgePoint;
				if (edgePoint3 == null)
				{
					break;
				}
				VertexKey item3 = new VertexKey(edgePoint3.Vertex.Position);
				if (cornerVertices.Contains(item3))
				{
					cornerVertices.Remove(item3);
					cornerPoints.Remove(item6);
				}
				if (ctrlSelectedVertices.Contains(item3))
				{
					ctrlSelectedVertices.Remove(item3);
				}
			}
		}

		/// <summary>
		/// With no faces selected and a shape chosen explicitly, that choice is returned directly.
		/// Otherwise the stored shape is read from the faces, or from the root settings when none
		/// are selected.
		/// </summary>
		public ElementShapeType? GetResolvedFaceElementShape()
		{
			ICollection<INominalFace> selectedFaces = SelectedFaces;
			if (selectedFaces.Count == 0 && currentElementShape != ElementShapeType.Auto)
			{
				return currentElementShape;
			}
			int? shape = selectedFaces.Any() ? AmiMeshSettingsHelper.ResolveIntegerProperty(AnalysisMeshSettingsParameterType.SurfaceMeshFaceMeshElementShape, selectedFaces) : AmiMeshSettingsHelper.GetRootIntegerProperty(AnalysisMeshSettingsParameterType.SurfaceMeshFaceMeshElementShape);
			// A missing value with more than one face control means the faces disagree, so an
			// element-shape conflict is recorded. AddUnique keeps repeated calls from adding it
			// twice.
			if (!shape.HasValue && HasMultipleFaceStyleControls(selectedFaces))
			{
				conflictsList.AddUnique(AnalysisFaceStyleControlParameterType.ElementShape);
			}
			// Selected faces without a common stored shape fall back to the handler's current
			// choice. With no faces and no root value the method returns null.
			if (!shape.HasValue && selectedFaces.Any())
			{
				shape = (int)currentElementShape;
			}
			// While the shape is still the default, a stored 5 is replaced using the first face's
			// parent body. It becomes 1 when that body is solid and not sweepable, and 2
			// otherwise. It stays 5 when no mesh inputs exist for the document.
			if (shape.HasValue && shape == 5 && isDefaultElementShape)
			{
				INominalFace nominalFace = selectedFaces.FirstOrDefault();
				if (nominalFace != null)
				{
					INominalBody parent = nominalFace.Parent;
					IAnalysisMeshInputs inputs = AnalysisMeshDataContainer.GetInputs(((IDefinition)Occurrence.GetMaster(parent).Definition).Document);
					if (inputs != null)
					{
						bool sweepable = inputs.IsBodySweepable(parent);
						if (parent != null && AmiMeshSettingsHelper.IsSolidBody(parent) && !sweepable)
						{
							shape = 1;
						}
						else
						{
							shape = 2;
						}
					}
				}
			}
			int? resolvedShape = shape;
			if (!resolvedShape.HasValue)
			{
				return null;
			}
			return (ElementShapeType)resolvedShape.GetValueOrDefault();
		}

		/// <summary>
		/// Selected block volumes take priority. Their common HexaBlockType is cast to
		/// ConvertBlockType by integer value, and any mismatch gives null. Otherwise the stored
		/// conversion type of the selected bodies is used.
		/// </summary>
		public ConvertBlockType? GetResolvedConvertBlockType()
		{
			List<IBlockVolume> blockVolumes = base.CurrentContext.Selection.OfType<IBlockVolume>().ToList();
			if (blockVolumes.Any())
			{
				ConvertBlockType? convertBlockType = null;
				bool mixed = false;
				foreach (IBlockVolume item in blockVolumes)
				{
					HexaBlockType hexaBlockType = item.HexaBlockType;
					if (!convertBlockType.HasValue)
					{
						convertBlockType = (ConvertBlockType)hexaBlockType;
					}
					else if ((int)convertBlockType.Value != (int)hexaBlockType)
					{
						mixed = true;
						break;
					}
				}
				if (mixed)
				{
					return null;
				}
				return convertBlockType;
			}
			List<INominalBody> bodies = base.CurrentContext.Selection.OfType<INominalBody>().ToList();
			if (!bodies.Any())
			{
				return null;
			}
			int? storedType = AmiMeshSettingsHelper.ResolveIntegerProperty(AnalysisMeshSettingsParameterType.BlockMeshConvertToBlockType, bodies);
			if (!storedType.HasValue)
			{
				return null;
			}
			// Only stored values 8, 7 and 3 map to a conversion type. Any other value returns
			// null, unless the sweep-face case below applies.
			if (storedType == 8)
			{
				return ConvertBlockType.AXIAL;
			}
			if (storedType == 7)
			{
				return ConvertBlockType.All_Tet;
			}
			if (storedType == 3)
			{
				return ConvertBlockType.SWEEP;
			}
			// When faces are in the secondary selection and the UI conversion choice is still the
			// default, the call switches the UI to swept and the selection mode to sweep faces as
			// a side effect.
			if (base.CurrentContext.SecondarySelection.OfType<INominalFace>().Any() && convertBlockTypeOptionsGroup.UiConvertBlockType == default(UIConvertBlockType))
			{
				convertBlockTypeOptionsGroup.UiConvertBlockType = UIConvertBlockType.ToSwept;
				SelectMode = MappedMeshControlSelectMode.SweepFaces;
				return ConvertBlockType.SWEEP;
			}
			return null;
		}

		/// <summary>
		/// Resolves the solid element shape from the selected bodies. A stored 4 gives Tet and 3
		/// gives Hexa, while anything else, a missing value or no bodies gives null.
		/// </summary>
		public ElementShapeType? GetResolvedSolidElementShape()
		{
			List<INominalBody> bodies = base.CurrentContext.Selection.OfType<INominalBody>().ToList();
			if (!bodies.Any())
			{
				return null;
			}
			int? storedShape = AmiMeshSettingsHelper.ResolveIntegerProperty(AnalysisMeshSettingsParameterType.SurfaceMeshSolidMeshElementShape, bodies);
			if (!storedShape.HasValue)
			{
				return null;
			}
			if (storedShape == 4)
			{
				return ElementShapeType.Tet;
			}
			if (storedShape == 3)
			{
				return ElementShapeType.Hexa;
			}
			return null;
		}

		private bool HasMultipleFaceStyleControls(IEnumerable<INominalFace> selectedFaces)
		{
			int controlCount = 0;
			// Stops as soon as a second face with a control is seen. For example, controls [null,
			// c1, c2] return true at the third face, and [c1, null] returns false.
			foreach (IAnalysisMeshFaceStyleControl item in selectedFaces.Select(AnalysisMeshFaceStyleControl.GetControl))
			{
				if (item != null)
				{
					controlCount++;
				}
				if (controlCount > 1)
				{
					return true;
				}
			}
			return false;
		}

		public bool checkForAutoMesh(ICollection<IEvaluation> evals, out bool autoMesh)
		{
			autoMesh = false;
			return false;
		}

		/// <summary>
		/// Returns false while the tool is inactive, so nothing is drawn.
		/// </summary>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			if (!base.IsActive)
			{
				return false;
			}
			// The vertex sets are rebuilt at most once per refresh request, on the next render
			// after the flag is set.
			if (refresh)
			{
				CleanVertexCollection();
				ProcessFaces();
				refresh = false;
			}
			GraphicsScene graphicsScene = (GraphicsScene)render.OriginalScene;
			Color color = Color.Empty;
			Point3D? item = null;
			// Only in vertex selection mode is the preselected point highlighted: red for side
			// mode, green for corner mode, blue otherwise. An edge point is resolved to its
			// master's vertex position, and a block vertex uses its own position.
			if (selectMode == MappedMeshControlSelectMode.Vertex && !base.CurrentContext.PreselectionPoint.IsEmpty)
			{
				if (base.CurrentContext.PreselectionPoint.Target is IEdgePoint ep && Occurrence.GetMaster(ep) is EdgePoint edgePoint)
				{
					item = edgePoint.Vertex.Position;
					switch (VertexMode)
					{
					case MappedMeshControlVertexTypeMode.Side:
						color = Color.Red;
						break;
					case MappedMeshControlVertexTypeMode.Corner:
						color = Color.Green;
						break;
					default:
						color = Color.Blue;
						break;
					}
				}
				if (base.CurrentContext.PreselectionPoint.Target is IBlockVertex blockVertex)
				{
					item = blockVertex.Position;
					switch (VertexMode)
					{
					case MappedMeshControlVertexTypeMode.Side:
						color = Color.Red;
						break;
					case MappedMeshControlVertexTypeMode.Corner:
						color = Color.Green;
						break;
					default:
						color = Color.Blue;
						break;
					}
				}
			}
			// The full vertex guide is passed only for a single-face or empty selection with the
			// guide enabled; otherwise null is drawn instead.
			HashSet<VertexKey> allVertices = (SelectedFaces.Count > 1 || !IsVertexSelectionToolGuideEnabled()) ? null : this.allVertices;
			graphicsScene.DrawMeshingFaceStyle(nomFaces, allVertices, ctrlSelectedVertices, sideVertices, cornerVertices, endVertices, item, color);
			return true;
		}

		/// <summary>
		/// Shows the mini toolbar only when the active tool implements IMiniToolbar.
		/// </summary>
		private void ShowMiniToolbar()
		{
			if (base.Window.ActiveTool is IMiniToolbar toolbar)
			{
				base.Window.ShowMiniToolbar(toolbar, null);
			}
		}

		/// <summary>
		/// Enabling creates both groups and refreshes their panels. Disabling disposes them and
		/// clears the fields, so it needs an earlier enabling call.
		/// </summary>
		public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
			{
				faceStyleToolOptionsGroup = new FaceStyleToolOptionsGroup(optionsPanel, this);
				faceStyleToolOptionsGroup.UpdateFaceStyleControlOptionsGroupPanel();
				convertBlockTypeOptionsGroup = new ConvertBlockTypeOptions(optionsPanel, this);
				convertBlockTypeOptionsGroup.UpdateConvertBlockTypeOptionsGroupPanel();
			}
			else
			{
				faceStyleToolOptionsGroup.Dispose();
				faceStyleToolOptionsGroup = null;
				convertBlockTypeOptionsGroup.Dispose();
				convertBlockTypeOptionsGroup = null;
			}
		}

		/// <summary>
		/// Binds both groups' commands while the tool is enabled and unbinds them otherwise. Both
		/// groups must already exist.
		/// </summary>
		private void SetupPanelGroupHandlers()
		{
			convertBlockTypeOptionsGroup.SetCommandHandlers(base.IsEnabled);
			faceStyleToolOptionsGroup.SetCommandHandlers(base.IsEnabled);
		}
	}
}
