using System;
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Aspect of a design body that is present only for volume extraction bodies.
    /// </summary>
    public class VolumeExtractionAspect : DesignBodyAspect
    {
        #region Internal Static Members

        /// <summary>
        /// Returns null, not an exception, when the body is not a volume body, so callers can probe
        /// for the aspect.
        /// </summary>
        internal static VolumeExtractionAspect GetAspect(INominalBody subject)
        {
            if (!(subject is INominalVolumeBody))
                return null;

            return new VolumeExtractionAspect(subject);
        }
        #endregion

        #region Constructor & Destructor

        private VolumeExtractionAspect(INominalBody subject) : base(subject) { }
        #endregion

        #region Internal Members

        internal INominalVolumeBody Subject
        {
            get
            {
                // Checks again on each access, and throws if the underlying body is no longer a
                // volume body.
                INominalVolumeBody body = base.Subject as INominalVolumeBody;
                if (body == null)
                    throw new InvalidOperationException("The body is not a volume extraction body.");

                return body;
            }
        }
        #endregion

        #region IVolumeExtractionAspect Members

        /// <summary>
        /// Read under read access on any thread; every source body is wrapped.
        /// </summary>
        public ICollection<IDesignBody> SourceBodies
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                () => DesignBodyGeneral.Wrap(Subject.AllSourceBodies)); }
        }

        /// <summary>
        /// Regeneration runs as a command under write access on the main thread, against the active
        /// window, with immediate update.
        /// </summary>
        public void Update()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
            {
                ExecuteCommand(new global::OblaLio.Commands.RegenerateVolumeBodyCommand(
                    global::OblaLio.UserInterface.InteractionWindow.ActiveWindow, 
                    Subject, global::OblaLio.Commands.RegenerateVolumeBodyCommand.RegenerationType.UpdateNow));
            });
        }
        #endregion
    }
}
