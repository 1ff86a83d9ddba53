/*
 * Pairs each of the two AdjustColors values with a resource string by calling AddMapping in the
 * constructor, so every instance carries both mappings.
 */
using DevComponents.DotNetBar;
using OblaLio.Api.V20;
using OblaLio.Api.V20.Extensibility;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace OblaLio
{
    internal class AdjustColorsConverter : MappedEnumConverter
    {
        public AdjustColorsConverter()
        {
            AddMapping(AdjustColors.No, Properties.Resources.AdjustColorsNo);
            AddMapping(AdjustColors.Yes, Properties.Resources.AdjustColorsYes);
        }
    }
}
