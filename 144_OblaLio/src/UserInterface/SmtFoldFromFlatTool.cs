/*
 * Sets up a sheet-metal tool that lets face picks drive a fold-from-flat handler, offered in the
 * SmtProcess section mode. The constructor creates one handler, installs it as the tool's handler
 * and registers a face-filtered pickbox plugin holding that same instance, so box picks and the
 * tool hint both go through the same handler.
 */
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    class SmtFoldFromFlatTool : AbstractSmtBaseTool, IHasToolHints
    {
        public SmtFoldFromFlatTool(IInteractionWindow window) : base(window)
        {
            var handler = new SmtFoldFromFlatHandler(this);
            base.Handler = handler;
            // Passing the same handler instance used as base.Handler keeps box picks and hint text
            // on one handler's state.
            RegisterPlugin(new SmtFoldPickboxPlugin(this, handler, PickBoxFilter.Face, null));
        }

        public override SectionMode SupportedModes { get { return SectionMode.SmtProcess; } }
        string IHasToolHints.Hint => this.Handler.Hint;

        private class SmtFoldPickboxPlugin : PickboxPlugin
        {
            private readonly SmtFoldFromFlatHandler handler;

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // An empty pickbox selection is ignored, so the handler is called only when
                // something was picked.
                if (pickboxSelection.Any())
                {
                    // The handler gets only the picked targets, materialized into a list.
                    handler.HandlePickBoxSelection(pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList());                    
                }
            }

            public SmtFoldPickboxPlugin(SmtFoldFromFlatTool tool, SmtFoldFromFlatHandler handler, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.handler = handler;
            }
        }
    }
}
