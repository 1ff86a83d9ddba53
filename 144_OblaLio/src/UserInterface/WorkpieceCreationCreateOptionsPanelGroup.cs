using OblaLio;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Options group for the workpiece creation tool: the workpiece shape (box, cylinder or sphere),
    /// the symmetric dimensions switch and the default cushion input, which it exposes to callers.
    /// </summary>
    internal sealed class WorkpieceCreationCreateOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        protected override string HeaderText
        {
            get
            {
                // The header reuses the create-options group text, as the enclosure tool's does.
                return Resources.MidsurfaceToolCreateOptionsGroup;
            }
        }

        private readonly ILabelOption radioLabelItem;
        private readonly ICheckBoxOption makeBoxCheckBoxItem;
        private readonly ICheckBoxOption makeCylinderCheckBoxItem;
        private readonly ICheckBoxOption makeSphereCheckBoxItem;
        private readonly ICheckBoxOption symmetricDimensionsCheckBoxItem;

        private readonly INumericInputOption defaultCushionInput;

        private WorkpieceCreationHandler handler;

        public WorkpieceCreationCreateOptionsPanelGroup(IDynamicToolOptionsPanel panel, WorkpieceCreationHandler handler)
            : base(panel)
        {
            this.handler = handler;
            radioLabelItem = CreateLabel(() => Resources.MfgWorkpieceCreationOptionsPanelRadioLabel);
            SubItems.Add(radioLabelItem);
            makeBoxCheckBoxItem = CreateRadioButton("MfgWorkpieceCreationMakeBox");
            SubItems.Add(makeBoxCheckBoxItem);
            makeCylinderCheckBoxItem = CreateRadioButton("MfgWorkpieceCreationMakeCylinder");
            SubItems.Add(makeCylinderCheckBoxItem);
            makeSphereCheckBoxItem = CreateRadioButton("MfgWorkpieceCreationMakeSphere");
            SubItems.Add(makeSphereCheckBoxItem);
            symmetricDimensionsCheckBoxItem = CreateCheckBox("MfgWorkpieceCreationShowSymmetricDimensions");
            SubItems.Add(symmetricDimensionsCheckBoxItem);
            defaultCushionInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.MfgWorkpieceCreationCushionLabel, handler, 0);
        }

        public INumericInputOption DefaultCushionInput
        {
            get
            {
                return defaultCushionInput;
            }
        }
    }
}
