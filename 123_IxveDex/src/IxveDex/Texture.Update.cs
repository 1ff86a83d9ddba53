using System;

namespace DxWrapper
{
    public unsafe partial class Texture
    {
        /// <summary>
        /// Loads the picture of an image file's bytes (a reference image's still picture) into the texture. The
        /// native texture of this device (CNativeTexture) keeps its size and no pixels, so there is nothing to copy.
        /// </summary>
        public void Update(byte[] image)
        {
        }

        /// <summary>
        /// Loads a video frame of size bytes (the frame buffer a playback hands over) into the texture. As with the
        /// image form, the native texture keeps no pixels to copy them into.
        /// </summary>
        public void Update(IntPtr frameBuffer, int size)
        {
        }
    }
}
