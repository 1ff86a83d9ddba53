/*
 * Lets a tool collect subdivision bodies, faces, edges, vertices or mesh bodies by clicking in the
 * view or in the tree, toggling each one in or out of a target list. A view click or a tree pick
 * goes to the AddNew...Target method for the current mode. That method checks the kind of the hit
 * and either removes a matching target or appends it. Highlighting is then rebuilt from the live
 * targets, and the subclass's ExecuteCommand runs. While enabled, the handler listens to the
 * window's preselection hit list so that face hits become bodies, except in face mode. Disabling
 * stops listening and clears every overlay.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Subclasses supply ExecuteCommand, which runs after every accepted change to the target list,
	/// including the clearing done by an empty click.
	/// </summary>
	internal abstract class BaseSubDClickHandler : BaseToolHandler
	{
		public enum ToolMode
		{
			PickingSubDivBody,
			PickingSubDivFace,
			PickingSubDivEdge,
			PickingSubDivVertex,
			PickingMeshBody
		}

		/// <summary>
		/// Changed only through the SetPicking methods. StartClick reads this field directly, so
		/// holding Alt does not change which AddNew method a view click uses, although it does
		/// change what the Mode property reports.
		/// </summary>
		private BaseSubDClickHandler.ToolMode mode = BaseSubDClickHandler.ToolMode.PickingSubDivBody;

		/// <summary>
		/// Picking the same target a second time removes it. Deleted targets can stay in this list
		/// and are filtered out by the Alive properties.
		/// </summary>
		private readonly List<ISelectionPoint> targetPoints = new List<ISelectionPoint>();

		/// <summary>
		/// When false, the per-target UpdateHighlighting draws nothing, but the tracker is still
		/// cleared.
		/// </summary>
		protected bool UseOverlay = true;

		protected readonly OverlayAppearanceTracker overlayAppearanceTracker = new OverlayAppearanceTracker();

		protected BaseSubDClickHandler(IInteractionWindow window) : base(window)
		{
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// Returning early on an unchanged value keeps the event from being subscribed
				// twice, which would make the preselection handler run twice per change.
				if (value == base.IsEnabled)
				{
					return;
				}
				base.IsEnabled = value;
				if (value)
				{
					base.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(this.PreselectionHitListChanged);
					return;
				}
				base.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(this.PreselectionHitListChanged);
				// Clearing on disable removes the highlights this handler added, so they do not
				// stay on screen after the tool is switched off.
				this.overlayAppearanceTracker.Clear(base.Window);
			}
		}

		/// <summary>
		/// Builds a new snapshot on each read, leaving out targets that are null or deleted, so
		/// later edits to targetPoints do not show up in a snapshot already taken.
		/// </summary>
		protected ReadOnlyCollection<ISelectionPoint> AliveTargetPoints
		{
			get
			{
				return new ReadOnlyListWrapper<ISelectionPoint>((from sp in this.targetPoints
				where sp.Target != null && !sp.Target.IsDeleted
				select sp).ToList<ISelectionPoint>());
			}
		}

		/// <summary>
		/// Returns the list itself rather than a copy, so subclasses can change the targets
		/// directly.
		/// </summary>
		protected List<ISelectionPoint> TargetPoints
		{
			get
			{
				return this.targetPoints;
			}
		}

		protected ReadOnlyCollection<IEvaluation> AliveTargets
		{
			get
			{
				return new ReadOnlyListWrapper<IEvaluation>((from sp in this.AliveTargetPoints
				select sp.Target).ToList<IEvaluation>());
			}
		}

		/// <summary>
		/// Unlike AliveTargets, this keeps null and deleted targets. IsValid uses it so that an
		/// already picked object is offered as invalid.
		/// </summary>
		protected ReadOnlyCollection<IEvaluation> Targets
		{
			get
			{
				return new ReadOnlyListWrapper<IEvaluation>((from sp in this.targetPoints
				select sp.Target).ToList<IEvaluation>());
			}
		}

		/// <summary>
		/// A target is valid only when its kind fits the current Mode and it is not already among
		/// the targets. For example, in mesh mode an IMesh that was picked earlier returns false.
		/// </summary>
		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
			// Edge and vertex modes still only accept subdivision bodies here; face mode also
			// accepts subdivision faces, since face hits are not upselected in that mode.
			INominalFace nf = target as INominalFace;
			if (this.Mode == BaseSubDClickHandler.ToolMode.PickingSubDivFace && nf != null && nf.ModelerFace is ISubDivFace)
			{
				return !this.Targets.Contains(target);
			}
			// In the four subdivision modes the target must be a nominal body whose form's body is
			// a subdivision body. In mesh mode it must be an IMesh. Any other mode value returns
			// false.
			if (this.Mode != BaseSubDClickHandler.ToolMode.PickingSubDivBody && this.Mode != BaseSubDClickHandler.ToolMode.PickingSubDivFace && this.Mode != BaseSubDClickHandler.ToolMode.PickingSubDivEdge && this.Mode != BaseSubDClickHandler.ToolMode.PickingSubDivVertex)
			{
				if (this.Mode != BaseSubDClickHandler.ToolMode.PickingMeshBody)
				{
					return false;
				}
				if (!(target is IMesh))
				{
					return false;
				}
			}
			else
			{
				INominalBody nb = target as INominalBody;
				if (nb == null || !(((nb != null) ? nb.Form?.Body : null) is ISubDivBody))
				{
					return false;
				}
			}
			return !this.Targets.Contains(target);
		}

		/// <summary>
		/// Rebuilds every highlight with no fill style.
		/// </summary>
		protected virtual void UpdateHighlighting()
		{
			this.UpdateHighlighting(null);
		}

		/// <summary>
		/// While Alt is held, the getter reports body picking whatever mode is stored. This affects
		/// IsValid, face upselection and TreeClicked.
		/// </summary>
		public BaseSubDClickHandler.ToolMode Mode
		{
			get
			{
				if (ModifierKeyHelper.IsPressed(Keys.Alt))
				{
					return BaseSubDClickHandler.ToolMode.PickingSubDivBody;
				}
				return this.mode;
			}
			private set
			{
				this.mode = value;
			}
		}

		public void SetPickingBody()
		{
			this.Mode = BaseSubDClickHandler.ToolMode.PickingSubDivBody;
		}

		public void SetPickingFace()
		{
			this.Mode = BaseSubDClickHandler.ToolMode.PickingSubDivFace;
		}

		public void SetPickingEdge()
		{
			this.Mode = BaseSubDClickHandler.ToolMode.PickingSubDivEdge;
		}

		public void SetPickingVertex()
		{
			this.Mode = BaseSubDClickHandler.ToolMode.PickingSubDivVertex;
		}

		public void SetPickingMesh()
		{
			this.Mode = BaseSubDClickHandler.ToolMode.PickingMeshBody;
		}

		/// <summary>
		/// Clears all overlays first and then adds one for each live target, so targets that were
		/// removed or deleted lose their highlight.
		/// </summary>
		private void UpdateHighlighting(FillStyle? fillStyle)
		{
			IInteractionWindow window = base.Window;
			this.overlayAppearanceTracker.Clear(window);
			foreach (IEvaluation target in this.AliveTargets)
			{
				this.UpdateHighlighting(target, fillStyle);
			}
		}

		/// <summary>
		/// The color starts as blue. For an object that has a color, it becomes the view's primary
		/// selection color for that body, blended with the object's own appearance color after the
		/// window's visual overrides are applied.
		/// </summary>
		protected virtual void UpdateHighlighting(IEvaluation eval, FillStyle? fillStyle)
		{
			if (this.UseOverlay && eval != null)
			{
				GraphicsScene activeView = ((IHostWindow)base.Window).ActiveView;
				Color color = Color.Blue;
				IHasColor hasColor = eval as IHasColor;
				if (hasColor != null)
				{
					activeView.GetBodyColor(hasColor, SelectionStyle.Primary, ref color);
					color = ColorHelper.BlendColors(AppearanceHelper.GetColor(hasColor, ((IHasVisualOverrideProvider)base.Window).VisualOverrides), color, 64);
				}
				OverlayAppearance overlayAppearance = new OverlayAppearance(fillStyle, new Color?(color), null, null, false);
				this.overlayAppearanceTracker.SetOverlayAppearance(base.Window, eval, overlayAppearance);
			}
		}

		public virtual void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
		{
			// Outside face mode, face hits in the preselection list are raised to their bodies, so
			// clicking a face picks the whole body.
			if (this.Mode != BaseSubDClickHandler.ToolMode.PickingSubDivFace)
			{
				ToolHelper.UpselectFacesToBodies(e);
			}
		}

		public virtual bool CanClick()
		{
			return true;
		}

		public override void StartClick(ILine cursorRay)
		{
			SelectionPoint preselectionPoint = this.CurrentContext.PreselectionPoint;
			// A click on empty space clears all targets. Highlighting and ExecuteCommand still run
			// afterwards, so the command sees an empty list.
			if (preselectionPoint.IsEmpty)
			{
				if (this.targetPoints != null)
				{
					this.targetPoints.Clear();
				}
			}
			else
			{
				switch (this.mode)
				{
					case BaseSubDClickHandler.ToolMode.PickingSubDivBody:
						this.AddNewSubDivBodyTarget(preselectionPoint);
						break;
					case BaseSubDClickHandler.ToolMode.PickingSubDivFace:
						this.AddNewSubDivFaceTarget(preselectionPoint);
						break;
					case BaseSubDClickHandler.ToolMode.PickingSubDivEdge:
						this.AddNewSubDivEdgeTarget(preselectionPoint);
						break;
					case BaseSubDClickHandler.ToolMode.PickingSubDivVertex:
						this.AddNewSubDivVertexTarget(preselectionPoint);
						break;
					case BaseSubDClickHandler.ToolMode.PickingMeshBody:
						this.AddNewMeshBodyTarget(preselectionPoint);
						break;
				}
			}
			this.UpdateHighlighting();
			this.ExecuteCommand();
		}

		/// <summary>
		/// Returns false and leaves the list unchanged when the hit is not a subdivision body.
		/// Otherwise it toggles the target: for example, picking body A twice gives [A] and then
		/// []. It returns true in both cases. The edge, vertex and mesh variants below follow the
		/// same pattern.
		/// </summary>
		protected virtual bool AddNewSubDivBodyTarget(SelectionPoint targetPoint)
		{
			IEvaluation target = targetPoint.Target;
			INominalBody nb = target as INominalBody;
			if (nb == null || !(((nb != null) ? nb.Form.Body : null) is ISubDivBody))
			{
				return false;
			}
			if (this.targetPoints.RemoveAll((ISelectionPoint sp) => sp.Target != null && sp.Target.Equals(target)) == 0)
			{
				this.targetPoints.Add(targetPoint);
			}
			return true;
		}

		protected virtual bool AddNewSubDivFaceTarget(SelectionPoint targetPoint)
		{
			IEvaluation target = targetPoint.Target;
			INominalFace nf = target as INominalFace;
			if (nf == null || !(((nf != null) ? nf.ModelerFace : null) is ISubDivFace))
			{
				return false;
			}
			if (this.targetPoints.RemoveAll((ISelectionPoint sp) => sp.Target != null && sp.Target.Equals(target)) == 0)
			{
				this.targetPoints.Add(targetPoint);
			}
			return true;
		}

		protected virtual bool AddNewSubDivEdgeTarget(SelectionPoint targetPoint)
		{
			IEvaluation target = targetPoint.Target;
			INominalEdge ne = target as INominalEdge;
			if (ne == null || !(((ne != null) ? ne.ModelerEdge : null) is ISubDivEdge))
			{
				return false;
			}
			if (this.targetPoints.RemoveAll((ISelectionPoint sp) => sp.Target != null && sp.Target.Equals(target)) == 0)
			{
				this.targetPoints.Add(targetPoint);
			}
			return true;
		}

		protected virtual bool AddNewSubDivVertexTarget(SelectionPoint targetPoint)
		{
			IEvaluation target = targetPoint.Target;
			IEdgePoint vt = target as IEdgePoint;
			// A vertex hit is resolved through the master occurrence of the edge point. It counts
			// only when that master is an EdgePoint whose Vertex is a subdivision vertex.
			if (vt == null || !((Occurrence.GetMaster<IEdgePoint>(vt) as EdgePoint)?.Vertex is ISubDivVertex))
			{
				return false;
			}
			if (this.targetPoints.RemoveAll((ISelectionPoint sp) => sp.Target != null && sp.Target.Equals(target)) == 0)
			{
				this.targetPoints.Add(targetPoint);
			}
			return true;
		}

		protected virtual bool AddNewMeshBodyTarget(SelectionPoint targetPoint)
		{
			IEvaluation target = targetPoint.Target;
			if (!(target is IMesh))
			{
				return false;
			}
			if (this.targetPoints.RemoveAll((ISelectionPoint sp) => sp.Target != null && sp.Target.Equals(target)) == 0)
			{
				this.targetPoints.Add(targetPoint);
			}
			return true;
		}

		public override string Hint
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Wraps the tree object in a SelectionPoint with no second value and sends it to the
		/// AddNew method for the mode. A rejected object returns false without rehighlighting or
		/// running the command.
		/// </summary>
		public virtual bool TreeClicked(IEvaluation obj)
		{
			switch (this.Mode)
			{
				case BaseSubDClickHandler.ToolMode.PickingSubDivBody:
					if (!this.AddNewSubDivBodyTarget(new SelectionPoint(obj, null)))
					{
						return false;
					}
					this.UpdateHighlighting();
					this.ExecuteCommand();
					break;
				case BaseSubDClickHandler.ToolMode.PickingSubDivFace:
					if (!this.AddNewSubDivFaceTarget(new SelectionPoint(obj, null)))
					{
						return false;
					}
					this.UpdateHighlighting();
					this.ExecuteCommand();
					break;
				case BaseSubDClickHandler.ToolMode.PickingSubDivEdge:
					if (!this.AddNewSubDivEdgeTarget(new SelectionPoint(obj, null)))
					{
						return false;
					}
					this.UpdateHighlighting();
					this.ExecuteCommand();
					break;
				case BaseSubDClickHandler.ToolMode.PickingSubDivVertex:
					if (!this.AddNewSubDivVertexTarget(new SelectionPoint(obj, null)))
					{
						return false;
					}
					this.UpdateHighlighting();
					this.ExecuteCommand();
					break;
				case BaseSubDClickHandler.ToolMode.PickingMeshBody:
					if (!this.AddNewMeshBodyTarget(new SelectionPoint(obj, null)))
					{
						return false;
					}
					this.UpdateHighlighting();
					this.ExecuteCommand();
					break;
			}
			return true;
		}

		/// <summary>
		/// Its return value is not used by the callers in this class.
		/// </summary>
		public abstract bool ExecuteCommand();
	}
}
