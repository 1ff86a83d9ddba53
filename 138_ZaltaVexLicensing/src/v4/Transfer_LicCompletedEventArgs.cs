using System;
using System.ComponentModel;

namespace VeltaLia.com.oblalio.activation {
    /// <summary>The end of an asynchronous <see cref="Activation.Transfer_Lic"/> call: whether the server released
    /// the licence, or the error it ended with.</summary>
    public partial class Transfer_LicCompletedEventArgs : AsyncCompletedEventArgs {
        private readonly object[] results;

        internal Transfer_LicCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) {
            this.results = results;
        }

        /// <summary>Throws the call's error (or that it was cancelled) instead of answering.</summary>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return (bool)this.results[0];
            }
        }
    }
}
