// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonTabItemColorTableCollection (ribbon suite, no registry serves it): the ribbon tab color tables by name.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonTabItemColorTableCollection : List<Office2007RibbonTabItemColorTable>
    {
        /// <summary>The table of this name (an eRibbonTabColor name); made and added when missing.</summary>
        public Office2007RibbonTabItemColorTable this[string name]
        {
            get
            {
                Office2007RibbonTabItemColorTable table = Find(t => t.Name == name);
                if (table == null)
                {
                    table = new Office2007RibbonTabItemColorTable { Name = name };
                    Add(table);
                }
                return table;
            }
        }
    }
}
