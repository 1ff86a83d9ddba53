// Stand-in for DevComponents.DotNetBar.Rendering.GlobalManager (ribbon suite, no registry serves it): the renderer in use.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public static class GlobalManager
    {
        /// <summary>The renderer every control uses.</summary>
        public static BaseRenderer Renderer { get; set; } = new Office2007Renderer();
    }
}
