// Stand-in for DevComponents.DotNetBar.BackgroundColorBlendCollection (ribbon suite, no registry serves it): the
// stops of a background color blend, in order.
using System.Collections;

namespace DevComponents.DotNetBar
{
    public class BackgroundColorBlendCollection : CollectionBase
    {
        public BackgroundColorBlend this[int index] => (BackgroundColorBlend)List[index];

        public int Add(BackgroundColorBlend blend) => List.Add(blend);

        public void AddRange(BackgroundColorBlend[] blends)
        {
            foreach (BackgroundColorBlend blend in blends) Add(blend);
        }
    }
}
