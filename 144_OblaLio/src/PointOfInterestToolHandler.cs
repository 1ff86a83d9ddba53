/*
 * Tool handler for clicks in an active graphics window. It sends the preselected point's refined
 * position as a new point of interest through the shared web socket client, but only when the
 * client is connected and a non-empty preselection exists.
 */
using OblaLio.Connect;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class PointOfInterestToolHandler : BaseToolHandler
    {
        public PointOfInterestToolHandler(IInteractionWindow window) : base(window)
        {
        }

        public override void StartClick(ILine cursorRay)
        {
            var graphicsWindow = InteractionWindow.ActiveWindow as GraphicsWindow;
            if (graphicsWindow == null)
                return;

            if (OblaLioWebSocketClient.IsConnected() && Window.PreselectionHit != null && !Window.PreselectionHit.IsEmpty)
            {
                // Nothing is broadcast while the graphics window reports MouseInPoi.
                if (!graphicsWindow.MouseInPoi)
                    OblaLioWebSocketClient.GetInstance().BroadcastAddPOI(Window.PreselectionHit.RefinedPoint);
            }
        }
    }
}
