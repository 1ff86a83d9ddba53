using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A pattern an annotation applies to: its members, each with its transform and faces.
    /// </summary>
    [Serializable]
    public class Pattern : List<PatternMember>
    {
    }
}
