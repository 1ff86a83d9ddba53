using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// A read-only list of the evaluations that a list of monikers resolves to in a context. The
    /// monikers are asked for and resolved each time the list is read, so the list follows the
    /// definition that holds them.
    /// </summary>
    public class EvaluationList<TEvaluation> : IList<TEvaluation> where TEvaluation : class, IEvaluation
    {
        private readonly IEvalContext context;
        private readonly Func<IList<IMoniker<TEvaluation>>> getMonikers;

        public EvaluationList(IEvalContext context, Func<IList<IMoniker<TEvaluation>>> getMonikers)
        {
            this.context = context;
            this.getMonikers = getMonikers;
        }

        public TEvaluation this[int index]
        {
            get { return getMonikers()[index].Resolve(context); }
            set { throw new NotSupportedException(); }
        }

        public int Count
        {
            get { return getMonikers().Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public int IndexOf(TEvaluation item)
        {
            int index = 0;
            foreach (TEvaluation evaluation in this)
            {
                if (evaluation == item)
                    return index;
                index++;
            }
            return -1;
        }

        public bool Contains(TEvaluation item)
        {
            return IndexOf(item) >= 0;
        }

        public void CopyTo(TEvaluation[] array, int arrayIndex)
        {
            foreach (TEvaluation evaluation in this)
                array[arrayIndex++] = evaluation;
        }

        public IEnumerator<TEvaluation> GetEnumerator()
        {
            foreach (IMoniker<TEvaluation> moniker in getMonikers())
                yield return moniker.Resolve(context);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(TEvaluation item)
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, TEvaluation item)
        {
            throw new NotSupportedException();
        }

        public bool Remove(TEvaluation item)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }
    }
}
