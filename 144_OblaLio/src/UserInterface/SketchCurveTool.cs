/*
 * Abstract base for sketch curve tools that can take on a sheet-metal personality. Enabling the
 * tool attaches or detaches the personality. While the personality reports sheet metal, the tool
 * is limited to ThreeD, starts in Sketch mode and draws a logo in the background. On a personality
 * change into sheet metal, the tool also makes itself the sketch handler's sheet-metal controller,
 * with extrusion on.
 */
namespace OblaLio.UserInterface
{
    using Unity;
    using System.Collections.Generic;
    using UICommands;
    using Collections;
    using Drawing;
    using Properties;
    using Sketch;

    abstract class SketchCurveTool : SketchTool, IHasSmtToolPersonality, ISheetMetalController, ICustomBackgroundRender, ISketchCurveTool
    {
        private SmtToolPersonality smtPersonality;

        protected SketchCurveTool(IInteractionWindow window) : base(window) { }

        #region HasSmtToolPersonality

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                base.IsEnabled = value;
                // Passed by ref so the helper can set or clear the personality field as the tool
                // is enabled or disabled.
                SmtToolHelper.EnablePersonality(Window, this, ref smtPersonality, value);
            }
        }

        public override SectionMode SupportedModes
        {
            get
            {
                // Sheet metal takes precedence over every other rule.
                if (smtPersonality != null && smtPersonality.IsSheetMetal)
                    return SectionMode.ThreeD;

                // Without the super sketcher licence, or when auto-extrude in section should
                // happen, the base modes apply; otherwise the 3D sketch provider setting picks
                // ThreeD or Sketch.
                if (!License.Instance.IsSuperSketcherEnabled || Session.ApplicationContext.SuperSketchContext.ShouldAutoExtrudeInSectionHappen)
                    return base.SupportedModes;

                return DCMProviderManager.Instance.ThreeDSketchEnabled
                    ? SectionMode.ThreeD
                    : SectionMode.Sketch;
            }
        }

        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            if (smtPersonality != null && smtPersonality.IsSheetMetal)
                return SectionMode.Sketch;

            return base.GetInitialMode(sectionMode, changeInfo);
        }

        SmtToolPersonality IHasSmtToolPersonality.Personality => smtPersonality;

        void IHasSmtToolPersonality.PersonalityChanged(SmtToolPersonalityType newPersonality)
        {
            // Nothing is rewired when there is no personality or Update returns false.
            if (smtPersonality == null || !smtPersonality.Update(newPersonality))
                return;

            // Leaving sheet metal clears the controller by passing null.
            SketchHandler.SetSheetMetalController(smtPersonality.IsSheetMetal ? this : null);
            SketchHandler.SetSheetMetalCommandHandlers(smtPersonality.IsSheetMetal);
            optionsPanel?.Update(smtPersonality.IsSheetMetal);
        }

        bool ICustomBackgroundRender.Render(IGraphics render)
        {
            if (smtPersonality != null && smtPersonality.IsSheetMetal)
            {
                SmtToolHelper.RenderLogo(Window, render);
            }
            // Returns true whether or not the logo was drawn.
            return true;
        }

        bool ISheetMetalController.Extrude => smtPersonality != null && smtPersonality.IsSheetMetal;

        double ISheetMetalController.Thickness => SmtSketchToolHelper.GetThickness(Window);

        public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            // Nominal faces are always pickable outside dynamic plane mode; other types defer to
            // the base.
            if (!DynamicPlaneMode && customSelectionType == CustomSelectionType.NominalFace)
                return true;

            return base.IsSelectionAllowed(customSelectionType);
        }
        #endregion

        #region ISketchCurveTool Members

        public override string ToolState => string.Empty;

        public override IList<UICommand> GestureHints => EmptyList<UICommand>.Default;

        #endregion
    }
}
