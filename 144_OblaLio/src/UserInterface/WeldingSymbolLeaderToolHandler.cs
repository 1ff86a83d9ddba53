/*
 * Drives a welding symbol leader by handing mouse input to a NoteLeaderWorkflowManager held in
 * leaderHandlerData. That manager is built by LeaderHandlerInitialize from the preselection. The
 * generic helper makes the leader's first external terminal point the preselection and clears the
 * selection. It then initializes the handler and replays a press and a move so the handler starts
 * mid-drag. Mouse moves are forwarded while a handler exists. A click ends that drag, removes the
 * handler, then disables and cancels the active tool.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Annotations;
    using OblaLio.Geometry;
    using OblaLio.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using global::System.Windows;
    using SetSelectionCommand = OblaLio.Commands.SetSelectionCommand;
    class WeldingSymbolLeaderToolHandler : AbstractClickInteractionHandler, IMouseHandler
    {
        public WeldingSymbolLeaderToolHandler(IInteractionWindow window, ILeader leader) : base(window)
        {
            this.leader = leader;
            // LeaderHandlerInitialize is the factory that the handler data calls when it
            // initializes.
            this.leaderHandlerData = new ExternalHandlerData<NoteLeaderWorkflowManager>(LeaderHandlerInitialize, true);
        }

        ExternalHandlerData<NoteLeaderWorkflowManager> leaderHandlerData;
        ILeader leader;

        private static NoteLeaderWorkflowManager LeaderHandlerInitialize
          (IInteractionWindow window,
          IEvaluation preselection,
          ILine ray,
          ILine firstRay)
        {
            // The as cast passes null when the preselection is not an ITerminalLeaderPoint.
            return NoteLeaderWorkflowManager.TryCreate(
              window,
              preselection as ITerminalLeaderPoint);
        }

        private bool UseExternalTerminalLeaderPointToInitializeExternalHandler<T>
          (ExternalHandlerData<T> handlerData,
          ILine ray,
          ILine firstRay)
          where T : AbstractMouseInteractionHandler
        {
            while (true)
            {
                // This runs only when no handler exists yet. An existing handler gives false, so
                // an ongoing drag is not restarted.
                if (handlerData.Handler == null)
                {
                    var terminalLeaderPoint =
                     leader.WalkPoints<IExternalTerminalLeaderPoint>().FirstOrDefault();

                    // If the leader has no external terminal point, it returns false before any
                    // context state changes.
                    if (terminalLeaderPoint == null)
                    {
                        return false;
                    }

                    // The point is stored both as the context preselection and as the handler's
                    // dragger preselection before Initialize runs.
                    CurrentContext.Preselection = terminalLeaderPoint;

                    handlerData.DraggerPreselection = terminalLeaderPoint;

                    // The selection is cleared while SetSelectionCommand.SuspendValidation is set,
                    // and the using scope ends right after the assignment.
                    using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                    {
                        CurrentContext.Selection = EmptyCollection<IEvaluation>.Default;
                    }

                    handlerData.Initialize(Window, ray, firstRay);

                    // Initialization can still leave no handler, and then the call reports false.
                    if (handlerData.Handler == null)
                    {
                        return false;
                    }

                    // firstRay is replayed as the press and ray as the current move, so the
                    // handler begins already dragging.
                    handlerData.Handler.MouseDown(firstRay);
                    handlerData.Handler.MouseMoved(ray);
                    handlerData.IsHandlerDragging = true;
                    return true;
                }
                return false;
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            while (true)
            {
                if (leaderHandlerData.Handler != null)
                {
                    // The drag is ended at the click ray before the handler is removed.
                    leaderHandlerData.Handler.EndDrag(cursorRay);
                    leaderHandlerData.Remove();
                }

                // The active tool is disabled before ToolManager cancels it.
                Window.ActiveTool.IsEnabled = false;
                ToolManager.Instance.CancelTool(Window.ActiveTool, Window);
                return;
            }
        }

        #region IMouseHandler Members

        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (leaderHandlerData.Handler != null)
            {
                // Moves are ignored while no leader handler exists.
                leaderHandlerData.Handler.MouseMoved(cursorRay.Ray);
            }
        }

        public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        public bool UpdateSelectionFirst
        {
            get { return true; }
        }

        #endregion

    }
}
