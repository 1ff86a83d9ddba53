using System.Collections.Generic;

namespace Melmedex.Prireza.EdbBuilderUtils
{
    /// <summary>
    /// Orders names (pins, components, nets) as people read them, so "2" comes before "10": the order of
    /// AlphanumComparatorFast.
    /// </summary>
    public class StringComparer : IComparer<string>
    {
        private readonly AlphanumComparatorFast comparer = new AlphanumComparatorFast();

        public int Compare(string x, string y)
        {
            return comparer.Compare(x, y);
        }
    }
}
