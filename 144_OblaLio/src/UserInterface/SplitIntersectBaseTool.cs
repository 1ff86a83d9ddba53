/*
 * Holds two pieces. The first is the intersect options panel's general group, a column of seven
 * command checkboxes. The second is an abstract window tool that leaves its work to a
 * SplitIntersectBaseHandler. The tool forwards selection, context factory and hint text to that
 * handler. When switched on or off, it hands the current selection to the handler, enables or
 * disables it, and may merge bodies on exit. Its cursor follows the handler's state, with a
 * disabled variant whenever nothing is preselected, and subclasses supply the toolbar and options
 * panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	internal partial class IntersectToolOptionsPanel
	{
		private sealed partial class IntersectToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
		{
			/// <summary>
			/// Adds one checkbox per named command, in the order they appear in the group.
			/// </summary>
			public IntersectToolOptionsPanelGroup(IDynamicToolOptionsPanel panel)
				: base(panel)
			{
				SubItems.Add(CreateCheckBox("IntersectMakeCurves"));
				SubItems.Add(CreateCheckBox("IntersectKeepSurfaces"));
				SubItems.Add(CreateCheckBox("IntersectImprintAsEdges"));
				SubItems.Add(CreateCheckBox("IntersectMakeSolids"));
				SubItems.Add(CreateCheckBox("IntersectExtendEdges"));
				SubItems.Add(CreateCheckBox("IntersectMakeAllRegions"));
				SubItems.Add(CreateCheckBox("IntersectMergeBodies"));
			}

			protected override string HeaderText => Resources.GeneralOptionsGroup;

			protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;
		}

		private readonly DynamicToolOptionsPanelGroupBuilder intersectGroup;

		public IntersectToolOptionsPanel(IDynamicToolOptionsPanel panel)
		{
			intersectGroup = new IntersectToolOptionsPanelGroup(panel);
		}
	}

	internal abstract class SplitIntersectBaseTool : WindowTool, IMiniToolbar, IHasToolHints, ICustomCursor, IHasToolOptions, IToolGuide
	{
		private readonly SplitIntersectBaseHandler handler;

		/// <summary>
		/// All eight cursors are static, so they are loaded once and shared by every instance of
		/// every subclass.
		/// </summary>
		private static ColorCursor targetCursor;

		private static ColorCursor knifeCursor;

		private static ColorCursor addCursor;

		private static ColorCursor removeCursor;

		private static ColorCursor targetCursorDisabled;

		private static ColorCursor knifeCursorDisabled;

		private static ColorCursor addCursorDisabled;

		private static ColorCursor removeCursorDisabled;

		protected override IContextFactory CurrentContextFactory => handler.CurrentContextFactory;

		protected SplitIntersectBaseHandler Handler => handler;

		public abstract MiniToolbarBase MiniToolbarInstance
		{
			get;
		}

		public abstract UserControl OptionsPanel
		{
			get;
		}

		public abstract string OptionsPanelName
		{
			get;
		}

        public void Select(ICollection<IEvaluation> selection)
		{
			Handler.Select(selection);
		}

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}
			// Setting the current value again does nothing. During undo/redo rolling, both the
			// selection handover and the merge on exit are skipped.
			set
			{
				while (true)
				{
					if (value == IsEnabled)
					{
						break;
					}
					base.IsEnabled = value;
					if (value && !UndoManagerBase.Instance.IsRolling)
					{
						// The selection is copied now because the deferred call below runs later
						// and clears the live selection after passing it on.
						List<IEvaluation> selection = new List<IEvaluation>(CurrentContext.Selection);
                        // BeginInvoke posts the handover to the active view's message queue
                        // instead of running it inline, so it runs after this setter has returned.
                        base.Window.ActiveView.BeginInvoke(new MethodInvoker(delegate
                        {
                            handler.InitFromSelection(selection);
                            CurrentContext.ClearSelection();
                        }));
					}
					// Runs for both enabling and disabling; the merge below is attempted only on
					// disable and only when the handler's MergeBodies flag is set.
					EnableHandler(handler, value);
					if (handler.MergeBodies && !value && !UndoManagerBase.Instance.IsRolling)
					{
						handler.MergeBodiesOnExit();
					}
					break;
				}
			}
		}

		public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.ActiveSection;

        public override SectionMode SupportedModes => SectionMode.Modify;

        protected SplitIntersectBaseTool(IInteractionWindow window, SplitIntersectBaseHandler handler)
			: base(window)
		{
			// A null handler is rejected here because most members forward straight to it.
			Argument.IsNotNull("handler", handler);
			this.handler = handler;
			InitializeCursors();
		}

		private void InitializeCursors()
		{
			while (true)
			{
				// addCursor serves as the flag for the whole set: all eight are created in one
				// pass, so once it is non-null the others are loaded too.
				if (addCursor != null)
				{
					break;
				}
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				targetCursor = new ColorCursor(executingAssembly, "OblaLio.Resources.IntersectTarget.cur");
				knifeCursor = new ColorCursor(executingAssembly, "OblaLio.Resources.IntersectKnife.cur");
				addCursor = new ColorCursor(executingAssembly, "OblaLio.Resources.IntersectAdd.cur");
				removeCursor = new ColorCursor(executingAssembly, "OblaLio.Resources.IntersectRemove.cur");
				targetCursorDisabled = new ColorCursor(executingAssembly, "OblaLio.Resources.IntersectTargetDisabled.cur");
				knifeCursorDisabled = new ColorCursor(executingAssembly, "OblaLio.Resources.IntersectKnifeDisabled.cur");
				addCursorDisabled = new ColorCursor(executingAssembly, "OblaLio.Resources.IntersectAddDisabled.cur");
				removeCursorDisabled = new ColorCursor(executingAssembly, "OblaLio.Resources.IntersectRemoveDisabled.cur");
				break;
			}
		}

		public bool DisplayedOnSelection(object selectedObject)
		{
			return true;
		}

		public abstract void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable);

		public event EventHandler PanelChanged;

		/// <summary>
		/// Raises PanelChanged only when something is subscribed.
		/// </summary>
		protected virtual void OnPanelChanged(EventArgs e)
		{
			if (this.PanelChanged != null)
			{
				this.PanelChanged(this, e);
			}
		}

		string IHasToolHints.Hint => handler.Hint;

        /// <summary>
        /// Picks the cursor from the handler's state. Each of the four selection states has an
        /// enabled cursor and a disabled one, and the disabled one is used when the context has no
        /// preselection. Any other state gets the default cursor.
        /// </summary>
        Cursor ICustomCursor.Cursor
		{
			get
			{
				while (true)
				{
					switch (handler.State)
					{
					case ToolState.SelectingTarget:
						if (CurrentContext.Preselection == null)
						{
							return targetCursorDisabled.Cursor;
						}
						return targetCursor.Cursor;
					case ToolState.SelectingTool:
						if (CurrentContext.Preselection == null)
						{
							return knifeCursorDisabled.Cursor;
						}
						return knifeCursor.Cursor;
					case ToolState.MergeRegion:
						if (CurrentContext.Preselection == null)
						{
							return addCursorDisabled.Cursor;
						}
						return addCursor.Cursor;
					case ToolState.RemoveRegion:
						if (CurrentContext.Preselection == null)
						{
							return removeCursorDisabled.Cursor;
						}
						return removeCursor.Cursor;
					default:
						return Cursors.Default;
					}
				}
			}
		}

		public virtual void InitializeToolGuideDialog(IToolGuideDialog dialog)
		{
		}

		public bool Locked => false;

        public event EventHandler Reset;

		/// <summary>
		/// Raises Reset with empty arguments if any handler is attached.
		/// </summary>
		public void ResetToolGuide()
		{
			if (this.Reset != null)
			{
				this.Reset(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// This base version takes no pick-box selection and returns false; subclasses can override
		/// it.
		/// </summary>
		public virtual bool ProcessPixboxSelection(ICollection<SelectionPoint> pickboxSelection)
		{
			return false;
		}
	}
}
