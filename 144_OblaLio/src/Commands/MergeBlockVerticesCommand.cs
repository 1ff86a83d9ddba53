using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Merges block vertices through the block modeler (per blocking of the vertices): within a tolerance when one is
    /// given (IHexaBlocking.MergeVerticesTolerance), else onto the first vertex or their average, propagated when
    /// asked (MergeVertices); or deletes the vertices (DeleteBlockVertices), or collapses the blocks between them
    /// (DeleteStation). The blockings then refresh their block entities and block mesh.
    /// </summary>
    public class MergeBlockVerticesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> evaluations;
        private readonly double tolerance;
        private readonly bool mergeToAverage;
        private readonly bool deleteBlockVertices;
        private readonly bool doCollapse;
        private readonly bool propagateMerge;

        public MergeBlockVerticesCommand(IInteractionWindow window, ICollection<IEvaluation> evaluations, double tolerance, bool mergeToAverage, bool deleteBlockVertices, bool doCollapse, bool propagateMerge)
            : base(window)
        {
            Argument.IsNotNull("evaluations", evaluations);
            this.evaluations = evaluations.ToList();
            this.tolerance = tolerance;
            this.mergeToAverage = mergeToAverage;
            this.deleteBlockVertices = deleteBlockVertices;
            this.doCollapse = doCollapse;
            this.propagateMerge = propagateMerge;
        }

        public string Name
        {
            get { return "Merge Block Vertices"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<IBlockVertex> live = evaluations.OfType<IBlockVertex>().Where(v => !v.IsDeleted && v.Parent != null && !v.Parent.IsDeleted).ToList();
            if (live.Count == 0 || (live.Count < 2 && !deleteBlockVertices && !(tolerance > 0)))
                throw CommandException.Create(Name);
            foreach (IGrouping<IBlocking, IBlockVertex> group in live.GroupBy(v => v.Parent))
            {
                IHexaBlocking hexaBlocking = group.Key.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name);
                List<IBlockVertex> vertices = group.ToList();
                string errorMessage = string.Empty;
                int status;
                if (deleteBlockVertices)
                    status = hexaBlocking.DeleteBlockVertices(vertices, ref errorMessage);
                else if (doCollapse)
                    status = hexaBlocking.DeleteStation(vertices, mergeToAverage, ref errorMessage);
                else if (tolerance > 0)
                    status = hexaBlocking.MergeVerticesTolerance(vertices, tolerance, ref errorMessage);
                else
                    status = hexaBlocking.MergeVertices(vertices, mergeToAverage, propagateMerge, ref errorMessage);
                if (status != 0)
                    throw CommandException.Create(string.IsNullOrEmpty(errorMessage) ? Name : errorMessage, vertices);
                hexaBlocking.AddUndoAction();
                group.Key.UpdateBlockEntities();
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
