/*
 * A face placement tool that creates sheet metal forms of one shape through an
 * SmtCreateFormHandler built in the constructor. The Shape property reads the shape back from that
 * handler. A user-defined shape restricts the section mode to OnePlane in both SupportedModes and
 * GetInitialMode. Enabling the tool hands the selected faces of a user-defined shape to the
 * handler and then clears the selection. Validity checks accept only sheet faces in dynamic plane
 * mode and otherwise defer to the handler.
 */
using OblaLio.SheetMetal;

using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    internal class SmtCreateFormTool : BaseFacePlacementTool, ICustomBackgroundRender
    {
        public SmtCreateFormTool(IInteractionWindow window, SmtFormShapeBase shape)
            : base(window)
        {
            Handler = new SmtCreateFormHandler(window, shape);
            PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.NonFace);
        }
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            // Setting the current value again returns early, so HandleInitialSelection runs only
            // when the tool goes from disabled to enabled.
            set
            {
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                if (value)
                    HandleInitialSelection();
            }
        }
        public override SectionMode SupportedModes
        {
            get
            {
                if (Shape.UserDefined)
                    return SectionMode.OnePlane;
                return base.SupportedModes;
            }
        }

        /// <summary>
        /// The cast relies on Handler still being the SmtCreateFormHandler set in the constructor.
        /// Any other handler type throws InvalidCastException here and in the other casts below.
        /// </summary>
        private SmtFormShapeBase Shape
        {
            get { return ((SmtCreateFormHandler) Handler).Shape; }
        }
        protected override string CompleteCommandNameInternal
        {
            get { return "ToolGuideSmtCreateFormComplete"; }
        }
        /// <summary>
        /// Draws the sheet metal logo and returns true.
        /// </summary>
        bool ICustomBackgroundRender.Render(IGraphics render)
        {
            SmtToolHelper.RenderLogo(Window, render);
            return true;
        }
        public override string OptionsPanelName { get { return Properties.Resources.SmtParameterizedToolOptionsTitle; } }

        private void HandleInitialSelection()
        {
            // Only user-defined shapes take over the faces already selected, and only when there
            // is at least one. The selection is cleared in every case, so an earlier pick does not
            // carry into the tool.
            if (Shape.UserDefined)
            {
                ICollection<INominalFace> selection = this.Window.RootContext.FilterSelection<INominalFace>();
                if (selection.Count > 0)
                    ((SmtCreateFormHandler) Handler).HandleInitialSelection(selection);
            }
            Window.RootContext.ClearSelection();
        }

        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            // The legacy check comes first. When it passes, the mode is OnePlane whatever the
            // shape.
            if (LegacyBehavior.IsLegacy(1.267))
                return SectionMode.OnePlane;

            if (((SmtCreateFormHandler) Handler).Shape.UserDefined)
                return SectionMode.OnePlane;
            return base.GetInitialMode(sectionMode, changeInfo);
        }
        public override bool IsValid(IEvaluation selection, bool preselection)
        {
            // In dynamic plane mode only a sheet face passes. A null selection fails the "as" cast
            // here, before the null and deleted check below is reached.
            if (base.DynamicPlaneMode)
            {
                INominalFace face = selection as INominalFace;
                return face != null && SheetMetalHelper.IsSheetFace(face);
            }
            if (selection == null || selection.IsDeleted)
                return false;
            // Always passes false for preselection, whatever the caller's argument.
            return Handler.IsValid(selection, false);
        }
    }
}
