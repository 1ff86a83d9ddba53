/*
 * Declares a tracker, generic over an evaluation class type, that reports added, deleted and
 * changed evaluations and carries settable progenitor info and a created-override collection.
 */
using System.Collections.Generic;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    public interface IScriptObjectTracker<TEvaluation> : IScriptObjectTrackerBase where TEvaluation : class, IEvaluation
    {
        IProgenitorInfo Progenitors { get; set; }
        ICollection<IEvaluation> CreatedOverride { get; set; }
        /// <summary>
        /// The three collections are passed in rather than returned, so the caller supplies the
        /// containers; ignoreNewParts defaults to false.
        /// </summary>
        void GetChanges(ICollection<TEvaluation> added, ICollection<TEvaluation> deleted, ICollection<TEvaluation> changed, bool ignoreNewParts = false);
    }
}
