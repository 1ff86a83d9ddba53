// Stand-in for DevComponents.DotNetBar.Bars (ribbon suite, no registry serves it): the bars a bar manager manages.
using System.Collections;
using System.Collections.Generic;

namespace DevComponents.DotNetBar
{
    public class Bars : CollectionBase
    {
        private readonly DotNetBarManager owner;

        public Bars() { }

        internal Bars(DotNetBarManager owner)
        {
            this.owner = owner;
        }
        public Bar this[int index] => (Bar)List[index];

        /// <summary>The bar of this name, or null.</summary>
        public Bar this[string name]
        {
            get
            {
                foreach (Bar bar in List)
                {
                    if (bar.Name == name) return bar;
                }
                return null;
            }
        }

        /// <summary>The bars one by one, typed.</summary>
        public new IEnumerator<Bar> GetEnumerator()
        {
            foreach (Bar bar in List) yield return bar;
        }

        public int Add(Bar bar) => List.Add(bar);

        public void Remove(Bar bar)
        {
            if (List.Contains(bar)) List.Remove(bar);
        }

        public bool Contains(Bar bar) => List.Contains(bar);

        /// <summary>A bar the manager holds raises the manager's events.</summary>
        protected override void OnInsertComplete(int index, object value)
        {
            if (value is Bar bar) bar.Owner = owner;
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (value is Bar bar && bar.Owner == owner) bar.Owner = null;
        }

        protected override void OnClear()
        {
            foreach (Bar bar in InnerList)
            {
                if (bar.Owner == owner) bar.Owner = null;
            }
        }
    }
}
