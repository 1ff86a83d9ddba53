// Stand-in for the simulation suite's collection of an assembly's parts (the class behind IPmPartColl), a native server
// of the suite, which is not here. No CAD reader is here to make parts, so the collection is empty. Members that no
// caller uses throw NotSupportedException (the interface makes the class declare them).
using System;
using System.Collections;
using Melmedex.Common.Interop.DSPartMgr;

namespace Ans.ComponentSystem.Servers
{
    internal class PmPartColl : IPmPartColl
    {
        uint IPmPartColl.Count { get => 0; }
        IPmPart IPmPartColl.this[uint uiNum] { get => throw new ArgumentOutOfRangeException(nameof(uiNum), "The collection has no parts."); }

        IEnumerator IPmPartColl.GetEnumerator() => throw new NotSupportedException();
        void IPmPartColl.Add(IPmPart piPart) => throw new NotSupportedException();
        void IPmPartColl.Remove(IPmPart piPart) => throw new NotSupportedException();
        void IPmPartColl.Clear() => throw new NotSupportedException();
        void IPmPartColl.AddColl(IPmPartColl piParts) => throw new NotSupportedException();
        IEnumerator IEnumerable.GetEnumerator() => throw new NotSupportedException();
    }
}
