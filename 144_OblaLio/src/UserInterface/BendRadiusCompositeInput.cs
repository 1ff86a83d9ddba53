/*
 * Pairs a free-text length input with a numeric combo that lists bend-table radii, and shows only
 * one of the two at a time. Update reads the part's sheet-metal behavior and asks its bend table
 * for radii at the part's thickness and the vee-die width; if it finds any, the combo replaces the
 * text input. Picking a combo item copies that value into the text input through the panel's
 * ValueChanged event, so the text input always holds the nominal radius. GetEffectiveValue turns
 * the combo's nominal radius into an effective one through the bend table for a given angle, and
 * otherwise falls back to the typed value.
 */
using System;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A composite input for the Bend Tool's bend radius value.
	/// </summary>
	partial class BendRadiusCompositeInput : Disposable
	{
		/// <summary>
		/// Factory for inputs owned by a tool; the tool is passed on as its IHasIsActive.
		/// </summary>
		public static BendRadiusCompositeInput Create(DynamicToolOptionsPanelGroupBuilder optionPanelGroup, System.Collections.Generic.ICollection<IOption> parentSubItemsCollection, WindowTool tool, int index)
		{
			return new BendRadiusCompositeInput(optionPanelGroup, parentSubItemsCollection, tool, index);
		}

		public static BendRadiusCompositeInput Create(DynamicToolOptionsPanelGroupBuilder optionPanelGroup, System.Collections.Generic.ICollection<IOption> parentSubItemsCollection, AbstractInteractionHandler handler, int index)
		{
			return new BendRadiusCompositeInput(optionPanelGroup, parentSubItemsCollection, handler, index);
		}

		/// <summary>
		/// The cast picks the shared constructor overload, so tool- and handler-owned inputs are
		/// built the same way.
		/// </summary>
		BendRadiusCompositeInput(DynamicToolOptionsPanelGroupBuilder optionPanelGroup, System.Collections.Generic.ICollection<IOption> parentSubItemsCollection, WindowTool tool, int index)
			: this(optionPanelGroup, parentSubItemsCollection, (IHasIsActive)tool, index)
		{
		}

		BendRadiusCompositeInput(DynamicToolOptionsPanelGroupBuilder optionPanelGroup, System.Collections.Generic.ICollection<IOption> parentSubItemsCollection, AbstractInteractionHandler handler, int index)
			: this(optionPanelGroup, parentSubItemsCollection, (IHasIsActive)handler, index)
		{
		}

		/// <summary>
		/// The text input takes slot index and the combo takes index + 1, so the caller must
		/// reserve two consecutive slots. The combo starts empty and hidden until Update finds
		/// radii.
		/// </summary>
		BendRadiusCompositeInput(DynamicToolOptionsPanelGroupBuilder optionPanelGroup, System.Collections.Generic.ICollection<IOption> parentSubItemsCollection, IHasIsActive hasIsActive, int index)
		{
			optionsPanelGroup = optionPanelGroup;
			bendRadiusInput = optionPanelGroup.CreateTextInput(parentSubItemsCollection, OptionValueType.Length, () => Resources.SmtBendRadiusLabel, hasIsActive, index);
			bendRadiusComboInput = optionPanelGroup.CreateNumericComboInput(parentSubItemsCollection, NumericComboValueType.Length, () => Resources.SmtBendRadiusLabel, new System.Collections.Generic.List<double?>(), hasIsActive, index + 1);
			bendRadiusComboInput.Visible = false;
			visible = true;
			enabled = true;
			// Paired with the unsubscribe in Dispose; without it the panel would keep raising
			// events into a disposed object.
			optionsPanelGroup.ValueChanged += optionsPanelGroup_ValueChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				optionsPanelGroup.ValueChanged -= optionsPanelGroup_ValueChanged;

			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only combo changes are forwarded, so the text input mirrors the last combo pick. A
		/// cleared combo (null) writes 0 through GetValueOrDefault.
		/// </summary>
		private void optionsPanelGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
		{
			if (e.Source == bendRadiusComboInput)
				bendRadiusInput.SetValue(bendRadiusComboInput.Value.GetValueOrDefault());
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				// Assigning the current value returns early and skips the panel refresh.
				if (value == visible)
					return;

				visible = value;
				bendRadiusInput.Visible = value;
				bendRadiusComboInput.Visible = false;
				optionsPanelGroup.Refresh();
			}
		}

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if (value == enabled)
					return;

				enabled = value;
				// Both inputs take the enabled state, whichever one is currently shown.
				bendRadiusInput.Enabled = value;
				bendRadiusComboInput.Enabled = value;
				optionsPanelGroup.Refresh();
			}
		}

		public InputMode Mode
		{
			get { return mode; }
			set
			{
				if (value == mode)
					return;

				mode = value;

				// Switching to TextOnly shows the text input and hides the combo at once.
				// Switching to TextAndCombo changes nothing on screen until the next Update.
				switch (mode)
				{
					case InputMode.TextOnly:
						SetVisibility(false);
						break;
				}
			}
		}

		public void Update(OblaLio.IPart curPart, double? veeDieWidth)
		{
			// In TextOnly mode the stored part is cleared, and the visibility set by the Mode
			// setter is left alone.
			if (Mode == InputMode.TextOnly)
			{
				part = null;
				return;
			}

			// The part is stored before the checks so that GetEffectiveValue can later look up the
			// same part's bend table.
			part = curPart;
			if (curPart == null)
			{
				SetVisibility(false);
				return;
			}

			var behavior = SheetMetalBehavior.GetBehavior(curPart);
			if (behavior == null)
			{
				SetVisibility(false);
				return;
			}

			// Example: if the table yields radii {1.0, 2.0} for this thickness and die width, the
			// combo shows those two items. An empty collection, including the case of no table,
			// keeps the text input shown.
			var radii = GetToolBendRadiusValues(behavior, veeDieWidth);
			if (radii.Any())
			{
				SetVisibility(true);
				// The current text value is passed along with the items so the combo can match it
				// against the new list.
				bendRadiusComboInput.SetItems(CollectionHelper.ConvertAll<double, double?>(radii, value => value), bendRadiusInput.Value);
			}
			else
				SetVisibility(false);
		}

		public void SetInitialValue(double value)
		{
			bendRadiusInput.SetValue(value);
		}

		public Double GetNominalValue()
		{
			return bendRadiusInput.Value;
		}

		/// <summary>
		/// Fallbacks run in this order: TextOnly mode, a visible text input, no bend table, no
		/// combo selection, a failed table lookup. Each of them returns the typed value.
		/// </summary>
		public Double GetEffectiveValue(Double bendAngle, Double? veeDieWidth)
		{
			if (mode == InputMode.TextOnly)
				return bendRadiusInput.Value;

			if (bendRadiusInput.Visible)
				return bendRadiusInput.Value;

			ISheetMetalBehavior behavior;
			BendTable bendTable = GetBendTable(part, out behavior);
			if (bendTable == null)
				return bendRadiusInput.Value;

			double? nullBendRadius = bendRadiusComboInput.Value;
			if (!nullBendRadius.HasValue)
				return bendRadiusInput.Value;

			double bendRadius;
			// The nearest lookup uses the thickness, the die width, the nominal radius picked in
			// the combo and the bend angle.
			if (bendTable.TryGetNearestEffectiveBendRadius(behavior.Thickness, veeDieWidth, nullBendRadius.Value, bendAngle, out bendRadius))
				return bendRadius;

			return bendRadiusInput.Value;
		}

		public bool IsTextInput(object inputBase)
		{
			return inputBase == bendRadiusInput;
		}

		public bool IsComboInput(object inputBase)
		{
			return inputBase == bendRadiusComboInput;
		}

		/// <summary>
		/// Returns null, with behavior also null, when there is no part. It also returns null when
		/// the part has no behavior, the behavior names no table, or the database has no such
		/// table.
		/// </summary>
		static BendTable GetBendTable(OblaLio.IPart part, out ISheetMetalBehavior behavior)
		{
			if (part == null)
			{
				behavior = null;
				return null;
			}

			behavior = SheetMetalBehavior.GetBehavior(part);
			if (behavior == null)
				return null;

			if (behavior.BendTable == null)
				return null;

			return BendTableDB.GetBendTable(behavior.BendTable);
		}

		static System.Collections.Generic.ICollection<double> GetToolBendRadiusValues(OblaLio.SheetMetal.ISheetMetalBehavior behavior, double? veeDieWidth)
		{
			if (behavior == null || behavior.BendTable == null)
				return EmptyList<double>.Default;

			var bendTable = BendTableDB.GetBendTable(behavior.BendTable);
			if (bendTable == null)
				return EmptyList<double>.Default;

			return bendTable.GetBendRadii(behavior.Thickness, veeDieWidth);
		}

		/// <summary>
		/// While the composite input is visible, the text and combo inputs are shown as opposites,
		/// with the panel refreshed to lay them out again.
		/// </summary>
		private void SetVisibility(bool radiusTableExists)
		{
			// Example: while the composite is visible and a table exists, the combo is shown and
			// the text input is hidden. While it is hidden, both inputs are hidden.
			bendRadiusInput.Visible = visible && !radiusTableExists;
			bendRadiusComboInput.Visible = visible && radiusTableExists;
			optionsPanelGroup.Refresh();
		}

		public enum InputMode
		{
			TextOnly,
			TextAndCombo,
			// The sheet-metal bend-up handler's spellings: a bend takes the nominal radius, offered
			// from the bend table (text and combo); a joggle takes the effective radius as typed.
			Nominal = TextAndCombo,
			Effective = TextOnly,
		}

		readonly IComboOption<Double?> bendRadiusComboInput;
		readonly INumericInputOption bendRadiusInput;
		readonly DynamicToolOptionsPanelGroupBuilder optionsPanelGroup;

		/// <summary>
		/// The default is TextOnly, the enum's zero value, so Update does nothing until Mode is set
		/// to TextAndCombo.
		/// </summary>
		InputMode mode;
		OblaLio.IPart part;
		bool visible;
		bool enabled;
	}
}
