namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes diameters: lengths that are greater than zero.
    /// </summary>
    public class DiameterValueInfo : LengthValueInfo
    {
        private static DiameterValueInfo instance;

        public new static DiameterValueInfo Instance
        {
            get { return instance ?? (instance = new DiameterValueInfo()); }
        }

        public override string LongName
        {
            get { return "Diameter"; }
        }

        public override string ShortName
        {
            get { return "Diameter"; }
        }

        public override bool IsValid(double value)
        {
            return base.IsValid(value) && value > 0;
        }
    }
}
