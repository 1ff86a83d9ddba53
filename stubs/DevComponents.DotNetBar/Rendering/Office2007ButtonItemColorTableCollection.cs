// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ButtonItemColorTableCollection (ribbon suite, no registry serves it): the button color tables by name.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ButtonItemColorTableCollection : List<Office2007ButtonItemColorTable>
    {
        /// <summary>The table of this name (an eButtonColor name); made and added when missing.</summary>
        public Office2007ButtonItemColorTable this[string name]
        {
            get
            {
                Office2007ButtonItemColorTable table = Find(t => t.Name == name);
                if (table == null)
                {
                    table = new Office2007ButtonItemColorTable { Name = name };
                    Add(table);
                }
                return table;
            }
        }
    }
}
