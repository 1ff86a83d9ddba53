namespace OblaLio.Api.V16
{
    /// <summary>
    /// The mid-surface aspect of a body (as V19's): the idealized geometry around a mid-surface,
    /// read and written through the program's mid-surface body.
    /// </summary>
    public class MidSurfaceAspect
    {
        private readonly INominalMidsurfaceBody subject;

        private MidSurfaceAspect(INominalMidsurfaceBody subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// The aspect of the body; null when the body is no mid-surface body.
        /// </summary>
        internal static MidSurfaceAspect GetAspect(INominalBody subject)
        {
            var midsurfaceBody = subject as INominalMidsurfaceBody;
            return midsurfaceBody == null ? null : new MidSurfaceAspect(midsurfaceBody);
        }

        /// <summary>
        /// The program's mid-surface body.
        /// </summary>
        internal INominalMidsurfaceBody Subject
        {
            get { return subject; }
        }
    }
}
