using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns one kind of the shared-topology display of a window on or off: each call flips the
    /// window's flag for that kind and updates its scenes.
    /// </summary>
    public static class SetShareTopoGraphicsCommand
    {
        /// <summary>
        /// Returns false, changing nothing, when there is no window or the kind has no flag.
        /// </summary>
        public static bool Execute(IInteractionWindow window, ShareTopoGraphics graphics)
        {
            IHostWindow hostWindow = window as IHostWindow;
            if (hostWindow == null)
                return false;

            switch (graphics)
            {
                case ShareTopoGraphics.ShowGraphics:
                    hostWindow.SetShareTopoShowConnectivity(!hostWindow.ShareTopoShowConnectivity, true);
                    return true;
                case ShareTopoGraphics.Vertices:
                    hostWindow.SetShareTopoVertexDisplay(!hostWindow.ShareTopoVertexDisplay, true);
                    return true;
                case ShareTopoGraphics.Edges:
                    hostWindow.SetShareTopoEdgeDisplay(!hostWindow.ShareTopoEdgeDisplay, true);
                    return true;
                case ShareTopoGraphics.ObscuredEdges:
                    hostWindow.SetShareTopoObscuredEdgeDisplay(!hostWindow.ShareTopoObscuredEdgeDisplay, true);
                    return true;
                case ShareTopoGraphics.Faces:
                    hostWindow.SetShareTopoFaceDisplay(!hostWindow.ShareTopoFaceDisplay, true);
                    return true;
                case ShareTopoGraphics.DimTopology:
                    hostWindow.SetShareTopoDimShaded(!hostWindow.ShareTopoDimShaded, true);
                    return true;
                case ShareTopoGraphics.SharedEdge:
                    hostWindow.SetShareTopoShowSharedEdgeConnectivity(hostWindow.ShareTopoShowSharedEdgeConnectivity == 0, true);
                    return true;
                case ShareTopoGraphics.SharedDoubleEdge:
                    hostWindow.SetShareTopoShowDoubleSharedEdgeConnectivity(!hostWindow.ShareTopoShowDoubleSharedEdgeConnectivity, true);
                    return true;
                case ShareTopoGraphics.SharedTripleEdge:
                    hostWindow.SetShareTopoShowTripleSharedEdgeConnectivity(!hostWindow.ShareTopoShowTripleSharedEdgeConnectivity, true);
                    return true;
                case ShareTopoGraphics.SharedMultiEdge:
                    hostWindow.SetShareTopoShowMultipleSharedEdgeConnectivity(!hostWindow.ShareTopoShowMultipleSharedEdgeConnectivity, true);
                    return true;
                case ShareTopoGraphics.FreeEdge:
                    hostWindow.SetShareTopoShowFreeEdgeConnectivity(hostWindow.ShareTopoShowFreeEdgeConnectivity == 0, true);
                    return true;
                case ShareTopoGraphics.FreeSingleEdge:
                    hostWindow.SetShareTopoShowSingleFreeEdgeConnectivity(!hostWindow.ShareTopoShowSingleFreeEdgeConnectivity, true);
                    return true;
                case ShareTopoGraphics.FreeDoubleEdge:
                    hostWindow.SetShareTopoShowDoubleFreeEdgeConnectivity(!hostWindow.ShareTopoShowDoubleFreeEdgeConnectivity, true);
                    return true;
                case ShareTopoGraphics.FreeBeam:
                    hostWindow.SetShareTopoShowFreeBeamConnectivity(hostWindow.ShareTopoShowFreeBeamConnectivity == 0, true);
                    return true;
                case ShareTopoGraphics.SingleBeam:
                    hostWindow.SetShareTopoShowSingleBeamConnectivity(!hostWindow.ShareTopoShowSingleBeamConnectivity, true);
                    return true;
                case ShareTopoGraphics.OnePointBeam:
                    hostWindow.SetShareTopoShowOnePointBeamConnectivity(!hostWindow.ShareTopoShowOnePointBeamConnectivity, true);
                    return true;
                case ShareTopoGraphics.TwoPointBeam:
                    hostWindow.SetShareTopoShowTwoPointBeamConnectivity(!hostWindow.ShareTopoShowTwoPointBeamConnectivity, true);
                    return true;
                default:
                    return false;
            }
        }
    }
}
