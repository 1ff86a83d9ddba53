using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// Instances picked in a component pattern, as a smart variable object: the part holding the
    /// pattern and the masters of the picked occurrences (the V23 script writer records such a
    /// pick through it).
    /// </summary>
    public class ComponentPatternSelection : ISmartVariableObject
    {
        ISmartVariableObject master;

        public ComponentPatternSelection(IPart componentParent, ICollection<IEvaluation> masters, ICollection<IEvaluation> evaluations)
        {
            ComponentParent = componentParent;
            Masters = masters;
            Evaluations = evaluations;
        }

        public IPart ComponentParent { get; }

        public ICollection<IEvaluation> Masters { get; }

        public ICollection<IEvaluation> Evaluations { get; }

        public ISelectionPoint SelectionPoint => null;

        public ISmartVariableObject Master
        {
            get
            {
                if (master == null)
                    master = Masters.SequenceEqual(Evaluations) ? this : new ComponentPatternSelection(Occurrence.GetMaster(ComponentParent), Masters, Masters);
                return master;
            }
        }
    }
}
