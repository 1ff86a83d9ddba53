/*
 * Creates datum lines from what the user picks, either in the graphics window or in the tree.
 * IsValid accepts any target whose collection LineFactory can turn into a line, and otherwise
 * leaves the decision to the base reference-geometry tool. Click and TreeClicked both derive a
 * line and pass it to CreateDatumLineCommand.Execute with the window's current part and the source
 * objects. In progressive mode, clicks first gather transient geometry. When
 * LegacyBehavior.IsLegacy(1.298) holds, the tool cancels itself after each creation attempt, and
 * the command is told to use a single section if the window is not showing sections.
 */
using System;
using System.Collections.ObjectModel;
using System.Dynamic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal class CreateDatumLineTool : CreateReferenceGeometryTool
    {
        public CreateDatumLineTool(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// A null target is rejected first. After that, a target counts as valid when its
        /// collection produces a line, and the base class decides every other case.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return false;
            if (LineFactory.CreateLineFromObjects(target.Collection()) != null)
                return true;
            return base.IsValid(target, preselection);
        }

        public override void Click()
        {
            // Clicking with nothing preselected clears the window's selection instead of creating
            // anything.
            var obj = CurrentContext.Preselection;
            if (obj == null)
            {
                Window.ResetSelection();
            }
            else
            {
                // In progressive mode, each clicked object other than a TransientLine is added as
                // transient geometry and the click stops there. Only a TransientLine goes on to
                // line creation.
                if (Mode == ToolMode.Progressive && !(obj is TransientLine))
                {
                    Window.AddTransientGeometry(obj);
                    return;
                }

                // If no line can be derived, no command runs, but the legacy cancel below still
                // runs.
                var line =
                    LineFactory.CreateLineFromObjects(CurrentContext.Preselection.Collection());
                if (line != null)
                {
                    // singleSection is true only when the window hides sections and the 1.298
                    // legacy behavior is active.
                    var singleSection = !Window.ShowSection && LegacyBehavior.IsLegacy(1.298);
                    CreateDatumLineCommand.Execute(Window, CurrentPartHelper.GetCurrentPart(Window), line,
                        obj.Collection(), singleSection);
                }

                if (LegacyBehavior.IsLegacy(1.298))
                    ToolManager.Instance.CancelTool(this, Window);
            }
        }

        /// <summary>
        /// Lightweight-face support follows whether the tool is enabled.
        /// </summary>
        public override bool SupportsLightweightFaces
        {
            get { return IsEnabled; }
        }

        protected override string SelectToolGuideCommandName
        {
            get
            {
                return "ToolGuideCreateDatumLineSelect";
            }
        }

        protected override string SelectAlignedToolGuideCommandName
        {
            // Null means this tool has no aligned-select command.
            get { return null; }
        }

        protected override string ProgressiveToolGuideCommandName
        {
            get
            {
                return "ToolGuideCreateDatumLineProgressive";
            }
        }

        protected override string SelectToolGuideStatusHint
        {
            get { return HintResources.DatumLineToolSelectStatusHint; }
        }

        protected override string ProgressiveToolGuideStatusHint
        {
            get { return HintResources.DatumLineToolBuildStatusHint; }
        }

        /// <summary>
        /// Adds the select button and then the progressive button, looked up by the command names
        /// above.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand(SelectToolGuideCommandName));

            dialog.AddButton(UICommandManager.Instance.GetUICommand(ProgressiveToolGuideCommandName));
        }

        /// <summary>
        /// Tree picks use DatumLine.GetLineFromReferences rather than LineFactory. Returning false
        /// when no line results lets the caller treat the click some other way. The legacy cancel
        /// here goes through OnCancel instead of ToolManager.
        /// </summary>
        public override bool TreeClicked(IEvaluation obj)
        {
            var line = DatumLine.GetLineFromReferences(obj.Collection());
            if (line == null)
                return false;

            var singleSection = !Window.ShowSection && LegacyBehavior.IsLegacy(1.298);
            CreateDatumLineCommand.Execute(Window, CurrentPartHelper.GetCurrentPart(Window), line,
                obj.Collection(), singleSection);

            if (LegacyBehavior.IsLegacy(1.298))
                OnCancel(EventArgs.Empty);

            return true;
        }
    }
}
