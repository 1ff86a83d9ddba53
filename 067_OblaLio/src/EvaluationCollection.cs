/*
 * Presents a collection of monikers as a mutable collection of evaluations. Writes convert each
 * evaluation to its moniker, and reads resolve each stored moniker in the fixed context. The
 * moniker collection is fetched through the delegate on every call, so each operation sees
 * whatever collection it currently returns. An optional MemberIsValid predicate guards Add,
 * Contains and Remove.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Specialized collection class used to represent a mutable collection of evaluations.
    /// </summary>
    public class EvaluationCollection<TEvaluation> : ICollection<TEvaluation> where TEvaluation : class, IEvaluation, IHasMoniker<TEvaluation>
    {
        private IEvalContext context;
        private GetValue<ICollection<IMoniker<TEvaluation>>> getCollection;
        private Predicate<TEvaluation> memberIsValid;

        public EvaluationCollection(IEvalContext context, GetValue<ICollection<IMoniker<TEvaluation>>> getCollection)
        {
            this.context = context;
            this.getCollection = getCollection;
        }

        public Predicate<TEvaluation> MemberIsValid
        {
            get { return memberIsValid; }
            set { memberIsValid = value; }
        }

        /// <summary>
        /// Throws InvalidMemberException when a predicate is set and rejects the member; with no
        /// predicate, every member is accepted.
        /// </summary>
        protected IMoniker<TEvaluation> GetMoniker(TEvaluation member)
        {
            if (memberIsValid != null && !memberIsValid(member))
            {
                throw new InvalidMemberException();
            }
            return ((IHasMoniker<TEvaluation>)member).Moniker;
        }

        protected IEvalContext Context
        {
            get
            {
                return context;
            }
        }

        void ICollection<TEvaluation>.Add(TEvaluation item)
        {
            getCollection().Add(GetMoniker(item));
        }

        void ICollection<TEvaluation>.Clear()
        {
            getCollection().Clear();
        }

        bool ICollection<TEvaluation>.Contains(TEvaluation item)
        {
            return getCollection().Contains(GetMoniker(item));
        }

        /// <summary>
        /// Writes the resolved evaluations from arrayIndex onward in enumeration order.
        /// </summary>
        void ICollection<TEvaluation>.CopyTo(TEvaluation[] array, int arrayIndex)
        {
            foreach (TEvaluation eval in this)
            {
                array[arrayIndex++] = eval;
            }
        }

        int ICollection<TEvaluation>.Count
        {
            get
            {
                return getCollection().Count;
            }
        }

        bool ICollection<TEvaluation>.IsReadOnly
        {
            get { return false; }
        }

        bool ICollection<TEvaluation>.Remove(TEvaluation item)
        {
            return getCollection().Remove(GetMoniker(item));
        }

        /// <summary>
        /// Monikers are resolved at enumeration time, so the results reflect the context's current
        /// state.
        /// </summary>
        public IEnumerator<TEvaluation> GetEnumerator()
        {
            foreach (IMoniker<TEvaluation> moniker in getCollection())
            {
                yield return moniker.Resolve(context);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
