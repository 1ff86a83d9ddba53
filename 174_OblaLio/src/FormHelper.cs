using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using OblaLio.Win32;
using Point = System.Drawing.Point;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Layout, binding, reflection and tree-walk helpers for Windows Forms controls. Positions are
    /// in the parent's client coordinates unless noted.
    /// </summary>
    public static class FormHelper
    {
        public enum Alignment
        {
            Left,
            Right,
            LeftSide = Left
        }

        /// <summary>
        /// Default pixel gaps between controls; SetEqualVerticalSpacing uses the tight value and
        /// IsEnoughRoomBetweenControlAndPanelRightEdge the normal one.
        /// </summary>
        public const int TightControlSpacing = 5;
        public const int ControlSpacing = 10;

        public delegate void ComponentMethod(System.ComponentModel.IComponent thisComponent);

        public delegate void ControlMethod(Control thisControl);


        // Return the center point of the supplied form over the parent passed in
        public static Point CenterFormOnParent(IWin32Window parent, Form form)
        {
            var rcParent = new UnsafeNativeMethods.RECT();

            // GetWindowRect returns zero on failure, and the caller then gets Point.Empty instead
            // of a location.
            if (UnsafeNativeMethods.GetWindowRect(parent.Handle, ref rcParent) == 0)
            {
                return Point.Empty;
            }

            // The result is in screen coordinates. Example: parent 100..500 wide, form 200 wide
            // gives X = 100 + (400 - 200) / 2 = 200.
            var point = new Point
            {
                X = rcParent.left + (rcParent.right - rcParent.left - form.Width) / 2,
                Y = rcParent.top + (rcParent.bottom - rcParent.top - form.Height) / 2
            };

            return point;
        }

        // Return the location that centers the supplied form horizontally at the bottom of the parent passed in
        public static Point CenterFormOnParentAtBottom(Form parent, Form form)
        {
            // Bottom edges line up, so the form overlaps the lower part of the parent rather than
            // sitting below it.
            return new Point
            {
                X = parent.Location.X + (parent.Width - form.Width) / 2,
                Y = parent.Location.Y + (parent.Height - form.Height),
            };
        }

        public static void ResizeControlToFitText(Control control, int padding)
        {
            using (var graphics = control.CreateGraphics())
            {
                ResizeControlToFitText(graphics, control, padding);
            }
        }

        private static void ResizeControlToFitText(Graphics graphics, Control control, int padding)
        {
            var newWidth = CalculateControlWidthFromText(graphics, control, padding);
            // A zero width means nothing was measured, so the control keeps its current size
            // rather than collapsing.
            if (newWidth == 0)
                return;

            ResizeControl(control, newWidth);
        }

        // Finds the maximum width needed to fit the text of any of the controls. Then
        // resizes all the controls to fit that width. Returns the space taken up
        // to ensure a consistent width
        public static int ResizeControlsToFitText(Control[] controls, int padding)
        {
            // Every control gets the single widest measured width, even the ones that needed less.
            var width = 0;

            if (controls.Length == 0)
                return 0;

            // A single Graphics from the first control measures all of them, so this assumes they
            // share the same display DPI.
            using (var graphics = controls[0].CreateGraphics())
            {
                foreach (var control in controls)
                {
                    width = Math.Max(CalculateControlWidthFromText(graphics, control, padding), width);
                }
            }

            var originalMaxWidth = 0;
            foreach (var control in controls)
            {
                originalMaxWidth = Math.Max(control.Width, originalMaxWidth);
                ResizeControl(control, width);
            }

            // This is the growth of the widest control. Example: widest was 80 and the new width
            // is 110, so it returns 30; a negative result means the controls shrank.
            return width - originalMaxWidth;
        }

        /// <summary>
        /// Only grows the drop-down and the combo; it never shrinks either of them.
        /// </summary>
        public static void TryResizeComboToFitValues(ComboBox comboBox)
        {
            if (comboBox.Items.Count == 0)
                return;

            using (var graphics = comboBox.CreateGraphics())
            {
                double maxItemWidth = 0;
                foreach (var objItem in comboBox.Items)
                {
                    var strItem = objItem.ToString();
                    var itemSize = graphics.MeasureString(strItem, comboBox.Font);
                    if (itemSize.Width > maxItemWidth)
                        maxItemWidth = itemSize.Width;
                }

                // Padding of 20
                var trialDropDownWidth = (int)maxItemWidth + 20;
                if (trialDropDownWidth > comboBox.DropDownWidth)
                    comboBox.DropDownWidth = trialDropDownWidth;

                if (trialDropDownWidth > comboBox.Width)
                    comboBox.Width = trialDropDownWidth;
            }
        }

        public static int CalculateControlWidthFromText(Graphics graphics, Control control, int padding)
        {
            var newWidth = 0;

            IEnumerable items = null;

            if (control is ComboBoxEx)
            {
                items = (control as ComboBoxEx).Items;
            }
            else if (control is ListBox)
            {
                items = (control as ListBox).Items;
            }

            if (items != null)
            {
                // Allows for the vertical scroll bar in the list, using the system thumb width
                // minus 3 pixels.
                var scrollSize = SystemInformation.HorizontalScrollBarThumbWidth - 3;

                foreach (var objItem in items)
                {
                    var strItem = objItem.ToString();
                    if (string.IsNullOrEmpty(strItem))
                        continue;

                    var itemSize = graphics.MeasureString(strItem, control.Font);
                    // Padding is added once after the loop, and only when a non-empty item was
                    // measured.
                    newWidth = (int)Math.Max(itemSize.Width + scrollSize, newWidth);
                }

                if (newWidth > 0)
                    newWidth += padding;
            }
            else
            {
                // Any other control is measured on its Text with padding on both sides. Example:
                // text 50 wide with padding 4 gives 58.
                newWidth = (int)Math.Max(graphics.MeasureString(control.Text, control.Font).Width, newWidth);
                newWidth += 2 * padding;
            }

            return newWidth;
        }

        /// <summary>
        /// Only moves controls that sit too far left, onto the widest right edge plus spacing;
        /// controls already further right are left where they are.
        /// </summary>
        public static void MoveControlsToRightIfNeeded(Control[] controls, Control[] rightControls, int spacing)
        {
            var maxRight = 0;
            foreach (var control in controls)
            {
                maxRight = Math.Max(control.Bounds.Right, maxRight);
            }

            maxRight += spacing;
            foreach (var control in rightControls)
            {
                if (maxRight > control.Location.X)
                {
                    control.Location = new Point(maxRight, control.Location.Y);
                }
            }
        }

        public static void ShiftControlsVertically(Control[] controls, int distance)
        {
            foreach (var control in controls)
            {
                // A positive distance moves controls up, because it is subtracted from Y.
                control.Location = new Point(control.Location.X, control.Location.Y - distance);
            }
        }

        public static void PositionControlsToRight(Control[] controls, Control[] rightControls, int spacing = ControlSpacing)
        {
            var maxRight = 0;
            foreach (var control in controls)
            {
                maxRight = Math.Max(control.Bounds.Right, maxRight);
            }

            foreach (var control in rightControls)
            {
                // Unlike MoveControlsToRightIfNeeded, every right control is moved, even one
                // already further right.
                control.Location = new Point(maxRight + spacing, control.Location.Y);
            }
        }

        public static void PositionControlsToRightAndResize(Control[] controls, Control[] rightControls,
            int spacing)
        {
            var maxRight = 0;
            foreach (var control in controls)
            {
                maxRight = Math.Max(control.Bounds.Right, maxRight);
            }

            foreach (var control in rightControls)
            {
                var originalX = control.Location.X;
                control.Location = new Point(maxRight + spacing, control.Location.Y);
                // Keeps the right edge fixed: a control moved 20 pixels right loses 20 pixels of
                // width, and one moved left grows.
                control.Width = control.Width - (control.Location.X - originalX);
            }
        }

        public static void PositionControlToRight(Control control, Control rightControl, int spacing)
        {
            rightControl.Location = new Point(control.Bounds.Right + spacing, rightControl.Location.Y);
        }

        public static void AlignControls(Control control, Control anchorControl, Alignment alignment)
        {
            switch (alignment)
            {
                case Alignment.Left:
                    control.Location = new Point(anchorControl.Location.X, control.Location.Y);
                    break;
                case Alignment.Right:
                    control.Location = new Point(anchorControl.Location.X + anchorControl.Width - control.Width,
                        control.Location.Y);
                    break;
            }
        }

        /// <summary>
        /// This will right justify the provide control in relation to the parent. 
        /// </summary>
        public static void RightJustifyControl(Control parent, Control control, int spacing)
        {
            // Uses the parent's full Width, which includes any border, so the gap seen on screen
            // can differ from spacing.
            control.Location = new Point(parent.Width - control.Width - spacing, control.Location.Y);
        }

        /// <summary>
        /// This method will return true if there is enough room between the right side of the fixed control
        /// and the right edge of the panel (generally a groupbox or panel) to place the other control,
        /// including ControlSpacing as the padding between the controls; otherwise false.
        /// </summary>
        public static bool IsEnoughRoomBetweenControlAndPanelRightEdge(Control fixedControl,
            Control potentialMoveControl, Control panelControl)
        {
            // Both controls are measured in the panel's parent coordinates, so fixedControl must
            // share a parent with panelControl. Exact equality of the two edges counts as not
            // enough room.
            if (fixedControl.Location.X + fixedControl.Width + ControlSpacing + potentialMoveControl.Width <
                panelControl.Location.X + panelControl.Width)
                return true;
            return false;
        }

        /// <summary>
        /// The provided controls are aligned so that they all have the same spacing between them.
        /// The starting y coordinate is based on the first control's y position and the location
        /// is calculated by using the provided spacing + the last control's bottom location.
        /// The default spacing this method applies is 5 pixels.
        /// </summary>
        public static void SetEqualVerticalSpacing(Control[] controls, int spacing = TightControlSpacing)
        {
            // First throws on an empty array. Controls are laid out in array order, not by their
            // current Y.
            Control prev = controls.First();
            var bottom = prev.Bottom;

            foreach (var control in controls)
            {
                // A duplicate of the first control later in the array is skipped too, because
                // Equals falls back to reference equality.
                if (!control.Equals(prev))
                {
                    control.Location = new Point(control.Location.X, bottom + spacing);
                    bottom = control.Bottom;
                }
            }
        }


        /// <summary>
        /// The provided controls are aligned so that they all have the same difference in Y locations.
        /// The default spacing is how much the Y location needs to be reduced from top to bottom.
        /// This method is useful for when the labels or text boxes next to the controls have variable height.
        /// </summary>
        public static void SetEqualVerticalLocationIncrements(Control[] controls, int spacing = -1)
        {
            Control first = controls.First();
            Control last = controls.Last();
            // A negative spacing means even spacing across the current first-to-last span.
            // Example: Y of 10 and 70 over 4 controls gives 60 / 3 = 20. A single control is left
            // where it is.
            spacing = spacing < 0 ? Math.Abs(last.Location.Y - first.Location.Y) / Math.Max(controls.Length - 1, 1) : spacing;
            var nextY = first.Location.Y;
            foreach (var control in controls)
            {
                if (!control.Equals(first))
                {
                    control.Location = new Point(control.Location.X, nextY + spacing);
                    nextY = control.Location.Y;
                }
            }
        }

        /// <summary>
        /// This method finds the binding for the specified property if it exists and returns
        /// true. Otherwise false is returned and the binding is set to null.
        /// </summary>
        public static bool TryGetBinding(Control control, string propertyName, out Binding binding)
        {
            binding = null;

            // A null or empty name never matches, so this returns false without searching.
            if (string.IsNullOrEmpty(propertyName))
                return false;

            foreach (Binding next in control.DataBindings)
            {
                if (next.PropertyName == propertyName)
                {
                    binding = next;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This method applys all the control databindings to their respective controls.
        /// </summary>
        /// <param name="controls"></param>
        public static void UpdateControlsFromBindings(Control.ControlCollection controls)
        {
            // Walks the control tree depth-first and pulls every bound value from its data source
            // into its control.
            foreach (Control control in controls)
            {
                foreach (Binding binding in control.DataBindings)
                {
                    binding.ReadValue();
                }

                // Recurse and update controls in the panel.
                UpdateControlsFromBindings(control.Controls);
            }
        }

        /// <summary>
        /// This method applies the control databindings to their respective controls, only for the specified
        /// propertyName.
        /// </summary>
        public static void UpdateControlsFromBindings(Control.ControlCollection controls, string propertyName)
        {
            foreach (Control control in controls)
            {
                foreach (Binding binding in control.DataBindings)
                {
                    // Only bindings on the named property refresh; the recursion still visits
                    // every descendant.
                    if (binding.PropertyName == propertyName) binding.ReadValue();
                }

                // Recurse and update controls in the panel.
                UpdateControlsFromBindings(control.Controls, propertyName);
            }
        }

        /// <summary>
        /// This methods writes the data bindings to their respective controls.
        /// </summary>
        /// <param name="controls"></param>
        public static void UpdateControlBindings(Control.ControlCollection controls)
        {
            // The opposite direction from UpdateControlsFromBindings: pushes every control value
            // back to its data source, across the whole tree.
            foreach (Control control in controls)
            {
                foreach (Binding binding in control.DataBindings)
                {
                    binding.WriteValue();
                }

                // Recurse and update bindings in the panel.
                UpdateControlBindings(control.Controls);
            }
        }

        /// <summary>
        /// This method returns true if it can read the property as the specified value. False if it cannot.
        /// </summary>
        public static bool TryGetPropertyValue<T>(System.ComponentModel.IComponent uiComponent, string name, out T value)
        {
            if (name == null || uiComponent == null)
            {
                value = default(T);
                return false;
            }

            // The lookup matches on the exact name and return type T, so a property declared with
            // a derived or base type is not found.
            var propertyInfo = uiComponent.GetType().GetProperty(name, typeof(T));
            if (propertyInfo == null || !propertyInfo.CanRead)
            {
                value = default(T);
                return false;
            }

            try
            {
                // Only exceptions thrown by the getter are caught; other reflection errors
                // propagate.
                value = (T)propertyInfo.GetValue(uiComponent, null);
            }
            catch (TargetInvocationException)
            {
                value = default(T);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method returns true if it can set the property to the specified value. False if it cannot.
        /// </summary>
        public static bool TrySetPropertyValue<T>(System.ComponentModel.IComponent uiComponent, string name, T value)
        {
            if (name == null || uiComponent == null)
                return false;

            var propertyInfo = uiComponent.GetType().GetProperty(name, typeof(T));
            if (propertyInfo == null || !propertyInfo.CanWrite)
                return false;

            try
            {
                // The binding flags affect only how the setter is invoked; GetProperty above found
                // public properties only.
                propertyInfo.SetValue(uiComponent, value, BindingFlags.Public | BindingFlags.NonPublic, null, null,
                    System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (TargetInvocationException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the exact runtime type, so subclasses of T are not found. Returns null when no
        /// ancestor matches.
        /// </summary>
        public static Control GetParentOrSelf<T>(Control control)
        {
            if (control == null)
                return null;

            if (control.GetType() == typeof(T))
                return control;

            // The parent will be null if it hits the edge of the gui tree.
            if (control.Parent == null)
                return null;

            if (control.Parent.GetType() == typeof(T))
                return control.Parent;

            return GetParentOrSelf<T>(control.Parent);
        }

        public static void TraverseSystemComponents(System.ComponentModel.IComponent rootComponent, ComponentMethod preMethod,
            ComponentMethod postMethod)
        {
            // The visited set stops a component reached by two paths from being handled twice, and
            // stops cycles among components.
            TraverseSystemComponents(rootComponent, preMethod, postMethod, new Set<System.ComponentModel.IComponent>());
        }

        private static void TraverseSystemComponents(System.ComponentModel.IComponent component, ComponentMethod preMethod,
            ComponentMethod postMethod, Set<System.ComponentModel.IComponent> visited)
        {
            if (component == null)
                return;

            if (visited == null)
                return;

            if (visited.Contains(component))
                return;

            // preMethod runs before children and postMethod after them, so the caller gets both
            // top-down and bottom-up hooks.
            if (preMethod != null)
                preMethod(component);

            visited.Add(component);

            if (component is Control control)
            {
                foreach (Control childControl in control.Controls)
                {
                    TraverseSystemComponents(childControl, preMethod, postMethod, visited);
                }
            }
            else
            {
                var Properties = TypeDescriptor.GetProperties(component);
                foreach (PropertyDescriptor property in Properties)
                {
                    // Only properties serialised as content, such as item collections, are
                    // followed, and only when their value is an IList.
                    if (!property.Attributes.Contains(DesignerSerializationVisibilityAttribute.Content))
                        continue;

                    if (!(property.GetValue(component) is IList list))
                        continue;

                    foreach (var obj in list)
                    {
                        if (obj is System.ComponentModel.IComponent childComponent)
                        {
                            TraverseSystemComponents(childComponent, preMethod, postMethod, visited);
                        }
                    }
                }
            }

            if (postMethod != null)
                postMethod(component);
        }

        public static void TraverseControls(Control rootControl, ControlMethod preMethod, ControlMethod postMethod)
        {
            TraverseControls(rootControl, preMethod, postMethod, new Set<Control>());
        }

        // Traverses the Controls tree on the parentControl passed in
        private static void TraverseControls(Control control, ControlMethod preMethod, ControlMethod postMethod,
            Set<Control> visited)
        {
            // Handle the obvious cases
            if (control == null)
                return;

            if (visited == null)
                return;

            //If this control has already been visited, do not re-visit it
            if (visited.Contains(control))
                return;

            // preMethod runs before the control is marked visited; if preMethod re-enters the
            // traversal with this control, it will be processed a second time.
            if (preMethod != null)
                preMethod(control);

            visited.Add(control);

            // Recurse for all the sub controls on this control
            foreach (Control childControl in control.Controls)
            {
                TraverseControls(childControl, preMethod, postMethod, visited);
            }

            if (postMethod != null)
                postMethod(control);
        }

        public static void ScrollListBoxToEnd(ListBox listBox)
        {
            // Integer division counts only fully visible rows; the + 1 sets TopIndex one row
            // further down than a plain Count - visibleItems would.
            var visibleItems = listBox.ClientSize.Height / listBox.ItemHeight;
            listBox.TopIndex = Math.Max(listBox.Items.Count - visibleItems + 1, 0);
        }

        public static void ScrollListBoxToEnd(ListView listView)
        {
            // Zero or one items need no scrolling.
            if (listView.Items.Count <= 1)
                return;

            //Scroll to show the last item
            listView.Items[listView.Items.Count - 1].EnsureVisible();
        }

        private static void ResizeControl(Control control, int width)
        {
            control.Width = width;

            // Ensure dropdown is wide enough
            if (control is ComboBoxEx)
                (control as ComboBoxEx).DropDownWidth = (control as ComboBoxEx).Width;
        }
    }
}
