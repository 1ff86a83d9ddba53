using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// The state of one block run: the block context it runs in, and the state and document state
    /// the run reached.
    /// </summary>
    public class FeatureTrackExecutingContext : IFeatureTrackExecutingContext
    {
        public FeatureTrackExecutingContext(IFeatureTrackBlockContext context)
        {
            Context = context;
        }

        public string State { get; private set; }

        public IScriptObjectTrackerBase DocumentState { get; private set; }

        public IFeatureTrackBlockContext Context { get; }

        public void SetState(string state, IScriptObjectTrackerBase documentState)
        {
            State = state;
            DocumentState = documentState;
        }

        /// <summary>
        /// The run becomes the executing context of its block context until it completes.
        /// </summary>
        public void OnStart()
        {
            if (Context != null)
                Context.ExecutingContext = this;
        }

        /// <summary>
        /// The script has run; the run stays the executing context until OnComplete.
        /// </summary>
        public void OnScriptComplete()
        {
        }

        public void OnComplete()
        {
            if (Context != null && Context.ExecutingContext == this)
                Context.ExecutingContext = null;
        }
    }
}
