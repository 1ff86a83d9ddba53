/*
 * Connects named toolbar commands for drawing-view render mode, orientation and scale to handlers,
 * and passes each user choice to virtual hooks whose base versions do nothing. The constructor
 * stores the window, sheet and toolbar, then InitializeCommands fetches each command by name and
 * registers the handlers. The scale combo is built only when its command reports a ComboBoxItem
 * component; its key, selection and dropdown events then drive the scale hooks. Dispose later
 * removes those events and raises Disposed. The current-mode, current-scale-type and
 * current-scale-value queries return null here, so the base class shows defaults and skips the
 * scale preselection.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using OblaLio.Drawing;
using OblaLio.Collections;
using OblaLio.Annotations;

using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Geometry;

#endregion

namespace OblaLio
{
    internal abstract class DrawingViewMiniToolbarDriver : Disposable, INotifyDisposed
    {
        /// <summary>
        /// Render mode commands: InitializeCommands assigns them through the properties and gives
        /// each an execute handler.
        /// </summary>
        UICommand drawingViewRenderModeShaded;
        UICommand drawingViewRenderModeWireframe;
        UICommand drawingViewRenderModeHiddenLine;
        UICommand drawingViewRenderModeHiddenLineRemoved;
        UICommand drawingViewRenderModeDontCare;
        /// <summary>
        /// Command whose image and hint DrawingViewRenderMode_Update copies from whichever render
        /// mode command matches the current mode.
        /// </summary>
        UICommand drawingViewRenderMode;

        UICommand drawingViewOrientationModeTrimetric;
        UICommand drawingViewOrientationIsometric;
        UICommand drawingViewOrientationFront;
        UICommand drawingViewOrientationBack;
        UICommand drawingViewOrientationRight;
        UICommand drawingViewOrientationLeft;
        UICommand drawingViewOrientationTop;
        UICommand drawingViewOrientationBottom;

            /// <summary>
            /// Scale combo command; its ComponentAdded callback builds the combo's items and
            /// subscribes to its events.
            /// </summary>
            UICommand drawingViewScaleCombo;
            UICommand drawingViewScaleLabel;
        /// <summary>
        /// Inner control of the combo. It is kept so Dispose can unsubscribe the three handlers
        /// attached in the ComponentAdded callback.
        /// </summary>
        ComboBoxEx scaleComboBoxEx;
        /// <summary>
        /// ComboBoxItem from the latest ComponentAdded call; the three event forwarders pass this
        /// field on, not their sender.
        /// </summary>
        ComboBoxItem scaleComboBox;
        /// <summary>
        /// Independent scale remembered just before a typed scale replaces it. The next combo build
        /// lists it as an extra entry unless IsEmpty is true.
        /// </summary>
        ScaleValuePair originalViewScale;

        IDrawingSheet sheet;
        /// <summary>
        /// Plain text entries added to the combo so the edit box shows the current scale text;
        /// ComboBoxEx_DropDown removes them before the list opens.
        /// </summary>
        readonly List<string> hackList = new List<string>();

        DrawingViewMiniToolbar drivenMiniToolbar;
        IInteractionWindow window;

        /// <summary>
        /// Fields are stored before InitializeCommands runs because the registered handlers read
        /// Window and Sheet.
        /// </summary>
        public DrawingViewMiniToolbarDriver(IInteractionWindow window, IDrawingSheet sheet,
            DrawingViewMiniToolbar drivenMiniToolbar)
        {
            this.drivenMiniToolbar = drivenMiniToolbar;
            this.window = window;
            this.sheet = sheet;
            InitializeCommands();
        }

        #region Disposal
        /// <summary>
        /// Unsubscribes the combo events so the control stops calling into a disposed driver, and
        /// raises Disposed only on the managed path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Stays null when no ComboBoxItem component was ever added, so there is
                    // nothing to unsubscribe.
                    if (scaleComboBoxEx != null)
                    {
                        scaleComboBoxEx.KeyPress -= HandleKeyPress;
                        scaleComboBoxEx.SelectionChangeCommitted -= HandleSelectionChangeComitted;
                        scaleComboBoxEx.DropDown -= HandleDropDown;
                    }

                    if (Disposed != null)
                        Disposed(this, EventArgs.Empty);
                }
            }
            finally
            {
                // Placed in finally so base disposal still runs if a Disposed handler throws.
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Properties

        //Tool + operation context

        public IInteractionWindow Window
        {
            // Every execute and update handler compares Window.Id with the active window's Id, so
            // replacing the window changes which window these commands act for.
            get { return window; }
            set { window = value; }
        }

        public DrawingViewMiniToolbar DrivenMiniToolbar
        {
            get { return drivenMiniToolbar; }
            set { drivenMiniToolbar = value; }
        }

        public IDrawingSheet Sheet
        {
            // Read when the scale combo is built and when a typed scale is compared with the sheet
            // scale.
            get { return sheet; }
            set { sheet = value; }
        }

        //Driven commands
        public UICommand DrawingViewScaleComboCommand
        {
            get { return drawingViewScaleCombo; }
            set { drawingViewScaleCombo = value; }
        }

        public UICommand DrawingViewRenderModeShadedCommand
        {
            get { return drawingViewRenderModeShaded; }
            set { drawingViewRenderModeShaded = value; }
        }

        public UICommand DrawingViewRenderModeWireframeCommand
        {
            get { return drawingViewRenderModeWireframe; }
            set { drawingViewRenderModeWireframe = value; }
        }

        public UICommand DrawingViewRenderModeHiddenLineCommand
        {
            get { return drawingViewRenderModeHiddenLine; }
            set { drawingViewRenderModeHiddenLine = value; }
        }

        public UICommand DrawingViewRenderModeHiddenLineRemovedCommand
        {
            get { return drawingViewRenderModeHiddenLineRemoved; }
            set { drawingViewRenderModeHiddenLineRemoved = value; }
        }

        public UICommand DrawingViewRenderModeDontCareCommand
        {
            get { return drawingViewRenderModeDontCare; }
            set { drawingViewRenderModeDontCare = value; }
        }

        public UICommand DrawingViewRenderModeCommand
        {
            get { return drawingViewRenderMode; }
            set { drawingViewRenderMode = value; }
        }

        public UICommand DrawingViewOrientationModeTrimetricCommand
        {
            get { return drawingViewOrientationModeTrimetric; }
            set { drawingViewOrientationModeTrimetric = value; }
        }

        public UICommand DrawingViewOrientationIsometricCommand
        {
            get { return drawingViewOrientationIsometric; }
            set { drawingViewOrientationIsometric = value; }
        }

        public UICommand DrawingViewOrientationFrontCommand
        {
            get { return drawingViewOrientationFront; }
            set { drawingViewOrientationFront = value; }
        }

        public UICommand DrawingViewOrientationBackCommand
        {
            get { return drawingViewOrientationBack; }
            set { drawingViewOrientationBack = value; }
        }

        public UICommand DrawingViewOrientationRightCommand
        {
            get { return drawingViewOrientationRight; }
            set { drawingViewOrientationRight = value; }
        }

        public UICommand DrawingViewOrientationLeftCommand
        {
            get { return drawingViewOrientationLeft; }
            set { drawingViewOrientationLeft = value; }
        }

        public UICommand DrawingViewOrientationTopCommand
        {
            get { return drawingViewOrientationTop; }
            set { drawingViewOrientationTop = value; }
        }

        public UICommand DrawingViewOrientationBottomCommand
        {
            get { return drawingViewOrientationBottom; }
            set { drawingViewOrientationBottom = value; }
        }

        public UICommand DrawingViewScaleLabelCommand
        {
            get { return drawingViewScaleLabel; }
            set { drawingViewScaleLabel = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fetches each command from the UICommandManager.Instance singleton by name, then
        /// registers handlers. Five render mode commands and eight orientation commands get execute
        /// handlers, the combined render mode command gets an update handler, and the scale combo
        /// waits for its component. The scale label command is fetched and exposed but gets no
        /// handler here. Note that the trimetric property reads the
        /// "DrawingViewOrientationTrimetric" name.
        /// </summary>
        protected void InitializeCommands()
        {
            DrawingViewRenderModeShadedCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewRenderModeShaded");
            DrawingViewRenderModeWireframeCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewRenderModeWireframe");
            DrawingViewRenderModeHiddenLineCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewRenderModeHiddenLine");
            DrawingViewRenderModeHiddenLineRemovedCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewRenderModeHiddenLineRemoved");
            DrawingViewRenderModeDontCareCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewRenderModeDontCare");
            DrawingViewRenderModeCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewRenderMode");

            DrawingViewOrientationModeTrimetricCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewOrientationTrimetric");
            DrawingViewOrientationIsometricCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewOrientationIsometric");
            DrawingViewOrientationFrontCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewOrientationFront");
            DrawingViewOrientationBackCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewOrientationBack");
            DrawingViewOrientationRightCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewOrientationRight");
            DrawingViewOrientationLeftCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewOrientationLeft");
            DrawingViewOrientationTopCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewOrientationTop");
            DrawingViewOrientationBottomCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewOrientationBottom");

            DrawingViewScaleComboCommand = UICommandManager.Instance
                .GetUICommand("DrawingViewScaleCombo");
            DrawingViewScaleLabelCommand = UICommandManager.Instance
                .GetUICommand("ViewScaleLabel");

            // Handlers are registered only after all lookups, so each property is already set when
            // it is dereferenced.
            DrawingViewRenderModeCommand.HandleUpdate(this, DrawingViewRenderMode_Update);
            DrawingViewRenderModeShadedCommand.HandleExecute(this, DrawingViewRenderModeShaded_Execute);
            DrawingViewRenderModeWireframeCommand.HandleExecute(this, DrawingViewRenderModeWireframe_Execute);
            DrawingViewRenderModeHiddenLineCommand.HandleExecute(this, DrawingViewRenderModeHiddenLine_Execute);
            DrawingViewRenderModeHiddenLineRemovedCommand.HandleExecute(this,
                DrawingViewRenderModeHiddenLineRemoved_Execute);
            DrawingViewRenderModeDontCareCommand.HandleExecute(this, DrawingViewRenderModeDontCare_Execute);

            DrawingViewOrientationModeTrimetricCommand.HandleExecute(this,
                DrawingViewOrientationModeTrimetric_Execute);
            DrawingViewOrientationIsometricCommand.HandleExecute(this, DrawingViewOrientationIsometric_Execute);
            DrawingViewOrientationFrontCommand.HandleExecute(this, DrawingViewOrientationFront_Execute);
            DrawingViewOrientationBackCommand.HandleExecute(this, DrawingViewOrientationBack_Execute);
            DrawingViewOrientationRightCommand.HandleExecute(this, DrawingViewOrientationRight_Execute);
            DrawingViewOrientationLeftCommand.HandleExecute(this, DrawingViewOrientationLeft_Execute);
            DrawingViewOrientationTopCommand.HandleExecute(this, DrawingViewOrientationTop_Execute);
            DrawingViewOrientationBottomCommand.HandleExecute(this, DrawingViewOrientationBottom_Execute);

            // The combo cannot be filled here; it is built when the command hands over its
            // ComboBoxItem.
            DrawingViewScaleComboCommand.HandleComponentAdded(this, DrawingViewScaleComboCommand_ComponentAdded);
        }

        #region Utility Methods

        /// <summary>
        /// Collects the distinct scale pairs of the sheet's views, using Contains for equality, and
        /// sorts them. For example, views at 1:2, 1:5 and 1:2 give [1:2, 1:5] in the pair's sort
        /// order. A null sheet gives the shared empty list.
        /// </summary>
        static IList<ScaleValuePair> GetScaleValues(IDrawingSheet sheet)
        {
            if(sheet == null)
            {
                return EmptyList<ScaleValuePair>.Default;
            }

            List<ScaleValuePair> scaleList = new List<ScaleValuePair>();
            foreach(IDrawingView view in sheet.Views)
            {
                ScaleValuePair scalePair = new ScaleValuePair(view.Scaling.Scale, view.Scaling.ScaleText);
                if(scaleList.Contains(scalePair) == false)
                {
                    scaleList.Add(scalePair);
                }
            }
            scaleList.Sort();
            return scaleList;
        }

        /// <summary>
        /// Sets visibility only on a live command and quietly skips a null or disposed one.
        /// </summary>
        public static void SafelySetVisible(UICommand command, bool visible)
        {
            if(command != null && !command.IsDisposed)
            {
                command.Visible = visible;
            }
        }

        #endregion

        #region ScaleCombo Methods

        /// <summary>
        /// Builds the combo items in a fixed order. Index 0 is linked-to-sheet, index 1 is
        /// independent at the sheet scale, then the remembered original scale if set, then the
        /// other view scales not yet listed. A held-back "condensed" scale is inserted at index 2,
        /// ahead of the original entry. The combo then selects index 0. In independent mode it also
        /// adds and selects a text copy of the matching entry, recorded in hackList.
        /// </summary>
        void DrawingViewScaleComboCommand_ComponentAdded(object sender, UICommandEventArgs e)
        {
            scaleComboBox = e.Component as ComboBoxItem;
            if(scaleComboBox == null)
            {
                return;
            }

            // Gives the inner control a back-reference to its ComboBoxItem.
            scaleComboBox.ComboBoxEx.Tag = scaleComboBox;

            var itemsSet = new List<ScaleValuePair>();
            scaleComboBox.Items.Clear();
            // Editable style lets the user type a scale, which reaches the driver through the
            // Enter key handler.
            scaleComboBox.DropDownStyle = ComboBoxStyle.DropDown;

            //Linked to sheet
            ButtonItem linkedToSheetItem = new ButtonItem("linkedToSheetItem", Properties.Resources.DrawingViewLinkedToSheet);

            //Independent
            ScaleValuePair scalePair = new ScaleValuePair(Sheet);
            string sheetScaleText = string.Format("{0}", scalePair.ScaleText);
            ButtonItem independentItem = new ButtonItem("independentItem", string.Format(Properties.Resources.DrawingViewIndependent, sheetScaleText));
            // The Tag carries the sheet's scale pair, so choosing this entry passes the sheet
            // scale to OnScaleValueChanged.
            independentItem.Tag = scalePair;
            itemsSet.Add(scalePair);

            scaleComboBox.Items.AddRange(new BaseItem[] { linkedToSheetItem, independentItem });

            //Original value (if set)
            if(!originalViewScale.IsEmpty)
            {
                ButtonItem originalScaleItem = new ButtonItem("originalScaleItem", originalViewScale.ScaleText);
                originalScaleItem.Tag = originalViewScale;
                itemsSet.Add(originalViewScale);
                scaleComboBox.Items.Add(originalScaleItem);
            }

            //Other Sheet views
            //Since it is possible to create very similar ratios, which are very confusing on the UI (e.g. 1:2.00
            //and 1:2.000), we must deal with these in a special way. We'll only let one of these onto the Items.
            //In the event that the current sheet scale is the "condensed" one, we'll add the relatively innocuous
            //"extended" one.
            IList<ScaleValuePair> list = GetScaleValues(Sheet);
            ScaleValuePair? condensed = null;
            foreach(ScaleValuePair item in list)
            {
                // Queried on every pass; with the base hook returning null, nothing is ever held
                // back as condensed.
                ScaleValuePair? currentScaleValue = GetCurrentScaleValue();
                if(currentScaleValue != null)
                {
                    // A view scale numerically equal to the current view scale but not to the
                    // sheet scale is held back. It bypasses the itemsSet check and is inserted at
                    // index 2 later, so it ends up next to the independent entry.
                    if(Accuracy.EqualDoubles(item.Scale, currentScaleValue.Value.Scale) && Accuracy.EqualDoubles(Sheet.Scale, item.Scale) == false)
                    {
                        condensed = item;
                        continue;
                    }
                }
                // itemsSet holds only the independent and original pairs; GetScaleValues has
                // already removed duplicates among the views.
                if(itemsSet.Contains(item) == false)
                {
                    ButtonItem newValuesItem = new ButtonItem(item.ScaleText + "Item", item.ScaleText);
                    newValuesItem.Tag = item;
                    scaleComboBox.Items.Add(newValuesItem);
                }
            }

            if(condensed != null)
            {
                ButtonItem condensedItem = new ButtonItem(condensed.Value.ScaleText + "Item", condensed.Value.ScaleText);
                condensedItem.Tag = condensed.Value;
                // Index 2 places it right after the linked and independent entries. With an
                // original entry present, that entry moves to index 3.
                scaleComboBox.Items.Insert(2, condensedItem);
            }

            scaleComboBoxEx = scaleComboBox.ComboBoxEx;
            scaleComboBoxEx.KeyPress += HandleKeyPress;
            scaleComboBoxEx.SelectionChangeCommitted += HandleSelectionChangeComitted;
            scaleComboBoxEx.DropDown += HandleDropDown;
            // Linked-to-sheet is selected by default; the independent branch below can replace the
            // selection.
            scaleComboBox.SelectedItem = scaleComboBox.Items[0];

            ViewScaleOptions? viewScaleType = GetCurrentScaleType();

            if(viewScaleType != null && viewScaleType == ViewScaleOptions.IndependentToSheet)
            {
                ScaleValuePair? scaleValue = GetCurrentScaleValue();
                if(scaleValue != null)
                {
                    foreach(BaseItem childItem in scaleComboBox.Items)
                    {
                        // The linked entry has no ScaleValuePair tag, so it is skipped by matching
                        // its text.
                        if(childItem.Text == Properties.Resources.DrawingViewLinkedToSheet)
                            continue;

                        try
                        {
                            // The catch skips any entry whose Tag holds a type other than
                            // ScaleValuePair.
                            ScaleValuePair vscale = (ScaleValuePair)childItem.Tag;
                            if(scaleValue.Value.Equals(vscale))
                            {
                                string item = vscale.ScaleText;
                                // A plain string entry is added and selected so the box shows the
                                // current scale text. DropDown removes it through hackList before
                                // the list is shown.
                                scaleComboBox.Items.Add(item);
                                scaleComboBox.SelectedItem = item;
                                hackList.Add(item); //to be removed later.
                                break;
                            }
                        }
                        catch(InvalidCastException)
                        {
                        }
                    }
                }
            }
        }

        void HandleKeyPress(object s, KeyPressEventArgs keyEventArgs)
        {
            // The forwarders ignore the event sender and use the scaleComboBox field.
            ComboBoxEx_KeyPress(scaleComboBox, keyEventArgs);
        }

        void HandleSelectionChangeComitted(object sender1, EventArgs e1)
        {
            ComboBoxEx_SelectionChangeCommitted(scaleComboBox);
        }

        void HandleDropDown(object sender3, EventArgs e2)
        {
            ComboBoxEx_DropDown(scaleComboBox);
        }

        /// <summary>
        /// Removes the temporary text entries before the list opens, so the list holds only the
        /// ButtonItem entries.
        /// </summary>
        void ComboBoxEx_DropDown(ComboBoxItem scaleComboBox)
        {
            //remove hackList items (added earlier) from collection
            for(int i = 0; i < hackList.Count; i++)
            {
                scaleComboBox.Items.Remove(hackList[i]);
            }
            hackList.Clear();
        }

        void ComboBoxEx_SelectionChangeCommitted(ComboBoxItem scaleComboBox)
        {
            // The temporary string entries are not BaseItems, so selecting one gives null here and
            // the method does nothing.
            BaseItem currentTag = scaleComboBox.SelectedItem as BaseItem;
            if(currentTag == null)
            {
                return;
            }

            // Index 0 is always the linked-to-sheet entry, as the builder adds it first.
            if(scaleComboBox.ComboBoxEx.SelectedIndex == 0)
            {
                OnScaleTypeChanged(ViewScaleOptions.LinkedToSheet);
            }
            else
            {
                // Every other ButtonItem was given a ScaleValuePair tag by the builder, so this
                // unboxing relies on that order.
                ScaleValuePair scaleValue = (ScaleValuePair)currentTag.Tag;
                OnScaleValueChanged(scaleValue);

                //UI hack - post process the comboBox to add new item.
                ScaleValuePair? currentScaleValue = GetCurrentScaleValue();
                if(currentScaleValue != null)
                {
                    string item = currentScaleValue.Value.ScaleText;
                    scaleComboBox.Items.Add(item);
                    scaleComboBox.SelectedItem = item;
                    hackList.Add(item); //to be removed later.
                }
            }
        }

        void ComboBoxEx_KeyPress(ComboBoxItem scaleComboBox, KeyPressEventArgs e)
        {
            // Only the Enter key commits typed text; other keys just edit the box.
            if(e.KeyChar == '\r')
            {
                OnScaleComboTextChanged(scaleComboBox.ComboBoxEx.Text);
            }
        }

        /// <summary>
        /// Typed text that matches the linked label exactly switches to linked mode. Text that
        /// ScaleValuePair.TryParse rejects is ignored. A parsed scale entered while the view is
        /// independent first saves the old value as originalViewScale, unless it equals the sheet
        /// scale, so the next combo build offers it again.
        /// </summary>
        void OnScaleComboTextChanged(string text)
        {
            if(text == Properties.Resources.DrawingViewLinkedToSheet)
            {
                OnScaleTypeChanged(ViewScaleOptions.LinkedToSheet);
            }
            else
            {
                ScaleValuePair scaleValue;
                if(ScaleValuePair.TryParse(text, out scaleValue))
                {
                    if(GetCurrentScaleType() == ViewScaleOptions.IndependentToSheet)
                    {
                        ScaleValuePair? currentScaleValue = GetCurrentScaleValue();
                        if(!currentScaleValue.Value.EqualScales(Sheet.Scale))
                        {
                            // Not saved when equal to the sheet scale, because the independent
                            // entry already lists that scale.
                            originalViewScale = currentScaleValue.Value;
                        }
                    }

                    OnScaleValueChanged(scaleValue);
                }
            }
        }

        #endregion

        #region Orientation Manip Events

        /// <summary>
        /// Each orientation handler maps its command to one NamedProjectionView. The commands come
        /// from the UICommandManager.Instance singleton by name, so the guard keeps a driver whose
        /// window is not active from acting.
        /// </summary>
        void DrawingViewOrientationBottom_Execute(object sender, EventArgs e)
        {
            //Only act when this driver's window is the active one.
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRestoreView(NamedProjectionView.BottomProjectionView);
        }

        void DrawingViewOrientationTop_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRestoreView(NamedProjectionView.TopProjectionView);
        }

        void DrawingViewOrientationLeft_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRestoreView(NamedProjectionView.LeftProjectionView);
        }

        void DrawingViewOrientationRight_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRestoreView(NamedProjectionView.RightProjectionView);
        }

        void DrawingViewOrientationBack_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRestoreView(NamedProjectionView.BackProjectionView);
        }

        void DrawingViewOrientationFront_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRestoreView(NamedProjectionView.FrontProjectionView);
        }

        void DrawingViewOrientationIsometric_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRestoreView(NamedProjectionView.IsometricProjectionView);
        }

        void DrawingViewOrientationModeTrimetric_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRestoreView(NamedProjectionView.TrimetricProjectionView);
        }

        #endregion

        #region View Rendering Mode Events

        /// <summary>
        /// The "DontCare" command maps to LinkedToParent; the render mode handlers here use the
        /// same active-window guard.
        /// </summary>
        void DrawingViewRenderModeDontCare_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRenderModeChanged(DrawingViewRenderingModes.LinkedToParent);
        }

        void DrawingViewRenderModeHiddenLineRemoved_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRenderModeChanged(DrawingViewRenderingModes.HiddenLineRemoved);
        }

        void DrawingViewRenderModeHiddenLine_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRenderModeChanged(DrawingViewRenderingModes.HiddenLine);
        }

        /// <summary>
        /// The wireframe command maps to WireframeNoSilhouette.
        /// </summary>
        void DrawingViewRenderModeWireframe_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRenderModeChanged(DrawingViewRenderingModes.WireframeNoSilhouette);
        }

        void DrawingViewRenderModeShaded_Execute(object sender, EventArgs e)
        {
            //See note above
            if(InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            OnRenderModeChanged(DrawingViewRenderingModes.Shaded);
        }

        #endregion

        #region GetDependentProperties
        /// <summary>
        /// State queries that return null here; DrawingViewRenderMode_Update and the scale combo
        /// treat null as unknown and fall back to defaults.
        /// </summary>
        protected virtual DrawingViewRenderingModes? GetCurrentRenderingMode()
        {
            return null;
        }

        protected virtual ViewScaleOptions? GetCurrentScaleType()
        {
            return null;
        }

        protected virtual ScaleValuePair? GetCurrentScaleValue()
        {
            return null;
        }

        /// <summary>
        /// Reverse map from a render mode to its command. Modes not listed return null, and the
        /// update handler then leaves the combined command unchanged.
        /// </summary>
        UICommand GetGraphicsModeCommand(DrawingViewRenderingModes renderMode)
        {
            if(renderMode == DrawingViewRenderingModes.Shaded)
            {
                return DrawingViewRenderModeShadedCommand;
            }

            if(renderMode == DrawingViewRenderingModes.WireframeNoSilhouette)
            {
                return DrawingViewRenderModeWireframeCommand;
            }

            if(renderMode == DrawingViewRenderingModes.HiddenLine)
            {
                return DrawingViewRenderModeHiddenLineCommand;
            }

            if(renderMode == DrawingViewRenderingModes.HiddenLineRemoved)
            {
                return DrawingViewRenderModeHiddenLineRemovedCommand;
            }

            if(renderMode == DrawingViewRenderingModes.LinkedToParent)
            {
                return DrawingViewRenderModeDontCareCommand;
            }

            return null;
        }

        /// <summary>
        /// Makes the combined render mode command, passed as sender, show the image and hint of the
        /// command for the current mode, defaulting to shaded when the mode is null. For example,
        /// HiddenLine copies the hidden-line command's image and hint. Tag caches the copied
        /// command so an unchanged mode skips the reassignment.
        /// </summary>
        void DrawingViewRenderMode_Update(object sender, EventArgs e)
        {
            if (InteractionWindow.ActiveWindow.Id != Window.Id)
            {
                return;
            }

            UICommand recentCommand = sender as UICommand;
            UICommand graphicsCommand = DrawingViewRenderModeShadedCommand; //Set this to the default.

            DrawingViewRenderingModes? renderMode = GetCurrentRenderingMode();
            if(renderMode != null)
            {
                 graphicsCommand = GetGraphicsModeCommand(renderMode.Value);
            }

            if(graphicsCommand == null)
                return;

            if(recentCommand.Tag != graphicsCommand)
            {
                recentCommand.Image = graphicsCommand.Image;
                recentCommand.Hint = graphicsCommand.Hint;
                recentCommand.Tag = graphicsCommand;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Overridable hooks that receive each user choice; their base versions do nothing.
        /// </summary>
        protected virtual void OnRenderModeChanged(DrawingViewRenderingModes renderMode)
        {
            //Handled in subclasses
        }

        protected virtual void OnScaleValueChanged(ScaleValuePair scaleValue)
        {
            //Handled in subclasses
        }

        protected virtual void OnScaleTypeChanged(ViewScaleOptions scaleType)
        {
            //Handled in subclasses
        }

        protected virtual void OnRestoreView(NamedProjectionView newProjection)
        {
            //Handled in subclasses
        }

        /// <summary>
        /// Public route to OnRestoreView that bypasses the active-window check done by the
        /// orientation handlers.
        /// </summary>
        public void CallOnRestoreView(NamedProjectionView newProjection)
        {
            OnRestoreView(newProjection);
        }
        #endregion
        #endregion

        #region Events
        /// <summary>
        /// Raised from Dispose(true) before base disposal.
        /// </summary>
        public event EventHandler Disposed;
        #endregion
    }
}
