// Stand-in for DevComponents.DotNetBar.Rendering.Office2007Renderer (ribbon suite, no registry serves it): the renderer and the color table it paints with.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007Renderer : BaseRenderer
    {
        public Office2007ColorTable ColorTable { get; set; } = new Office2007ColorTable();
    }
}
