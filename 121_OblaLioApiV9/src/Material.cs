namespace OblaLio.Api.V9
{
    /// <summary>
    /// Base for material wrappers; Name comes from the subclass-supplied MaterialName.
    /// </summary>
    public abstract class Material : Base
    {
        internal Material(object subject)
            : base(subject)
        {
        }

        internal static bool TryParseDensity(string value, string units, out double density)
        {
            // Value and units are joined into one string, with no separator, before parsing.
            double? parsed = Numeric.Density.Parse(value + units, Numeric.Units.Default);
            density = parsed == null ? 0 : parsed.Value;
            // Only a strictly positive density succeeds.
            if (density > 0)
                return true;
            return TryGetHelper.Failed(out density);
        }

        internal abstract MaterialProperties InternalProperties { get; }

        internal abstract bool TryGetDensity(out double density);

        internal abstract string MaterialName { get; }

        public string Name
        {
            get { return MaterialName; }
        }

        public abstract MaterialPropertyDictionary Properties { get; }
    }
}
