/*
 * Builds the options group for the enclosure tool. It holds a label, four radio buttons that
 * choose the enclosure shape (box, cylinder, sphere or custom), a check box for symmetric
 * dimensions and a length input for the default cushion. The constructor creates every option
 * once, so the set and order of options are fixed when the group is built. Only the cushion input
 * is exposed to callers.
 */
using OblaLio;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal sealed class CaeEnclosureCreateOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// The header text comes from the MidsurfaceToolCreateOptionsGroup resource string.
        /// </summary>
        protected override string HeaderText
        {
            get
            {
                return Resources.MidsurfaceToolCreateOptionsGroup;
            }
        }

        private readonly ILabelOption radioLabelItem;
        private readonly ICheckBoxOption makeBoxCheckBoxItem;
        private readonly ICheckBoxOption makeCylinderCheckBoxItem;
        private readonly ICheckBoxOption makeSphereCheckBoxItem;
        private readonly ICheckBoxOption makeCustomCheckBoxItem;
        private readonly ICheckBoxOption symmetricDimensionsCheckBoxItem;

        private readonly INumericInputOption defaultCushionInput;

        private CaeEnclosureHandler handler;

        public CaeEnclosureCreateOptionsPanelGroup(IDynamicToolOptionsPanel panel, CaeEnclosureHandler handler)
            : base(panel)
        {
            this.handler = handler;
            // The label text is passed as a lambda, so the resource string is read when the label
            // needs it rather than being fixed here.
            radioLabelItem = CreateLabel(() => Resources.CaeEnclosureOptionsPanelRadioLabel);
            SubItems.Add(radioLabelItem);
            // CreateRadioButton returns an ICheckBoxOption, which is why the radio buttons use the
            // same field type as the plain check box below.
            makeBoxCheckBoxItem = CreateRadioButton("CaeEnclosureMakeBox");
            SubItems.Add(makeBoxCheckBoxItem);
            makeCylinderCheckBoxItem = CreateRadioButton("CaeEnclosureMakeCylinder");
            SubItems.Add(makeCylinderCheckBoxItem);
            makeSphereCheckBoxItem = CreateRadioButton("CaeEnclosureMakeSphere");
            SubItems.Add(makeSphereCheckBoxItem);
            makeCustomCheckBoxItem = CreateRadioButton("CaeEnclosureMakeCustomShape");
            SubItems.Add(makeCustomCheckBoxItem);
            symmetricDimensionsCheckBoxItem = CreateCheckBox("CaeEnclosureShowSymmetricDimensions");
            SubItems.Add(symmetricDimensionsCheckBoxItem);
            // SubItems is handed to CreateTextInput together with the handler and an initial value
            // of 0, and the result is not added to SubItems afterwards, unlike the items above.
            defaultCushionInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.CaeEnclosureCushionLabel, handler, 0);
        }

        /// <summary>
        /// The other options have no public accessor.
        /// </summary>
        public INumericInputOption DefaultCushionInput
        {
            get
            {
                return defaultCushionInput;
            }
        }
    }
}
