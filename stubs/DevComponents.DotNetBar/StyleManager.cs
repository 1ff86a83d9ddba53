// Stand-in for DevComponents.DotNetBar.StyleManager (ribbon suite, no registry serves it): sets the style the
// style-managed controls paint in. A new style, tint or metro color set gives the global renderer a fresh color table
// made for it, and the open forms repaint.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;

namespace DevComponents.DotNetBar
{
    public class StyleManager : Component
    {
        private eStyle managerStyle = eStyle.Office2007Blue;
        private Color managerColorTint = Color.Empty;
        private MetroColorGeneratorParameters metroColorParameters = MetroColorGeneratorParameters.Office2016Blue;

        public StyleManager() { }

        public StyleManager(IContainer container)
        {
            container?.Add(this);
        }

        public eStyle ManagerStyle
        {
            get => managerStyle;
            set
            {
                managerStyle = value;
                Apply();
            }
        }

        /// <summary>The color the Office 2007 styles are tinted with; Empty for none.</summary>
        public Color ManagerColorTint
        {
            get => managerColorTint;
            set
            {
                managerColorTint = value;
                Apply();
            }
        }

        /// <summary>The canvas and base colors the metro styles (Office 2013, 2016) are made from.</summary>
        public MetroColorGeneratorParameters MetroColorParameters
        {
            get => metroColorParameters;
            set
            {
                metroColorParameters = value;
                Apply();
            }
        }

        private void Apply()
        {
            bool metro = managerStyle == eStyle.Office2013 || managerStyle == eStyle.Office2016;
            Color blend = metro ? metroColorParameters.BaseColor : managerColorTint;
            GlobalManager.Renderer = new Office2007Renderer { ColorTable = new Office2007ColorTable(SchemeOf(managerStyle), blend) };
            foreach (Form form in Application.OpenForms)
            {
                form.Invalidate(true);
            }
        }

        private static eOffice2007ColorScheme SchemeOf(eStyle style)
        {
            switch (style)
            {
                case eStyle.Office2007Black:
                case eStyle.Office2010Black:
                    return eOffice2007ColorScheme.Black;
                case eStyle.Office2007Silver:
                case eStyle.Office2010Silver:
                    return eOffice2007ColorScheme.Silver;
                default:
                    return eOffice2007ColorScheme.Blue;
            }
        }
    }
}
