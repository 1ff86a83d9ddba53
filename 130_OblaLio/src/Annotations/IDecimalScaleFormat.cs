using System;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents a decimal number formatter.
    /// </summary>
    public interface IDecimalScaleFormat : IScaleFormat, IDoubleFormatter, IEquatable<IScaleFormat>, IDecimalFormatter
    {
    }
}
