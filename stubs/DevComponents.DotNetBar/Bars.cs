// Stand-in for DevComponents.DotNetBar.Bars (ribbon suite, no registry serves it): the bars a bar manager manages.
using System.Collections;
using System.Collections.Generic;

namespace DevComponents.DotNetBar
{
    public class Bars : CollectionBase
    {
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
    }
}
