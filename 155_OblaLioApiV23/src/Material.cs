namespace OblaLio.Api.V23
{
    using OblaLio.Numeric;

    /// <summary>
    /// Base for material wrappers; Name comes from the subclass-supplied MaterialName.
    /// </summary>
    public abstract class Material : Base
    {
        internal Material(object subject)
            : base(subject) { }

        internal abstract string MaterialName { get; }

        public string Name
        {
            get { return MaterialName; }
        }

        public abstract MaterialPropertyDictionary Properties { get; }
    }
}
