namespace OblaLio.Api.V23
{
    using System;
    using OblaLio.Numeric;

    /// <summary>
    /// A document's units system: the internal length, mass and angle types of the metric or the
    /// imperial set.
    /// </summary>
    [Serializable]
    public abstract class UnitsSystem
    {
        /// <summary>
        /// Gets the type of this units system.
        /// </summary>
        public abstract UnitsSystemType Type { get; }

        internal abstract LengthType LengthType { get; }

        internal abstract MassType MassType { get; }

        internal abstract AngularUnits AngularUnits { get; }
    }
}
