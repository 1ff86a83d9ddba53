using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// A list of IEvaluation objects. Used to report added, deleted and changed objects.
    /// </summary>
    public class ObjectList : List<OblaLio.IEvaluation>
    {
    }
}
