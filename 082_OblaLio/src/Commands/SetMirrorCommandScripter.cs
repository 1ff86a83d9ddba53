/*
 * Carries the evaluations and an on/off flag for a mirror-setting command as read-only properties;
 * AddToPreScript is always false.
 */
using System.Collections.Generic;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class SetMirrorCommandScripter : ScripterBase, ISketchCommandInitializer
    {
        public SetMirrorCommandScripter(IEnumerable<IEvaluation> evals, bool enable)
        {
            Evals = evals;
            Enable = enable;
        }

        public bool AddToPreScript => false;

        public IEnumerable<IEvaluation> Evals { get; }

        public bool Enable { get; }
    }
}
