/*
 * A tree node for one named script parameter. The first cell holds the parameter's name. The
 * second cell holds an HTML link whose text is the value, formatted as a length, an angle or a
 * plain number according to the parameter's unit type. Editing that link goes through
 * IHyperlinkNode: TryGetInputValue supplies the current value text as the starting input, and
 * TrySetValue parses what the user typed and writes it to Subject.Value. Units are taken from a
 * fresh local copy of the active window's root-context units on each access, and renaming goes
 * through a session command before the node refreshes.
 */
namespace OblaLio
{
    using System;
    using System.Drawing;
    using System.Globalization;

    using DevComponents.AdvTree;

    using OblaLio.Commands;
    using OblaLio.Numeric;
    using OblaLio.Properties;
    using OblaLio.UserInterface;

    internal sealed class NamedScriptParameterNode : GroupNode, IHyperlinkNode, IEditableNode
    {
        private IInteractionContext context;

        public NamedScriptParameterNode(IInteractionContext context, INamedScriptParameter namedScript)
        {
            this.Tag = namedScript;
            this.context = context;
            // Parameter nodes have no children, so only the cells are filled.
            this.Update(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing Tag makes Subject return null, so any later Update returns at once.
                this.context = null;
                this.Tag = null;
            }

            base.Dispose(disposing);
        }

        public INamedScriptParameter Subject
        {
            get
            {
                return (INamedScriptParameter)this.Tag;
            }
        }

        public override void Select(IInteractionWindow window, IInteractionContext context, bool add)
        {
        }

        public override void Highlight()
        {
        }

        public override void Update(bool updateChildren)
        {
            INamedScriptParameter param = this.Subject;
            if (param == null)
            {
                return;
            }

            if (param.IsDeleted)
            {
                return;
            }

            this.Text = param.Name;
            this.Image = ImageResources.EditLayout;

            if (this.Cells.Count == 1)
            {
                this.Cells.Add(new Cell());
            }

            String originalText;

            // Any exception raised while formatting the value is caught, and the value cell shows
            // the error text instead of propagating it.
            try
            {
                originalText = this.GetLabelForProxy();
            }
            catch
            {
                originalText = Resources.Error;
            }

            // Cell 1 is present here because the block above adds it whenever only one cell
            // exists.
            this.Cells[1].Text = originalText;
        }

        public void SetName(string newText)
        {
            Session.Current.ExecuteCommand(new RenameNamedScriptParameterCommand(this.Subject, newText));

            this.Update(false);
        }

        public bool AllowEdit(eTreeAction action)
        {
            return true;
        }

        /// <summary>
        /// The input is cut at its first letter to get a bare number. For example, "12.5mm" gives
        /// splitIndex 4 and newStr "12.5". If the first character is a letter, or there is no
        /// letter, splitIndex stays 0 and the whole string is used. Double.TryParse reads the text
        /// with the current culture. Length and angle parameters then parse the full, uncut text
        /// with the active units. If that fails, the result of the plain numeric parse stands.
        /// </summary>
        bool IHyperlinkNode.TrySetValue(string valueName, string value)
        {
            var tryValue = 0.0;
            int splitIndex = 0;
            string newStr;

            foreach (char c in value)
            {
                if (char.IsLetter(c))
                {
                    // Since the loop stops at the first letter, IndexOf finds that same position.
                    splitIndex = value.IndexOf(c);
                    break;
                }
            }

            newStr = splitIndex > 0 ? value.Substring(0, splitIndex) : value;
            // The parse result is the fallback. If no parse succeeds, the value is rejected below.
            bool parsed = Double.TryParse(newStr, out tryValue);

            switch (this.Subject.UnitType)
            {
                case NamedScriptParameterUnitType.None:
                    if (Double.TryParse(newStr, out var result))
                    {
                        tryValue = result;
                    }

                    break;
                case NamedScriptParameterUnitType.Length:
                    // When this succeeds, its result replaces the plain number. For example,
                    // "12.5mm" can be read as a length even though "12.5" alone also parsed.
                    if (LengthValueInfo.Instance.TryParse(value, this.Units, out var lengthResult))
                    {
                        tryValue = lengthResult;
                        parsed = true;
                    }

                    break;
                case NamedScriptParameterUnitType.Angle:
                    if (AngleValueInfo.Instance.TryParse(value, this.Units, out var angleResult))
                    {
                        tryValue = angleResult;
                        parsed = true;
                    }

                    break;
                default:
                    break;
            }

            // Stores the value and reports success only when parsing succeeded.
            if (!parsed)
            {
                return false;
            }

            // Value is written only once, after the unit-specific parse has had its chance, so a
            // rejected input leaves the parameter unchanged.
            this.Subject.Value = tryValue;
            return true;
        }

        bool IHyperlinkNode.TryGetInputValue(string hyperlinkName, out string value)
        {
            if (!this.TryGetValueText(out string inputValue))
            {
                return TryGetHelper.Failed(out value);
            }

            // The degree sign is removed so that the input text passed on as a double holds only
            // the number.
            if (this.Subject.UnitType == NamedScriptParameterUnitType.Angle)
            {
                inputValue = inputValue.Replace(
                    '°'.ToString(CultureInfo.InvariantCulture), string.Empty);
            }

            // The helper receives typeof(double), which marks the input as numeric for the
            // hyperlink editor.
            return HyperlinkNodeHelper.TryGetInputValue(this.Window, this.TreeControl, this, inputValue, typeof(double), out value);
        }

        private IInteractionWindow Window
        {
            get
            {
                return InteractionWindow.ActiveWindow;
            }
        }

        private IInteractionContext Context
        {
            get
            {
                return this.context;
            }
        }

        private IUnits Units
        {
            get
            {
                // Each access makes a new local copy, so formatting and parsing use the window's
                // current units at that moment.
                return InteractionWindow.ActiveWindow.RootContext.Units.CreateLocalCopy();
            }
        }

        /// <summary>
        /// Returns the value hyperlink as the label, or an empty string if none could be built.
        /// </summary>
        private string GetLabelForProxy()
        {
            var parameterName = this.Subject.Name;
            if (!this.TryGetValueHyperlink(out string originalText))
            {
                return string.Empty;
            }

            return originalText;
        }

        /// <summary>
        /// This always returns true. Parameters with no unit type use double.ToString with the
        /// current culture, and length and angle values are formatted with the active units.
        /// </summary>
        private bool TryGetValueText(out string valueText)
        {
            double value = this.Subject.Value;
            valueText = value.ToString();

            if (this.Subject.UnitType == NamedScriptParameterUnitType.Length)
            {
                valueText = LengthValueInfo.Instance.Format(value, this.Units);
            }
            else if (this.Subject.UnitType == NamedScriptParameterUnitType.Angle)
            {
                valueText = AngleValueInfo.Instance.Format(value, this.Units);
            }

            return true;
        }

        private bool TryGetValueHyperlink(out string hyperlink)
        {
            if (!this.TryGetValueText(out string valueText))
            {
                return TryGetHelper.Failed(out hyperlink);
            }

            // The color attribute is included only when the license's SpecialResults flag is set.
            // Otherwise the tag gets an empty slot. For example, a value text of "12.5" becomes <a
            // href="value" >12.5</a>.
            var cssColor = (License.Instance.SpecialResults)
                ? MinimalColors.BcTreeNodeColor
                : string.Empty;

            // CULTURE: Parameter values are encoded in hyperlinks.
            hyperlink = string.Format(
                "<a href=\"{0}\" {2}>{1}</a>", "value", valueText, cssColor);
            return true;
        }
    }
}
