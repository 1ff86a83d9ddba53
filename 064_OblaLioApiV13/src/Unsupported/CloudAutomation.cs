/*
 * Turns a part into the live review graphics of the active design window's view. The public class
 * creates one PartTesselationCommandStatic on first use and passes each Create call to it. The
 * static side runs its work through RemoteObject.Result with write access on the main thread. It
 * returns null unless the part exists, is not deleted and a design window is active.
 */
using SC = OblaLio.Api.V13;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Api.V13.Unsupported
{
    public class PartTesselationCommand : IPartTesselationCommand
    {
        private static PartTesselationCommandStatic factory;

        private static PartTesselationCommandStatic Static
        {
            // The shared instance is made on the first call and reused after that, so every Create
            // goes through the same PartTesselationCommandStatic.
            get { return factory ?? (factory = SingleCall.Create<PartTesselationCommandStatic>()); }
        }

        public static object Create(IPart part, bool incremental)
        {
            return Static.Create(part, incremental);
        }
    }

    internal class PartTesselationCommandStatic : RemoteStatic
    {
        public object Create(IPart part, bool incremental)
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Main,
                delegate
                {
                    object result = null;
                    // A null or deleted part skips all graphics work, and the caller gets null.
                    if (part != null)
                    {
                        if (!part.IsDeleted)
                        {
                            Document document = part.Document;
                            IDocument doc = Document.Unwrap("doc", document);
                            OblaLio.IPart rootPart = Design.GetDesign(DocManager.Instance.GetContext(doc)).RootPart;
                            //we need to interact with the graphics window so cast as design window to get its things
                            DesignWindow window = Window.ActiveWindow == null ? null : Window.Unwrap(nameof(window), Window.ActiveWindow)  as DesignWindow;
                            // Without an active DesignWindow there is no view to render, so the
                            // result stays null.
                            if (window == null)
                                return result;

                            // The render list is built for the root part of the part's own
                            // document design, with no component path and an identity transform.
                            // The graphics therefore cover the whole design, not only the part
                            // passed in.
                            var renderlistdata = new RenderListBuildData(window.ActiveView, rootPart, EmptyArray<OblaLio.IComponent>.Default, OblaLio.Geometry.Matrix.Identity, window);
                            // Full graphics are requested and the caller's incremental flag is
                            // passed through. The two false arguments stay fixed for every call.
                            object reviewgraphics =  window.ActiveView.GetRenderList(renderlistdata).GetLiveReviewGraphics(window.ActiveView, GetGraphicsType.Full, false, false, incremental);
                            result = reviewgraphics;
                        }
                    }
                    return result;
                });
        }
    }
}
