/*
 * Handles dragging annotations while a table is being edited. The dragger creates a
 * CreateDataSourceDragAnnotationCommand for the drag, handing over the
 * TableEditInteractionHandler. On each Apply that command first moves the handler's bill of
 * materials under the selected part when needed, then performs the base drag. Completion cancels
 * the active tool, and a failure aborts the command and undoes back to the handler's recorded undo
 * count.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio;
using OblaLio.Commands;
using OblaLio.UserInterface;
using OblaLio.SessionCore;

namespace OblaLio.UserInterface
{
    internal class CreateDataSourceAnnotationDragger : AnnotationDragger
    {
        /// <summary>
        /// Supplies the selected part, the data source and the initial undo steps that the command
        /// relies on.
        /// </summary>
        private readonly TableEditInteractionHandler handler;

        public CreateDataSourceAnnotationDragger(TableEditInteractionHandler handler, IInteractionWindow window, ICollection<IEvaluation> selected, IPlane annotationPlane, ILine startRay)
            : base(window, selected, annotationPlane, startRay)
        {
            this.handler = handler;
        }

        /// <summary>
        /// Every command created by this dragger shares the same handler.
        /// </summary>
        protected override DragAnnotationCommand CreateCommand(Vector translation, double? selectionEps, ICollection<IAnnotation> annotations)
        {
            return new CreateDataSourceDragAnnotationCommand(handler, translation, selectionEps, annotations);
        }
    }

    internal class CreateDataSourceDragAnnotationCommand : DragAnnotationCommand
    {
        private readonly TableEditInteractionHandler handler;
        /// <summary>
        /// Makes the failure cleanup in Finally run at most once; it is also reported through
        /// IsAborted.
        /// </summary>
        private bool aborted;

        public CreateDataSourceDragAnnotationCommand(TableEditInteractionHandler handler, Vector translation, double? selectionEps, ICollection<IAnnotation> annotations)
            : base(translation, selectionEps, annotations)
        {
            this.handler = handler;
        }

        public override void Apply()
        {
            //
            // re-parent the newly created datasource to the same owner
            // as the source annotation
            //
            IPart part = handler.SelectedPart;
            IBillOfMaterials bom = handler.GetDataSource<IBillOfMaterials>();
            // Reparenting happens only when both objects exist, the parent differs, both are in
            // the same context and the bill of materials is not an occurrence.
            if (part != null && bom != null && bom.Parent != part && bom.Context == part.Context && !(bom is IOccurrence))
            {
                // The reparenting runs as its own session command under this command's Name,
                // before the base drag is applied.
                Session.Current.ExecuteCommand(Name, () =>
                {
                    bom.Parent = part;
                });
            }

            base.Apply();
        }

        public override void Complete()
        {
            // Completion does not call the base class; it cancels the active tool of the active
            // window, if there is one.
            if (InteractionWindow.ActiveWindow != null)
            {
                ToolManager.Instance.CancelTool(((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool, InteractionWindow.ActiveWindow);
            }
        }

        public override void Finally(bool succeeded)
        {
            if (!succeeded && !aborted)
            {
                aborted = true;
                ((IHostWindow)InteractionWindow.ActiveWindow).Session.AbortCommand();
                // Undoes one step by default.
                int count = 1;
                var stackSteps = UndoManagerBase.Instance.UndoSteps;

                if (handler.InitialUndoSteps != null && stackSteps.Count > handler.InitialUndoSteps.Count)
                {
                    // When the undo stack has grown since the handler's snapshot, every step added
                    // is undone: for example, 4 initial steps and 7 now undo 3.
                    count = stackSteps.Count - handler.InitialUndoSteps.Count;
                }

                Session.Current.Undo(count);
                // After the undo, the undo manager's future steps are removed.
                UndoManagerBase.Instance.RemoveFutureSteps(null);
            }
        }

        public override bool IsAborted
        {
            get { return aborted; }
        }
    }
}
