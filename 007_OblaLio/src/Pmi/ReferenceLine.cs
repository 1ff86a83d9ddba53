using System;
using OblaLio.Annotations;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A reference line of a welding symbol: the welds on its arrow side, other side and (for
    /// symbols without side significance) on the line, its flags, field weld flag and tail.
    /// </summary>
    [Serializable]
    public class ReferenceLine
    {
        public Weld ArrowSide { get; set; }

        public Weld OtherSide { get; set; }

        public Weld NoSideSignificance { get; set; }

        public bool IdentificationLine { get; set; }

        public bool Symmetrical { get; set; }

        public bool OtherSideAbove { get; set; }

        public bool Spacer { get; set; }

        public bool AllAround { get; set; }

        public FieldWeld Field { get; set; }

        public ReferenceLineTail Tail { get; set; }

        public Stagger Staggered { get; set; }
    }
}
