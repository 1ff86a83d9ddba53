/*
 * Holds a collection of evaluations for a UI problem area under a parent UIObject, and exposes it
 * both as a generic IEvaluation view and as a typed read-only view. Liveness, affected objects and
 * selection points are all worked out from that stored collection each time they are asked for, so
 * none of them is cached.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public abstract class ProblemAreaBase<TEval> : UIObject, IProblemAreaBase where TEval : class, IEvaluation
    {
        private readonly ICollection<TEval> evals;

        /// <summary>
        /// Registers itself with a non-null parent after the base constructor runs; a null parent
        /// leaves the area unattached.
        /// </summary>
        protected ProblemAreaBase(UIObject parent, ICollection<TEval> evals)
            : base(parent)
        {
            this.evals = evals;
            if (parent != null)
                parent.Add(this);
        }

        public virtual bool IsInformational
        {
            get { return false; }
        }

        public bool Selected
        { get; set; }

        /// <summary>
        /// The site of the area as a component (IComponent); an area is sited in no container.
        /// </summary>
        public System.ComponentModel.ISite Site
        { get; set; }

        public ICollection<IEvaluation> Evals
        {
            get
            {
                // A new converter wrapper is built on every access rather than kept in a field.
                return new CollectionConverter<TEval, IEvaluation>(this.evals);
            }
        }

        public ICollection<TEval> TypedEvals
        {
            get
            {
                return this.evals.AsReadOnly();
            }
        }

        public bool IsAlive
        {
            get
            {
                // True when the collection is empty; a single null or deleted eval makes the whole
                // area not alive.
                return Evals.All(eval => eval != null && !eval.IsDeleted);
            }
        }

        /// <summary>
        /// Deleted evals are skipped, and evals whose GetParentOrSelf&lt;T&gt; lookup yields null
        /// contribute nothing to the result.
        /// </summary>
        public ICollection<T> GetAffectedObjects<T>() where T : class, IEvaluation
        {
            Set<T> ret = new Set<T>();
            foreach (IEvaluation eval in this.Evals)
            {
                if (eval.IsDeleted)
                    continue;
                T topBody = eval.GetParentOrSelf<T>();
                if (topBody != null)
                    ret.Add(topBody);
            }
            return ret;
        }

        public virtual ICollection<SelectionPoint> SelectionPoints
        {
            get
            {
                // Every eval gets a selection point, deleted or not, and all of them share the
                // current SelectionInfo.
                return Evals.Select(e => new SelectionPoint(e, SelectionInfo)).ToList();
            }
        }

        public virtual ISelectionInfo SelectionInfo
        {
            get;
            set;
        }

        public virtual void Dump()
        {
            foreach (IEvaluation eval in Evals)
            {
            }
        }
    }
}
