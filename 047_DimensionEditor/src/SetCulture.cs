using OblaLio.Api.V23;
using System.Globalization;
using System.Threading;

namespace DimensionEditor {
    /// <summary>
    /// A class that temporarily changes a culture setting.
    /// </summary>
    public class SetCulture : Disposable {
        /// <summary>
        /// This is the culture that Dispose restores. It is the value the caller passed in, which
        /// is not necessarily the thread's current culture.
        /// </summary>
        private readonly CultureInfo oldCulture;
        private readonly bool autoDispose;


        /// <summary>
        /// Changes the culture setting. Note that most managed environments do not expose a writable CurrentCulture. The .NET Framework does, so you can use this class in OblaLio .NET API programs.
        /// </summary>
        public SetCulture(
            CultureInfo cultureInfo,
            string newValue,
            bool autoDispose = true) {
            this.autoDispose = autoDispose;
            oldCulture = cultureInfo;
            // The CultureInfo constructor throws on an unknown culture name. In that case the
            // thread culture is left unchanged.
            Thread.CurrentThread.CurrentCulture     = new CultureInfo(newValue);
        }


        protected override void Dispose(
            bool disposing) {
            try {
                // The culture is restored only when autoDispose is true and Dispose is called
                // explicitly. A finalizer call, or autoDispose set to false, leaves the new
                // culture in place.
                if (this.autoDispose) {
                    if (disposing) {
                        Thread.CurrentThread.CurrentCulture = this.oldCulture;
                    }
                }
            } finally {
                base.Dispose(disposing);
            }
        }
    }
}
