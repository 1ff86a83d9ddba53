using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// The datum references of a feature control frame, primary first.
    /// </summary>
    [Serializable]
    public class DatumReferenceList : List<DatumReference>
    {
    }
}
