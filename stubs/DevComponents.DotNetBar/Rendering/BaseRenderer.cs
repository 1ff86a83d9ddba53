// Stand-in for DevComponents.DotNetBar.Rendering.BaseRenderer (ribbon suite, no registry serves it): a renderer of items and controls.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class BaseRenderer
    {
    }
}
