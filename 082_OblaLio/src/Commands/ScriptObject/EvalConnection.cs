using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// A connection of evaluations picked together; its master is the same connection over the
    /// master evaluations.
    /// </summary>
    class EvalConnection : IEvalConnection
    {
        public EvalConnection(ICollection<IEvaluation> evaluations, ISelectionPoint selectionPoint)
        {
            Evaluations = evaluations;
            SelectionPoint = selectionPoint;
        }

        public ICollection<IEvaluation> Evaluations { get; }

        public ISelectionPoint SelectionPoint { get; }

        ISmartVariableObject master;

        public ISmartVariableObject Master
        {
            get
            {
                if (master == null)
                {
                    var masters = Evaluations.Select(e => Occurrence.GetMaster(e)).ToList();
                    master = masters.SequenceEqual(Evaluations) ? this : new EvalConnection(masters, null);
                }
                return master;
            }
        }
    }
}
