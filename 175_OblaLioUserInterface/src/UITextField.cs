using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents a single text field in a 3D window and a command line text entry run.
    /// </summary>
    public abstract class UITextField : MoveableUIObject
    {
        internal const string DimensionPopupActionName = "DIMENSIONEDIT_CMD";
        private bool expanded;
        private bool isInKeyPress; // If we are being called within SnapEdit box
        private Flag isEditing = false;

        /// <summary>
        /// Builds a new <c>UITextField</c>.
        /// </summary>
        /// <param name="parent"></param>
        protected UITextField(UIObject parent)
            : base(parent)
        {
            Animator.OnWindowsMessage += Animator_OnWindowsMessage;
        }

        /// <summary>
        /// Sees each window message that arrives while an animation runs; a field sets
        /// <c>JumpToEnd</c> to end the animation at once. This base sees none as such.
        /// </summary>
        public virtual void Animator_OnWindowsMessage(object sender, Animator.OnWindowsMessageEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Animator.OnWindowsMessage -= Animator_OnWindowsMessage;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets whether or not the <c>UITextField</c> is expanded to show its children.
        /// </summary>
        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; }
        }

        /// <summary>
        /// Gets the 0-based number, that is the index, of this <c>UITextField</c>.
        /// </summary>
        public int Index
        {
            // Index counts only visible fields of the owning UITextBoxObject, so it is -1 when
            // this field sits under a collapsed parent or has no such owner, and it shifts
            // whenever a field above it is expanded or collapsed.
            get { return GetParent<UITextBoxObject>().VisibleFields.IndexOf(this); }
        }

        /// <summary>
        /// Gets the UITextFields that are the children of this one.
        /// </summary>
        public IList<UITextField> ChildFields
        {
            get
            {
                // Returns a new array on each call, so callers may hold the result while the child
                // list changes.
                return UIObjects.OfType<UITextField>().ToArray();
            }
        }

        /// <summary>
        /// Gets all of the visible UITextFields contained by this instance.
        /// </summary>
        public IList<UITextField> VisibleFields
        {
            get
            {
                // A collapsed field contributes none of its descendants, even if they are expanded
                // themselves.
                if (!expanded) return Collections.EmptyList<UITextField>.Default;

                List<UITextField> result = new List<UITextField>();
                // Depth-first order: each child comes directly before its own visible descendants,
                // which is the order used for rows and for Index.
                foreach (UITextField child in ChildFields)
                {
                    result.Add(child);
                    result.AddRange(child.VisibleFields);
                }

                return result;
            }
        }

        /// <summary>
        /// Gets how many parents up this textfield is -- meaning how many textfields up there are
        /// </summary>
        public int Indent 
        {
            get
            {
                // Counts the steps up to the first UITextBoxObject, starting at -1, so a direct
                // child of the box has indent 0 and a grandchild has indent 1.
                UIObject parent = (UIObject)this;
                int result = -1;
                while (!(parent is UITextBoxObject))
                {
                    parent = parent.Parent;
                    result++;
                    // A chain that ends without reaching a UITextBoxObject also yields -1, the
                    // same value as a field that is not nested at all.
                    if (parent == null)
                        return -1;
                }
                return result;
            }
        }

        /// <summary>
        /// The units currently used to display scalar values for this UITextField.
        /// </summary>
        protected virtual IUnits Units
        {
            get
            {
                // With no window there are no document units to fall back on, so formatting and
                // parsing receive null units.
                IInteractionWindow window = Window;
                if (window == null)
                    return null;

                // Document units are the default; they are replaced only by the effective units of
                // an object whose length scale is small.
                IUnits documentUnits = ((IHasUnits)window.RootContext).Units;

                // Initialize small flag to false
                bool smallUnits = false;

                // Selected and preselected objects in any context take priority over the current
                // object. The first small-scale object that has a Units-typed effective parent
                // wins, and both loops stop there.
                foreach (IInteractionContext context in window.Contexts.Values)
                {
                    ICollection<IEvaluation> evaluationsList = new Collection<IEvaluation>();

                    // Populate the list for evaluations to check.
                    if (context.Selection.Count > 0)
                    {
                        // Selection is added before preselection, so a selected object is checked
                        // first.
                        Collections.CollectionHelper.AddRange(evaluationsList, context.Selection);
                    }

                    if (context.Preselection != null)
                    {
                        evaluationsList.Add(context.Preselection);
                    }

                    foreach (IEvaluation evaluationToCheck in evaluationsList)
                    {
                        // Check if the evaluation to check has small units
                        if (DocumentUnitHelper.GetUnits(evaluationToCheck).IsLengthScaleSmall)
                        {
                            IHasEvaluationWithUnits<IObjectUnits> effectiveUnitsParent = null;

                            // Locate the nearest parent of evaluationToCheck which knows 
                            // its effective units and use the effective unit type.
                            effectiveUnitsParent = DocumentUnitHelper.GetEffectiveUnitsParent(evaluationToCheck);

                            // If there can't be any more enclosing effective units, check if we found any
                            if (effectiveUnitsParent != null)
                            {
                                Units sketchObjectUnits = effectiveUnitsParent.DemandUnitsEval.Units as Units;

                                if (sketchObjectUnits != null)
                                {
                                    smallUnits = true;
                                    documentUnits = sketchObjectUnits;
                                    // This break leaves only the inner loop; the check after it
                                    // ends the outer loop too.
                                    break;
                                }
                            }
                        }
                    }

                    if (smallUnits)
                    {
                        break;
                    }
                }

                // Fallback: the current object is consulted only when nothing in any selection or
                // preselection supplied units.
                if (!smallUnits && CurrentContext.Object != null && DocumentUnitHelper.GetUnits(CurrentContext.Object).IsLengthScaleSmall)
                {
                    IHasEvaluationWithUnits<IObjectUnits> effectiveUnitsParent = null;

                    // Locate the nearest parent of CurrentContext.Object which knows 
                    // its effective units and use the effective unit type.
                    effectiveUnitsParent = DocumentUnitHelper.GetEffectiveUnitsParent(CurrentContext.Object);

                    // If there can't be any more enclosing effective units, check if we found any
                    if (effectiveUnitsParent != null)
                    {
                        Units sketchObjectUnits = effectiveUnitsParent.DemandUnitsEval.Units as Units;

                        if (sketchObjectUnits != null)
                        {
                            documentUnits = sketchObjectUnits;
                        }
                    }
                }

                return documentUnits;
            }
        }

        /// <summary>
        /// Gets the value info that describes how the value is formatted and parsed.
        /// </summary>
        public abstract ValueInfo ValueInfo
        {
            get;
        }

        /// <summary>
        /// Gets the raw value that is being displayed.
        /// </summary>
        public abstract object Value
        {
            get;
        }

        /// <summary>
        /// Gets a boolean that is set to true when within SnapEdit keypress handling
        /// </summary>
        public bool IsInKeyPress
        {
            get { return isInKeyPress; }
        }

        /// <summary>
        /// Handles <c>KeyPress</c> events especially triggered by the typing of text characters.
        /// </summary>
        /// <param name="sender">The control that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        public override void ProcessKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!GetParent<UITextBoxObject>().HandleKeystrokes)
                return;
            try
            {
                isInKeyPress = true;
                DoProcessKeyPress(sender, e);
            }
            finally
            {
                isInKeyPress = false;
            }
        }

        /// <summary>
        /// Converts the specified value to its formatted string-representation.
        /// </summary>
        /// <param name="value">The value to be formatted.</param>
        /// <returns>A string representation of the value.</returns>
        public virtual string FormatValue(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            // Boxed doubles are unwrapped so that infinity can be shown as a symbol rather than
            // passed to the value formatter.
            double? nullableDouble = value as double?;
            if (nullableDouble != null)
            {
                if (double.IsInfinity(nullableDouble.Value))
                {
                    return LengthValueInfo.InfinitySymbol;
                }
                value = nullableDouble.Value;
            }
            // ValueInfo.Format may receive null units when no window is attached.
            return ValueInfo.Format(value, Units);
        }

        /// <summary>
        /// Parses the specified string-representation of a value back in to a value.
        /// </summary>
        /// <param name="text">The text to be parsed.</param>
        /// <param name="value">The parsed output value if the text could be parsed.</param>
        /// <returns>True if the text could be parsed.</returns>
        public bool ParseValue(string text, out object value)
        {
            double percent;
            object valueOut;
            // Percentage input is tried first for every value type except percentages themselves,
            // where the text is the value.
            if (!(ValueInfo is PercentageValueInfo))
            {
                // Try to treat this is a percentage of the current field value.
                if (Percentage.Parse(text, true, out percent))
                {
                    // A percentage is applied only when the current value is a double. Otherwise,
                    // or if percentage parsing fails, the text goes to the normal parser.
                    double? currentValue = Value as double?;
                    if (currentValue != null)
                    {
                        value = percent * currentValue.Value;
                        // For integer value infos the product is truncated toward zero, not
                        // rounded.
                        if (ValueInfo is ValueInfo<int>)
                        {
                            value = (int)(double)value;
                        }
                        // This path skips ValueInfo.TryParse, so no range or unit checks from the
                        // value info apply to percentage input.
                        return true;
                    }
                }
            }
            bool result = ValueInfo.TryParse(text, Units, out valueOut);
            // The out value is copied on both success and failure, so callers must check the
            // return value.
            value = valueOut;
            return result;
        }

        /// <summary>
        /// Gets the text which is used to label the field.
        /// </summary>
        public virtual string LabelText
        {
            get { return ValueInfo.ShortName; }
        }

        /// <summary>
        /// Gets the text that is used to represent the field's value in command text boxes.
        /// </summary>
        public virtual string ValueText
        {
            get { return FormatValue(Value); }
        }

        /// <summary>
        /// Gets whether a field can be locked.  When the field is locked, the value cannot be edited.
        /// </summary>
        public virtual bool Lockable
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets whether the <c>UITextField</c> is locked.
        /// </summary>
        public virtual bool IsLocked
        {
            set;
            get;
        }

        /// <summary>
        /// Checks whether the <c>UITextField</c> is currently being edited.
        /// </summary>
        public bool IsEditing
        {
            get { return isEditing; }
        }

        /// <summary>
        /// Displays the editing form in the window.
        /// </summary>
        /// <param name="scene">The scene being edited.</param>
        /// <param name="preloadText">The text to pre-populate the form with.</param>

        private void ShowEditBox(GraphicsScene scene, string preloadText)
        {
            // Obtain general information
            string mainText = string.IsNullOrEmpty(preloadText) ? ValueText : preloadText;
            // Modifier keys are captured before the modal form opens, so the state replayed later
            // is the one at the moment editing began.
            ModifierKeyStatus keyOverrides = ModifierKeyHelper.KeyOverrides;
            int index = Index;
            // The rectangle grid has one row per visible field. With two columns, column 1 holds
            // the value box; with one column, column 0 is used.
            Rectangle[,] fields = GetParent<UITextBoxObject>().GetTextFieldRectangle(scene, CurrentContext.TransformToWindow);

            // The field may no longer be visible (Index is -1 or past the end); then no edit box
            // is shown.
            if (index < 0 || fields.GetLength(0) <= index) return;
            Rectangle field = fields.GetLength(1) == 1 ? fields[index, 0] : fields[index, 1];

            // Create the form
            using (SnapEditForm form = new SnapEditForm(scene, mainText, field, string.IsNullOrEmpty(preloadText)))
            {
                form.TabEnabled = true;
                // Empty text passes validation, so OK on an empty box closes the form and keeps
                // the current value.
                form.Validating += delegate (object sender, CancelEventArgs e)
                 {
                    SnapEditForm currentForm = (SnapEditForm)sender;
                    object value;
                    if (!string.IsNullOrEmpty(currentForm.SnapText) && !ParseValue(currentForm.SnapText, out value))
                    {
                        currentForm.ErrorText = ValueInfo.ErrorText;
                        e.Cancel = true;
                    }
                };

                // IsEditing stays set for as long as the modal dialog is shown and is reset when
                // the dialog closes.
                using (new SetFlag(isEditing, true, true))
                {
                    switch (form.ShowDialog(scene.Host.Control))
                    {
                        // From the Modal dialog forms, the OK button is the default button
                        // to make keyboard enter work as users expect
                        case SnapEditFormResult.OK :
                        // Empty text on OK returns without recording anything; OKNext has no such
                        // check and relies on EditFormOK failing to parse.
                        case SnapEditFormResult.OKMouseEnter:
                            {
                                // Otherwise if the user just hits enter past a field then 
                                // keep the displayed value the same.
                                if (string.IsNullOrEmpty(form.SnapText)) return;
                                EditFormOK(form.SnapText, true, false, keyOverrides);
                                break;
                            }
                        case SnapEditFormResult.OKNext:
                            {
                                EditFormOK(form.SnapText, false, true, keyOverrides);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Do the actual operation behind pressing the ok button in the edit form
        /// </summary>
        /// <param name="text">The snap text from the form.</param>
        /// <param name="moveMouse">if true then we must simulate a mouse move because we are exiting the modal 
        /// data on the text box will be up to date, but the highlighting will not therefore we need to move the
        /// mouse an extra time to get the hilighting correct.</param>
        /// <param name="next">Move to the next field.</param>
        /// <param name="desiredKeyStatus"></param>
        private void EditFormOK(string text, bool moveMouse, bool next, ModifierKeyStatus desiredKeyStatus)
        {
            object value;
            // Text that does not parse is dropped without any message; the form's validation is
            // expected to have rejected it already.
            if (!ParseValue(text, out value)) return;
            string newText;
            if (value is double)
            {
                // Doubles are recorded with the invariant culture so that a replayed journal
                // parses the same way under any locale.
                newText = ((double)value).ToString(CultureInfo.InvariantCulture.NumberFormat);
            }
            else
            {
                newText = FormatValue(value);
            }

            GraphicsScene scene = Window.ActiveView;
            // This must run before the journal action so that highlight and tooltip reflect the
            // cursor position after the modal form has closed.
            if (moveMouse)
            {
                // If the OK was pushed with the ENTER key, we need to simulate mouse movement to properly update the field highlight
                // and the value for the ToolTip.  
                int x = scene.CurrentCursorPosition.X;
                int y = scene.CurrentCursorPosition.Y;
                scene.OnMouseMoveImpl(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
            }
            // While a journal replays, the edit is not recorded again; replay drives the value
            // through the registered action.
            if (!JournalManager.Instance.IsJournalRunning)
            {
                SnapEditFormResult formResult = next ? SnapEditFormResult.OKNext : SnapEditFormResult.OK;
                JournalExecutableAction action = JournalManager.Instance.JournalActionManager.FindName(DimensionPopupActionName) as JournalExecutableAction;
                if (action == null)
                    return;
                // Arguments are all strings in a fixed order: text, form result, Alt, Ctrl, Shift,
                // field index. The handler from GetValueSetEventHandler depends on this order.
                action.OnExecute(newText,
                    formResult.ToString(),
                    desiredKeyStatus.AltPressed.ToString(),
                    desiredKeyStatus.CtrlPressed.ToString(),
                    desiredKeyStatus.ShiftPressed.ToString(),
                    Index.ToString());
            }
        }

        /// <summary>
        /// Handles <c>KeyPress</c> events especially triggered by the typing of text characters.
        /// </summary>
        /// <param name="sender">The control that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        public virtual void DoProcessKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!IsEnabled)
            {
                return;
            }

            // Get the scene in which the key press happened
            // We ignore the window because we want to put the line edit
            // box in the scene of the view that has the focus.
            GraphicsSceneHost host = sender as GraphicsSceneHost;
            if (host == null)
            {
                return;
            }
            GraphicsScene scene = host.Scene;

            // remove previous dimensioneditcmd action
            JournalExecutableAction action = JournalManager.Instance.JournalActionManager.FindName(DimensionPopupActionName) as JournalExecutableAction;
            if (action != null)
                JournalManager.Instance.JournalActionManager.Remove(action);
            // The action is registered even when the key press ends up showing no form, for
            // example during journal replay.
            action = new JournalExecutableAction(DimensionPopupActionName, false);
            action.Execute += GetParent<UITextBoxObject>().GetValueSetEventHandler();
            JournalManager.Instance.JournalActionManager.Add(action);

            // mark that we've handled the key press
            e.Handled = true;

            // Process the key
            if (e.KeyChar == '\r')
            {
                // Return or Enter key selects the text in the last box
                EditFormOK(ValueText, true, false, ModifierKeyHelper.KeyOverrides);
            }
            else if (!Session.Current.IsJournalRunning)
            {
                // Any other key shows the edit form.
                char keyChar = e.KeyChar;
                // Only letters, digits and punctuation seed the edit box; any other key opens it
                // with the current value instead.
                string preloadText = char.IsLetterOrDigit(keyChar) || char.IsPunctuation(keyChar) ? keyChar.ToString() : string.Empty;
                ShowEditBox(scene, preloadText);
            }
        }

        /// <summary>
        /// Starts a mouse-tool click operation.
        /// </summary>
        /// <param name="cursorRay"></param>
        public override void StartClick(ILine cursorRay)
        {
            // This command has focus if there is an edit box visible and the
            // tool that owns the UIObject has focus.
            if (!HasFocus)
            {
                // Clicking with the mouse works like entering the edit box without
                // any text.  To make it intuitive, we should give focus to the edit
                // box then trigger the KeyPress event on the view.
                RootUIObject.SetFocus(this);
                // Focus is set and the scenes redrawn before the key press is simulated, so that
                // the edit box opens on a focused field.
                Window.UpdateScenes(UpdateSceneType.HostAndScene, false, true);
            }
            // Only under legacy behavior does a click open the edit box directly, by simulating a
            // space key press. The space is not a seed character, so the box opens with the
            // current value.
            if (LegacyBehavior.IsLegacy(1.347))
            {
                try
                {
                    // Mirrors ProcessKeyPress so that IsInKeyPress is true during the simulated
                    // key press, even if it throws. The HandleKeystrokes check is not made here.
                    isInKeyPress = true;
                    DoProcessKeyPress(Window.ActiveView.Host.Control, new KeyPressEventArgs(' '));
                }
                finally
                {
                    isInKeyPress = false;
                }
            }
        }

        /// <summary>
        /// Performs rendering for the <c>UIObject</c>.
        /// </summary>
        /// <param name="render">A renderer to call with rendering operations.</param>
        /// <param name="pixelSize">The size of one screen pixel at the location of the object.</param>
        /// <param name="highLight">Whether the object should be drawn in the highlight color.</param>
        /// <returns>True if the code emitted blue lines that would be of interest to the pick tape.</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The blue cue line cannot be rendered at the WPF level because it may be 
            // occluded by other 3D geometry (in the Sketch editor).  It is instead rendered
            // by the UITextBoxObject.
            return false;
        }

        /// <summary>
        /// Extends the base method to not allow <c>UITextField</c>s to have hits.
        /// </summary>
        /// <param name="renderer">The renderer to call with rendering operations.</param>
        /// <param name="cursorRay"></param>
        /// <returns>The SelectionHit for the text field.</returns>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Text fields never take hits themselves; hits are resolved by the owning text box.
            return SelectionHit.Empty;
        }
    }
}
