using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Properties that several selected objects share, shown once for all of them.
    /// </summary>
    public interface ICommonProperties
    {
        IList<PropertyData> Properties { get; }
    }
}
