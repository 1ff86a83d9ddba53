// Stand-in for DevComponents.DotNetBar.RibbonTabItemGroupCollection (ribbon suite, no registry serves it): the tab
// groups of a ribbon.
using System.Collections;

namespace DevComponents.DotNetBar
{
    public class RibbonTabItemGroupCollection : CollectionBase
    {
        public RibbonTabItemGroup this[int index] => (RibbonTabItemGroup)List[index];

        /// <summary>
        /// The group of that name, or null.
        /// </summary>
        public RibbonTabItemGroup this[string name]
        {
            get
            {
                foreach (RibbonTabItemGroup group in List)
                {
                    if (group.Name == name)
                        return group;
                }
                return null;
            }
        }

        public int Add(RibbonTabItemGroup group) => List.Add(group);

        public void Remove(RibbonTabItemGroup group) => List.Remove(group);

        public bool Contains(RibbonTabItemGroup group) => List.Contains(group);
    }
}
