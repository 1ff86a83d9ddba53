using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A spot weld offset (start, edge or end), a length shown under the label given; as the
    /// increment's, a negative value is the "varies" of a selection whose values differ.
    /// </summary>
    internal class SpotWeldValueInfo : LengthValueInfo
    {
        private readonly string label;

        public SpotWeldValueInfo(string label)
        {
            this.label = label;
        }

        public override string ShortName
        {
            get { return label; }
        }

        /// <summary>
        /// Any negative value means the selection holds differing values and is shown as the
        /// "varies" text.
        /// </summary>
        public override string Format(double value, IUnits units)
        {
            if (value < 0)
                return SpotWeldPropertiesProxy.VariesResourceString;
            return base.Format(value, units);
        }

        /// <summary>
        /// Typing "varies" in any letter case gives -1, the same marker that Format turns back into
        /// text.
        /// </summary>
        public override bool TryParse(string valueString, IUnits units, out double value)
        {
            if (string.Compare(valueString, SpotWeldPropertiesProxy.VariesResourceString, true) == 0)
            {
                value = -1;
                return true;
            }
            return base.TryParse(valueString, units, out value);
        }
    }
}
