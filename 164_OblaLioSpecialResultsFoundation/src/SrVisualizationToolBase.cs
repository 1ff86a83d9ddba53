/*
 * Supplies the visibility protocol the tools share: the Visible setter raises a before event,
 * calls the virtual Show or Hide, then raises an after event, and each event fires only when the
 * value actually changes. Derived tools override the Visible getter, and because both event
 * helpers read Visible virtually, they see the derived state. Disposal here only records a flag
 * that callers can check through IsDisposed.
 */
using System;
using OblaLio.Geometry;
using OblaLio.VisualizationTool;

namespace OblaLio.SpecialResultsFoundation
{
    public class SrVisualizationToolBase : IVisualizationTool
    {
        #region IVisualizationTool Members

        public event ToolVisibilityChangeEventHandler BeforeSetToolVisible;

        public event ToolVisibilityChangeEventHandler AfterSetToolVisible;

        public virtual IFrame Frame
        {
            get;
            set;
        }

        public virtual void ResetTool()
        {
            //nothing to do
        }

        public virtual bool Visible
        {
            // The base tool never reports visible, so a derived class must override this getter
            // for the change checks to work.
            get { return false; }
            set
            {
                // Captured before Show or Hide, so the after event compares against the state that
                // existed before the call.
                var oldVisible = Visible;
                OnBeforeSetToolVisible(value);
                if (value)
                    this.Show();
                else
                    this.Hide();

                OnAfterSetToolVisible(oldVisible);
            }
        }
        protected virtual void Show()
        {
            //empty
        }

        protected virtual void Hide()
        {
            //empty
        }
        protected void OnBeforeSetToolVisible( bool newValue)
        {
            // No event is raised when the requested value equals the current one; copying the
            // handler first keeps a concurrent unsubscribe from leaving a null between the check
            // and the call.
            if (Visible == newValue)
                return;

            var s = BeforeSetToolVisible;

            if ( s != null)
            {
                s(this, new ToolVisibilityChangeEventArgs(Visible, newValue));
            }
        }

        protected void OnAfterSetToolVisible(bool oldValue)
        {
            if (Visible == oldValue)
                return;

            var s = AfterSetToolVisible;

            if (s != null)
            {
                s(this, new ToolVisibilityChangeEventArgs(oldValue, Visible));
            }
        }

        #endregion

        bool isDisposed;

        public bool IsDisposed { get { return isDisposed; } }

        #region IDisposable Members

        public virtual void Dispose()
        {
            isDisposed = true;
        }

        #endregion
    }
}
