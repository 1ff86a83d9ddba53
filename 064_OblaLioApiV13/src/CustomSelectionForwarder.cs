using OblaLio.Collections;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Adapts an add-in SelectionHandler to the internal handler interface; only the
    /// selection-result path is forwarded.
    /// </summary>
    internal class CustomSelectionForwarder<TDocObject> : ICustomSelectionHandler where TDocObject : class, IDocObject
    {
        readonly SelectionHandler<TDocObject> handler;

        public CustomSelectionForwarder(SelectionHandler<TDocObject> handler)
        {
            // The handler is kept alive before being stored, because the host keeps calling it after
            // the add-in's own references may be gone.
            Api.KeepAlive(handler, true);

            this.handler = handler;
        }

        public bool HandlesType(IEvaluation eval)
        {
            IDocObject docObject = DocObjectGeneral.Wrap(eval);
            return handler.Type.IsInstanceOfType(docObject);
        }

        public ICollection<SelectionResultInternal> CreateSelectionResults(IEvaluation selectedObject)
        {
            // Objects that do not wrap to TDocObject arrive as null; HandlesType is expected to
            // filter those out first.
            ICollection<SelectionResult> results = handler.CreateSelectionResults(DocObjectGeneral.Wrap(selectedObject) as TDocObject);

            if (results == null)
                return EmptyCollection<SelectionResultInternal>.Default;

            return results.Select(result => result.ToInternal()).ToList();
        }

        public string GetToolbarLayout(ICollection<IEvaluation> selectedObjects, out RibbonVersion ribbonVersion)
        {
            // No toolbar is offered, so the ribbon version is left at its default value.
            ribbonVersion = default(RibbonVersion);
            return null;
        }

        public bool ActivateToolOnSelection(IEvaluation eval)
        {
            return true;
        }

        public IAddInTool GetToolOnFullEdit(IEvaluation eval)
        {
            return null;
        }
    }
}
