// Stand-in for the simulation suite's collection of an assembly's parameters (the class behind IPmParameterColl), a
// native server of the suite, which is not here. No CAD reader is here to read parameters, so the collection is
// empty. Members that no caller uses throw NotSupportedException (the interface makes the class declare them).
using System;
using System.Collections;
using Melmedex.Common.Interop.DSPartMgr;

namespace Ans.ComponentSystem.Servers
{
    internal class PmParameterColl : IPmParameterColl
    {
        uint IPmParameterColl.Count { get => 0; }
        IPmParameter IPmParameterColl.this[uint uiNum] { get => throw new ArgumentOutOfRangeException(nameof(uiNum), "The collection has no parameters."); }

        IEnumerator IPmParameterColl.GetEnumerator() => throw new NotSupportedException();
        void IPmParameterColl.Add(IPmParameter piParam) => throw new NotSupportedException();
        void IPmParameterColl.Remove(IPmParameter piParam) => throw new NotSupportedException();
        void IPmParameterColl.Clear() => throw new NotSupportedException();
        IPmParameter IPmParameterColl.get_Parameter(string bsName) => throw new NotSupportedException();
        IEnumerator IEnumerable.GetEnumerator() => throw new NotSupportedException();
    }
}
