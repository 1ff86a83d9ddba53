// Stand-in for the simulation suite's collection of the part manager's assemblies (the class behind IPmAssemblyColl),
// a native server of the suite, which is not here: the assemblies attached to the part manager, numbered from 1.
// Members that no caller uses throw NotSupportedException (the interface makes the class declare them).
using System;
using System.Collections;
using System.Collections.Generic;
using Melmedex.Common.Interop.DSPartMgr;

namespace Ans.ComponentSystem.Servers
{
    internal class PmAssemblyColl : IPmAssemblyColl
    {
        private readonly List<PmAssembly> _assemblies;

        public PmAssemblyColl(List<PmAssembly> assemblies)
        {
            _assemblies = assemblies;
        }

        IPmAssembly IPmAssemblyColl.this[uint lNum] { get => _assemblies[(int)lNum - 1]; }

        uint IPmAssemblyColl.Count { get => throw new NotSupportedException(); }
        IEnumerator IPmAssemblyColl.GetEnumerator() => throw new NotSupportedException();
        void IPmAssemblyColl.Add(IPmAssembly piAsm) => throw new NotSupportedException();
        void IPmAssemblyColl.Remove(IPmAssembly piAsm) => throw new NotSupportedException();
        void IPmAssemblyColl.Clear() => throw new NotSupportedException();
        IEnumerator IEnumerable.GetEnumerator() => throw new NotSupportedException();
    }
}
