/*
 * Interactive tool that lets the user pick two parallel straight edges and records a between
 * feature for them, anchored on the first face of a feature control frame. Picking runs in two
 * steps: the first mouse-up on a live edge sets the from edge and moves Step to
 * SelectBetweenToEdge, and later ones set the to edge. IsValid keeps candidates straight and
 * parallel to the anchor face's edges and to the from edge. Assigning CompleteFeature to Step
 * replaces the frame's features with the between feature inside one named modify command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	internal class SetBetweenToolHandler : AbstractInteractionHandler, IMouseHandler, IKeyboardHandler, IEscapeHandler
	{
		public SetBetweenToolHandler(IInteractionWindow window, IFeatureControlFrame featureControlFrame, string commandName)
			: base(window)
		{
			this.featureControlFrame = featureControlFrame;
			this.commandName = commandName;
			// The between indicator is anchored on the frame's first face.
			foreach (INominalFace face in featureControlFrame.NominalFaces)
			{
				this.anchoreNominalFace = face;
				break;
			}
			this.lastMouseUpX = 1073741823;
			this.lastMouseUpY = 1073741823;
			// The tool starts in the from-edge step with a far-off last position, so the first
			// release is never treated as a repeat.
			this.step = SetBetweenToolStep.SelectBetweenFromEdge;
		}

		public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			this.lastMouseUpX = 1073741823;
			this.lastMouseUpY = 1073741823;
		}

		public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
		}

		public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			// A release within 4 pixels on both axes of the previous one is ignored as a repeat,
			// for example (50,50) then (52,54). A cursor point of (0,0) is never a repeat and
			// resets the stored position.
			bool isRepeatedClick = Math.Abs(this.lastMouseUpX - eventArgs.X) < 5 && Math.Abs(this.lastMouseUpY - eventArgs.Y) < 5;
			if (cursorRay.CursorPoint.X == 0 && cursorRay.CursorPoint.Y == 0)
			{
				isRepeatedClick = false;
				this.lastMouseUpX = 1073741823;
				this.lastMouseUpY = 1073741823;
			}
			else
			{
				this.lastMouseUpX = eventArgs.X;
				this.lastMouseUpY = eventArgs.Y;
			}
			if ((eventArgs.Button != MouseButtons.Left || ((CursorRay)cursorRay).View.IsAnyMouseButtonDown) | isRepeatedClick)
			{
				return;
			}
			// The preselection comes from the tool's property and is then cleared in the context.
			// The finally block always re-applies both edges as the selection.
			IEvaluation currentContextPreselection = this.CurrentContextPreselection;
			this.CurrentContext.Preselection = null;
			try
			{
				if (this.Step == SetBetweenToolStep.SelectBetweenFromEdge)
				{
					INominalEdge nominalEdge = currentContextPreselection as INominalEdge;
					this.selectedFromEdge = (NominalHelper.IsAlive(nominalEdge) ? nominalEdge : null);
					// The step advances only when a live edge was picked. Any earlier to edge is
					// dropped, so a new from edge starts a fresh pair.
					if (this.selectedFromEdge != null)
					{
						this.Step = SetBetweenToolStep.SelectBetweenToEdge;
					}
					this.selectedToEdge = null;
				}
				else if (this.Step == SetBetweenToolStep.SelectBetweenToEdge)
				{
					// A click on nothing live clears the to edge but keeps the from edge and the
					// current step.
					INominalEdge toEdge = currentContextPreselection as INominalEdge;
					this.selectedToEdge = (NominalHelper.IsAlive(toEdge) ? toEdge : null);
				}
			}
			finally
			{
				this.SetSelection(new IEvaluation[]
				{
					this.selectedFromEdge,
					this.selectedToEdge
				});
			}
		}

		public bool UpdateSelectionFirst
		{
			get
			{
				return true;
			}
		}

		public bool ProcessKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.AbortTool();
			}
			return true;
		}

		public bool ProcessKeyPress(KeyPressEventArgs e)
		{
			return true;
		}

		public bool ProcessKeyUp(KeyEventArgs e)
		{
			return true;
		}

		/// <summary>
		/// Returns the flag and resets it, so each value that is set is reported only once.
		/// </summary>
		public bool ProcessEscape()
		{
			bool result;
			try
			{
				result = this.processEscape;
			}
			finally
			{
				this.processEscape = false;
			}
			return result;
		}

		internal bool IsValid(IEvaluation target, bool preselection)
		{
			if (!NominalHelper.IsAlive(this.anchoreNominalFace) || !NominalHelper.IsAlive(target))
			{
				return false;
			}
			// Candidates are checked while either edge is missing or during the to-edge step. Once
			// both edges are set in the from-edge step, every target is rejected.
			if (this.selectedFromEdge == null || this.selectedToEdge == null || this.Step == SetBetweenToolStep.SelectBetweenToEdge)
			{
				INominalEdge nominalEdge = target as INominalEdge;
				if (nominalEdge == null || nominalEdge.GetGeometry<ILine>() == null)
				{
					return false;
				}
				ILine direction = nominalEdge.GetGeometry<ILine>();
				// The target must be parallel to at least one straight edge of the anchor face.
				// For example, on a face bounded by edges along X and Y, an edge along Z counts
				// zero and is rejected.
				int parallelEdgeCount = 0;
				foreach (INominalEdge faceEdge in this.anchoreNominalFace.Edges)
				{
					ILine edgeLine = faceEdge.GetGeometry<ILine>();
					if (edgeLine != null && edgeLine.Direction.IsParallelTo(direction.Direction))
					{
						parallelEdgeCount++;
					}
				}
				// When a from edge is chosen, the target must also be parallel to it.
				return parallelEdgeCount != 0 && (this.selectedFromEdge == null || this.selectedFromEdge.GetGeometry<ILine>().Direction.IsParallelTo(direction.Direction));
			}
			return false;
		}

		internal SetBetweenToolStep Step
		{
			get
			{
				return this.step;
			}
			set
			{
				// Reassigning the current step is ignored, except for CompleteFeature, which
				// reruns CompleteFeature each time. Every accepted change raises the WinForms idle
				// event.
				if (this.step == value && this.step != SetBetweenToolStep.CompleteFeature)
				{
					return;
				}
				this.step = value;
				if (this.step == SetBetweenToolStep.CompleteFeature)
				{
					this.CompleteFeature();
				}
				System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
			}
		}

		private void CompleteFeature()
		{
			// Runs only when both edges are chosen and the anchor face is alive. The tool is
			// cancelled before the modify command runs.
			if (this.selectedFromEdge != null && this.selectedToEdge != null && NominalHelper.IsAlive(this.anchoreNominalFace))
			{
				this.AbortTool();
				ModifyCommand.Execute(delegate()
				{
					IBetweenFeature feature;
					// An existing between feature for the same two edges and face is reused;
					// otherwise a new one is created from them.
					if (!BetweenFeature.TryGetFeature(this.selectedFromEdge, this.selectedToEdge, this.anchoreNominalFace, out feature))
					{
						CreateFeatureCommand createFeatureCommand = new CreateFeatureCommand(new INominalEdge[]
						{
							this.selectedFromEdge,
							this.selectedToEdge
						}, new INominalFace[]
						{
							this.anchoreNominalFace
						}, CompositeFeatureType.Between);
						createFeatureCommand.Apply();
						if (createFeatureCommand.Result)
						{
							feature = (createFeatureCommand.Feature as IBetweenFeature);
						}
					}
					if (feature != null)
					{
						// Both all-over and all-around flags are cleared and every feature is
						// popped, so the frame holds only the between feature.
						this.featureControlFrame.AllOver = false;
						this.featureControlFrame.AllAround = false;
						while (this.featureControlFrame.TryPopFeature(out IFeature tmp))
						{
						}
						this.featureControlFrame.PushFeature(feature);
					}
				}, this.commandName, false, null);
				using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
				{
					this.CurrentContext.ClearSelection();
				}
			}
		}

		internal string Hint
		{
			get
			{
				// The hint follows the picking order: the start edge, then the end edge, then
				// completion.
				if (this.selectedFromEdge == null)
				{
					return Properties.Resources.GDTToolSelectStartLinearEdgeHint;
				}
				if (this.selectedToEdge == null)
				{
					return Properties.Resources.GDTToolSelectEndLinearEdgeHint;
				}
				return Properties.Resources.GDTToolCompleteCreatingFeatureHint;
			}
		}

		private void AbortTool()
		{
			if (base.Window == null)
			{
				return;
			}
			base.Window.ActiveView.ApplyCommandHighlightList.Clear();
			// The static flag stops nested cancels; while one is under way, further calls only
			// clear the highlights.
			if (SetBetweenToolHandler.abortSetBetweenToolInProgress || InteractionWindow.ActiveWindow == null)
			{
				return;
			}
			try
			{
				SetBetweenToolHandler.abortSetBetweenToolInProgress = true;
				if (InteractionWindow.ActiveWindow != null && base.Window != null)
				{
					ToolManager.Instance.CancelTool(base.Window.ActiveTool, base.Window);
				}
			}
			finally
			{
				SetBetweenToolHandler.abortSetBetweenToolInProgress = false;
			}
		}

		internal void SetSelection(params IEvaluation[] evaluationsIn)
		{
			// Dead or null entries are dropped, so a missing to edge leaves only the from edge
			// selected.
			List<IEvaluation> list = new List<IEvaluation>();
			if (evaluationsIn != null)
			{
				foreach (IEvaluation item in evaluationsIn)
				{
					if (NominalHelper.IsAlive(item))
					{
						list.Add(item);
					}
				}
			}
			using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
			{
				this.CurrentContext.Selection = list;
			}
		}

		internal bool IsCompleteButtonAllowed
		{
			get
			{
				// Completion is offered only while both chosen edges are still alive.
				return NominalHelper.IsAlive(this.selectedFromEdge) && NominalHelper.IsAlive(this.selectedToEdge);
			}
		}

		internal IEvaluation CurrentContextPreselection { get; set; }

		private IFeatureControlFrame featureControlFrame;

		private string commandName;

		private INominalFace anchoreNominalFace;

		private INominalEdge selectedFromEdge;

		private INominalEdge selectedToEdge;

		private int lastMouseUpX;

		private int lastMouseUpY;

		private bool processEscape;

		private SetBetweenToolStep step;

		private static bool abortSetBetweenToolInProgress;
	}
}
