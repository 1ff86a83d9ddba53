namespace OblaLio.Numeric
{
    /// <summary>
    /// Describes radiuss: lengths that are greater than zero.
    /// </summary>
    public class RadiusValueInfo : LengthValueInfo
    {
        private static RadiusValueInfo instance;

        public new static RadiusValueInfo Instance
        {
            get { return instance ?? (instance = new RadiusValueInfo()); }
        }

        public override string LongName
        {
            get { return "Radius"; }
        }

        public override string ShortName
        {
            get { return "Radius"; }
        }

        public override bool IsValid(double value)
        {
            return base.IsValid(value) && value > 0;
        }
    }
}
