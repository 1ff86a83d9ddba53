/*
 * Folds bends of an unfolded sheet metal part back toward their folded state by running
 * CreateSheetMetalPartialBendUnfoldedPartCommand with a fold proportion from the options panel.
 * The command runs on a clicked face, on pick box faces, on the faces already selected when the
 * tool is enabled, and again on the selected faces each time the proportion changes. IsValid
 * restricts targets to faces that the part's unfold info reports as folded bends, and the
 * proportion persists between activations through a static field.
 */
namespace OblaLio.UserInterface
{
	using System.Collections.Generic;
	using OblaLio.Collections;
	using OblaLio.Commands.SheetMetal;
	using OblaLio.Core;
	using OblaLio.Drawing;
	using OblaLio.SheetMetal;
    using OblaLio.Geometry;

	/// <summary>
	/// The step handler for folding sheet metal bends from the flat state.
	/// </summary>
	class SmtFoldFromFlatHandler : AbstractSmtBaseHandler
	{
		private OptionsGroup optionsGroup;
		/// <summary>
		/// Static, so it is shared by every instance; it starts at 1 and keeps the last proportion
		/// entered.
		/// </summary>
		private static double persistentFoldProportion = 1;

		/// <summary>
		/// The proportion input is limited to the range 0 to 1.5. On disable the value is saved
		/// before the handler is removed and the group disposed, because the group must still exist
		/// to be read.
		/// </summary>
		public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
		{
			if (enable)
			{
				this.optionsGroup = new OptionsGroup(optionsPanel, this);
				this.optionsGroup.ProportionInput.SetValue(persistentFoldProportion);
				this.optionsGroup.ProportionInput.MinimumValue = 0;
				this.optionsGroup.ProportionInput.MaximumValue = 1.5;
			}
			else
			{
				persistentFoldProportion = this.optionsGroup.ProportionInput.Value;
			}

			if (enable)
			{
				this.optionsGroup.ValueChanged += this.optionsGroup_ValueChanged;
			}
			else
			{
				this.optionsGroup.ValueChanged -= this.optionsGroup_ValueChanged;
			}

			if (!enable)
			{
				this.optionsGroup.Dispose();
			}
		}

		/// <summary>
		/// Only a change to the proportion input re-runs the fold, with the new value on the
		/// currently selected faces; these faces are passed as they are, without the IsValid filter
		/// used on enable.
		/// </summary>
		private void optionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
		{
			if (e.Source == this.optionsGroup.ProportionInput)
			{
				List<INominalFace> nomFaces = new List<INominalFace>(this.Window.RootContext.Selection.Filter<INominalFace>());
				if (!nomFaces.IsEmpty())
				{
					var value = this.optionsGroup.ProportionInput.Value;
					CreateSheetMetalPartialBendUnfoldedPartCommand command = new CreateSheetMetalPartialBendUnfoldedPartCommand(this.Window, nomFaces, value);
					Session.Current.ExecuteCommand(command);
				}
			}
		}

		public SmtFoldFromFlatHandler(SmtFoldFromFlatTool tool)
			: base(tool.Window)
		{
		}

		/// <summary>
		/// Fold the faces picked by a pick box selection.
		/// </summary>
		/// <param name="evals"></param>
		public void HandlePickBoxSelection(ICollection<IEvaluation> evals)
		{
			// An empty pick box result runs no command.
			List<INominalFace> nomFaces = new List<INominalFace>(evals.Filter<INominalFace>());
			if (!nomFaces.IsEmpty())
			{
				var value = this.optionsGroup.ProportionInput.Value;
				CreateSheetMetalPartialBendUnfoldedPartCommand command = new CreateSheetMetalPartialBendUnfoldedPartCommand(this.Window, nomFaces, value);
				Session.Current.ExecuteCommand(command);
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
				// Skipping an unchanged value prevents the fold from running twice when the tool
				// is enabled again.
				if (value == this.IsEnabled)
				{
					return;
				}
				base.IsEnabled = value;

				if (value)
				{
					// Since we support pick box selection, the preChanged will not fire, so handle it here until we move to the new tool model.
					Set<INominalFace> nomFaces = new Set<INominalFace>();
					// Only selected faces that pass IsValid are folded; if none pass, no command
					// runs.
					foreach (INominalFace nomFace in this.Window.RootContext.Selection.Filter<INominalFace>())
					{
						if (this.IsValid(nomFace))
						{
							nomFaces.Add(nomFace);
						}
					}
					if (!nomFaces.IsEmpty())
					{
						var value2 = this.optionsGroup.ProportionInput.Value;
						CreateSheetMetalPartialBendUnfoldedPartCommand command = new CreateSheetMetalPartialBendUnfoldedPartCommand(this.Window, nomFaces, value2);
						Session.Current.ExecuteCommand(command);
					}
				}
			}
		}


		public override string Hint
		{
			get
			{
				return string.Empty;
			}
		}

		public override void StartClick(ILine cursorRay)
		{
			// A click with no face under the cursor does nothing; otherwise only that one face is
			// folded.
			INominalFace nominalFace = this.CurrentContext.Preselection as INominalFace;
			if (nominalFace == null)
			{
				return;
			}

			var value = this.optionsGroup.ProportionInput.Value;
			CreateSheetMetalPartialBendUnfoldedPartCommand command = new CreateSheetMetalPartialBendUnfoldedPartCommand(this.Window, CollectionHelper.Create(nominalFace), value);
			Session.Current.ExecuteCommand(command);

		}
		/// <summary>
		/// Check whether the target is a face of a folded bend in an unfolded part.
		/// </summary>
		/// <param name="target">The evaluation the caller is checking about.</param>
		/// <returns>Whether the target is a valid face to fold.</returns>
		public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
		{
			INominalFace nominalFace = target as INominalFace;
			return nominalFace != null && this.IsValid(nominalFace);
		}

		private bool IsValid(INominalFace nomFace)
		{
			if (nomFace != null)
			{
				// The face is valid only when its parent part has unfold info and that info
				// reports a folded bend for this face; a null face returns false.
				IPart parentPart = nomFace.GetParent<IPart>();
				ISheetMetalUnfoldInfo sheetMetalUnfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(parentPart);
				ISheetMetalBase sheetOpeningProperty;
				if ((sheetMetalUnfoldInfo != null) && sheetMetalUnfoldInfo.TryGetFoldedBend((INominalFace)nomFace, out sheetOpeningProperty))
				{
					return true;
				}
			}

			return false;
		}

        private sealed class OptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption proportionInput;

            public OptionsGroup(IDynamicToolOptionsPanel panel, SmtFoldFromFlatHandler handler)
                : base(panel)
            {
                // Built as a non-negative number input at position 0, while the 1.5 upper bound is
                // set in InitializeToolOptions.
                this.proportionInput = this.CreateTextInput(this.SubItems, OptionValueType.NonNegativeDouble, () => global::OblaLio.Properties.Resources.SmtBendFromFlatProportionLabel, handler, 0);
            }


            protected override string HeaderText
            {
                get
                {
                    return global::OblaLio.Properties.Resources.GeneralOptionsGroup;
                }
            }

            public INumericInputOption ProportionInput
            {
                get
                {
                    return this.proportionInput;
                }
            }
        }
    }
}
