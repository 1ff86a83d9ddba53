using System;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// The properties of one or more selected block definitions as the properties panel shows them, read only:
    /// use original color, cosmetic space, ruler text height. Numbers are shown as numbers; the others as their text. A value that differs
    /// between the selected objects is shown empty.
    /// </summary>
    public class BlockPropertiesProxy : SelectionPropertiesProxy<IBlock>
    {

        protected override string Category { get { return "Block"; } }

        public BlockPropertiesProxy(IBlock[] items)
            : base(items)
        {
            Add("Use Original Color", "UseOriginalColor", typeof(string), x => x.UseOriginalColor);
            Add("Cosmetic Space", "CosmeticSpace", typeof(string), x => x.CosmeticSpace);
            Add("Ruler Text Height", "RulerTextHeight", typeof(double), x => x.HasRulerTextHeight ? (object) x.RulerTextHeight : null);
        }

        public override string JournalIdentifier
        {
            get { return "BlockDefinition"; }
        }
    }
}
