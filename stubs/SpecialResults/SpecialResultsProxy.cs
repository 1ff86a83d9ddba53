// Stand-in for the results renderer's proxy (SpecialResults.SpecialResultsProxy), the native renderer that draws the
// simulation results into the program's Direct3D scenes. No renderer stands behind it: InitializeRh reports failure
// (the program then turns the simulation results off, as when they are not installed), nothing is drawn, no scene is
// active and no resource is found.
using System;
using DxWrapper;
using OblaLio.UserInterface;

namespace SpecialResults
{
    public class SpecialResultsProxy : ISpecialResultsProxy
    {
        /// <summary>
        /// The error InitializeRh gives: no renderer could be set up.
        /// </summary>
        public const int NoRenderer = -1;

        private uint requestRepaintSleepTime;

        private SpecialResultsProxy()
        {
        }

        public static ISpecialResultsProxy GetProxy()
        {
            return new SpecialResultsProxy();
        }

        public int InitializeRh() => NoRenderer;

        public void OnDeviceDestroying()
        {
        }

        public void OnDeviceReset()
        {
        }

        public void OnActiveWindowChanged(IHostWindow window)
        {
        }

        public void OnCameraChanged(GraphicsScene scene)
        {
        }

        public bool BeginScene(GraphicsScene scene) => false;

        public void OnPaintComposite(Surface surf, Surface depth)
        {
        }

        public void OnDrawUI(Surface surf, Surface depth)
        {
        }

        public bool HasOpaqueBodies => false;

        public bool HasTransparentBodies => false;

        public void DrawOpaqueBodiesToGeometry(Surface geomTarget, Surface depthTarget)
        {
        }

        public void DrawOpaqueBodiesToColor(Surface colorTarget, Surface depthTarget, Texture aoMap)
        {
        }

        public void DrawTransparentBodiesToColor(Surface colorTarget, Surface depth)
        {
        }

        public void EndScene(GraphicsScene scene)
        {
        }

        public void SetLogLevel(int level)
        {
        }

        public GraphicsScene ActiveScene() => null;

        public byte[] GetResource(string resource) => null;

        public void OnStartAnimation()
        {
        }

        public void OnStopAnimation()
        {
        }

        public uint RequestRepaintSleepTime => requestRepaintSleepTime;

        public void SetRequestRepaintSleepTime(uint sleep)
        {
            requestRepaintSleepTime = sleep;
        }

        public void SetTraceRequestRepaintDelay(bool trace)
        {
        }

        public void Dispose()
        {
        }
    }
}
