using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The fields of a surface texture symbol, in the order of its template's fields.
    /// </summary>
    [Serializable]
    public class RoughnessFieldList : List<RoughnessNote>
    {
    }
}
