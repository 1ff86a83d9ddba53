/*
 * Grows and shrinks face selections inside a boundary. In Bound mode, clicked edges or faces go
 * into the context's secondary selection as the boundary. In Fill mode, a clicked seed face is
 * flooded across every edge not in the boundary, stopping at boundary faces, and the faces reached
 * are added to or removed from the primary selection. After a fill or first-bound expansion, the
 * boundary moves from the context into the secondarySelection field so later fills can reuse it.
 * While enabled, the tool acts as a selection post filter and handles the two tool-guide commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Core;
using OblaLio.UICommands;
using OblaLio.Properties;
using OblaLio.Collections;
using OblaLio.Scripting.Helpers;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Provides an interactive Tool that allows the end user to grow and shrink selections on a model by selecting
	/// boundary edges or faces and then selecting a seed face that lies within the boundary to grow the selection.
	/// </summary>
	class SeedAndBoundSelectionTool : Tool, ISelectionPostFilter, ICustomRender, ICustomSelectionBucket, IHasToolHints
	{
		#region Interface

		/// <summary>
		/// Boundary leaves stashed after they are cleared from the context; cleared whenever the
		/// tool is enabled or disabled.
		/// </summary>
		private ICollection<IEvaluation> secondarySelection = null;

		/// <summary>
		/// Performs selection exactly consistent with the action of the SeedAndBoundSelectionTool, but with no
		/// notion of an 'owning' tool.
		/// </summary>
		public static bool TryExpandSelection(IInteractionWindow window)
		{
			// Needs at least one face or edge in the secondary selection and at least one selected
			// face. The seed is whichever selected face the set yields first, and because the call
			// only expands, the result is the walked region joined with the current faces. Returns
			// false when nothing was done.
			var boundLeafs = window.RootContext.SecondarySelection;
			if (boundLeafs.OfType<INominalFace>().Any() || boundLeafs.OfType<INominalEdge>().Any())
			{
				var faces = new HashSet<INominalFace>(window.RootContext.Selection.OfType<INominalFace>());
				if (faces.Count > 0)
				{
					ProcessSelection(window.RootContext, faces.First(), faces, boundLeafs, true);
					// fix 38330: there is a potential timing issue between expanding selection and firing HandleSelection
					// that sometimes results in the secondy selection not being cleared.  Explicitly clearing stops it.
					window.RootContext.SecondarySelection = EmptyCollection<IEvaluation>.Default;
					return true;
				}
			}
			return false;
		}

		public enum ClickActionType
		{
			Bound,
			Fill
		}

		bool selectSeed;

		public SeedAndBoundSelectionTool(IInteractionWindow window)
			: base(window)
		{
		}

		public override bool CancelInteraction()
		{
			ToolManager.Instance.CancelTool(this, Window);
			return true;
		}

		public ClickActionType ClickAction
		{
			get
			{
				bool alt = ModifierKeyHelper.IsPressed(Keys.Alt);
				// Alt inverts the chosen mode: with selectSeed false, a plain click is Bound and
				// an Alt-click is Fill; with selectSeed true it is the other way round.
				return (selectSeed ^ alt) ? ClickActionType.Fill : ClickActionType.Bound;
			}
			set
			{
				selectSeed = value != ClickActionType.Bound;
			}
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}

			set
			{
				// Setting the same value returns early, so handlers and the post filter are not
				// registered twice in a row.
				if (value == IsEnabled) return;
				
				base.IsEnabled = value;
				if (value)
				{
					// Each enable starts in Bound mode.
					selectSeed = false;
				}

				if (!value && Window != null && Window.RootContext != null)
				{
					Window.RootContext.ClearSecondarySelection();
				}

				SetCommandHandlers(value);
                secondarySelection = null;
				if (value)
					Window.PushSelectionPostFilter(this, true);
				else
					Window.PopSelectionPostFilter(this, true);
			}
		}

		public override SectionMode SupportedModes
		{
			get
			{
				return SectionMode.Design;
			}
		}

		private void SetCommandHandlers(bool add)
		{
            UICommandHelper.SetCommandHandlers("ToolGuideSeedAndBound", ExecuteSeedAndBound, UpdateSeedAndBound, add);
            UICommandHelper.SetCommandHandlers("ToolGuideSeed", ExecuteSeed, UpdateSeed, add);
		}

		public void ExecuteSeed(object sender, UICommandEventArgs e)
		{
			ClickAction = ClickActionType.Fill;
		}

		private void UpdateSeed(object sender, EventArgs e)
		{
			if (!IsActive) return;

			var command = (UICommand)sender;
			// Fill is offered only when the context holds a boundary; a boundary kept only in the
			// stash does not enable it.
			command.Enabled = CurrentContext is IDesignContext && 
                Window.RootContext.SecondarySelection.Count > 0;
			command.Checked = (ClickAction == ClickActionType.Fill);
		}

		public void ExecuteSeedAndBound(object sender, UICommandEventArgs e)
		{
            // Starting a new bound clears the primary selection and puts any stashed boundary back
            // into the context.
            CurrentContext.Selection = EmptyCollection<IEvaluation>.Default;
            if (secondarySelection != null)
            {
                CurrentContext.SecondarySelection = secondarySelection;
                secondarySelection = null;
            }
			ClickAction = ClickActionType.Bound;
		}

		private void UpdateSeedAndBound(object sender, EventArgs e)
		{
			if (!IsActive) return;

			var command = (UICommand)sender;
			command.Enabled = CurrentContext is IDesignContext;
			command.Checked = (ClickAction == ClickActionType.Bound);
		}

		protected override void SetupHandles()
		{
		}

		public virtual bool IsValid(IEvaluation target, bool preselection)
		{
			var edgePick = target is INominalEdge;
			var facePick = target is INominalFace;

			// In Bound mode the first boundary item sets the kind: once the secondary selection is
			// non-empty, only edges follow an edge and only faces follow a face. Fill accepts only
			// faces.
			switch (ClickAction)
			{
				case (ClickActionType.Bound):
					if (!edgePick && !facePick) return false;
					if (Window.RootContext.SecondarySelection.Count == 0) return true;

					var leaf = Window.RootContext.SecondarySelection.GetFirstMember();
					if (leaf is INominalEdge && edgePick) return true;
					if (leaf is INominalFace && facePick) return true;
					return false;

				case (ClickActionType.Fill):
					return facePick;
			}

			return facePick;
		}

		/// <summary>
		/// Returns true without drawing anything.
		/// </summary>
		bool ICustomRender.Render(IGraphics render, double pixelSize, bool highLight)
		{
			return true;
		}

		public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSeedAndBound"));
			dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSeed"));
		}

        string IHasToolHints.Hint
        {
            get
            {
                switch (ClickAction)
                {
                    case ClickActionType.Fill:
                        return UICommandManager.Instance.GetUICommand("ToolGuideSeed").Hint;
                    default:
                        return UICommandManager.Instance.GetUICommand("ToolGuideSeedAndBound").Hint;
                }
            }
        }

        public SelectionBucket NextSelectionBucket
        {
            get
            {
                // Fill clicks go into the primary selection and Bound clicks into the secondary
                // one.
                return ClickAction == ClickActionType.Fill ? SelectionBucket.Primary : SelectionBucket.Secondary;
            }
        }

        public bool? ControlSelection
        {
            get
            {
                return true;
            }
        }

        private bool IsOverObject()
        {
            foreach (var hit in Window.CurrentHitList)
            {
                if (!hit.IsEmpty)
                    return true;
            }
            return false;
        }



		public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			if (eventArgs.Button != MouseButtons.Left)
			{
				base.OnMouseUp(eventArgs, cursorRay);
				return;
			}

			// With nothing preselected, a release over any non-empty hit is cancelled and
			// swallowed; only a release over empty space reaches the base.
			if (CurrentContext.Preselection == null)
			{
                if (IsOverObject())
                {
                    eventArgs.Cancel = true;
                    return;
                }
				base.OnMouseUp(eventArgs, cursorRay);
				return;
			}

            eventArgs.Cancel = true;

			if (ClickAction == ClickActionType.Bound)
			{
				// isFirst is read before HandleSelection adds the clicked item to the secondary
				// selection.
				bool isFirst = CurrentContext.SecondarySelection.Count == 0;

				Window.HandleSelection();
				if (isFirst)
				{
					var secondaryClicked = CurrentContext.SecondarySelection;
					if (!secondaryClicked.OfType<INominalFace>().Any() && !secondaryClicked.OfType<INominalEdge>().Any() )
						return;

					var selectedFaces = new HashSet<INominalFace>(CurrentContext.Selection.OfType<INominalFace>());
					// A first bound with faces already selected expands those faces at once. The
					// boundary is then stashed and cleared from the context, so the next Bound
					// click again counts as first.
					if (selectedFaces.Count > 0)
					{
						ProcessSelection(CurrentContext, selectedFaces.First(), selectedFaces, secondaryClicked, true);

						secondarySelection = secondaryClicked;
						CurrentContext.SecondarySelection = EmptyCollection<IEvaluation>.Default;
					}
				}
			}
			else
			{
				var seed = CurrentContext.Preselection as INominalFace;
				if (seed == null)
					return;

				var boundLeafs = CurrentContext.SecondarySelection;
                // Reuses the boundary that an earlier fill or expansion moved out of the context.
                if (boundLeafs.Count == 0 && secondarySelection != null) boundLeafs = secondarySelection; // use already saved nodes

				if (!boundLeafs.OfType<INominalFace>().Any() && !boundLeafs.OfType<INominalEdge>().Any())
					return;

				var selectedFaces = new HashSet<INominalFace>(CurrentContext.Selection.OfType<INominalFace>());
				// Toggle mode: a seed that is already selected removes the walked region;
				// otherwise the region is added.
				ProcessSelection(CurrentContext, seed, selectedFaces, boundLeafs, false);

				secondarySelection = boundLeafs;
				CurrentContext.SecondarySelection = EmptyCollection<IEvaluation>.Default;

                ScriptSeedAndBoundSelectionHelper.Instance.Update();
			}
		}

		/// <summary>
		/// Keeps all non-face selection, walks the faces reachable from seed, and writes the
		/// non-face items followed by the new faces back to the context. A face's neighbours are
		/// faces sharing an edge not in edgeBorders, excluding the face itself and any face in
		/// faceBorders. With four boundary edges around a patch, a walk from a face inside stops at
		/// those edges.
		/// </summary>
		private static void ProcessSelection(IInteractionContext context, INominalFace seed, HashSet<INominalFace> selection, ICollection<IEvaluation> secondarySelection, bool onlyExpand)
		{
			var nonFaceSelection = new List<IEvaluation>(context.Selection.Where(e => !(e is INominalFace)));

			var faceBorders = new HashSet<INominalFace>(secondarySelection.OfType<INominalFace>());
			var edgeBorders = new HashSet<INominalEdge>(secondarySelection.OfType<INominalEdge>());

			var walked = Walk.GroupItemsIntoConnectedComponents(Walk.Over<INominalFace>(seed),
				f => f.Edges.Where(e => !edgeBorders.Contains(e)).SelectMany(e => e.Faces).Where(face => f != face && !faceBorders.Contains(face))).First();

			ICollection<INominalFace> newSelection;

			if (onlyExpand)
			{
				// Expand-only never removes faces; it merges the walked region with the current
				// faces.
				walked.UnionWith(selection);
				newSelection = walked;
			}
			else
			{
				if (selection.Contains(seed))
				{
					selection.ExceptWith(walked);
				}
				else
				{
					selection.UnionWith(walked);
				}
				newSelection = selection;
			}
			nonFaceSelection.AddRange(newSelection.Cast<IEvaluation>());
			context.Selection = nonFaceSelection;

            // The stored selection is the set passed in: in expand mode that is the faces before
            // expansion, and in toggle mode it has already been changed.
            ScriptSeedAndBoundSelectionHelper.Instance.StoreSeedAndBounds(seed, selection, secondarySelection, onlyExpand);
		}

		#endregion
	}
}
