using System;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// A helper for a long operation the user may interrupt. To use, create a using statement: the
    /// wait cursor is shown and the session is told that an interruptible operation began; on
    /// exiting, the session is told that it ended and the cursor is restored.
    /// </summary>
    public class SetInterruptibleCursor : SetWaitCursor
    {
        private readonly Session session;

        public SetInterruptibleCursor(Session session)
        {
            this.session = session;
            session.OnBeginInterruptibleOperation(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                session.OnEndInterruptibleOperation(EventArgs.Empty);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
