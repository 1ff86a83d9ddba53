/*
 * Runs a two-click alignment of a mesh body. While the pointer hovers, it flood-fills the surface
 * region under the cursor, fits a plane or cylinder to it and builds a translucent preview along
 * with the fitted frame. The first left click rotates the body about its bounding-box center so
 * the frame's Z axis lies along world Z. The second click then turns the body about the vertical
 * line so the frame direction lines up with world Y. The field secondState records which click
 * comes next, and the preview colour, axis label, hint, command states and undo actions all read
 * it. PreselectionHitChanged fills currentMesh, previewFrame, meshCenter and sceneGraph, which
 * OnMouseUp and Render then use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Commands;
using OblaLio.Core.Design;
using OblaLio.Display;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using Facet = OblaLio.Display.Facet;


namespace OblaLio.UserInterface
{
	internal class AlignMeshTool : WindowTool, ISelectionPostFilter, IHasToolHints
	{
		IMesh currentMesh;

		IFrame previewFrame;
		Point3D meshCenter;

		SceneGraph sceneGraph;
		bool secondState;

		/// <summary>
		/// Undo restores the recorded stage flag on the tool. The redo action carries the opposite
		/// flag, so undo and redo toggle between the two stages.
		/// </summary>
		class UndoAction : IUndoAction
		{
			readonly AlignMeshTool tool;
			readonly bool secondState;

			public UndoAction(AlignMeshTool tool, bool secondState)
			{
				this.tool = tool;
				this.secondState = secondState;
			}

			public IUndoAction GetRedoAction()
			{
				return new UndoAction(tool, !secondState);
			}

			public void Apply()
			{
				tool.secondState = secondState;
			}
		}

		public AlignMeshTool(IInteractionWindow window)
			: base(window)
		{
		}

		/// <summary>
		/// The early return stops the hover handler from being subscribed twice. The UI command
		/// handlers are attached or detached together with it.
		/// </summary>
		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}

			set
			{
				if (value == IsEnabled)
					return;

				base.IsEnabled = value;

				if (value)
					Window.PreselectionHitChanged += PreselectionHitChanged;
				else
					Window.PreselectionHitChanged -= PreselectionHitChanged;

				InitializeUICommands(value);
			}
		}

		private void InitializeUICommands(bool enable)
		{
			UICommandHelper.SetCommandHandlers("MeshAlignToZ", MeshAlignToZExecute, MeshAlignToZUpdate, enable);
			UICommandHelper.SetCommandHandlers("MeshAlignToY", MeshAlignToYExecute, MeshAlignToYUpdate, enable);
		}

		private void MeshAlignToYUpdate(object sender, EventArgs e)
		{
			var command = (UICommand)sender;

			command.Enabled = secondState;
			command.Checked = false;
		}

		private void MeshAlignToYExecute(object sender, UICommandEventArgs e)
		{
		}

		/// <summary>
		/// Align-to-Z can only be run in the first stage, and it shows as checked once the first
		/// alignment is done.
		/// </summary>
		private void MeshAlignToZUpdate(object sender, EventArgs e)
		{
			var command = (UICommand)sender;

			command.Enabled = !secondState;
			command.Checked = secondState;
		}

		/// <summary>
		/// Running align-to-Z clears every cached hover result and goes back to the first stage.
		/// </summary>
		private void MeshAlignToZExecute(object sender, UICommandEventArgs e)
		{
			ResetTool();
		}

		private void ResetTool()
		{
			currentMesh = null;
			previewFrame = null;

			sceneGraph = null;
			secondState = false;
		}

		/// <summary>
		/// Rebuilds the preview every time the hovered element changes. previewFrame is cleared
		/// first, so any early exit leaves no frame, and OnMouseUp then ignores the click.
		/// </summary>
		void PreselectionHitChanged(object sender, EventArgs e)
		{
			previewFrame = null;

			var context = (IHasSelection) CurrentContext;

			var meshPoint = context.PreselectionHit.TargetEvaluation as IMeshPoint;

			if (meshPoint == null)
			{
				sceneGraph = null;
				previewFrame = null;
				return;
			}

			// The region is computed on the master mesh. Its connected-mesh data comes from that
			// mesh's body display, and hovers on bodies without this data are dropped.
			var master = Occurrence.GetMaster(meshPoint);

			var mesh = master.Parent;

			var bodyDisplay = (BodyDisplay)GraphicsSceneContext.GetMeshDisplay(master.Parent);

			var connectedMesh = bodyDisplay.ConnectedMesh;

			if (connectedMesh == null)
			{
				sceneGraph = null;
				previewFrame = null;
				return;
			}

			var hitInfo = master.MeshHitInfoInternal;

			var maxAngle = -1.0;
			var nearestOnly = false;

			int[] facets = null;
			int[] preFacets = null;

			// Collects the facets reachable from the hit facet into a single region. An empty
			// result means there is nothing to fit.
			connectedMesh.FloodFillFromMeshPoint(hitInfo.FacetIndex, maxAngle, nearestOnly, false, out facets,
				out preFacets);

			if ((facets == null) || (facets.Length == 0))
			{
				sceneGraph = null;
				previewFrame = null;
				return;
			}

			// The hit is rebuilt as an area hit at the same point and facet. The flood-filled
			// facets are then added to it, so the fit uses the whole region.
			hitInfo = MeshHitInfoInternal.CreateAreaHitInfo(master.HitPoint, master.Distance, hitInfo.FacetIndex);

			var newMeshPoint = MeshPoint.Create(mesh, hitInfo, master.HitPointCurve);

			newMeshPoint = Occurrence.GetEquivalentOccurrence(meshPoint, newMeshPoint);

			for (var i = 0; i < facets.Length; ++i)
			{
				newMeshPoint.AddFacet(facets[i]);
			}

			var boundingBox = connectedMesh.BoundingBox;
			// The occurrence transform is combined with the master transform to place the
			// bounding-box center in the same space as the rotation axes built on click.
			var matrix = TransformOcc.GetTransformFromMaster(newMeshPoint) * mesh.MasterTransform;

			meshCenter = matrix * boundingBox.Center;

			List<Primitive> primitives = null;

			IPlane plane;
			ICylinder cylinder;
			IList<Facet> facetsList;
			IList<PositionNormalFacetVertex> verticesList;

			// A cylinder takes precedence whenever one is fitted. The preview falls back to the
			// plane only when no cylinder results.
			MeshPointHelper.TryFitPlaneOrCylinder(newMeshPoint, out plane, out cylinder, out facetsList, out verticesList);

			if ((plane == null) && (cylinder == null))
			{
				sceneGraph = null;
				return;
			}

			if (cylinder != null)
			{
				previewFrame = cylinder.Frame;

				double? minParamValue = null;
				double? maxParamValue = null;

				// The preview covers the full angular range of the cylinder and only the axial
				// span of the region's vertices. For example, vertices projecting to axis
				// parameters 2, 7 and 4 give an axial interval of 2 to 7.
				foreach (var vertex in verticesList)
				{
					var paramValue = cylinder.Axis.ProjectPoint(vertex.Position).Param;

					if ((minParamValue == null) || (paramValue < minParamValue))
						minParamValue = paramValue;

					if ((maxParamValue == null) || (paramValue > maxParamValue))
						maxParamValue = paramValue;
				}

				var param = new BoxUV(cylinder.ParameterizationU.Range, new Interval(minParamValue.Value, maxParamValue.Value));

				// The sheet is created while this partition object exists. The finally block
				// disposes it even if sheet creation throws.
				var partition = new SetPartition(Partition.Target);

				try
				{
					primitives =
						new List<Primitive>(LoftTool.GetMeshPrimitives(DefaultModeler.Modeler.CreateModel().CreateSheet(cylinder, param)));
				}
				finally
				{
					partition?.Dispose();
				}
			}
			else
			{
				previewFrame = plane.Frame;

				double? minUParamValue = null;
				double? maxUParamValue = null;
				double? minVParamValue = null;
				double? maxVParamValue = null;

				foreach (var vertex in verticesList)
				{
					var param = plane.ProjectPoint(vertex.Position).Param;

					if ((minUParamValue == null) || (param.U < minUParamValue))
						minUParamValue = param.U;

					if ((maxUParamValue == null) || (param.U > maxUParamValue))
						maxUParamValue = param.U;

					if ((minVParamValue == null) || (param.V < minVParamValue))
						minVParamValue = param.V;

					if ((maxVParamValue == null) || (param.V > maxVParamValue))
						maxVParamValue = param.V;
				}

				var boxOfParams = new BoxUV(new Interval(minUParamValue.Value, maxUParamValue.Value), new Interval(minVParamValue.Value, maxVParamValue.Value));

				// The plane sheet is enlarged by 10 % of its extent in each direction. For
				// example, a U range of 0 to 20 becomes -2 to 22.
				var boxOfParamsWithOffset = boxOfParams.Inflate(((maxUParamValue.Value - minUParamValue.Value) * 0.1), ((maxVParamValue.Value - minVParamValue.Value) * 0.1));

				var partition = new SetPartition(Partition.Target);

				try
				{
					var sheet =
						DefaultModeler.Modeler.CreateModel().CreateSheet(plane, boxOfParamsWithOffset);

					if(sheet != null)
						primitives =
							new List<Primitive>(LoftTool.GetMeshPrimitives(sheet));
				}
				finally
				{
					partition?.Dispose();
				}
			}

			if (primitives != null)
			{
				// Green marks the second stage and royal blue the first. The sheet uses alpha 50,
				// while the region is drawn more opaque at alpha 150.
				var tempColor = secondState ? Color.Green : Color.RoyalBlue;
				tempColor = Color.FromArgb(50, tempColor);

				var yzGraphic = new Graphic(new GraphicStyle
				{
					FillColor = tempColor
				}, primitives);

				tempColor = Color.FromArgb(150, tempColor);

				currentMesh = meshPoint.Parent;

				var connectedMeshGraphic = new Graphic(new GraphicStyle
				{
					FillColor = tempColor
				}, new Primitive[] { GetMeshPrimitiveFromMeshPoint(newMeshPoint) });

				// The root graphic holds no primitives of its own. It only groups the sheet and
				// the highlighted region so Render draws them together.
				sceneGraph = new SceneGraph(new Graphic(new GraphicStyle()
				{

				}, new Primitive[] { }, new Graphic[] { yzGraphic, connectedMeshGraphic }));
			}
		}

		private static void GetVerticesAndFacetsFromMeshPoint(IMeshPoint meshPoint, out IList<Facet> facets, out IList<PositionNormalFacetVertex> vertices)
		{
			MeshPointHelper.GetVerticesAndFacetsFromMeshPoint(meshPoint, out facets, out vertices);
		}

		/// <summary>
		/// Turns the facets collected on a mesh point into a drawable mesh primitive for the region
		/// highlight.
		/// </summary>
		private static GeneralMeshPrimitive GetMeshPrimitiveFromMeshPoint(IMeshPoint meshPoint)
		{
			IList<Facet> facets;
			IList<PositionNormalFacetVertex> vertices;

			GetVerticesAndFacetsFromMeshPoint(meshPoint, out facets, out vertices);

			return new GeneralMeshPrimitive(vertices, facets);
		}

		public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			// Any click other than a left click, or a left click with no fitted frame, goes to the
			// base tool. A handled click is cancelled so it does not also change the selection.
			if ((eventArgs.Button != MouseButtons.Left) || (previewFrame == null))
			{
				base.OnMouseUp(eventArgs, cursorRay);
				return;
			}

			eventArgs.Cancel = true;

			if (!secondState)
			{
				var transform = Matrix.Identity;

				// The rotation axis is perpendicular to both the frame Z and world Z. If they are
				// parallel the cross product is zero and the identity transform is kept.
				var newDir = Vector.Cross(previewFrame.DirZ, Direction.DirZ).Direction;

				if (!newDir.IsZero)
				{
					var angleBetweenDirs = Math.Atan2(Vector.Dot(previewFrame.DirZ, previewFrame.DirZ.RemoveComponent(Direction.DirZ)),
						Vector.Dot(previewFrame.DirZ, Direction.DirZ));

					// Folds angles beyond a quarter turn back by half a turn, so the body turns
					// the shorter way, whichever of +Z or -Z is nearer world Z. For example, 2.5
					// rad becomes about -0.64 rad.
					if (Math.Abs(angleBetweenDirs) > (Math.PI / 2.0))
					{
						angleBetweenDirs = angleBetweenDirs > 0 ? angleBetweenDirs - Math.PI : Math.PI + angleBetweenDirs;
					}

					// The world-space rotation is conjugated with the occurrence transform, so it
					// can be applied to the mesh in its own coordinates.
					transform = TransformOcc.GetTransformFromMaster(currentMesh).Inverse * Matrix.CreateRotationAboutAxis(new Line(meshCenter, newDir), angleBetweenDirs) *
						TransformOcc.GetTransformFromMaster(currentMesh);
				}

				Session.Current.ExecuteCommand(UICommandHelper.GetValidatedUICommand("MeshAlignToZ").Text, delegate
					{
						if (!transform.IsIdentity)
							currentMesh.Transform(transform);

						// The undo action is recorded with false so undoing returns to the first
						// stage. The stage flag changes only inside the command.
						UndoManagerBase.Instance.AddUndoAction(new UndoAction(this, false));
						secondState = true;
					});
			}
			else
			{
				var transform = Matrix.Identity;

				// Only the horizontal part of the frame Z is used. A vertical frame Z leaves
				// nothing to align, and no rotation is applied.
				var newDir = previewFrame.DirZ.RemoveComponent(Direction.DirZ);

				if (!newDir.IsZero)
				{
					// The angle runs from world Y toward -X. After folding it into plus or minus a
					// quarter turn, it is negated to rotate the direction onto the Y axis.
					var angleBetweenDirs = Math.Atan2(Vector.Dot(newDir, -Direction.DirX), Vector.Dot(newDir, Direction.DirY));

					if (Math.Abs(angleBetweenDirs) > (Math.PI / 2.0))
					{
						angleBetweenDirs = angleBetweenDirs > 0 ? angleBetweenDirs - Math.PI : Math.PI + angleBetweenDirs;
					}

					transform = TransformOcc.GetTransformFromMaster(currentMesh).Inverse * Matrix.CreateRotationAboutAxis(new Line(meshCenter, Direction.DirZ), -angleBetweenDirs) *
						TransformOcc.GetTransformFromMaster(currentMesh);
				}

				Session.Current.ExecuteCommand(UICommandHelper.GetValidatedUICommand("MeshAlignToY").Text, delegate
				{
					if (!transform.IsIdentity)
						currentMesh.Transform(transform);

					UndoManagerBase.Instance.AddUndoAction(new UndoAction(this, true));
					secondState = false;
				});

				currentMesh = null;
			}

			// After any handled click the preview is discarded. The next hover event builds a new
			// one for the next stage.
			previewFrame = null;
			sceneGraph = null;
		}

		/// <summary>
		/// The selection filter accepts only mesh points.
		/// </summary>
		public bool IsValid(IEvaluation target, bool preselection)
		{
			return target is IMeshPoint;
		}

		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			base.Render(render, pixelSize, highLight);

			if (sceneGraph != null)
			{
				sceneGraph.Render(render, pixelSize, SelectionType.Primary, false);

				if (previewFrame != null)
				{
					// The arrow is drawn along the frame Z in both stages and is labelled with the
					// world axis it will be aligned to in the current stage.
					var axisId = secondState ? OblaLio.AxisId.Y : OblaLio.AxisId.Z;

					CoordinateSystemAxisDrawMethods.DrawAxis(render, axisId,
						previewFrame.Origin,
						previewFrame.DirZ, 50, 15);

					CoordinateSystemDrawMethods.DrawLabel(render, axisId, previewFrame.Origin,
						previewFrame.DirZ, 50, 15);
				}
			}

			return true;
		}

		string IHasToolHints.Hint
		{
			get
			{
				if (secondState)
					return Properties.HintResources.MeshAlignToY;

				return Properties.HintResources.MeshAlignToZ;
			}
		}

		#region StateManagement

		/// <summary>
		/// Lets external state management save and restore which click comes next.
		/// </summary>
		public bool GetState()
		{
			return secondState;
		}

		public void RestoreState(bool state)
		{
			secondState = state;
		}

		#endregion
	}
}
