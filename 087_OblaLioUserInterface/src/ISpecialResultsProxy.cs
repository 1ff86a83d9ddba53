/*
 * Declares what the scene renderer calls on a special-results renderer: initialization, device
 * destroy and reset, active window and camera changes, scene begin and end, passes that draw
 * opaque and transparent bodies into the given surfaces, composite and UI painting, animation
 * start and stop, and repaint sleep timing.
 */
using DxWrapper;
using System;

namespace OblaLio.UserInterface
{
    public interface ISpecialResultsProxy : IDisposable
    {
        int InitializeRh();
        void OnDeviceDestroying();
        void OnDeviceReset();
        void OnActiveWindowChanged(IHostWindow window);
        void OnCameraChanged(GraphicsScene scene);
        bool BeginScene(GraphicsScene scene);
        ///<summary>
        /// Paint composited scene
        ///</summary>
        void OnPaintComposite(Surface surf, Surface depth);

        ///<summary>
        /// Draw UI elements
        ///</summary>
        void OnDrawUI(Surface surf, Surface depth);

        /// <summary>
        /// These two flags report whether there are opaque or transparent bodies, the kinds that
        /// the draw methods below take.
        /// </summary>
        bool HasOpaqueBodies { get; }
        bool HasTransparentBodies { get; }
        void DrawOpaqueBodiesToGeometry(Surface geomTarget, Surface depthTarget);
        void DrawOpaqueBodiesToColor(Surface colorTarget, Surface depthTarget, Texture aoMap);
        void DrawTransparentBodiesToColor(Surface colorTarget, Surface depth);
        void EndScene(GraphicsScene scene);
        void SetLogLevel(int level);
        GraphicsScene ActiveScene();
        byte[] GetResource(string resource);
        void OnStartAnimation();
        void OnStopAnimation();
        /// <summary>
        /// Read-only here; SetRequestRepaintSleepTime is the member that takes a new sleep value.
        /// </summary>
        uint RequestRepaintSleepTime { get; }
        void SetRequestRepaintSleepTime(uint sleep);
        void SetTraceRequestRepaintDelay(bool trace);
    }
}
