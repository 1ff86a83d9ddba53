using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A set of selection points. An evaluation added on its own becomes a selection point with
    /// no saved point; ranges of evaluations are added and removed by target.
    /// </summary>
    public class SelectionPointSet : Set<SelectionPoint>
    {
        public SelectionPointSet()
        {
        }

        public SelectionPointSet(IEnumerable<SelectionPoint> members)
            : base(members)
        {
        }

        /// <summary>
        /// The targets of the members, each once.
        /// </summary>
        public ICollection<IEvaluation> Evaluations
        {
            get { return SelectionPoint.Evaluations(this); }
        }

        public bool Add(IEvaluation evaluation)
        {
            return Add(new SelectionPoint(evaluation));
        }

        /// <summary>
        /// True when a member is aimed at the evaluation.
        /// </summary>
        public bool Contains(IEvaluation evaluation)
        {
            foreach (SelectionPoint point in this)
                if (Equals(point.Target, evaluation))
                    return true;
            return false;
        }

        /// <summary>
        /// Removes every member aimed at the evaluation; false if there was none.
        /// </summary>
        public bool Remove(IEvaluation evaluation)
        {
            return RemoveWhere(point => Equals(point.Target, evaluation)) > 0;
        }

        public void AddRange(IEnumerable<IEvaluation> evaluations)
        {
            if (evaluations == null) return;
            foreach (IEvaluation evaluation in evaluations)
                Add(evaluation);
        }

        /// <summary>
        /// Removes every member aimed at one of the evaluations, whatever its saved point.
        /// </summary>
        public void RemoveRange(IEnumerable<IEvaluation> evaluations)
        {
            if (evaluations == null) return;
            var targets = new HashSet<IEvaluation>(evaluations);
            RemoveWhere(point => targets.Contains(point.Target));
        }

        /// <summary>
        /// Adds the point as a click would (see SelectionHelper.AddToSelectionPoints).
        /// </summary>
        public void AddToSelectionPoints(SelectionPoint point, bool checkVisibility)
        {
            SelectionHelper.AddToSelectionPoints(this, point, checkVisibility);
        }

        /// <summary>
        /// The members of the left operand that the right operand lacks.
        /// </summary>
        public static SelectionPointSet operator -(SelectionPointSet a, SelectionPointSet b)
        {
            return new SelectionPointSet((Set<SelectionPoint>)a - b);
        }

        /// <summary>
        /// The members common to both operands.
        /// </summary>
        public static SelectionPointSet operator ^(SelectionPointSet a, SelectionPointSet b)
        {
            return new SelectionPointSet((Set<SelectionPoint>)a ^ b);
        }
    }
}
