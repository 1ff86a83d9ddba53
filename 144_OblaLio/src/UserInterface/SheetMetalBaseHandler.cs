/*
 * Click handlers that apply the window's current sheet-metal settings to the preselected object.
 * The generic base routes each click: with no preselection it clears the selection, an object of
 * the handled type goes to Assign, and anything else goes to AssignEval, where the hem and notch
 * handlers create a new feature. Each assignment runs one command through the current session,
 * using values read from the window's sheet metal manager. That read casts the window to
 * IHasSheetMetalManager. The hem handler also registers its two toggle commands and restores or
 * saves its creation option as it is enabled or disabled.
 */
namespace OblaLio.UserInterface
{
	using OblaLio.Collections;
	using OblaLio.Commands.SheetMetal;
	using OblaLio.Geometry;
	using OblaLio.SheetMetal;
	using OblaLio.UICommands;
	using System;
	using OblaLio.Commands;

	internal abstract class SmtBaseAssignmentHandler<TEval> : AbstractSmtBaseHandler
		where TEval : class, ISheetMetalBase
	{
		#region Abstract members
		/// <summary>
		/// Assigns the current properties to the sheet metal object.
		/// </summary>
		/// <param name="obj">Sheet metal object to be updated.</param>
		protected abstract void Assign(TEval obj);
		#endregion

		protected SmtBaseAssignmentHandler(IInteractionWindow window)
			: base(window)
		{
		}

		/// <summary>
		/// By default, a preselection that is not TEval is ignored.
		/// </summary>
		protected virtual void AssignEval(IEvaluation obj)
		{
		}

		public override void StartClick(ILine cursorRay)
		{
			// Only the preselection is used; the cursor ray plays no part.
			IEvaluation eval = CurrentContext.Preselection;
			if (eval == null)
			{
				CurrentContext.ClearSelection();
				return;
			}
			TEval obj = eval as TEval;
			if (obj != null)
			{
				this.Assign(obj);
				return;
			}
			this.AssignEval(eval);
		}

		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
			// A null target fails the type test, so it is rejected. Subclasses widen this to also
			// accept targets on which they can create a feature.
			return target is TEval;
		}
	}

	internal abstract class SmtBaseAssignmentTool : AbstractSmtBaseTool
	{
		protected SmtBaseAssignmentTool(IInteractionWindow window)
			: base(window)
		{
		}
	}

	/// <summary>
	/// Miter specific properties assingment to sheet metal dedicated objects.
	/// </summary>
	internal class SmtMiterHandler : SmtBaseAssignmentHandler<ISheetMetalMiter>
	{
		public SmtMiterHandler(IInteractionWindow window)
			: base(window)
		{
		}

		protected override void Assign(ISheetMetalMiter obj)
		{
			// The single miter is wrapped in a collection and given the manager's current miter
			// type.
			Session.Current.ExecuteCommand(
				new ModifySheetMetalMiterCommand(Window,
				CollectionHelper.Collection(obj),
				((IHasSheetMetalManager)Window).SheetMetalManager.CurrentMiterType, null));
		}
	}

	/// <summary>
	/// Hem specific properties assingment to sheet metal dedicated objects.
	/// </summary>
	internal class SmtHemHandler : SmtBaseAssignmentHandler<ISheetMetalHem>
	{
		#region Overrides

		/// <summary>
		/// The enable path builds a new group, and the disable path disposes the group built then.
		/// </summary>
		public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
				optionsGroup = new SmtHemOptionsGroup(optionsPanel);
			else
				optionsGroup.Dispose();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="window">Interaction window</param>
		public SmtHemHandler(IInteractionWindow window)
			: base(window)
		{
		}
		#endregion

		#region Overrides

		public override bool IsEnabled
		{
			get
			{
				return base.IsEnabled;
			}

			set
			{
				// The order is: base state first, then the command handlers are added or removed,
				// then the hem option is restored on enable or saved on disable.
				base.IsEnabled = value;
				this.SetCommandHandlers(value);
				this.ProcessSheetMetalToolOptionsSettings(value);
			}
		}

		/// <summary>
		/// This function gets called for restoring the last tool options settings for Sheetmetal
		/// tools. It also saves the last used tool settings in the user settings, so that it can be restored
		/// when used next time.
		/// </summary>
		/// <param name="restore">True for restoring settings and false for saving it</param>
		private void ProcessSheetMetalToolOptionsSettings(bool restore)
		{
			// Nothing is saved or restored unless this license flag is set.
			if (!License.Instance.IsTRUMPF)
				return;

			var toolOptionsSetting = UserSettings.Default.SheetMetalSettings.ToolOptionsSetting;

			if (restore)
			{
				// A missing settings object, or a stored None, leaves the manager's current option
				// as it is.
				if (toolOptionsSetting == null || toolOptionsSetting.HemOption == SheetMetalToolOptionsSetting.HemCreationOption.None)
					return;

				HemCreationOption? hemOption =
					SheetMetalToolOptionsSetting.EnumConverter<HemCreationOption, SheetMetalToolOptionsSetting.HemCreationOption>(toolOptionsSetting.HemOption);
				// A null conversion result also leaves the option unchanged.
				if (hemOption == null)
					return;

				((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemCreationOption = (HemCreationOption)hemOption;
			}
			else
			{
				SheetMetalToolOptionsSetting.HemCreationOption? converted = SheetMetalToolOptionsSetting.EnumConverter<
					SheetMetalToolOptionsSetting.HemCreationOption, HemCreationOption>(
					((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemCreationOption);
				// Saving is skipped when the conversion gives null or there is no settings object
				// to write into.
				if (converted != null && toolOptionsSetting != null)
					toolOptionsSetting.HemOption = (SheetMetalToolOptionsSetting.HemCreationOption)converted;
			}
		}
		#endregion

		#region Implementation

		/// <summary>
		/// Register Hem Type Toggle Commands
		/// </summary>
		/// <param name="add">If true add the command handler (if not already registered) otherwise remove the handler (if already registered)</param>
		private void SetCommandHandlers(bool add)
		{
			// Both commands are bound by name. When add is true the handlers are attached, and
			// when it is false they are removed.
			UICommandHelper.SetCommandHandlers("SmtCreateHemInside",
				SmtCreateHemInside_Execute, SmtCreateHemInside_Update, add);
			UICommandHelper.SetCommandHandlers("SmtCreateHemOutside",
				SmtCreateHemOutside_Execute, SmtCreateHemOutside_Update, add);
		}

		private void SmtCreateHemInside_Execute(object sender, UICommandEventArgs e)
		{
			// While the handler is inactive, a command leaves the hem option untouched.
			if (!this.IsActive)
				return;

			((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemCreationOption = HemCreationOption.Inside;
		}

		private void SmtCreateHemInside_Update(object sender, EventArgs e)
		{
			// The command's check mark shows whether Inside is the current option.
			if (!this.IsActive)
				return;

			((UICommand)sender).Checked = ((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemCreationOption ==
				HemCreationOption.Inside;
		}

		private void SmtCreateHemOutside_Execute(object sender, UICommandEventArgs e)
		{
			if (!this.IsActive)
				return;

			((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemCreationOption = HemCreationOption.Outside;
		}

		private void SmtCreateHemOutside_Update(object sender, EventArgs e)
		{
			// The command's check mark shows whether Outside is the current option.
			if (!this.IsActive)
				return;

			((UICommand)sender).Checked = ((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemCreationOption ==
				HemCreationOption.Outside;
		}
		#endregion

		protected override void Assign(ISheetMetalHem obj)
		{
			// A current display type of None removes the hem instead of modifying it.
			if (((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemType == DisplaySheetMetalHemType.None)
			{
				Session.Current.ExecuteCommand(
					new RemoveSheetMetalHemCommand(Window, CollectionHelper.Collection(obj)));
				return;
			}
			SheetMetalHemType hemType;

			// If the display type has no matching hem type, the hem is left unchanged.
			if (!SheetMetalManager.TryGetSheetMetalHemTypeFromDisplay(((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemType,
				out hemType))
				return;
			Session.Current.ExecuteCommand(

				new ModifySheetMetalHemCommand(Window,
				CollectionHelper.Collection(obj),
				hemType, null));
		}

		protected override void AssignEval(IEvaluation obj)
		{
			// A hem is created only on a nominal edge that passes the creation command's own
			// selection check. It uses the current hem type, creation option and relief type.
			INominalEdge nominal = obj as INominalEdge;
			if (nominal == null)
				return;

			if (!CreateSheetMetalHemCommand.IsValidSelection(CollectionHelper.Collection(nominal)))
				return;

			SheetMetalHemType hemType;

			if (!SheetMetalManager.TryGetSheetMetalHemTypeFromDisplay(
				((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemType,
				out hemType))
				return;

			SheetMetalBendReliefType reliefType =
				((IHasSheetMetalManager)Window).SheetMetalManager.CurrentReliefType;
			Session.Current.ExecuteCommand(
				new CreateSheetMetalHemCommand(Window,
				hemType,
				CollectionHelper.Collection(nominal),
				null, null,
				((IHasSheetMetalManager)Window).SheetMetalManager.CurrentHemCreationOption,
				reliefType));
		}

		/// <summary>
		/// A target is valid when it is a nominal edge that could take a new hem, or an existing
		/// hem that the base accepts.
		/// </summary>
		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
			if (target == null)
				return false;

			INominalEdge nominalEdge = target as INominalEdge;
			if (nominalEdge != null)
			{
				if (CreateSheetMetalHemCommand.IsValidSelection(CollectionHelper.Collection(nominalEdge)))
					return true;
			}

			return base.IsValid(target, preselection, initializing);
		}

		#region Private fields

		private SmtHemOptionsGroup optionsGroup;
		#endregion
	}

	internal sealed partial class SmtHemOptionsGroup : DynamicToolOptionsPanelGroupBuilder
	{
		/// <summary>
		/// The hem handler's group: its header only; the handler reads no option from it.
		/// </summary>
		public SmtHemOptionsGroup(IDynamicToolOptionsPanel panel)
			: base(panel)
		{
		}

		protected override string HeaderText
		{
			// The group shows only the general options header.
			get { return Properties.Resources.GeneralOptionsGroup; }
		}
	}

	/// <summary>
	/// Notch specific properties assingment to sheet metal dedicated objects.
	/// </summary>
	internal class SmtNotchHandler : SmtBaseAssignmentHandler<ISheetMetalNotch>
	{
		public SmtNotchHandler(IInteractionWindow window)
			: base(window)
		{
		}

		protected override void Assign(ISheetMetalNotch obj)
		{
			// The single notch is wrapped in a collection and given the manager's current notch
			// type.
			Session.Current.ExecuteCommand(
				new ModifySheetMetalNotchCommand(Window,
				CollectionHelper.Collection(obj),
				((IHasSheetMetalManager)Window).SheetMetalManager.CurrentNotchType, null));
		}

		protected override void AssignEval(IEvaluation obj)
		{
			// Any preselection that passes the creation check gets a new notch of the current
			// type.
			if (!CreateSheetMetalNotchCommand.IsValidSelection(CollectionHelper.Collection(obj)))
				return;

			Session.Current.ExecuteCommand(
				new CreateSheetMetalNotchCommand(Window,
				((IHasSheetMetalManager)Window).SheetMetalManager.CurrentNotchType,
				CollectionHelper.Collection(obj),
				false));
		}

		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
			if (target == null)
				return false;

			// A target is valid when a notch could be created on it, or when it is an existing
			// notch that the base accepts.
			if (CreateSheetMetalNotchCommand.IsValidSelection(CollectionHelper.Collection(target)))
				return true;

			return base.IsValid(target, preselection, initializing);
		}
	}
}
