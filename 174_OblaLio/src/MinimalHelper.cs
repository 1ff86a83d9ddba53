/*
 * Applies a themed color scheme to WinForms and DotNetBar controls, but only when IsMinimalSr has
 * been set to true. SetMinimalControlColors walks a control tree through
 * FormHelper.TraverseControls with a post-order callback, so children are colored before their
 * parent. It picks colors by control type and hands DotNetBar containers to SetBaseItemColors,
 * which recurses through their sub-items. In app-options mode it first restyles the global scroll
 * bar color table with UpdateScrollBars. A single shared instance comes from the Unity container,
 * and an animated wait cursor is loaded once from an embedded resource.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;
using System.Resources;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using OblaLio.Win32;
using OblaLio.IoC;
using Unity;
using DevComponents.Editors;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;

namespace OblaLio
{
    public class MinimalHelper
    {
        /// <summary>
        /// Resolved from ContainerRepository.RootContainer on first access and cached in the static
        /// field, so later calls return that same object rather than asking the container again.
        /// </summary>
        public static MinimalHelper Instance
        {
            get { return instance ?? (instance = ContainerRepository.RootContainer.Resolve<MinimalHelper>()); }
        }

        /// <summary>
        /// The ColorCursor is built from the embedded animated cursor resource on first use and
        /// kept in a static field, so every later call returns the Cursor of that one object.
        /// </summary>
        public static Cursor WaitCursor
        {
            get
            {
                if (minimalWaitCursor == null)
                    minimalWaitCursor = new ColorCursor(Assembly.GetExecutingAssembly(), "OblaLio.Resources.MinimalWait.ani");
                return minimalWaitCursor.Cursor;
            }
        }

        /// <summary>
        /// Gate for SetMinimalControlColors: while false, which is the default for the backing
        /// bool, that method returns without touching any control.
        /// </summary>
        public bool IsMinimalSr
        {
            get { return this.minimalSr; }
            set { this.minimalSr = value; }
        }

        public MinimalHelper()
        {
        }

        /// <summary>
        /// This method sets all the base item colors. If the parameter isAppOptions is true, then
        /// the code will also set the colors of the ItemPanel class and the PanelEx class.
        /// </summary>
        private void SetBaseItemColors(System.ComponentModel.IComponent component, bool isAppOptions)
        {
            // Stays null unless the component is an ItemPanel, RibbonBar, Bar or ItemContainer;
            // with null the method returns after any panel coloring, so leaf items end the
            // recursion there.
            SubItemsCollection subItems = null;

            // Check to see if this item is a ItemPanel
            var ip = component as ItemPanel;
            if (ip != null)
            {
                subItems = ip.Items;
                // The white background and black border are applied only in app-options mode;
                // otherwise an ItemPanel only contributes its Items for recursion.
                if (isAppOptions)
                {
                    // Change the background to the standard window color.
                    ip.BackgroundStyle.BackColor = ip.BackgroundStyle.BackColor2 = SystemColors.Window;

                    // Change the border of the panel to a black outline.
                    ip.BackgroundStyle.BorderColor = ip.BackgroundStyle.BorderColor2 = Color.Black;
                }
            }

            var p = component as PanelEx;
            // PanelEx supplies no sub-items; it is only recolored, and only in app-options mode.
            if ((p != null) && isAppOptions)
            {
                // Change the background color of the panel ex to all white
                p.ColorScheme.PanelBackground = p.ColorScheme.PanelBackground2 = Color.White;
                p.ColorScheme.PanelText = SystemColors.ControlText;
            }

            var rb = component as RibbonBar;
            if (rb != null)
            {
                subItems = rb.Items;
            }

            var b = component as Bar;
            if (b != null)
                subItems = b.Items;

            // These checks run in sequence, so if a component matched more than one container
            // type, the last match decides which collection is walked.
            var ic = component as ItemContainer;
            if (ic != null)
                subItems = ic.SubItems;
            if (subItems == null)
                return;

            // Each sub-item is colored according to its type and then recursed into, so nested
            // ItemContainers at any depth are reached; non-container items return early in the
            // recursive call.
            foreach (System.ComponentModel.IComponent item in subItems)
            {
                var checkBoxItem = item as CheckBoxItem;
                if (checkBoxItem != null)
                {
                    checkBoxItem.TextColor = isAppOptions ? SystemColors.ControlText : MinimalColors.ControlText;
                }

                var li = item as LabelItem;
                if (li != null)
                {
                    li.ForeColor = isAppOptions ? SystemColors.ControlText : MinimalColors.ControlText;
                }

                var comboBoxItem = item as ComboBoxItem;
                if (comboBoxItem != null)
                {
                    // Combo box items get the system text color in both modes.
                    comboBoxItem.ComboBoxEx.ForeColor = SystemColors.ControlText;
                }

                var buttonItem = item as ButtonItem;
                // This branch runs only in app-options mode, so the ternary on the next line
                // always yields SystemColors.ControlText here, while the hover color comes from
                // MinimalColors.
                if (buttonItem != null && isAppOptions)
                {
                    buttonItem.ForeColor = isAppOptions ? SystemColors.ControlText : MinimalColors.ControlText;
                    buttonItem.HotForeColor = MinimalColors.ControlText;
                }

                SetBaseItemColors(item, isAppOptions);
            }
        }

        public void UpdateScrollBars()
        {
            // The direct cast throws InvalidCastException if the global renderer is not an
            // Office2007Renderer.
            var colorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
            if (colorTable == null)
                return;

            var color = Color.FromArgb(240, 240, 240);

            // A chained assignment stores one LinearGradientColorTable object in all four states,
            // so those states share a single instance rather than holding separate copies.
            colorTable.ScrollBar.Default.Background = colorTable.ScrollBar.MouseOver.Background =
                colorTable.ScrollBar.Pressed.Background = colorTable.ScrollBar.MouseOverControl.Background =
                new LinearGradientColorTable(color);

            color = Color.FromArgb(205, 205, 205);

            colorTable.ScrollBar.Default.ThumbSignBackground = colorTable.ScrollBar.Default.TrackSignBackground =
                new LinearGradientColorTable(color);

            // Hover, pressed and control-hover states get a darker thumb and track than the
            // default state's mid gray.
            color = Color.FromArgb(166, 166, 166);

            colorTable.ScrollBar.MouseOver.ThumbSignBackground = colorTable.ScrollBar.MouseOver.TrackSignBackground =
                colorTable.ScrollBar.Pressed.ThumbSignBackground = colorTable.ScrollBar.Pressed.TrackSignBackground =
                    colorTable.ScrollBar.MouseOverControl.ThumbSignBackground =
                        colorTable.ScrollBar.MouseOverControl.TrackSignBackground = new LinearGradientColorTable(color);

            // Every border slot gets a color with alpha 0, which is fully transparent, so no
            // scroll bar borders are drawn.
            colorTable.ScrollBar.Default.Border = colorTable.ScrollBar.Default.TrackOuterBorder =
                colorTable.ScrollBar.Default.TrackInnerBorder = colorTable.ScrollBar.Default.ThumbOuterBorder =
                    colorTable.ScrollBar.Default.ThumbInnerBorder = colorTable.ScrollBar.MouseOver.Border =
                        colorTable.ScrollBar.MouseOver.TrackOuterBorder = colorTable.ScrollBar.MouseOver.TrackInnerBorder =
                            colorTable.ScrollBar.MouseOver.ThumbOuterBorder = colorTable.ScrollBar.MouseOver.ThumbInnerBorder =
                                colorTable.ScrollBar.Pressed.Border = colorTable.ScrollBar.Pressed.TrackOuterBorder =
                                    colorTable.ScrollBar.Pressed.TrackInnerBorder =
                                        colorTable.ScrollBar.Pressed.ThumbOuterBorder =
                                            colorTable.ScrollBar.Pressed.ThumbInnerBorder =
                                                colorTable.ScrollBar.MouseOverControl.Border =
                                                    colorTable.ScrollBar.MouseOverControl.TrackOuterBorder =
                                                        colorTable.ScrollBar.MouseOverControl.TrackInnerBorder =
                                                            colorTable.ScrollBar.MouseOverControl.ThumbOuterBorder =
                                                                colorTable.ScrollBar.MouseOverControl.ThumbInnerBorder =
                                                                    colorTable.ScrollBar.Default.Border = new LinearGradientColorTable(
                                                                        Color.FromArgb(0, 240, 240, 240));
        }

        /// <summary>
        /// Each control is visited after its children. An early return inside the callback skips
        /// only the rest of that control's styling and never cuts off its subtree.
        /// </summary>
        public void SetMinimalControlColors(Control parentControl, bool skipTextBoxesAndButtons = true,
            bool isAppOptions = false)
        {
            if (!IsMinimalSr)
                return;

            // The global scroll bar colors change only in app-options mode.
            if (isAppOptions)
                UpdateScrollBars();

            // Iterate through all the controls tree and set the colors based on their
            // types, mostly text color and back color.
            FormHelper.TraverseControls(parentControl, null, control =>
            {
                try
                {
                    if (control == null)
                        return;

                    if (control is PictureBox)
                        return;

                    // Check to see if this is the DataGridViewX.
                    if (control is DataGridViewX dgv && isAppOptions)
                    {
                        // In the normal mode a DataGridViewX fails this test and falls through to
                        // the general fallback at the end.
                        var dataGridViewCellStyle = new DataGridViewCellStyle
                        {
                            ForeColor = MinimalColors.ControlText
                        };
                        dgv.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
                        return;
                    }

                    // Both paths return, so combo boxes never reach the fallback; outside app
                    // options a plain ComboBox that is not a ComboBoxEx is left unchanged.
                    if (control is ComboBox cb)
                    {
                        if (isAppOptions)
                        {
                            cb.ForeColor = SystemColors.ControlText;
                        }
                        else
                        {
                            var ex = cb as ComboBoxEx;
                            if (ex == null)
                                return;

                            ex.UseCustomBackColor = true;
                            ex.BackColor = SystemColors.Window;
                            ex.ForeColor = SystemColors.ControlText;
                        }

                        return;
                    }

                    // IntegerInput gets the same black border and white background in both modes.
                    if (control is IntegerInput ii)
                    {
                        ii.BackgroundStyle.BorderColor = ii.BackgroundStyle.BorderColor2 = Color.Black;
                        ii.BackgroundStyle.BackColor = ii.BackgroundStyle.BackColor2 = Color.White;
                        return;
                    }

                    // There is no return here, so these containers continue on to the later checks
                    // and, outside app options, to the fallback as well.
                    if (control is ItemPanel || control is PanelEx || control is Bar || control is RibbonBar)
                    {
                        SetBaseItemColors(control, isAppOptions);
                    }

                    // If this is the App Options don't skip the text boxes or buttons
                    if (isAppOptions || skipTextBoxesAndButtons)
                    {
                        // With the default skipTextBoxesAndButtons of true, every text box stops
                        // here. Only a TextBoxX is recolored, and the TextBox branch further down
                        // is reached only when both flags are false.
                        if (control is TextBox || control is TextBoxX)
                        {
                            if (control is TextBoxX tbx)
                            {
                                tbx.BackColor = SystemColors.Window;
                                tbx.ForeColor = SystemColors.ControlText;
                                tbx.Border.BorderColor = SystemColors.ControlText;
                            }

                            return;
                        }
                    }

                    // General Purpose buttons that don't fall under a button item.
                    // If this is the App Options don't skip the text boxes or buttons
                    if (isAppOptions || skipTextBoxesAndButtons)
                    {
                        // Buttons get the system text color, and button-style check boxes are left
                        // as they are.
                        if (control is Button || control is ButtonX)
                        {
                            control.ForeColor = SystemColors.ControlText;
                            return;
                        }

                        if (control is CheckBox cb2 && cb2.Appearance == Appearance.Button)
                        {
                            return;
                        }
                    }

                    // In app-options mode, anything not matched above keeps its existing colors.
                    if (isAppOptions)
                        return;

                    if (control is Label)
                    {
                        control.ForeColor = MinimalColors.ControlText;
                        return;
                    }

                    if (control is TextBox textBox)
                    {
                        // Read-only text boxes keep their current background and get only the text
                        // color.
                        if (!textBox.ReadOnly)
                            textBox.BackColor = MinimalColors.ControlBackground;
                        textBox.ForeColor = MinimalColors.ControlText;
                        return;
                    }

                    // The following section will fix the colors for tree controls.
                    if (control is DevComponents.AdvTree.AdvTree tree)
                    {
                        // The tree branch does not return, so the fallback below sets BackColor
                        // and ForeColor on the tree once more after these styles are applied.
                        tree.BackColor = MinimalColors.PanelBackground;

                        tree.ExpandBackColor = MinimalColors.PanelBackground;

                        // The node text of the tree view control
                        tree.NodeStyle = new ElementStyle
                        {
                            TextColor = MinimalColors.TreeNodeText
                        };

                        // The color of the lines that connect the tree nodes together
                        tree.NodesConnector.LineColor = MinimalColors.TreeNodeConnector;

                        // Change the colors of the selected nodes
                        tree.NodeStyleSelected = new ElementStyle
                        {
                            BackColor = MinimalColors.BcTreeNodeSelectedBg,
                            TextColor = MinimalColors.TreeNodeText
                        };

                        // Change the colors of the node the mouse hovers over
                        tree.NodeStyleMouseOver = new ElementStyle
                        {
                            BackColor = MinimalColors.TreeNodeHotBg,
                            TextColor = MinimalColors.TreeNodeText
                        };

                        // Change the column color for the tree view control
                        tree.ColumnStyleNormal = new ElementStyle
                        {
                            BackColor = MinimalColors.TreeNodeColumnBg,
                            TextColor = MinimalColors.TreeNodeColumnText
                        };
                    }

                    // General purpose for any other controls that we did not already catch.
                    control.BackColor = MinimalColors.PanelBackground;
                    // Reached by every control not returned from above, including labels' siblings
                    // such as panels, trees and DotNetBar containers in the normal mode.
                    control.ForeColor = MinimalColors.ControlText;
                }
                catch (Exception ex)
                {
                    // Exceptions are only traced and not rethrown, so a control that rejects a
                    // color does not stop the rest of the traversal.
                    Trace.WriteLine(ex.Message);
                }
            });
        }

        /// <summary>
        /// Each call adds new MouseEnter and MouseLeave handlers, so calling it again on the same
        /// buttons stacks duplicate handlers that set the same colors.
        /// </summary>
        public void SetButtonColors(ICollection<ButtonBase> buttons)
        {
            foreach (var button in buttons)
            {
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.MouseOverBackColor = Color.LightGray;
                button.FlatAppearance.CheckedBackColor = Color.DarkOrange;
                button.FlatAppearance.BorderColor = Color.LightGray;
                button.FlatAppearance.BorderSize = 1;
                // The foreach variable is fresh for each iteration, so each lambda changes its own
                // button. While the pointer is over the button, its text takes the
                // ControlBackground color, and MouseLeave restores ControlText.
                button.MouseEnter += (o, e) => { button.ForeColor = MinimalColors.ControlBackground; };
                button.MouseLeave += (o, e) => { button.ForeColor = MinimalColors.ControlText; };
                button.ForeColor = MinimalColors.ControlText;
            }
        }

        /// <summary>
        /// Static cache for the WaitCursor getter, created on first use.
        /// </summary>
        private static ColorCursor minimalWaitCursor;
        /// <summary>
        /// Static cache for the Instance getter, filled from the container on first access.
        /// </summary>
        private static MinimalHelper instance;

        /// <summary>
        /// Backing field for IsMinimalSr; it starts out false.
        /// </summary>
        private bool minimalSr;
    }
}
