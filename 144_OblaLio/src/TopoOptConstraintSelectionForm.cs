/*
 * Modal dialog for choosing topology-optimization constraint types. ShowForm collects the geometry
 * and solution constraint types the settings already hold and builds the form with them. It then
 * fills the checked list with every enum value the session manager reports as compatible, checking
 * those found in the settings, and shows the dialog. On OK it returns the checked types through
 * out parameters. While the dialog is open, the ItemCheck handler keeps Fixtures/Supports and
 * Forces/PressureLoads from both being checked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UserInterface;

namespace OblaLio
{
	public partial class TopoOptConstraintSelectionForm : ParameterSweepBaseForm
	{
		/// <summary>
		/// Returns false on any close other than OK, and the lists stay null. After OK, both lists
		/// are filled, but the result is true only if either kind differs from the settings, so an
		/// unchanged OK still returns false.
		/// </summary>
		public static bool ShowForm(ITopologyOptimizationData topoOptSettings, out IList<GeometryConstraintType> geometryConstraintTypes, out IList<SolutionConstraintType> solutionConstraintTypes)
		{
			geometryConstraintTypes = null;
			solutionConstraintTypes = null;

			var geometryConstraintTypesFromSettings = GetGeometryConstraintsFromSettings(topoOptSettings);
			var solutionConstraintTypesFromSettings = GetSolutionConstraintsFromSettings(topoOptSettings);
			var form = new TopoOptConstraintSelectionForm(topoOptSettings, geometryConstraintTypesFromSettings, solutionConstraintTypesFromSettings);

			var cursorPosition = Cursor.Position;
			// The form's left edge sits 2 px right of the cursor and its bottom edge sits at
			// cursor height. For example, a cursor at (500, 400) with a form height of 300 gives
			// (502, 100).
			form.Location = new Point(cursorPosition.X + 2, cursorPosition.Y - form.Height);

			// This must run after the constructor has stored the settings and their type sets,
			// because it reads both to filter and pre-check items.
			form.PopulateItems();

			form.ShowDialog(MainForm.Instance);

			if (form.DialogResult != DialogResult.OK)
			{
				form.Dispose();
				return false;
			}

			// ToList runs the lazy iterators now, while the list box still exists; they read
			// CheckedItems and must finish before Dispose.
			geometryConstraintTypes = form.GetSelectedGeometryConstraints().ToList();
			solutionConstraintTypes = form.GetSelectedSolutionConstraints().ToList();
			form.Dispose();

			return CollectionHelper.Equals<GeometryConstraintType>(geometryConstraintTypesFromSettings, geometryConstraintTypes) == false ||
			       CollectionHelper.Equals<SolutionConstraintType>(solutionConstraintTypesFromSettings, solutionConstraintTypes) == false;
		}

		/// <summary>
		/// Keeps the settings and the constraint types they hold (PopulateItems checks those); the list's check and
		/// click handlers are taken off again in Dispose.
		/// </summary>
		private TopoOptConstraintSelectionForm(ITopologyOptimizationData topoOptSettings,
			ICollection<GeometryConstraintType> geometryConstraintTypes, ICollection<SolutionConstraintType> solutionConstraintTypes)
		{
			InitializeComponent();
			this.topoOptSettings = topoOptSettings;
			this.settingsGeometryConstraintTypes = geometryConstraintTypes;
			this.settingstSolutionConstraintTypes = solutionConstraintTypes;
			constraintCheckBoxList.ItemCheck += ConstraintCheckBoxList_ItemCheck;
			constraintCheckBoxList.Click += constraintCheckBoxList_Click;
		}

		/// <summary>
		/// The HashSet keeps each type once, so two constraints of the same type give a single
		/// entry.
		/// </summary>
		private static ICollection<GeometryConstraintType> GetGeometryConstraintsFromSettings(ITopologyOptimizationData topoOptSettings)
		{
			var geometryConstraints = new HashSet<GeometryConstraintType>();
			foreach (var geometryConstraint in topoOptSettings.GeometryConstraints)
			{
				geometryConstraints.AddUnique(GeometryConstraintData.GetTypeFromConstraintData(geometryConstraint));
			}
			return geometryConstraints;
		}

		/// <summary>
		/// Merges the constraints of every solution setting into one set of types.
		/// </summary>
		private static ICollection<SolutionConstraintType> GetSolutionConstraintsFromSettings(
			ITopologyOptimizationData topoOptSettings)
		{
			var solutionConstraints = new HashSet<SolutionConstraintType>();
			foreach (var kvp in topoOptSettings.SolutionSettings)
			{
				foreach (var constraintData in kvp.Value.Constraints)
				{
					solutionConstraints.AddUnique(SolutionConstraintData.GetTypeFromConstraintData(constraintData));
				}
			}
			return solutionConstraints;
		}

		/// <summary>
		/// Yields lazily in list order; `as` skips the solution items that share the same list.
		/// </summary>
		private IEnumerable<GeometryConstraintType> GetSelectedGeometryConstraints()
		{
			foreach (var item in constraintCheckBoxList.CheckedItems)
			{
				var geometryConstraintItem = item as GeometryConstraintCheckBoxItem;
				if (geometryConstraintItem == null)
				{
					continue;
				}
				yield return geometryConstraintItem.Type;
			}
		}

		private IEnumerable<SolutionConstraintType> GetSelectedSolutionConstraints()
		{
			foreach (var item in constraintCheckBoxList.CheckedItems)
			{
				var solutionConstraintItem = item as SolutionConstraintCheckBoxItem;
				if (solutionConstraintItem == null)
				{
					continue;
				}
				yield return solutionConstraintItem.Type;
			}
		}

		#region Inner-type
		private class ConstraintCheckBoxItem
		{
			/// <summary>
			/// Creates one new item for each value of both enums, geometry first; PopulateItems
			/// filters these later.
			/// </summary>
			public static ICollection<ConstraintCheckBoxItem> GetAllItems()
			{
				var items = new Set<ConstraintCheckBoxItem>();

				foreach (GeometryConstraintType constraintType in Enum.GetValues(typeof (GeometryConstraintType)))
				{
					items.Add(new GeometryConstraintCheckBoxItem(constraintType));
				}

				foreach (SolutionConstraintType constraintType in Enum.GetValues(typeof (SolutionConstraintType)))
				{
					items.Add(new SolutionConstraintCheckBoxItem(constraintType));
				}

				return items;
			}
		}

		private class GeometryConstraintCheckBoxItem : ConstraintCheckBoxItem
		{
			public GeometryConstraintType Type { get; private set; }

			public GeometryConstraintCheckBoxItem(GeometryConstraintType geometryConstraintType)
			{
				Type = geometryConstraintType;
			}

			/// <summary>
			/// The checked list shows items through ToString, so this converter text is the label
			/// the user sees.
			/// </summary>
			public override string ToString()
			{
				return TopologyOptimizationGeometryConstraintTypeConverter.Instance.ConvertToString(Type);
			}
		}

		private class SolutionConstraintCheckBoxItem : ConstraintCheckBoxItem
		{
			public SolutionConstraintType Type { get; private set; }

			public SolutionConstraintCheckBoxItem(SolutionConstraintType solutionConstraintType)
			{
				Type = solutionConstraintType;
			}

			public override string ToString()
			{
				return TopologyOptimizationSolutionConstraintTypeConverter.Instance.ConvertToString(Type);
			}
		}
		#endregion

		#region WinForms Event Handling
		// Toggle the checked state when the user clicks on an item.
		private void constraintCheckBoxList_Click(object sender, EventArgs e)
		{
			var checkedListBox = sender as CheckedListBox;
			if (checkedListBox == null)
			{
				return;
			}

			for (var i = 0; i < checkedListBox.Items.Count; i++)
			{
				var itemRectangle = checkedListBox.GetItemRectangle(i);
				// Toggle the checked state if the user clicks the item.
				if (itemRectangle.Contains(checkedListBox.PointToClient(Cursor.Position)))
				{
					CheckState currentState = checkedListBox.GetItemCheckState(i);
					// An Indeterminate item counts as not checked and becomes Checked.
					CheckState newState = currentState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
					checkedListBox.SetItemCheckState(i, newState);
				}
			}
		}

		/// <summary>
		/// ItemCheck fires before the change is applied, so the check reads e.NewValue rather than
		/// the item's current state. Only geometry items take part.
		/// </summary>
		private void ConstraintCheckBoxList_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			var item = constraintCheckBoxList.Items[e.Index] as GeometryConstraintCheckBoxItem;
			if (item == null)
			{
				return;
			}

			if (e.NewValue != CheckState.Checked)
			{
				return;
			}

			// Uncheck incompatible constraint pairs.
			if (item.Type == GeometryConstraintType.Fixtures)
			{
				// UncheckItem raises ItemCheck again with NewValue Unchecked, and the early return
				// above stops that from cascading.
				UncheckItem(GeometryConstraintType.Supports);
			}
			else if (item.Type == GeometryConstraintType.Supports)
			{
				UncheckItem(GeometryConstraintType.Fixtures);
			}

			// This is a separate if, not an else-if, because the two exclusive pairs are
			// independent of each other.
			if (item.Type == GeometryConstraintType.Forces)
			{
				UncheckItem(GeometryConstraintType.PressureLoads);
			}
			else if (item.Type == GeometryConstraintType.PressureLoads)
			{
				UncheckItem(GeometryConstraintType.Forces);
			}
		}
		#endregion

		/// <summary>
		/// Unchecks every geometry item of the given type. It does nothing if that type was left
		/// out as incompatible.
		/// </summary>
		private void UncheckItem(GeometryConstraintType constraintType)
		{
			for (var i = 0; i < constraintCheckBoxList.Items.Count; i++)
			{
				var geomConstraintItem = constraintCheckBoxList.Items[i] as GeometryConstraintCheckBoxItem;
				if (geomConstraintItem != null && geomConstraintItem.Type == constraintType)
				{
					constraintCheckBoxList.SetItemChecked(i, false);
				}
			}
		}

		/// <summary>
		/// Checking an item here raises ItemCheck too. So if the settings hold both Fixtures and
		/// Supports, whichever is added later stays checked and the earlier one is cleared.
		/// </summary>
		private void PopulateItems()
		{
			foreach (var item in ConstraintCheckBoxItem.GetAllItems())
			{
				// Only show compatible constraints
				var geomItem = item as GeometryConstraintCheckBoxItem;
				if (geomItem != null && TopologyOptimizationSessionManager.Instance.IsCompatibleConstraint(topoOptSettings, geomItem.Type) == false)
				{
					continue;
				}

				var solItem = item as SolutionConstraintCheckBoxItem;
				if (solItem != null && TopologyOptimizationSessionManager.Instance.IsCompatibleConstraint(topoOptSettings, solItem.Type) == false)
				{
					continue;
				}

				// Add returns the new item's index, and that index is used to check it.
				var i = constraintCheckBoxList.Items.Add(item);
				if (SetChecked(item))
				{
					constraintCheckBoxList.SetItemChecked(i, true);
				}
			}
		}

		/// <summary>
		/// Looks the item's type up in the matching settings set; an item of neither kind gives
		/// false.
		/// </summary>
		private bool SetChecked(ConstraintCheckBoxItem item)
		{
			var geomConstraintItem = item as GeometryConstraintCheckBoxItem;
			if (geomConstraintItem != null)
			{
				return settingsGeometryConstraintTypes.Contains(geomConstraintItem.Type);
			}
			var solConstraintItem = item as SolutionConstraintCheckBoxItem;
			return solConstraintItem != null && settingstSolutionConstraintTypes.Contains(solConstraintItem.Type);
		}

		#region FormEventHandling
		private void okButton_Click(object sender, EventArgs e)
		{
			// DialogResult is set before Close so that ShowForm sees OK. Cancel gets its result
			// from the designer's DialogResult.Cancel on the cancel button.
			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion
	}
}
