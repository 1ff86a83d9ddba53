/*
 * Builds a horizontal row for an equation tool's options panel: a combo box of preset and
 * expression bundle names in sentence-style capitalization, followed by a save command button.
 * AddInputControls rewrites the bundle names, fills the combo, copies the selection from the
 * handler's current preset input and adds the row to the panel. This happens only when the handler
 * has at least one preset. ConvertSentenceStyle is the shared formatter for labels and item names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.Properties;

namespace OblaLio
{
    internal sealed class HudEquationPrimaryOptionsPanel : DynamicToolOptionsPanelGroupBuilder
    {
        public IComboOption<string> typeOptionsButton;
        private readonly Flag ignoreCurveTypeUpdate = false;

        #region Constructors

        public HudEquationPrimaryOptionsPanel(IDynamicToolOptionsPanel primaryOptionsPanel) : base(primaryOptionsPanel)
        {
        }

        #endregion

        #region Methods

        public void AddInputControls(EquationToolHandler handler)
        {
            IOptionGroup container = CreateItemContainer(OptionGroupOrientation.Horizontal);
            ICollection<ExpressionBundle> values = handler.OrderedExpressionBundles;
            // Each bundle's Name is overwritten with its sentence-style form.
            FormatExpressoins(values);

            var items = handler.PresetStrings.Select(p => p.Name).ToList();
            // Without presets nothing is added and typeOptionsButton stays unassigned.
            if (items.Any())
            {
                // Add overall 'format' selector
                var displayItems = DisplayValues(items);
                string curveTypeLabel = ConvertSentenceStyle(Resources.EquationToolOptionsCurveTypeLabel).TrimEnd(':');
                // The label loses a trailing colon here and a trailing 's' in the getter, so
                // "Curve types:" would display as "Curve type".
                typeOptionsButton = CreateComboInput(container.SubItems, delegate { return curveTypeLabel.TrimEnd('s'); }, (IList<string>)displayItems, (IHasIsActive)handler);
                foreach (ExpressionBundle item in values)
                {

                    string label = item.Name;
                    // Every pass hands over the full list of bundle names together with the
                    // current bundle's name, so the last pass decides the items and provisional
                    // selection, which the next statement overrides.
                    typeOptionsButton.SetItems(values.Select(a => a.Name).ToList(), label);
                }
                typeOptionsButton.SelectedIndex = handler.CurrentToolOptionsPanel.PresetInput.SelectedIndex;
                container.SubItems.Add(CreateButton("SaveEquation", OptionButtonStyle.Command));
                
                SubItems.Add(container);
            }
        }

        private ICollection<ExpressionBundle> FormatExpressoins(ICollection<ExpressionBundle> values)
        {
            Collection<ExpressionBundle> expressions = new Collection<ExpressionBundle>();
            foreach (ExpressionBundle value in values)
            {
                value.Name = ConvertSentenceStyle(value.Name);
                expressions.Add(value);
            }

            return expressions;
        }

        private List<string> DisplayValues(List<string> values)
        {
            List<string> displayValues = new List<string>();

            foreach (string value in values)
            {
                displayValues.Add(ConvertSentenceStyle(value));
            }
            return displayValues;
        }

        private string ConvertSentenceStyle(string input)
        {
            // An empty string is returned unchanged, so the indexing below always has a first
            // character.
            if (input.Length < 1)
            {
                return input;
            }
            string returnString = input.ToLower(CultureInfo.CurrentCulture);

            // Hack for capitalization of 'one-sheeted' 
            if (returnString.Length > 0 && returnString.Contains("one-sheeted"))
            {
                // Characters 0 and 4 are capitalized, which lines up only when the text starts
                // with "one-sheeted": "ONE-SHEETED HYPERBOLOID" gives "One-Sheeted hyperboloid".
                return returnString[0].ToString().ToUpper(CultureInfo.CurrentCulture) + returnString.Substring(1, 3) + returnString[4].ToString().ToUpper(CultureInfo.CurrentCulture) + returnString.Substring(5);
            }
            // For example, "ELLIPSOID" becomes "Ellipsoid".
            return returnString[0].ToString().ToUpper(CultureInfo.CurrentCulture) + returnString.Substring(1);

        }

        #endregion

        #region Properties

        protected override string HeaderText
        {
            get { return string.Empty; }
        }
        #endregion
    }
}
