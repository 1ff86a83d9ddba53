using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// A mesh region (a set of facets) picked at a selection point, as a smart variable object (the script writers
    /// record a picked mesh point of that kind through it); its master stands on the master mesh point.
    /// </summary>
    public class MeshRegion : ISmartVariableObject
    {
        public MeshRegion(ISelectionPoint point)
        {
            SelectionPoint = point;
            Evaluations = new List<IEvaluation> { point.Target };
        }

        public ICollection<IEvaluation> Evaluations { get; }

        public ISelectionPoint SelectionPoint { get; }

        ISmartVariableObject master;

        public ISmartVariableObject Master
        {
            get
            {
                if (master == null)
                    master = Occurrence.GetMaster(SelectionPoint.Target) == SelectionPoint.Target ? this : new MeshRegion(new MasterPoint(SelectionPoint));
                return master;
            }
        }
    }
}
