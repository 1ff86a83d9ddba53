/*
 * Main form services: docking access, creating and closing windows, titles, status text, recent
 * files and full screen. Design windows and drawing windows each have two creation overloads. One
 * takes an info object; the other takes a root moniker, an evaluation context and an optional
 * persistent id. AddMruFile's notIfApi defaults to true.
 */
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio
{
    public interface IMainFormManager
    {
        IDockingManager DockingManager { get; }
        void AddMruFile(string file, bool notIfApi = true);
        void CloseWindow(IInteractionWindow window);
        void CompleteDesignWindowTitle(IInteractionWindow window);
        DesignWindow CreateDesignWindow(CreateDesignWindowInfo info, bool isAutoCAD = false);
        DesignWindow CreateDesignWindow(IMoniker<IPart> rootPartMoniker, IEvalContext context, PersistentId? pid);
        DrawingWindow CreateDrawingWindow(CreateDrawingWindowInfo info);
        DrawingWindow CreateDrawingWindow(IMoniker<IDrawingSheet> sheetMoniker, IEvalContext context, PersistentId? pid);
        void SetOverrideStatusText(string text, int delay, bool showInView = true);
        void SetWindowTitle();
		bool CameraOptionsDockItemVisible { get; set; }
        void SetFullScreen();
    }
}
