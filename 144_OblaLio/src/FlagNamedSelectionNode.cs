/*
 * Shows a named selection as a tree node: its name goes in the first cell and, when the selection
 * has a flag with a derived measurement, a label goes in a second cell pairing the flag's check
 * value with the measured value. The measured value comes from CachedValue, which recomputes only
 * when the update states of the measurement's determinants change. Update refreshes text, image
 * and label, and runs from the constructor and after a rename. TrySetValue parses the user's
 * input, converts it by the context units and applies it through ModifyCommand, while
 * TryGetInputValue supplies the text to edit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevComponents.AdvTree;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System.Windows.Forms;


namespace OblaLio
{
    /// <summary>
    /// A tree node showing a named selection with the flag also applied
    /// </summary>
    class FlagNamedSelectionNode : GroupNode, IHyperlinkNode, IEditableNode
    {
        /// <summary>
        /// Interaction context supplied at construction; it provides the units for formatting and
        /// conversion and is used for highlighting, and it is cleared in Dispose.
        /// </summary>
        IInteractionContext context;

        public FlagNamedSelectionNode(IInteractionContext context, INamedSelection namedSelection)
        {
            // The selection lives in Tag, which the NamedSelection property casts back, so it must
            // be set before Update reads it.
            Tag = namedSelection;
            this.context = context;
            // Filling text, image and value cell here makes the node display correctly as soon as
            // it is built.
            Update(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.context = null;
                this.Tag = null;
            }
            base.Dispose(disposing);
        }

        #region cache Value and Hyperlink 

        /// <summary>
        /// Holds the measured value together with the ValueInfo used to format and convert it, so
        /// both come from the same computation.
        /// </summary>
        class ValueCache
        {
            private readonly double value;
            private readonly ValueInfo<double> valueInfo;
            public ValueCache(double value, ValueInfo<double> valueInfo)
            {
                this.value = value;
                this.valueInfo = valueInfo;
            }
            public double Value
            {
                get { return this.value; }
            }
            public ValueInfo<double> ValueInfo
            {
                get { return this.valueInfo; }
            }
        }

        ValueCache cachedValue;
        /// <summary>
        /// Update states of the determinants captured when cachedValue was computed; the getter
        /// compares them against fresh states to decide whether the cache is stale.
        /// </summary>
        IUpdateState[] cachedValueUpdateStates;
        private ValueCache CachedValue
        {
            get
            {
                //If the cache is valid, return the cached value
                if (cachedValue != null && cachedValueUpdateStates == null)
                    return this.cachedValue;

                //Invalidate cache if we are no longer flagged
                INamedSelectionFlag flag = NamedSelection.NamedSelectionFlag;
                // Without a flag there is nothing to measure, so null is returned and the stored
                // cache is left untouched.
                if (flag == null)
                    return null;

                //Get the derived value 
                IDerivedValue<double> derivedValue = flag.DerivedValue;
                if (derivedValue == null)
                    return null;

                //Dimension groups are a bit odd, we need to start with its IDimension, then grab 
                //determinants off of all the IDerivedGeometry stored in it 
                IEnumerable<IEvaluation> determinants;
                // For a dimension the first determinant is the IDimension itself, and the real
                // determinants are those of its items, flattened into one array.
                if (derivedValue is DimensionDerivedValue)
                {
                    IDimension dimension = (IDimension)derivedValue.Determinants(NamedSelection.Context).FirstOrDefault();
                    if (dimension == null)
                        return null;
                    determinants = dimension.Items.SelectMany(d => d.Determinants(NamedSelection.Context)).ToArray();
                }
                else
                {
                    determinants = derivedValue.Determinants(NamedSelection.Context);
                }
                // Fresh states are gathered on every access, even when the cached value ends up
                // being reused.
                IUpdateState[] determinantStates = determinants.Select(d => d.UpdateState).ToArray();

                //If we don't match the update state, invalidate the cache 
                if (cachedValue != null)
                {
                    // Example: a cache built from 3 determinants now facing 2 is dropped because
                    // the lengths differ; with 3 and 3, a single unequal pair also drops it.
                    if (cachedValueUpdateStates.Length != determinantStates.Length ||
                        Walk.InParallel(cachedValueUpdateStates, determinantStates).Any(p => !p.First.Equals(p.Second)))
                        cachedValue = null;
                }

                if (cachedValue == null)
                {
                    // A missing value or value info returns null without caching, so the next
                    // access tries the computation again.
                    double? derivedV = derivedValue.GetValue(NamedSelection.Context);
                    if (derivedV == null)
                        return null;

                    ValueInfo<double> derivedVI = derivedValue.GetValueInfo(NamedSelection.Context);
                    if (derivedVI == null)
                        return null;

                    cachedValue = new ValueCache(derivedV.Value, derivedVI);
                    // The states are stored with the value so later calls can detect changes.
                    cachedValueUpdateStates = determinantStates;
                }
                return cachedValue;
            }
        }
        #endregion

        public INamedSelection NamedSelection
        {
            get { return (INamedSelection)this.Tag; }
        }

        public override void Select(IInteractionWindow window, IInteractionContext context, bool add)
        {
            if (IncubatorOptions.AdvancedGroupEntitiesSelection)
            {
                GroupEntitySelectMode mode = NamedGroupHelper.EntitySelectMode(add);
                NamedGroupHelper.SelectStoredEntities(window, context, NamedSelection, mode);
            }
            else
            {
                // In the default mode, holding Control decides whether the stored entities are
                // added to the current selection.
                NamedGroupHelper.SelectStoredEntities(window, context, NamedSelection, ModifierKeyHelper.IsPressed(Keys.Control));
            }
        }

        public override void Highlight()
        {
            NamedGroupHelper.Highlight(context, NamedSelection);
        }

        public override void Update(bool updateChildren)
        {
            INamedSelection namedSelection = NamedSelection;
            // A missing or deleted selection leaves the node's current display unchanged.
            if (namedSelection == null || namedSelection.IsDeleted)
                return;
            this.Text = namedSelection.Name;

            if (namedSelection.NamedSelectionFlag != null)
            {
                // A locked flag shows the lock image; otherwise the image reflects whether the
                // check failed. Without a flag the image is not changed.
                if (!namedSelection.NamedSelectionFlag.IsValueLocked)
                    this.Image = namedSelection.NamedSelectionFlag.Definition.CheckFailed ? ImageResources.FlagViolation : ImageResources.Flag;
                else
                    this.Image = ImageResources.LockOn;
            }

            // The second cell is added only once, so repeated updates keep exactly two cells.
            if (this.Cells.Count == 1)
                this.Cells.Add(new Cell());
            string text;
            // Any exception while building the label shows the error text instead of escaping
            // Update.
            try
            {
                text = GetLabelForFlag();
            }
            catch
            {
                text = Resources.Error;
            }
            this.Cells[1].Text = text;
        }

        #region IEditableNode Members
        public void SetName(string newText)
        {
            // Renaming goes through a session command and is then redisplayed with the new name.
            Session.Current.ExecuteCommand(new RenameNamedSelectionCommand(NamedSelection, newText));
            this.Update(false);
        }

        public bool AllowEdit(eTreeAction action)
        {
            // Editing is permitted for every tree action.
            return true;
        }
        #endregion IEditableNode Members

        #region IHyperlinkNode Members

        bool IHyperlinkNode.TrySetValue(string valueName, string value)
        {
            // Validation stays suspended for the whole body, including the early returns, until
            // the scope ends.
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
            {
                // A deleted selection reports success without changing anything.
                if (NamedSelection.IsDeleted)
                    return true;

                INamedSelection ns = NamedSelection;
                if (ns.NamedSelectionFlag != null)
                {
                    if (ns.NamedSelectionFlag.IsValueLocked)
                    {
                        Session.Current.StatusQueue.ReportStatus(Resources.EditLockedFlagGroupCheckValueMsg);
                        // A locked check value is refused with a status message and false.
                        return false;
                    }

                    double v;
                    //We need to do the parse here, because the ModifyCommandTask is called by a timer, 
                    //and records exceptions at that point, which causes the QA testers to think we crashed
                    if (double.TryParse(value, out v))
                    {
                        // Input is in display units; ConvertFrom turns it into the value's own
                        // units. The assignment runs later inside the delegate, using the captured
                        // flag owner and converted number.
                        double convertedValue = CachedValue.ValueInfo.ConvertFrom(v, this.Context.Units);
                        ModifyCommand.Execute(new ModifyCommandTask(delegate
                        {
                            ns.NamedSelectionFlag.CheckValue = convertedValue;
                        }), OblaLio.Properties.Resources.EditFlaggedGroupCommandName, false, "EditFlaggedGroup");
                    }
                }
                // True is also returned when there is no flag or the text does not parse, so such
                // input is dropped quietly.
                return true;
            }
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            string valueText;
            // Fails when there is no cached measurement to format against.
            if (!TryGetValueText(out valueText))
                return TryGetHelper.Failed(out value);

            var window = InteractionWindow.ActiveWindow;
            // Without a check value the caller receives the error text and false.
            if(!this.NamedSelection.NamedSelectionFlag.CheckValue.HasValue)
            {
                value = Resources.Error;
                return false;
            }
            // The editable text is the flag's check value formatted with the cached ValueInfo in
            // the context units.
            return HyperlinkNodeHelper.TryGetDoubleValue(
                window,
                this.TreeControl,
                this,
                this.CachedValue.ValueInfo,
                this.NamedSelection.NamedSelectionFlag.CheckValue.Value,
                this.Context.Units,
                out value);
        }
 
        #endregion IHyperlinkNode Members

        IInteractionWindow Window
        {
            get
            {
                return InteractionWindow.ActiveWindow;
            }
        }
        IInteractionContext Context
        {
            get
            {
                return this.context;
            }
        }

        /// <summary>
        /// Gets the displayed value for the current object measured per the selection.
        /// </summary>
        private bool TryGetValueText(out string valueText)
        {
            // No measurement means no text can be produced.
            if (this.CachedValue == null)
                return TryGetHelper.Failed(out valueText);

            // This formats the flag's check value, not the measured value held in the cache.
            valueText = this.CachedValue.ValueInfo.Format(this.NamedSelection.NamedSelectionFlag.CheckValue, this.Context.Units);
            return true;
        }

        /// <summary>
        /// Returns the value of the derived gemoetry as a hyperlink, which is just the GetValueText.
        /// This allows it to be edited if the user clicks on it.
        /// </summary>
        private bool TryGetValueHyperlink(out string hyperlink)
        {
            string text;
            if (!TryGetValueText(out text))
                return TryGetHelper.Failed(out hyperlink);

            // The hyperlink text is the value text unchanged.
            hyperlink = text;
            return true;
        }

        private bool HaveMeasurement()
        {
            INamedSelectionFlag flag = NamedSelection.NamedSelectionFlag;
            if (flag == null)
                return false;

            // A measurement exists only when the flag has a derived value.
            return flag.DerivedValue != null;
        }

        private string GetLabelForFlag()
        {
            bool haveValue = TryGetValueHyperlink(out string valueHyperlink);

            string format = string.Empty;
            // The label format is used only when a flag, a formatted value and a measurement are
            // all present.
            if ((NamedSelection.NamedSelectionFlag != null) && haveValue && HaveMeasurement())
            {
                    format = Resources.FlagGroupValueLabel;
            }

            if (haveValue && !string.IsNullOrEmpty(format))
            {
                // The format receives the check value hyperlink as its first argument and the
                // measured value, formatted in the same units, as its second.
                return string.Format(format, valueHyperlink, CachedValue.ValueInfo.Format(CachedValue.Value, this.Context.Units));
            }
            else
            {
                // Here format is empty, so the value cell is cleared.
                return format;
            }
        }

    }
}
