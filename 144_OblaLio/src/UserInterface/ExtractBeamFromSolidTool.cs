/*
 * Window tool for extracting a beam from a solid that hands selection, validity checks and hint
 * text to a handler built for the same window. Enabling the tool enables the handler and pushes
 * the tool as a selection post filter; disabling it reverses both.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class ExtractBeamFromSolidTool : WindowTool, IHasToolHints, ISelectionPostFilter, ICustomizePickboxRadialMenu
    {
        private readonly ExtractBeamFromSolidHandler handler;

        public ExtractBeamFromSolidTool(IInteractionWindow window)
            : base(window)
        {
            handler = new ExtractBeamFromSolidHandler(window);
        }

        public void Select(ICollection<SelectionPoint> nomBodies)
        {
            handler.Select(nomBodies);
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Returning on an unchanged value keeps the filter from being pushed twice, or
                // popped when it was never pushed.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                EnableHandler(handler, value);
                if (value)
                {
                    Window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    Window.PopSelectionPostFilter(this, true);
                }
            }
        }

        /// <summary>
        /// The preselection flag is ignored, so hover and click are judged alike.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            return handler.IsValid(target);
        }

        string IHasToolHints.Hint => handler.Hint();

        AllowedPickboxSelectionModeFlags ICustomizePickboxRadialMenu.SupportedSelectionModes => AllowedPickboxSelectionModeFlags.Move | AllowedPickboxSelectionModeFlags.Rotate | AllowedPickboxSelectionModeFlags.Scale;
    }
}
