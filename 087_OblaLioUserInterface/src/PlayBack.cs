/*
 * Feeds decoded video frames into the texture of a reference image's display and redraws the host
 * window's scenes. Each frame arrives through OnFrameReady while the image exists. OnComplete
 * shows the image's still picture, removes this playback from the scene context's table keyed by
 * the image, and drops both references.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    using DirectShow;

    class PlayBack : global::DirectShow.PlayBack
    {
        internal IRefImage refImageToPlay;
        internal IHostWindow hostWindow;
        public PlayBack(IRefImage refImage, IHostWindow window)
        {
            this.refImageToPlay = refImage;
            this.hostWindow = window;
        }
        public override void OnComplete()
        {
            RefImageDisplay refImageDisplay;
            if (!refImageToPlay.IsDeleted && GraphicsSceneContext.TryGetRefImageDisplay(this.refImageToPlay, out refImageDisplay))
            {
                refImageDisplay.texture.Update(refImageToPlay.Image);
                this.hostWindow.UpdateScenes(UpdateSceneType.RedrawAll, false, false);
            }
            GraphicsSceneContext.PlayBacks.Remove(this.refImageToPlay);
            this.refImageToPlay = null;
            this.hostWindow = null;
        }

        public override bool OnFrameReady(IntPtr frameBuffer, int size)
        {
            bool result = false;
            // Once the image is deleted, this playback removes itself from the table and returns
            // false. While the image exists it returns true, even if no display is found for it.
            if (!refImageToPlay.IsDeleted)
            {
                RefImageDisplay refImageDisplay;
                if (GraphicsSceneContext.TryGetRefImageDisplay(this.refImageToPlay, out refImageDisplay))
                {
                    refImageDisplay.texture.Update(frameBuffer, size);
                     this.hostWindow.UpdateScenes(UpdateSceneType.RedrawAll, false, false);
                }
                result = true;
            }
            else
                GraphicsSceneContext.PlayBacks.Remove(this.refImageToPlay);

            return result;
        }

        public override bool OnStart()
        {
            // Starting is always accepted; no condition is checked.
            return true;
        }
    }
}
