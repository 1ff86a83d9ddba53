/*
 * Builds the options panel for a SubD/mesh conversion tool. The constructor creates each input
 * inside vertical containers and stores the input objects on the shared handler, which reads user
 * choices from them. Defaults come from the user's saved mesh settings. The mesh-to-SubD and
 * SubD-to-mesh containers are shown or hidden from the handler's State.
 */
using System.Drawing;
using System.Windows;
using OblaLio.Properties;
namespace OblaLio.UserInterface
{
    internal sealed class SubDConvertOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IHasIsActive
    {
        private readonly SubDConvertHandler _handler;
        private readonly IOptionGroup _subDToMeshContainer;
        private readonly IOptionGroup _meshToSubDContainer;

        /// <summary>
        /// The same inputs as the heads-up group, in the same order; they are stored on the handler,
        /// which reads the chosen values from them.
        /// </summary>
        public SubDConvertOptionsGroup(IDynamicToolOptionsPanel panel, SubDConvertHandler handler)
            : base(panel)
        {
            _handler = handler;
            // Each input created with an index is given the current value, which then increments,
            // so they receive 0, 1, 2 and so on in creation order; the checkbox at the next step
            // takes no index.
            int index = 0;

            IOptionGroup conversionTypeContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
            _handler.ConversionType = CreateComboInput(conversionTypeContainer.SubItems, () => Resources.SubDConvertType, SubDConvertHandler.ConversionTypes, this, index++);
            // Preselects the first conversion type so the combo never starts empty.
            _handler.ConversionType.SelectedIndex = 0;
            SubItems.Add(conversionTypeContainer);

            SubItems.Add(CreateCheckBox("SubDConvertKeepOriginalBodies"));

            _meshToSubDContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
            _handler.MeshToSubDConversionFitTol = CreateTextInputWithDefault(_meshToSubDContainer.SubItems, OptionValueType.PositiveDouble, () => Resources.MeshToSubDFitTolerance, this, index++);
            _handler.MeshToSubDConversionFitTol.MinimumValue = 0.00001;
            SubItems.Add(_meshToSubDContainer);

            _subDToMeshContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
            // Saved mesh settings supply the starting values for every SubD-to-mesh input below.
            MeshSettings userSettings = UserSettings.Default.MeshSettings;
            _handler.SubDToMeshMaxDeviation = CreateTextInput(_subDToMeshContainer.SubItems, OptionValueType.PositiveDouble, () => Resources.SubDConvertMaxDeviation, this, index++);
            _handler.SubDToMeshMaxDeviation.SetValue(userSettings.Deviation);
            _handler.SubDToMeshMaxAngle = CreateTextInput(_subDToMeshContainer.SubItems, OptionValueType.Angle, () => Resources.SubDConvertMaxAngle, this, index++);
            // The saved angle is treated as degrees and converted, so the input and its 1° to 90°
            // limits are all held in radians.
            _handler.SubDToMeshMaxAngle.SetValue(Numeric.Angle.ToRadians(userSettings.Angle));
            _handler.SubDToMeshMaxAngle.MinimumValue = Numeric.Angle.ToRadians(1.0);
            _handler.SubDToMeshMaxAngle.MaximumValue = Numeric.Angle.ToRadians(90.0);
            _handler.SubDToMeshAspectRatio = CreateSelfContainedCheckBoxTextInput(_subDToMeshContainer.SubItems, OptionValueType.Double, this, index++, "SubDConvertMeshAspectRatio");
            // Math.Abs makes a stored negative value positive, so -4 becomes 4.
            _handler.SubDToMeshAspectRatio.SetValue(System.Math.Abs(userSettings.AspectRatio));
            _handler.SubDToMeshAspectRatio.MinimumValue = 1;
            _handler.SubDToMeshAspectRatio.MaximumValue = 10;
            _handler.SubDToMeshMaxEdgeLength = CreateSelfContainedCheckBoxTextInput(_subDToMeshContainer.SubItems, OptionValueType.Length, this, index++, "SubDConvertMeshMaxEdgeLength");
            _handler.SubDToMeshMaxEdgeLength.SetValue(System.Math.Abs(userSettings.MaxEdgeLength));
            SubItems.Add(_subDToMeshContainer);

            // Both containers exist by this point, so the first visibility pass can show only the
            // one matching the handler's initial State.
            UpdateVisibility();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        public bool IsActive
        {
            get
            {
                // Active only while an interaction window is open.
                return InteractionWindow.ActiveWindow != null;
            }
        }

        protected override string HeaderText
        {
            get
            {
                return string.Empty;
            }
        }

        protected override Image HeaderImage
        {
            get
            {
                return ImageResources.Placeholder16;
            }
        }

        public void UpdateVisibility()
        {
            // Visibility is only recomputed here, so it must run again after State changes; a
            // State matching neither value hides both containers.
            _meshToSubDContainer.Visible = (_handler.State == SubDConvertHandler.ConvertState.MeshToSubD);
            _subDToMeshContainer.Visible = (_handler.State == SubDConvertHandler.ConvertState.SubDToMesh);
        }

	}
}
