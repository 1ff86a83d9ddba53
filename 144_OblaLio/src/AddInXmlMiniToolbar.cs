/*
 * A mini toolbar built from layout XML and a ribbon version, both handed unchanged to
 * XmlMiniToolbar.
 */
using System.Windows.Controls;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class AddInXmlMiniToolbar : XmlMiniToolbar
    {
        public AddInXmlMiniToolbar(string layoutXml, RibbonVersion ribbonVersion) : base(layoutXml, ribbonVersion)
        {
        }
    }
}
