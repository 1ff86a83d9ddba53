/*
 * Wraps a numeric combo box that offers vee die widths for the current part. Create builds the
 * combo with an empty item list, and Update fills it from the part's bend table at the sheet
 * thickness, or disables the combo when no widths can be found. When the widths list has no null
 * entry, a null entry is added at the front.
 */
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.SheetMetal;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    internal class VeeDieWidthInput
    {
        private IComboOption<double?> combo;

        protected VeeDieWidthInput(IDynamicToolOptionsPanelGroup optionsPanelGroup, ICollection<IOption> parentSubItemsCollection, NumericComboValueType valueType,
            IHasIsActive hasIsActive, int index, int indent, OptionTextDelegate labelTextDelegate, IList<double?> values)
        {
            combo = optionsPanelGroup.CreateNumericComboInput(parentSubItemsCollection, valueType, labelTextDelegate, values, hasIsActive, index, indent);
        }

        public bool Enabled
        {
            set
            {
                // Skips the assignment when the state is unchanged, so repeated Update calls do
                // not reset the combo's Enabled property.
                if (value == combo.Enabled)
                {
                    return;
                }

                combo.Enabled = value;
            }
        }

        /// <summary>
        /// The combo starts with no items; it gets its values only when Update is called.
        /// </summary>
        public static VeeDieWidthInput Create(DynamicToolOptionsPanelGroupBuilder optionPanelGroup, ICollection<IOption> parentSubItemsCollection, IHasIsActive hasIsActive, int index, int indent = 0)
        {
            return new VeeDieWidthInput(optionPanelGroup, parentSubItemsCollection, NumericComboValueType.Length,
                hasIsActive, index, indent, () => { return Properties.Resources.SmtVeeDieWidthLabel; }, EmptyList<double?>.Default);
        }

        public IComboOption<double?> ComboBox
        {
            get { return combo; }
        }

        public double? Value
        {
            get { return combo.Value; }
            set { combo.Value = value; }
        }

        public bool Visible
        {
            get { return combo.Visible; }
            set { combo.Visible = value; }
        }

        /// <summary>
        /// Disables the combo and leaves its items untouched if the part is null, has no
        /// sheet-metal behavior, has no bend table, or the table lists no widths for the thickness.
        /// Compensation tables take precedence over radius tables when both could apply.
        /// </summary>
        public void Update(IPart part)
        {
            if (part == null)
            {
                Enabled = false;
                return;
            }
            var sheetMetalBehavior = SheetMetalBehavior.GetBehavior(part);
            if (sheetMetalBehavior == null)
            {
                Enabled = false;
                return;
            }
            var bendTable = BendTableDB.GetBendTable(sheetMetalBehavior.BendTable);
            if (bendTable == null)
            {
                Enabled = false;
                return;
            }
            ICollection<double?> veeDieWidths = bendTable.HasBendCompensationTables ?
                bendTable.GetCompensationVeeDieWidths(sheetMetalBehavior.Thickness) :
                bendTable.GetRadiusVeeDieWidths(sheetMetalBehavior.Thickness);
            if (!veeDieWidths.Any())
            {
                Enabled = false;
                return;
            }
            // If every width has a value, a null entry is put first. For example, {0.01, 0.02}
            // becomes {null, 0.01, 0.02}. A list that already contains a null is used as it is.
            if (veeDieWidths.All((double? item) =>
            {
                return item.HasValue;
            }))
            {
                var newList = new List<double?>(veeDieWidths);
                newList.Insert(0, null);
                veeDieWidths = newList;
            }
            Enabled = true;
            // Passing the current value along with the new items lets the combo keep the existing
            // selection when it is still in the list.
            combo.SetItems(veeDieWidths, combo.Value);
        }
    }
}
