/*
 * While Capture is true, keeps one CaptureMessageFilter registered with the application, so the
 * current thread's message loop discards keyboard and mouse input. Setting Capture false or
 * disposing unregisters the filter.
 */
using System.Windows.Forms;

namespace OblaLio
{
    public class MouseCapture : Disposable
    {
        private bool capture;
        private CaptureMessageFilter messageFilter;

        public bool Capture
        {
            get { return this.capture; }
            set
            {
                this.capture = value;
                if (this.capture)
                    this.AddMessageFilter();
                else
                    this.RemoveMessageFilter();
            }
        }

        protected override void Dispose(bool disposing)
        {
            this.RemoveMessageFilter();
            base.Dispose(disposing);
        }

        private void RemoveMessageFilter()
        {
            if (this.messageFilter != null)
            {
                System.Windows.Forms.Application.RemoveMessageFilter(this.messageFilter);
                this.messageFilter = null;
            }
        }

        private void AddMessageFilter()
        {
            // Setting Capture true repeatedly never registers a second filter, so a single removal
            // always undoes the registration.
            if (this.messageFilter != null)
                return;
            this.messageFilter = new CaptureMessageFilter();
            System.Windows.Forms.Application.AddMessageFilter(this.messageFilter);
        }
    }
}
