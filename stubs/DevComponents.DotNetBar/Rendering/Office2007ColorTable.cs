// Stand-in for DevComponents.DotNetBar.Rendering.Office2007ColorTable (ribbon suite, no registry serves it): the colors the renderer paints with, by kind of item.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar.Rendering
{
    public class Office2007ColorTable : IDisposable
    {
        public Office2007ColorTable() : this(eOffice2007ColorScheme.Blue, Color.Empty) { }

        public Office2007ColorTable(eOffice2007ColorScheme scheme, Color blendColor)
        {
            Scheme = scheme;
        }

        public eOffice2007ColorScheme Scheme { get; }

        public Office2007ButtonItemColorTableCollection ButtonItemColors { get; } = new Office2007ButtonItemColorTableCollection();

        public Office2007RibbonTabItemColorTableCollection RibbonTabItemColors { get; } = new Office2007RibbonTabItemColorTableCollection();

        public Office2007RibbonTabGroupColorTableCollection RibbonTabGroupColors { get; } = new Office2007RibbonTabGroupColorTableCollection();

        public Dictionary<string, LabelColors> LabelItemColors { get; } = new Dictionary<string, LabelColors>();

        public ColorScheme LegacyColors { get; set; } = new ColorScheme();

        public Office2007CheckBoxColorTable CheckBoxItem { get; set; } = new Office2007CheckBoxColorTable();

        public Office2007ComboBoxColorTable ComboBox { get; set; } = new Office2007ComboBoxColorTable();

        public Office2007FormColorTable Form { get; set; } = new Office2007FormColorTable();

        public Office2007MenuColorTable Menu { get; set; } = new Office2007MenuColorTable();

        public Office2007QuickAccessToolbarColorTable QuickAccessToolbar { get; set; } = new Office2007QuickAccessToolbarColorTable();

        public Office2007RibbonBarColorTable RibbonBar { get; set; } = new Office2007RibbonBarColorTable();

        public Office2007RibbonColorTable RibbonControl { get; set; } = new Office2007RibbonColorTable();

        public Office2007ScrollBarColorTable ScrollBar { get; set; } = new Office2007ScrollBarColorTable();

        public Office2007SliderColorTable Slider { get; set; } = new Office2007SliderColorTable();

        public Office2007SuperTooltipColorTable SuperTooltip { get; set; } = new Office2007SuperTooltipColorTable();

        /// <summary>The key a control type is stored under in the per-control color tables.</summary>
        public static string GetContextualKey(Type type) => type.FullName;

        /// <summary>The key a control type is stored under when it shows in the named context (a status bar, say).</summary>
        public static string GetContextualKey(Type type, string context) => type.FullName + "/" + context;

        /// <summary>Lets go of the per-control color tables this table holds.</summary>
        public void Dispose()
        {
            ButtonItemColors.Clear();
            RibbonTabItemColors.Clear();
            RibbonTabGroupColors.Clear();
            LabelItemColors.Clear();
        }
    }
}
