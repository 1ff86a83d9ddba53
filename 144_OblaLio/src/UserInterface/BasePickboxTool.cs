/*
 * A base for window tools whose picking runs through one pick-box plugin. The three-argument
 * constructor builds the nested plugin: its show delegate always answers true, it always reports
 * the selection and match modes fixed at construction, and it ends the tool's interaction after
 * any selection or plain click. Ending interaction goes through CancelInteraction, which also
 * raises the cancel event. Enabling or disabling the tool toggles a sheet-metal tool personality
 * kept in one field, which the interface members then read and update.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.Commands;
	using OblaLio.Geometry;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Base tool class for tools traditionally using a pick box for selection.
	/// </summary>
	internal abstract class BasePickboxTool : WindowTool, IHasToolHints, IHasSmtToolPersonality
	{
		/// <summary>
		/// Filled or cleared by reference inside EnablePersonality when IsEnabled changes. It can
		/// stay null, which is why PersonalityChanged checks it first.
		/// </summary>
		private SmtToolPersonality smtPersonality;

		public abstract string Hint
		{
			get;
		}

		/// <summary>
		/// Registers a single pick box plugin
		/// </summary>
		/// <param name="window">Current window</param>
		/// <param name="selectionMethod">Selection method that the pickbox should use</param>
		/// <param name="matchMethod">Match method that the pickbox should use</param>
		protected BasePickboxTool(IInteractionWindow window, PickboxSelectionMode selectionMethod, PickBox.MatchMethod matchMethod)
			: base(window)
		{
			// The filter is copied from the tool that is active in the window at construction
			// time, before this plugin is registered.
			IToolPlugin plugin = new BasePickboxPlugin(this, GetFilterFromActiveTool(window),
					delegate
					{
						return true;
					}, selectionMethod, matchMethod);
			RegisterPlugin(plugin);
		}

		protected BasePickboxTool(IInteractionWindow window)
			: base(window)
		{
		}

		protected void RegisterPlugin()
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
				// Returning early on an unchanged value keeps the personality from being toggled
				// twice.
				if (IsEnabled == value)
					return;

				base.IsEnabled = value;

				IInteractionWindow window = this.Window;
				// The personality is toggled only while this flag is off.
				if (!LegacyHelper.SheetMetalTabRework)
					SmtToolHelper.EnablePersonality(window, this, ref smtPersonality, value);
			}
		}

		public override bool CancelInteraction()
		{
			base.CancelInteraction();
			// The base cleanup runs before the cancel event is raised. The nested plugin calls
			// this method to finish the tool after each pick.
			OnCancel(EventArgs.Empty);
			return true;
		}

		public override bool MultiTouchHoldToActivate
		{
			get
			{
				return false;
			}
		}

		#region IHasSmtToolPersonality Members

		SmtToolPersonality IHasSmtToolPersonality.Personality
		{
			get { return smtPersonality; }
		}

		void IHasSmtToolPersonality.PersonalityChanged(SmtToolPersonalityType newPersonality)
		{
			if (smtPersonality != null)
			{
				smtPersonality.Update(newPersonality);
			}
		}
		#endregion

		protected PickBoxFilter GetFilterFromActiveTool(IInteractionWindow window)
		{
			// Both default filters are combined. Each guard below falls back to this value: the
			// application check is off, the window is null, there is no active tool, or the active
			// tool has no pickbox plugin.
			PickBoxFilter result = PickBox.Default3DFilter | PickBox.Default2DFilter;
			if (!ApplicationHelper.Instance.IsDisco)
				return result;

			if (window == null)
				return result;

			// This cast throws if the window does not also implement IHostWindow.
			IInteractionTool activeTool = ((IHostWindow)window).ActiveTool;
			if (activeTool == null)
				return result;

			PickboxPlugin pickboxPlugin = activeTool.GetPlugin<PickboxPlugin>();
			if (pickboxPlugin == null)
				return result;

			return pickboxPlugin.Filter;
		}

		public class BasePickboxPlugin : PickboxPlugin
		{
			public BasePickboxPlugin(BasePickboxTool tool, PickBoxFilter filter, ShowPickboxDelegate showDelegate, PickboxSelectionMode selectionMethod, PickBox.MatchMethod matchMethod)
				: base(tool, filter, showDelegate, true)
			{
				this.selectionMethod = selectionMethod;
				this.matchMethod = matchMethod;
			}

			/// <summary>
			/// The cursor point is ignored, so the answer never depends on where the cursor is.
			/// </summary>
			protected override bool TryGetSelectionMethod(Geometry.Point3D cursorPoint, out PickboxSelectionMode newSelectionMethod, out PickBox.MatchMethod newMatchMethod)
			{
				newSelectionMethod = selectionMethod;
				newMatchMethod = matchMethod;

				return true;
			}

			protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
			{
				base.Select(pickBox, originalSelection, pickboxSelection);
				// The base records the selection first, and only then is the interaction ended, so
				// a single pick completes the tool.
				Tool.CancelInteraction();
			}

			protected override bool HandleClick(ICursorRay cursorRay)
			{
				// A plain click ends the interaction without selecting anything and reports the
				// click as handled.
				Tool.CancelInteraction();
				return true;
			}

			readonly PickboxSelectionMode selectionMethod;
			readonly PickBox.MatchMethod matchMethod;
		}
	}
}
