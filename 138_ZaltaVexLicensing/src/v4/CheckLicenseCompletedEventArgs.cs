using System;
using System.ComponentModel;

namespace VeltaLia.com.oblalio.activation {
    /// <summary>The end of an asynchronous <see cref="Activation.CheckLicense"/> call: the licence the server
    /// answered with, or the error it ended with.</summary>
    public partial class CheckLicenseCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal CheckLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>Throws the call's error (or that it was cancelled) instead of answering.</summary>
        public LicenseInfo Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (LicenseInfo)this.results[0];
            }
        }
    }
}
