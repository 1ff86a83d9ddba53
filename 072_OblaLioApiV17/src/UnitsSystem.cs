using System;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// A choice of units, as V14's is written: which system it is, and the program's length, mass
    /// and angle units it stands for.
    /// </summary>
    [Serializable]
    public abstract class UnitsSystem
    {
        public abstract UnitsSystemType Type
        {
            get;
        }

        internal abstract OblaLio.Numeric.LengthType LengthType { get; }

        internal abstract OblaLio.Numeric.MassType MassType { get; }

        internal abstract OblaLio.Numeric.AngularUnits AngularUnits { get; }
    }
}
