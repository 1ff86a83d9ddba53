/*
 * Builds the options panel group for the shrinkwrap handler. It creates five inputs in a fixed row
 * order, each bound to the handler passed in: the maximum gap with a default, the feature angle
 * threshold, two check-box-plus-value inputs, and the curvature normal angle. The inputs are
 * exposed read-only, so the handler can set their minimums, read their values when ValueChanged
 * fires and switch them on or off.
 */
namespace OblaLio.UserInterface
{
   using OblaLio;
   using OblaLio.Drawing;
   using OblaLio.Properties;

   internal partial class MeshShrinkwrapHandler
   {
      /// <summary>
      /// Adds the tool options visible in the tool options window while the tool is active.
      /// </summary>
      public sealed partial class MeshShrinkwrapOptionsGroup : DynamicToolOptionsPanelGroupBuilder
      {
         #region Fields

         private readonly INumericInputOptionWithDefault maxGapInput;
         private readonly INumericInputOption angleThresholdInput;
         private readonly IInputOptionWithCheck secondarySizeInput;
         private readonly IInputOptionWithCheck curvatureDependentInput;
         private readonly INumericInputOption curvatureNormalAngleInput;

         #endregion Fields

         public MeshShrinkwrapOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
         {
            // index is post-incremented, so each input takes the next row from 0 to 4; reordering
            // these calls reorders the panel.
            int index = 0;
            this.maxGapInput = this.CreateTextInputWithDefault(this.SubItems, OptionValueType.Length, () => Resources.MeshShrinkwrapMaxGapOption, handler, index++);
            this.angleThresholdInput = this.CreateTextInput(this.SubItems, OptionValueType.Angle, () => Resources.MeshShrinkwrapAngleThresholdOption, handler, index++);
            // The two check-box inputs take a command name instead of a label; the same strings
            // name the commands the handler registers in SetCommandHandlers.
            this.secondarySizeInput = this.CreateSelfContainedCheckBoxTextInput(this.SubItems, OptionValueType.Double, handler, index++, "MeshShrinkwrapSecondarySize");
            this.curvatureDependentInput = this.CreateSelfContainedCheckBoxTextInput(this.SubItems, OptionValueType.Double, handler, index++, "MeshShrinkwrapCurvatureDependent");
            this.curvatureNormalAngleInput = this.CreateTextInput(this.SubItems, OptionValueType.Angle, () => Resources.MeshShrinkwrapCurvatureNormalAngleOption, handler, index++);
         }

         #region Properties

         public INumericInputOptionWithDefault MaxGapInput => maxGapInput;

         public INumericInputOption AngleThresholdInput => angleThresholdInput;

         public IInputOptionWithCheck SecondarySizeInput => secondarySizeInput;

         public IInputOptionWithCheck CurvatureDependentInput => curvatureDependentInput;

         public INumericInputOption CurvatureNormalAngleInput => curvatureNormalAngleInput;
         #endregion Properties

         protected override string HeaderText => Resources.MeshShrinkwrapOptionsTitle;

         protected override System.Drawing.Image HeaderImage => ImageResources.ToolOptionsHeader16;
      }
   }
}
