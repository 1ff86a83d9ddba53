/*
 * Interactive tool that lets the user pick one straight edge of a feature control frame's first
 * face and turns it into an all-around feature that replaces the frame's features. Mouse-up events
 * store the preselected edge and mirror it into the selection, and IsValid limits candidates while
 * no edge is chosen. Setting Step to CompleteFeature runs CompleteFeature, which cancels the tool
 * and applies the change as one named modify command. AbortTool uses a static flag to avoid nested
 * cancels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
	internal class SetAllAroundToolHandler : AbstractInteractionHandler, IMouseHandler, IKeyboardHandler, IEscapeHandler
	{
		public SetAllAroundToolHandler(IInteractionWindow window, IFeatureControlFrame featureControlFrame, string commandName) : base(window)
		{
			this.featureControlFrame = featureControlFrame;
			this.commandName = commandName;
			// The anchor is the first of the frame's nominal faces, and candidate edges must
			// belong to it.
			this.anchoreNominalFace = CollectionHelper.GetFirstMember(featureControlFrame.NominalFaces);
		}

		public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			// A far-off stored position makes the next mouse-up fail the repeated-click distance
			// test.
			this.lastMouseUpX = 1073741823;
			this.lastMouseUpY = 1073741823;
		}

		public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
		}

		public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			// A release within 4 pixels on both axes of the previous one counts as repeated, for
			// example (100,100) then (103,98), and is ignored so that a double click does not pick
			// again.
			bool isRepeatedClick = Math.Abs(this.lastMouseUpX - eventArgs.X) < 5 && Math.Abs(this.lastMouseUpY - eventArgs.Y) < 5;
			// A cursor point of exactly (0,0) is treated as having no position: it is never a
			// repeat, and it resets the stored position.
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
			// The preselection is read from the tool's own property and then cleared in the
			// context. The finally block re-applies the selection from selectedEdge even if the
			// step logic throws.
			IEvaluation currentContextPreselection = this.CurrentContextPreselection;
			this.CurrentContext.Preselection = null;
			try
			{
				if (this.Step == SetAllAroundToolStep.SelectAllAroundEdge)
				{
					INominalEdge nominalEdge = currentContextPreselection as INominalEdge;
					this.selectedEdge = (NominalHelper.IsAlive(nominalEdge) ? nominalEdge : null);
				}
			}
			finally
			{
				this.SetSelection(this.selectedEdge);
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

		public bool ProcessEscape()
		{
			bool result;
			try
			{
				// Returns the flag and resets it, so each value that is set is reported only once.
				result = this.processEscape;
			}
			finally
			{
				this.processEscape = false;
			}
			return result;
		}

		/// <summary>
		/// Accepts a target only while no edge is chosen, and only if it is a live straight edge of
		/// the live anchor face; the preselection argument is not consulted.
		/// </summary>
		internal bool IsValid(IEvaluation target, bool preselection)
		{
			if (!NominalHelper.IsAlive(target))
			{
				return false;
			}
			if (this.selectedEdge == null)
			{
				INominalEdge nominalEdge = target as INominalEdge;
				return nominalEdge != null && NominalHelper.IsAlive(this.anchoreNominalFace) && this.anchoreNominalFace.Edges.Contains(nominalEdge) && nominalEdge.GetGeometry<ILine>() != null;
			}
			return false;
		}

		internal SetAllAroundToolStep Step
		{
			get
			{
				return this.step;
			}
			set
			{
				// Setting the same step again is ignored, except for CompleteFeature, which reruns
				// CompleteFeature on each assignment. Every accepted change raises the WinForms
				// idle event.
				if (this.step == value && this.step != SetAllAroundToolStep.CompleteFeature)
				{
					return;
				}
				this.step = value;
				if (this.step == SetAllAroundToolStep.CompleteFeature)
				{
					this.CompleteFeature();
				}
				System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
			}
		}

		private void CompleteFeature()
		{
			if (this.selectedEdge != null)
			{
				// The tool is cancelled before the modify command runs. The delegate reuses an
				// all-around feature already on the edge and otherwise creates a new one.
				this.AbortTool();
				ModifyCommand.Execute(delegate()
				{
					IAllAroundFeature feature;
					if (!AllAroundFeature.TryGetFeature(this.selectedEdge, out feature))
					{
						CreateFeatureCommand createFeatureCommand = new CreateFeatureCommand(new INominalEdge[]
						{
							this.selectedEdge
						}, CompositeFeatureType.AllAround);
						createFeatureCommand.Apply();
						if (createFeatureCommand.Result)
						{
							feature = (createFeatureCommand.Feature as IAllAroundFeature);
						}
					}
					if (feature != null)
					{
						// All existing features are popped, so the frame ends up holding only this
						// feature.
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
				if (this.selectedEdge == null)
				{
					return Properties.Resources.GDTToolSelectLinearEdgeHint;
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
			// While a cancel is under way, further calls only clear the command highlights.
			if (SetAllAroundToolHandler.abortSetAllAroundToolInProgress || InteractionWindow.ActiveWindow == null)
			{
				return;
			}
			try
			{
				SetAllAroundToolHandler.abortSetAllAroundToolInProgress = true;
				if (InteractionWindow.ActiveWindow != null && base.Window != null)
				{
					ToolManager.Instance.CancelTool(base.Window.ActiveTool, base.Window);
				}
			}
			finally
			{
				SetAllAroundToolHandler.abortSetAllAroundToolInProgress = false;
			}
		}

		internal void SetSelection(IEvaluation evaluationIn = null)
		{
			// The selection becomes the given item alone, or empty for null, and is set with
			// selection validation suspended.
			List<IEvaluation> list = new List<IEvaluation>();
			if (evaluationIn != null)
			{
				list.Add(evaluationIn);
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
				return NominalHelper.IsAlive(this.selectedEdge);
			}
		}

		internal IEvaluation CurrentContextPreselection { get; set; }

		private IFeatureControlFrame featureControlFrame;

		private string commandName;

		private INominalFace anchoreNominalFace;

		private INominalEdge selectedEdge;

		private int lastMouseUpX;

		private int lastMouseUpY;

		private bool processEscape;

		private SetAllAroundToolStep step;

		private static bool abortSetAllAroundToolInProgress;
	}
}
