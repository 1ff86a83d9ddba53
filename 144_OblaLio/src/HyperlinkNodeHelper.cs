/*
 * Opens small popup dialogs that let the user edit a tree node's value in place: a double typed as
 * text, an enum member, or one object picked from a list. Each popup is placed at the cursor's
 * horizontal position and, when the node has cells, just below its first cell. The accepted text
 * or object is returned through an out parameter. A cancelled dialog returns false, as does an
 * unsupported type or an empty object list. For doubles, the text is checked by the node's own
 * validator when the node is an ISpecialResultsNode, and by a length parser otherwise.
 */
using DevComponents.AdvTree;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio
{
    internal static class HyperlinkNodeHelper
    {
        public static bool TryGetInputValue(IInteractionWindow window, AdvTree tree, Node node, string initialValue, Type type,
            out string value)
        {
            // Doubles are tested first, so a double never reaches the enum check below.
            if (type.Equals(typeof(double)))
            {
                return TryGetDoubleValue(window, tree, node, initialValue, out value);
            }

            // Every enum type has System.Enum as its direct base type, so this branch takes any
            // enum.
            if (type.BaseType.Equals(typeof(Enum)))
            {
                return TryGetEnumValue(window, tree, node, initialValue, type, out value);
            }

            return TryGetHelper.Failed(out value);
        }

        public static bool TryGetObjectInputValue(IInteractionWindow window, AdvTree tree, Node node,
            object initialValue, IEnumerable<object> objects, out object value)
        {
            // An empty sequence fails at once without showing a dialog; otherwise the same
            // sequence is handed to the form to list.
            return objects.Any() ? TryGetObjectValue(window, tree, node, initialValue, objects, out value) : TryGetHelper.Failed(out value);
        }

        /// <summary>
        /// The initial double is formatted with the given ValueInfo and units, and the dialog's
        /// validator re-parses the typed text with the same pair. The result is the accepted text,
        /// not a number, so the caller must parse it again. On cancel the result is string.Empty.
        /// </summary>
        public static bool TryGetDoubleValue(IInteractionWindow window, AdvTree tree, Node node,
            ValueInfo<double> valueInfo, double initialValue, IUnits units,
            out string value)
        {
            Point location;

            if (node.Cells.Count > 0)
            {
                // The cell bounds are in tree client coordinates, so they are converted to screen
                // coordinates to put the popup just under the row while keeping the cursor's X.
                Rectangle rect = tree.RectangleToScreen(node.Cells[0].Bounds);
                location = new Point(Cursor.Position.X, rect.Bottom);
            }
            else
            {
                location = Cursor.Position;
            }

            var form = new DimensionHyperlinkForm(valueInfo.Format(initialValue, units), location,
                t => valueInfo.TryParse(t, units, out _) ? null : valueInfo.ErrorText);

            // This dialog is owned by the active view's host control, whereas the enum and object
            // dialogs are owned by the tree.
            if (form.ShowDialog(window.ActiveView.Host.Control) == PowerSelectionFormResult.Accepted)
            {
                value = form.Value;
                return true;
            }

            value = string.Empty;
            return false;
        }

        private static bool TryGetDoubleValue(IInteractionWindow window, AdvTree tree, Node node, string initialValue,
            out string value)
        {
            Point location;

            if (node.Cells.Count > 0)
            {
                Rectangle rect = tree.RectangleToScreen(node.Cells[0].Bounds);
                location = new Point(Cursor.Position.X, rect.Bottom);
            }
            else
            {
                location = Cursor.Position;
            }

            Func<string, string> validator;
            // The validator returns null for acceptable text and error text otherwise, so the
            // node's own rule, when it has one, replaces the length check.
            if (node is ISpecialResultsNode specialResults)
            {
                validator = specialResults.GetValidator();
            }
            else
            {
                validator = HyperlinkFormValidator;
            }

            var form = new DimensionHyperlinkForm(initialValue, location, validator);

            if (form.ShowDialog(window.ActiveView.Host.Control) == PowerSelectionFormResult.Accepted)
            {
                value = form.Value;
                return true;
            }

            value = string.Empty;
            return false;
        }

        /// <summary>
        /// Accepts text that parses as a plain length or as a power of length in the default units;
        /// only when both parses fail is the length error text returned.
        /// </summary>
        private static string HyperlinkFormValidator(string text)
        {
            double _tmp;
            if (!Length.Parse(text, Units.Default, out _tmp)
                && !Length.ParsePowerofLength(text, Units.Default, out _tmp))
            {
                return LengthValueInfo.Instance.ErrorText;
            }

            return null;
        }

        private static bool TryGetEnumValue(IInteractionWindow window, AdvTree tree, Node node, string initialValue, Type type,
            out string value)
        {
            Point location;

            if (node.Cells.Count > 0)
            {
                Rectangle rect = tree.RectangleToScreen(node.Cells[0].Bounds);
                location = new Point(Cursor.Position.X, rect.Bottom);
            }
            else
            {
                location = Cursor.Position;
            }

            EnumHyperlinkForm form = new EnumHyperlinkForm(initialValue, location, type);

            // The form returns the chosen member as a string, so the caller must convert it back
            // to the enum type.
            if (form.ShowDialog(tree) == PowerSelectionFormResult.Accepted)
            {
                value = form.Value;
                return true;
            }

            return TryGetHelper.Failed(out value);
        }

        private static bool TryGetObjectValue(IInteractionWindow window, AdvTree tree, Node node, object initialValue, IEnumerable<object> objects,
            out object value)
        {
            Point location;

            if (node.Cells.Count > 0)
            {
                Rectangle rect = tree.RectangleToScreen(node.Cells[0].Bounds);
                location = new Point(Cursor.Position.X, rect.Bottom);
            }
            else
            {
                location = Cursor.Position;
            }

            var form = new ObjectHyperlinkForm(initialValue, location, objects);

            // The result is the selected object itself, not its text.
            if (form.ShowDialog(tree) == PowerSelectionFormResult.Accepted)
            {
                value = form.SelectedItem;
                return true;
            }

            return TryGetHelper.Failed(out value);
        }

        /// <summary>
        /// Refuses validation by setting e.Cancel and showing the invalid-length text when the snap
        /// text does not parse as a length in the default units.
        /// </summary>
        private static void snapEditForm_Validating(object sender, CancelEventArgs e)
        {
            SnapEditForm form = sender as SnapEditForm;

            if (!Length.Parse(form.SnapText, Units.Default, out _))
            {
                form.ErrorText = Resources.InvalidLength;
                e.Cancel = true;
            }
        }
    }
}
