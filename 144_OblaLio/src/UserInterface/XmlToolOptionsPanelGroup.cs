/*
 * Groups that PanelGroupXml creates from XML use this type, which always reports empty header
 * text.
 */
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    class XmlToolOptionsPanelGroup : DynamicToolOptionsPanelGroup
    {
        protected override string HeaderText
        {
            get { return string.Empty; }
        }
    }
}
