using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Moves or copies objects (bodies, datums, components...) into a part, where a structure tree
    /// drop puts them; dropped before or after an object of that part, they take their place
    /// beside it. A drop onto another kind of object is done by the drop handler the caller gives.
    /// Moving re-parents the masters, so every occurrence follows.
    /// </summary>
    public class MoveOrCopyObjectCommand : ICommand
    {
        private readonly ICollection<IEvaluation> evals;
        private readonly IEvaluation target;
        private readonly IEvaluation home;
        private readonly DragDropCode position;
        private readonly bool copy;
        private readonly Func<ICollection<IEvaluation>, IEvaluation, bool, bool> drop;

        public MoveOrCopyObjectCommand(ICollection<IEvaluation> evals, IPart targetPart, bool copy)
            : this(evals, targetPart, null, DragDropCode.None, copy, null)
        {
        }

        /// <param name="drop">Does the move or copy onto the target (evaluations, target, copy).</param>
        public MoveOrCopyObjectCommand(ICollection<IEvaluation> evals, IEvaluation target, bool copy, Func<ICollection<IEvaluation>, IEvaluation, bool, bool> drop)
            : this(evals, target, null, DragDropCode.None, copy, drop)
        {
        }

        /// <param name="view">The structure view the drop came from.</param>
        /// <param name="home">The object of the part the drop was made on; with Before or After the
        /// object is placed beside it.</param>
        public MoveOrCopyObjectCommand(IStructureView view, IEvaluation eval, IPart targetPart, IEvaluation home, DragDropCode position, bool copy)
            : this(new[] { eval }, targetPart, home, position, copy, null)
        {
        }

        private MoveOrCopyObjectCommand(ICollection<IEvaluation> evals, IEvaluation target, IEvaluation home, DragDropCode position, bool copy, Func<ICollection<IEvaluation>, IEvaluation, bool, bool> drop)
        {
            Argument.IsNotNull("evals", evals);
            Argument.IsNotNull("target", target);
            this.evals = evals;
            this.target = target;
            this.home = home;
            this.position = position;
            this.copy = copy;
            this.drop = drop;
        }

        /// <summary>
        /// Whether the object can be moved (or copied) into the part: not the part itself, not a
        /// component of the part into itself, and, for a move, not already in the part.
        /// </summary>
        public static bool ValidateArguments(IEvaluation eval, IPart targetPart, bool copy)
        {
            if (eval == null || targetPart == null)
                return false;
            IEvaluation master = Occurrence.GetMaster(eval);
            IPart targetMaster = Occurrence.GetMaster(targetPart);
            if (master == targetMaster)
                return false;
            if (master is IComponent component)
            {
                if (component.Source == null || component.Source == targetMaster)
                    return false;
            }
            else if (!(master is ICopyToNewParent<IPart>))
                return false;
            return copy || master.Parent != targetMaster;
        }

        public string Name
        {
            get { return copy ? "Copy" : "Move"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (drop != null)
            {
                drop(evals, target, copy);
                return;
            }

            IPart part = Occurrence.GetMaster((IPart)target);
            ICollection<IEvaluation> masters = Occurrence.GetMasters(evals);
            var placed = new List<IEvaluation>();
            if (copy)
            {
                var mapTable = new CopyMappingTable();
                foreach (IEvaluation master in masters)
                {
                    if (master is IComponent component)
                    {
                        if (component.Source == null)
                            continue;
                        IComponent componentCopy = Component.Create(part, component.Source);
                        componentCopy.Transform = component.Transform;
                        placed.Add(componentCopy);
                    }
                    else if (master is ICopyToNewParent<IPart> copyable)
                    {
                        copyable.Copy(part, false, mapTable);
                        if (mapTable.TryGetValue(master, out IEvaluation copied))
                            placed.Add(copied);
                    }
                }
            }
            else
            {
                part.AdoptChildren(masters);
                placed.AddRange(masters);
            }

            if (home != null && position != DragDropCode.None)
                PlaceBeside(part, placed, Occurrence.GetMaster(home), position == DragDropCode.After);
        }

        /// <summary>
        /// Puts the placed objects just before (or after) the home object among the part's children.
        /// </summary>
        private static void PlaceBeside(IPart part, IList<IEvaluation> placed, IEvaluation home, bool after)
        {
            List<IEvaluation> order = part.GetChildren<IEvaluation>().Where(child => !placed.Contains(child)).ToList();
            int index = order.IndexOf(home);
            if (index < 0)
                return;
            order.InsertRange(after ? index + 1 : index, placed);
            part.ReorderChildren(order);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
