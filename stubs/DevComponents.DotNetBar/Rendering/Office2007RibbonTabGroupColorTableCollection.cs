// Stand-in for DevComponents.DotNetBar.Rendering.Office2007RibbonTabGroupColorTableCollection (ribbon suite, no registry serves it): the color tables of ribbon tab groups.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007RibbonTabGroupColorTableCollection : List<Office2007RibbonTabGroupColorTable>
    {
    }
}
