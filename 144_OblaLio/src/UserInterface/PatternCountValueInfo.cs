/*
 * Labels a multiple-value count, built on the shared CountValueInfo instance, with the pattern
 * count resource text.
 */
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    internal class PatternCountValueInfo : MultipleValueInfo<double>
    {
        public PatternCountValueInfo() : base(CountValueInfo.Instance) { }

        public override string ShortName
        {
            get { return Properties.Resources.PatternDimensionCountLabel; }
        }

    }
}
