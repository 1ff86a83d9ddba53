namespace OblaLio.Numeric
{
    /// <summary>
    /// The physical dimension of a quantity that a <see cref="PhysicalValueInfo"/> describes.
    /// </summary>
    public sealed class Dimensionality
    {
        public static readonly Dimensionality Length = new Dimensionality("Length");

        public static readonly Dimensionality Angle = new Dimensionality("Angle");

        private readonly string name;

        private Dimensionality(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
