using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Enables manual <see cref="KeepAliveObject"/> sponsoring within the
    /// block (as V19's; the Melmedex connector keeps its window, part and groups alive with it).
    /// </summary>
    public class ManualKeepAliveBlock : Disposable
    {
        /// <summary>
        /// Only objects this block started sponsoring, so Dispose releases only those.
        /// </summary>
        private readonly List<IKeepAliveObject> objectsKeptAlive = new List<IKeepAliveObject>();
        /// <summary>
        /// Releases all of the sponsored objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposing)
                throw new InvalidOperationException("ManualKeepAliveBlock was not explicitly disposed.");
            // Stops sponsoring each object added; objects already kept alive elsewhere were never
            // added.
            foreach (IKeepAliveObject obj in objectsKeptAlive)
                Api.KeepAlive(obj, false);
            base.Dispose(true);
        }
        /// <summary>
        /// Adds an object to the internal list so that it will be
        /// sponsored for the life of the object.
        /// </summary>
        public void KeepAlive(IKeepAliveObject obj)
        {
            // Skips null and objects already sponsored so another owner's sponsorship is not ended
            // by Dispose.
            if (obj == null || obj.IsKeptAlive())
                return;

            obj.KeepAlive(true);
            objectsKeptAlive.Add(obj);
        }
    }
}
