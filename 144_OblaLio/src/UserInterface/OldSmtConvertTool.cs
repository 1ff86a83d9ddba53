/*
 * Older tool that converts the selected bodies to sheet metal and then assigns junctions. Enabling
 * it turns on its handler and converts the current selection in one command. If that command
 * succeeds, the handler switches into junction assignment. The tool then pushes itself as a
 * selection post filter, and disabling pops it again. While the tool is active, the handler
 * decides which picks are valid, answers Escape and supplies the hint text, and the background is
 * drawn with a logo.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal class OldSmtConvertTool : WindowTool, ISelectionPostFilter, IToolGuide, IHasToolHints, ICustomBackgroundRender
    {
        private readonly OldSmtConvertHandler handler;

        public OldSmtConvertTool(IInteractionWindow window)
            : base(window)
        {
            this.handler = new OldSmtConvertHandler(window);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Setting the same value returns early, so the handler is not enabled twice and
                // the post filter is not pushed twice.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                EnableHandler(handler, value);

                if (value)
                {
                    // Conversion runs before the post filter is pushed, and the mode changes only
                    // when the command reports success.
                    if (ConvertSelectedObjects(CurrentContext.Selection))
                    {
                        handler.Mode = OldSmtConvertHandler.ToolMode.AssignJunctions;
                    }
                }
                if (value)
                {
                    Window.PushSelectionPostFilter(this, true);
                    return;
                }
                Window.PopSelectionPostFilter(this, true);
            }
        }

        /// <summary>
        /// Collects all bodies of parts, all bodies of a component's source occurrence (cast to a
        /// part), and bare bodies. It skips anything that is already folded or unfolded sheet
        /// metal. An evaluation matching several cases contributes through each one. If no bodies
        /// are found it returns false without running a command, so the mode stays unchanged.
        /// </summary>
        private bool ConvertSelectedObjects(ICollection<IEvaluation> selection)
        {
            Collections.Set<INominalBody> nominalBodies = new Collections.Set<INominalBody>();
            foreach (IEvaluation evaluation in selection)
            {
                if (!SheetMetal.SheetMetalHelper.IsFoldedSheetMetal(evaluation) && !SheetMetal.SheetMetalHelper.IsUnfoldedSheetMetal(evaluation))
                {
                    IPart part = evaluation as IPart;
                    if (part != null)
                    {
                        nominalBodies.AddRange(part.WalkAllBodies);
                    }
                    IComponent component = evaluation as IComponent;
                    if (component != null)
                    {
                        nominalBodies.AddRange(((IPart)component.SourceOccurrence).WalkAllBodies);
                    }
                    INominalBody nominalBody = evaluation as INominalBody;
                    if (nominalBody != null)
                    {
                        nominalBodies.Add(nominalBody);
                    }
                }
            }

            if (nominalBodies.Count == 0)
            {
                return false;
            }

            OblaLio.SheetMetalSettings settings = OblaLio.UserSettings.Default.SheetMetalSettings;
            // The 2D-corner option is read from the user's sheet metal settings at the moment of
            // conversion.
            return Session.Current.ExecuteCommand(new OblaLio.Commands.ConvertBodiesToSheetMetalAndCreatePartCommand(Window, new OblaLio.Collections.CollectionConverter<INominalBody, IEvaluation>(nominalBodies), settings.Create2DCorners));
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                return ToolSectionRequirement.Off;
            }
        }

        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.Parts;
            }
        }

        public override bool CancelInteraction()
        {
            // The handler sees Escape only when the base has not already consumed the cancel,
            // because || short-circuits.
            return base.CancelInteraction() || handler.ProcessEscape();
        }

        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            // Null and deleted evaluations are rejected before the handler is asked. The handler
            // is always called with false for the preselection flag.
            if (selection == null || selection.IsDeleted)
            {
                return false;
            }

            return handler.IsValid(selection, false);
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            IToolGuide handler = this.InteractionHandler as IToolGuide;
            if (handler != null)
            {
                handler.InitializeToolGuideDialog(dialog);
            }
        }

        public bool Locked
        {
            get
            {
                return false;
            }
        }

        public event EventHandler Reset;

        public void OnReset()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        string IHasToolHints.Hint
        {
            get
            {
                return handler.Hint;
            }
        }

        bool ICustomBackgroundRender.Render(IGraphics render)
        {
            SmtToolHelper.RenderLogo(Window, render);
            return true;
        }
    }
}
