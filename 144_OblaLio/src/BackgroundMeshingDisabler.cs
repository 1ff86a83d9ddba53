/*
 * Turns background meshing off for the life of an instance when MelmedexMeshingIntegration is on.
 * The constructor saves the current setting and sets it to true, and Dispose restores the saved
 * value. With the option off, both do nothing.
 */
using System;
using OblaLio.Commands;

namespace OblaLio
{
    class BackgroundMeshingDisabler : IDisposable
    {
        private readonly bool _isBackgroundMeshingDisabled;

        public BackgroundMeshingDisabler()
        {
            if (!IncubatorOptions.MelmedexMeshingIntegration)
            {
                return;
            }

            _isBackgroundMeshingDisabled = AmiMeshHelper.GetDisableMeshingBackground();
            AmiMeshHelper.SetDisableMeshingBackground(true);
        }

        public void Dispose()
        {
            if (!IncubatorOptions.MelmedexMeshingIntegration)
            {
                return;
            }

            AmiMeshHelper.SetDisableMeshingBackground(_isBackgroundMeshingDisabled);
        }
    }
}
