using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class SnippetClickTool : BaseTool<SnippetClickToolHandler>
    {

        public SnippetClickTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new SnippetClickToolHandler(window);
            RegisterPlugin(new SnippetPickboxPlugin(this, PickBoxFilter.Face, null));
        }

        /// <summary>
        /// Only nominal faces are passed on; a pick with no faces is ignored and runs no command.
        /// </summary>
        public void OnPickboxSelect(ICollection<IEvaluation> selection)
        {
            var nominalFaces = selection.OfType<INominalFace>().ToList();

            if (!nominalFaces.Any())
            {
                return;
            }

            Handler.ExecuteCommand(nominalFaces);
        }

        /// <summary>
        /// Forwards pickbox results to the owning tool instead of using the default selection
        /// behaviour.
        /// </summary>
        private class SnippetPickboxPlugin : PickboxPlugin
        {
            private readonly SnippetClickTool tool;
            public SnippetPickboxPlugin(SnippetClickTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox,
                ICollection<SelectionPoint> originalSelection,
                ICollection<SelectionPoint> pickboxSelection)
            {
                // Selection points are reduced to their targets, and the original selection is
                // ignored.
                tool.OnPickboxSelect(pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList());
            }
        }
    }
}
