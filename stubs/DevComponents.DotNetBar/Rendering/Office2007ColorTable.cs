// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ColorTable (ribbon suite, no registry serves it): the colors the renderer paints with, by kind of item.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ColorTable
    {
        public Office2007ColorTable() : this(eOffice2007ColorScheme.Blue, Color.Empty) { }

        public Office2007ColorTable(eOffice2007ColorScheme scheme, Color blendColor)
        {
            Scheme = scheme;
            BlendColor = blendColor;
        }

        public eOffice2007ColorScheme Scheme { get; }

        /// <summary>The color the scheme colors are blended with; Color.Empty for none.</summary>
        public Color BlendColor { get; }

        public Office2007ButtonItemColorTableCollection ButtonItemColors { get; } = new Office2007ButtonItemColorTableCollection();

        public Office2007RibbonTabItemColorTableCollection RibbonTabItemColors { get; } = new Office2007RibbonTabItemColorTableCollection();

        public Office2007RibbonTabGroupColorTableCollection RibbonTabGroupColors { get; } = new Office2007RibbonTabGroupColorTableCollection();

        public Dictionary<string, LabelColors> LabelItemColors { get; } = new Dictionary<string, LabelColors>();

        public ColorScheme LegacyColors { get; set; } = new ColorScheme();

        /// <summary>The key a control type is stored under in the per-control color tables.</summary>
        public static string GetContextualKey(Type type) => type.FullName;
    }
}
