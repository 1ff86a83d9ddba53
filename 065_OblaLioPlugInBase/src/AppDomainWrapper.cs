using System;

namespace OblaLioPlugInBase
{
    /// <summary>
    /// Wrap up an AppDomain with an IDisposable interface
    /// </summary>
    public class AppDomainWrapper : IDisposable
    {
        /// <summary>
        /// A private AppDomain field
        /// </summary>
        private AppDomain appDomain;

        /// <summary>
        /// A constructor that takes an AppDomain.
        /// This sets the appDomain field to the given appDomain.
        /// </summary>
        /// <param name="appDomain"></param>
        public AppDomainWrapper(AppDomain appDomain)
        {
            // No null check is made here, so a null domain is only caught when Dispose calls
            // Unload.
            this.appDomain = appDomain;
        }

        /// <summary>
        /// Implementation of the Dispose method.
        /// In this case, calling the Dispose() method of the AppDomainWrapper
        /// will cause the appDomain that was passed into the constructor to be
        /// unloaded.
        /// </summary>
        public void Dispose()
        {
            // Unload throws if this is the default domain or if the domain is already unloaded, so
            // a second Dispose call fails instead of being ignored.
            AppDomain.Unload(appDomain);
        }
    }

}
