namespace OblaLio.UserInterface
{
   using System;
   using OblaLio;
   using OblaLio.Properties;

   /// <summary>
   /// Provides the keep-original and preserve-features check boxes and the feature angle threshold
   /// on the non-modal (HUD) extended tool options panel of the shrinkwrap tool.
   /// </summary>
   internal sealed class HudMeshShrinkWrapToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
   {
      #region Fields

      /// <summary>
      /// Tool handler whose AngleThreshold seeds the input and whose options group receives edits
      /// made here.
      /// </summary>
      MeshShrinkwrapHandler handler;

      /// <summary>
      /// The feature angle threshold input, shown while features are preserved.
      /// </summary>
      public INumericInputOption angleThresholdInput;

      #endregion

      #region Constructor

      public HudMeshShrinkWrapToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshShrinkwrapHandler handler)
         : base(extendedOptionsPanel)
      {
         this.handler = handler;
      }

      #endregion

      #region Protected Properties

      protected override string HeaderText => string.Empty;

      #endregion

      #region Public Methods

      /// <summary>
      /// Adds the check boxes and the angle threshold input as a group of the extended panel.
      /// </summary>
      public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
      {
         IDynamicToolOptionsPanelGroup group = extendedOptionsPanel.CreateGroup(true);
         IOptionGroup container = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
         container.SubItems.Add(group.CreateCheckBox("MeshShrinkwrapKeepOrigBodies"));
         container.SubItems.Add(group.CreateCheckBox("MeshShrinkwrapPreserveFeatures"));
         int row = 0;
         this.angleThresholdInput = this.CreateTextInput(container.SubItems, OptionValueType.Angle, () => Resources.MeshShrinkwrapAngleThresholdOption, this.handler, row++);
         this.angleThresholdInput.OverlayHelpId = "MeshShrinkwrapAngleThreshold";
         this.angleThresholdInput.Visible = this.handler != null && this.handler.PreserveFeatures;
         group.SubItems.Add(container);
      }

      /// <summary>
      /// Pushes the handler's angle threshold into the input; does nothing before AddInputControls.
      /// </summary>
      public void DoSetValues()
      {
         this.angleThresholdInput?.SetValue(handler.AngleThreshold);
      }

      /// <summary>
      /// Mirrors the HUD value into the options group input; the options group then writes it back
      /// to the handler.
      /// </summary>
      public void AngleThresholdInput_ValueChanged(object sender, EventArgs e)
      {
         if (handler == null)
            return;
         if (handler.OptionsGroup == null)
            return;
         handler.OptionsGroup.AngleThresholdInput.Value = this.angleThresholdInput.Value;
      }

      #endregion
   }
}
