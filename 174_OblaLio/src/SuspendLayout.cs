/*
 * Suspends layout on a control for the lifetime of this object, for use in a using block. Disposal
 * resumes layout and, when performLayout was passed, forces one layout pass. A null control turns
 * both steps into no-ops.
 */
using System.Windows.Forms;

namespace OblaLio
{
    public class SuspendLayout : Disposable
    {
        private readonly Control control;
        private readonly bool performLayout;

        public SuspendLayout(Control control, bool performLayout)
        {
            this.control = control;
            this.performLayout = performLayout;
            if (control != null)
                control.SuspendLayout();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (control != null)
                {
                    control.ResumeLayout(false);
                    if (performLayout)
                        control.PerformLayout();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
