/*
 * Interactively places a surface finish symbol on an annotation plane. While enabled, the tool is
 * the window's selection post-filter, and each preselection change refreshes a live preview. Mouse
 * moves rebuild a CreateSurfaceFinishCommand from the points picked so far plus the hovered point,
 * then apply it to the session as a preview. A left click either adds the hovered geometry as a
 * leader point or completes the command and opens its minimum roughness note for editing. Cleanup
 * clears the picks, drops the command and aborts the session's pending command. It runs on cancel
 * and after each click that does not add a point.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	internal class SurfaceFinishTool : DynamicDatumTool, ISelectionPostFilter, ICustomSelection, IHasToolHints
	{
		/// <summary>
		/// Points fixed by left clicks; each one becomes a leader target of the symbol.
		/// </summary>
		private readonly List<IDerivedPointGeometry> derivedGeometries;

		private readonly SurfaceFinishMaterialRemovalAllowance allowance;

		/// <summary>
		/// The latest preview command, replaced on every mouse move. IsValid uses its Finish to
		/// keep the cursor off the symbol under construction.
		/// </summary>
		private CreateSurfaceFinishCommand command;

		private readonly SurfaceFinishType type;

		/// <summary>
		/// Autoscale runs only the first time the tool is enabled in its lifetime.
		/// </summary>
		private bool calledAutoScale;

		public SurfaceFinishTool(IInteractionWindow window, SurfaceFinishType type)
			: base(window)
		{
			this.type = type;
			derivedGeometries = new List<IDerivedPointGeometry>();
			// Any type other than the two removal cases maps to an Undefined allowance.
			switch (type)
			{
				case SurfaceFinishType.MaterialRemovalRequired:
					allowance = SurfaceFinishMaterialRemovalAllowance.Required;
					break;
				case SurfaceFinishType.MaterialRemovalProhibited:
					allowance = SurfaceFinishMaterialRemovalAllowance.Prohibited;
					break;
				default:
					allowance = SurfaceFinishMaterialRemovalAllowance.Undefined;
					break;
			}
		}

		public SurfaceFinishType SurfaceFinishType => type;

		public override bool UpdateSelectionFirst => true;

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// The push or pop runs on each assignment, with no comparison to the current
				// value, and before base.IsEnabled is updated.
				if (value)
				{
					((IHasSelectionPostFilters)base.Window).PushSelectionPostFilter(this, shouldNotifyFilteredOutSelectionChange: true);
				}
				else
				{
					((IHasSelectionPostFilters)base.Window).PopSelectionPostFilter(this, shouldNotifyFilteredOutSelectionChange: true);
				}
				if (value)
				{
					base.Window.PreselectionChanged += PreselectionChanged;
				}
				else
				{
					base.Window.PreselectionChanged -= PreselectionChanged;
				}
				if (value && !calledAutoScale)
				{
					Autoscale3DWindowCommand.JournalInvoke(base.Window);
					calledAutoScale = true;
				}
				base.IsEnabled = value;
			}
		}

		protected virtual void PreselectionChanged(object sender, EventArgs e)
		{
			// A synthetic buttonless move with zero coordinates passes the button check in
			// OnMouseMove. It rebuilds the preview from the current cursor ray.
			OnMouseMove(new MouseHandlerEventArgs(new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0)), ((IHasCursorRay)CurrentContext.ActiveGraphics).CursorRay);
		}

		private void Cleanup()
		{
			derivedGeometries.Clear();
			command = null;
			Session.Current.AbortCommand();
		}

		public override bool CancelInteraction()
		{
			Cleanup();
			return base.CancelInteraction();
		}

		public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			base.OnMouseMove(eventArgs, cursorRay);
			// The preview is only rebuilt while no mouse button is held.
			if (eventArgs.Button != 0)
			{
				return;
			}
			// Hovering an existing surface finish note drops the preview instead of drawing over
			// that note.
			if (base.Window.RootContext.Preselection is ISurfaceFinishNote)
			{
				Session.Current.AbortCommand();
				base.OnMouseMove(eventArgs, cursorRay);
				return;
			}
			IPlanarEvaluation planarEvaluation = DynamicDatumTool.GetAnnotationParentAsFramed(base.Window, true) as IPlanarEvaluation;
			if (planarEvaluation == null)
			{
				return;
			}
			IEvaluatedAnnotationFrame frame = null;
			bool useLeaders = true;
			IDerivedPointGeometry newDerivedPoint = GetNewDerivedPoint();
			List<IDerivedPointGeometry> points = new List<IDerivedPointGeometry>(derivedGeometries);
			if (newDerivedPoint != null)
			{
				points.Add(newDerivedPoint);
			}
			// With exactly one point, hovering fixed geometry attaches the symbol straight to it
			// without leaders. Example: with nothing picked, hovering an edge gives one point and
			// an attached frame. After that edge is clicked, hovering empty space gives no new
			// point. The symbol then floats at the cursor with one leader to the edge.
			if (points.Count == 1)
			{
				SelectionPoint preselectionPoint = base.Window.RootContext.PreselectionPoint;
				IDerivedPointGeometry derivedPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(preselectionPoint.Target, preselectionPoint.RefinedPoint);
				if (derivedPointGeometry != null && !(derivedPointGeometry is FreePoint))
				{
					frame = new OblaLio.Annotations.AnnotationOnDatumAndGeometryFrame(planarEvaluation, derivedPointGeometry, Frame.World);
					useLeaders = false;
				}
			}
			if (frame == null)
			{
				// The free frame sits where the cursor ray meets the annotation plane.
				planarEvaluation.Plane.TryGetPointInPlane(cursorRay.Ray, out var point);
				frame = AnnotationFrameFactory.CreateFreeFrame(planarEvaluation, point);
			}
			// Leaders are passed only when the frame is not attached to geometry.
			command = new CreateSurfaceFinishCommand(base.Window, planarEvaluation, useLeaders ? (ICollection<IDerivedPointGeometry>)points : EmptyCollection<IDerivedPointGeometry>.Default, frame, allowance);
			Session.Current.ApplyCommand(command);
		}

		public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			base.OnMouseUp(eventArgs, cursorRay);
			// Handling continues only for a left click on nothing or on geometry, outside dynamic
			// datum mode, with a planar annotation parent available.
			if (!(base.Window.RootContext.Preselection == null || base.Window.RootContext.Preselection is IGeometric) || DynamicDatumMode || eventArgs.Button != MouseButtons.Left || DynamicDatumTool.GetAnnotationParentAsFramed(base.Window, true) == null)
			{
				return;
			}
			IDerivedPointGeometry newDerivedPoint = GetNewDerivedPoint();
			if (newDerivedPoint != null)
			{
				// Clicking new geometry records a leader point and keeps the preview running.
				derivedGeometries.Add(newDerivedPoint);
				return;
			}
			if (command != null && command.Finish != null)
			{
				ISurfaceFinish finish = command.Finish;
				Session.Current.CompleteCommand();
				// The note is fetched before Cleanup, because Cleanup clears command.
				INote note = finish.GetNote("MinimumRoughnessValue");
				Cleanup();
				if (note != null)
				{
					base.Window.RootContext.SingleSelection = note;
					base.Window.PushTool(new NotesEditTool(base.Window, NotesEditToolMode.EditOnly));
				}
			}
			// This runs on every remaining path, including a click with no finished preview, which
			// simply discards the current picks.
			Cleanup();
		}

		private IDerivedPointGeometry GetNewDerivedPoint()
		{
			SelectionPoint preselectionPoint = base.Window.RootContext.PreselectionPoint;
			bool alreadyPicked = false;
			IDerivedPointGeometry derivedPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(preselectionPoint.Target, preselectionPoint.RefinedPoint);
			if (derivedPointGeometry != null && !(derivedPointGeometry is FreePoint))
			{
				for (int i = 0; i < derivedGeometries.Count; i++)
				{
					// A hovered target already among a picked point's determinants counts as
					// picked, so each entity anchors at most one leader.
					if (derivedGeometries[i].Determinants(preselectionPoint.Target.Context).Contains(preselectionPoint.Target))
					{
						alreadyPicked = true;
						break;
					}
				}
				if (!alreadyPicked)
				{
					return derivedPointGeometry;
				}
			}
			return null;
		}

		public bool IsValid(IEvaluation target, bool preselection)
		{
			if (target == null)
			{
				return true;
			}
			ISketchCurve parentOrSelf = target.GetParentOrSelf<ISketchCurve>();
			if (parentOrSelf != null && parentOrSelf.IsGeneratedCurve)
			{
				return false;
			}
			if (target is ICrossSectionBodyIntersection)
			{
				return false;
			}
			if (target is IDrawingView)
			{
				return false;
			}
			if (target is INoteHandleBox)
			{
				return false;
			}
			if (target is IAnnotation && !(target is ISurfaceFinishNote))
			{
				return false;
			}
			// The symbol under construction is excluded, so the cursor cannot pick its own
			// preview.
			if (command != null && command.Finish != null && target.GetParentOrSelf<ISurfaceFinish>() == command.Finish)
			{
				return false;
			}
			// Datums can be picked only in dynamic datum mode.
			if (target is IDatum && !DynamicDatumMode)
			{
				return false;
			}
			return true;
		}

		public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
		{
			// Only Hover is explicitly allowed; every other type returns null.
			if (customSelectionType == CustomSelectionType.Hover)
			{
				return true;
			}
			return null;
		}

		protected override string GenerateOptionalDatumName(IDatum datum)
		{
			// Datums created by this tool all receive the default annotation plane name.
			return Annotations.AnnotationHelper.AnnotationPlaneDefaultName;
		}

		string IHasToolHints.Hint
		{
			get
			{
				if (DynamicDatumMode)
				{
					return HintResources.DynamicDatumHunting;
				}
				return HintResources.SurfaceFinishCreation;
			}
		}
	}
}
