/*
 * Wraps sketch constraints for scripting, both as a typed selection and as single ConstraintItem
 * objects. Every query unwraps a constraint with WrapperHelper.RemoveWrapper, casts it to
 * ISketchConstraintProxy, and reads its type, satisfaction or dimension selections at the time of
 * the call.
 */
using OblaLio.Api.V23.Private;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Sketch;
using System;
using OblaLio.Api.V23;

namespace OblaLio.Api.V23.Scripting.Selection
{
    public class SketchConstraintSelection : TypedSelection<IConstraintItem, ISketchConstraintSelection>, ISketchConstraintSelection
    {
        public System.Collections.Generic.ICollection<IConstraintItem> Constraints { get;  }

        public ISketchConstraintSelection FilterByType(Commands.ConstraintType type)
        {
            // The internal constraint type is mapped through ConstraintEnumHelper.GetExternal
            // before the comparison. Matches go to the one-collection constructor, which wraps
            // each in a new ConstraintItem.
            return new SketchConstraintSelection(Items.Where(p => ConstraintEnumHelper.GetExternal((WrapperHelper.RemoveWrapper(p) as OblaLio.Sketch.ISketchConstraintProxy).ConstraintType) == type).ToList());
        }
        public ISketchConstraintSelection FilterBySatisfied()
        {
            return new SketchConstraintSelection(Items.Where(p => (WrapperHelper.RemoveWrapper(p) as OblaLio.Sketch.ISketchConstraintProxy).Satisfied).ToList());
        }
        public ISketchConstraintSelection FilterByNotSatisfied()
        {
            return new SketchConstraintSelection(Items.Where(p => !(WrapperHelper.RemoveWrapper(p) as OblaLio.Sketch.ISketchConstraintProxy).Satisfied).ToList());
        }

        /// <summary>
        /// Returns the selection from the next index, or null when the current item is the last.
        /// </summary>
        public override ISketchConstraintSelection Tail
        {
            get
            {
                if (list.Count > index + 1)
                {
                    return new SketchConstraintSelection(list, index + 1);
                }
                return null;
            }
        }

        internal SketchConstraintSelection(IList<IConstraintItem> items, int index) : base(items, index)
        {
        }

        /// <summary>
        /// The base list and Constraints are built in two separate passes, so they hold different
        /// ConstraintItem instances for the same constraints.
        /// </summary>
        internal SketchConstraintSelection(ICollection<IDocObject> sketchConstraints) : base(sketchConstraints.Select(f => (IConstraintItem)new ConstraintItem(f)).ToList(), 0)
        {
            Constraints = sketchConstraints.Select(p => (IConstraintItem)new ConstraintItem(p)).ToList();
        }
    }

    public class ConstraintItem : Selection, IConstraintItem
    {
        public IDocObject Object { get;  }

        public bool Satisfied { get { return (WrapperHelper.RemoveWrapper(Object) as ISketchConstraintProxy).Satisfied; } }
        /// <summary>
        /// Each dimension selection's Evaluation is turned into a document object through
        /// DocObjectGeneral.CreateWrapper, in a new list on each access.
        /// </summary>
        public System.Collections.Generic.ICollection<IDocObject> Selections { get { return ((IEnumerable<SketchSelection>)(WrapperHelper.RemoveWrapper(Object) as ISketchConstraintProxy).DimensionSelections).Select(p => (IDocObject)DocObjectGeneral.CreateWrapper(p.Evaluation)).ToList(); } }
        public Commands.ConstraintType ConstraintType { get { return ConstraintEnumHelper.GetExternal((WrapperHelper.RemoveWrapper(Object) as ISketchConstraintProxy).ConstraintType); } }

        /// <summary>
        /// The base Selection holds a one-item list containing just this constraint.
        /// </summary>
        internal ConstraintItem(IDocObject constraint) : base(new List<IDocObject>() { constraint })
        {
            Object = constraint;
        }

    }
}
