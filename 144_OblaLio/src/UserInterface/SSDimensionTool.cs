/*
 * Provides a dimension tool limited to sketch geometry that lies on the window's active sketching
 * datum. While enabled, the tool registers itself as the window's selection post-filter and
 * watches for active-datum changes. IsValid sends each candidate to a first-pick or second-pick
 * check, chosen by the workflow state. Both checks end in IsValidForSSDim, which requires a curve
 * in the section plane and the Standard section mode. If the active datum dies or has no
 * sketch-curve container, the tool switches to the normal selection tool.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using System.Linq;

namespace OblaLio.UserInterface
{
	public class SSDimensionTool : DimensionTool, ISelectionPostFilter, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ISupportToolComplete
	{
		/// <summary>
		/// This flag lets VerifyEvalBelowDatumPath warn only until the first rejection. After that
		/// it stays false for the tool's lifetime, because no shown code resets it.
		/// </summary>
		private bool doWarning = true;

		public override SectionMode SupportedModes => OblaLio.UserInterface.SectionMode.Custom | OblaLio.UserInterface.SectionMode.Standard;

		public override bool AllowSSDatum => true;

		public SSDimensionTool(IInteractionWindow window)
			: base(window)
		{
		}

		public override bool CancelInteraction()
		{
			((IHostWindow)base.Window).ResetSelection();
			return base.CancelInteraction();
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			set
			{
				// The early return on an unchanged value keeps the event handler from being added
				// twice and the filter from being pushed twice.
				if (value == base.IsEnabled)
				{
					return;
				}
				base.IsEnabled = value;
				if (value)
				{
					base.Window.ActiveDatumChanged += Window_ActiveDatumChanged;
					// The tool is pushed only when it is not already the current filter, and
					// popped only when it is, which keeps the window's filter stack balanced.
					if (((IHasSelectionPostFilters)base.Window).CurrentSelectionPostFilter != this)
					{
						((IHasSelectionPostFilters)base.Window).PushSelectionPostFilter(this, shouldNotifyFilteredOutSelectionChange: true);
					}
				}
				else
				{
					base.Window.ActiveDatumChanged -= Window_ActiveDatumChanged;
					if (((IHasSelectionPostFilters)base.Window).CurrentSelectionPostFilter == this)
					{
						((IHasSelectionPostFilters)base.Window).PopSelectionPostFilter(this, shouldNotifyFilteredOutSelectionChange: true);
					}
				}
				SetCommandHandlers(value);
			}
		}

		private void Window_ActiveDatumChanged(object sender, ValueChangedEventArgs<IDatum> e)
		{
			// Datum changes caused by an undo or redo roll are ignored, so rolling does not eject
			// the tool.
			if (UndoManagerBase.Instance.IsRolling)
			{
				return;
			}
			// A dead datum, or one without any sketch-curve container, ends the tool.
			if (!NominalHelper.IsAlive(e.NewValue) || !e.NewValue.GetChildren<IDCMSketchCurveContainer>().Any())
			{
				SetToolCommand.Execute(base.Window, new SelectionTool(base.Window, SelectionToolMode.Normal));
			}
		}

		/// <summary>
		/// This override has an empty body, so the call at the end of the IsEnabled setter adds or
		/// removes no command handlers.
		/// </summary>
		protected override void SetCommandHandlers(bool add)
		{
		}

		public bool IsValid(IEvaluation target, bool preselection)
		{
			// Constraint tips are accepted in every workflow state. In a state that is neither
			// first-pick nor second-pick, all other targets are rejected.
			if (target is ISketchConstraintTip)
			{
				return true;
			}
			if (WorkflowManager.CurrentState is DimensionTool.DimensionToolLookForFirstReferenceState)
			{
				return IsFirstSelectionValid(target, preselection);
			}
			if (WorkflowManager.CurrentState is DimensionTool.DimensionToolLookForSecondReferenceState)
			{
				return IsSecondSelectionValid(target, preselection);
			}
			return false;
		}

		private bool IsFirstSelectionValid(IEvaluation target, bool preselection)
		{
			if (target == null)
			{
				return true;
			}
			if (target is INoteHandleBox)
			{
				return false;
			}
			// Parts of an existing SS dimension presentation are accepted directly. The exception
			// is extension-curve handles, which fall through to the geometry checks.
			if (target.GetParent<ISSDimensionPresentation>() != null && !(target is IDimensionExtensionCurveHandle))
			{
				return true;
			}
			return IsValidForSSDim(target, preselection);
		}

		private bool IsSecondSelectionValid(IEvaluation target, bool preselection)
		{
			if (target == null)
			{
				return true;
			}
			IEvaluation firstPickedEvaluation = WorkflowManager.FirstPickedEvaluation;
			if (!NominalHelper.IsAlive(firstPickedEvaluation))
			{
				return false;
			}
			// At least one of the two picks must sit under a sketch curve, so two non-sketch edges
			// are rejected.
			if (firstPickedEvaluation.GetMaster().GetParentOrSelf<SketchCurve>() == null && target.GetMaster().GetParentOrSelf<SketchCurve>() == null)
			{
				return false;
			}
			return IsValidForSSDim(target, preselection);
		}

		public bool IsValidForSSDim(IEvaluation target, bool preselection)
		{
			// Spline points, midpoints and spline curves are never dimensionable here.
			if (target is ISegmentPoint segmentPoint && (segmentPoint.Evaluation is SplinePoint || segmentPoint.Evaluation is MidPoint))
			{
				return false;
			}
			if (target is IHasCurveProxy hasCurveProxy && hasCurveProxy.ProxyTrimmedCurve.IsGeometry<ISpline>())
			{
				return false;
			}
			IDatum activeDatumForSketching = base.Window.ActiveDatumForSketching;
			if (activeDatumForSketching == null)
			{
				return false;
			}
			if (!DCMSketchCurveProxyHelper.VerifyEvalBelowDatumPath(target, activeDatumForSketching, doWarning))
			{
				// Clearing the flag stops later rejections of the same kind from warning again.
				doWarning = false;
				return false;
			}
			if (!DCMConstraintHelper.CheckValidParentDatum(target))
			{
				return false;
			}
			// A target is accepted only under a curve proxy whose curve lies in the section plane.
			// If that proxy's master is a sketch curve, it must also sit in a sketch-curve
			// container. Even then, the target passes only in Standard mode, although
			// SupportedModes also lists Custom.
			IHasCurveProxy parentOrSelf = target.GetParentOrSelf<IHasCurveProxy>();
			if (parentOrSelf != null)
			{
				if (!((IHasSectionSiteReadOnly)base.Window).SectionPlane.ContainsCurve(parentOrSelf.ProxyTrimmedCurve))
				{
					return false;
				}
				if (parentOrSelf.GetMaster() is SketchCurve && ((IEvaluation)parentOrSelf).GetParent<IDCMSketchCurveContainer>() == null)
				{
					return false;
				}
				return ((IHostWindow)base.Window).SectionMode == OblaLio.UserInterface.SectionMode.Standard;
			}
			return false;
		}

		public bool CanComplete => true;

		public void Complete()
		{
		}

		public string CompleteCommandName => CommandName;

		public string CommandName => "SSDimensionTool";
	}
}
