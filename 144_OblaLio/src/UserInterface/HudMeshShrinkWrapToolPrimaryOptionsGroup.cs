namespace OblaLio.UserInterface
{
   using System;
   using OblaLio;
   using OblaLio.Properties;

   /// <summary>
   /// Provides the Gap Size control on the non-modal (HUD) primary tool options panel.
   /// </summary>
   /// <seealso cref="OblaLio.UserInterface.DynamicToolOptionsPanelGroupBuilder" />
   internal sealed class HudMeshShrinkWrapToolPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
   {
      #region Fields

      /// <summary>
      /// Tool handler whose MaxGap seeds the gap input and whose options group receives edits made
      /// here.
      /// </summary>
      MeshShrinkwrapHandler handler;

      /// <summary>
      /// The gap size input
      /// </summary>
      public INumericInputOptionWithDefault gapSizeInput;

      #endregion

      #region Constructor

      /// <summary>
      /// Initializes a new instance of the <see cref="HudMeshShrinkWrapToolPrimaryOptionsGroup" /> class.
      /// </summary>
      /// <param name="extendedOptionsPanel">The extended options panel.</param>
      /// <param name="handler">The handler.</param>
      public HudMeshShrinkWrapToolPrimaryOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshShrinkwrapHandler handler)
         : base(extendedOptionsPanel)
      {
         this.handler = handler;
      }

      #endregion

      #region Protected Properties

      /// <summary>
      /// Empty header so the gap size input shows without a titled section on the primary panel.
      /// </summary>
      protected override string HeaderText => string.Empty;

      #endregion

      #region Public Methods

      /// <summary>
      /// Adds the input controls for this option group on the provided primary tool options panel.
      /// </summary>
      /// <param name="primaryOptionsPanel">The primary options panel.</param>
      public void AddInputControls(IDynamicToolOptionsPanel primaryOptionsPanel)
      {
         // Now, add the shrinkwrap gap input as its own group in the main primary tool options panel
         IDynamicToolOptionsPanelGroup primaryOptionsPanelGroup = primaryOptionsPanel.CreateGroup(true);
         IOptionGroup primaryContainer = primaryOptionsPanelGroup.CreateItemContainer(OptionGroupOrientation.Vertical,false);
         int row = 0;
         this.gapSizeInput = this.CreateTextInputWithDefault(primaryContainer.SubItems, OptionValueType.Length, () => Resources.MeshShrinkwrapGapSizeOption, this.handler, row++, 0);
         this.gapSizeInput.OverlayHelpId = "MeshShrinkwrapGapSize";
         primaryOptionsPanelGroup.SubItems.Add(primaryContainer);
      }

      /// <summary>
      /// Pushes the handler's current MaxGap into the HUD input; does nothing before
      /// AddInputControls has created it.
      /// </summary>
      public void DoSetValues()

      {
         this.gapSizeInput?.SetValue(handler.MaxGap);
      }

      /// <summary>
      /// Mirrors the HUD value into the options group input so both panels show one gap size; the
      /// options group then writes it back to the handler.
      /// </summary>
      public void GapSizeInput_ValueChanged(object sender, EventArgs e)
      {
         if (handler == null)
            return;
         // The options group exists only while the tool options are enabled, so edits made before
         // that are dropped.
         if (handler.OptionsGroup == null)
            return;
         handler.OptionsGroup.MaxGapInput.Value = this.gapSizeInput.Value;
      }
      #endregion

   }
}
