// Stand-in for the simulation suite's event source (the class behind INoMarshalAnsDelegate) through which the part
// manager raises its progress to the functions registered with it; a native server of the suite, which is not here.
// It keeps the functions registered; the part manager stand-in makes no progress, so none is called.
using System;
using System.Collections.Generic;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Ans.ComponentSystem.Servers
{
    internal class AnsDelegate : INoMarshalAnsDelegate
    {
        private readonly List<IntPtr> _functions = new List<IntPtr>();

        void INoMarshalAnsDelegate.AddCFncPtr(IntPtr fncPtr) => _functions.Add(fncPtr);

        void INoMarshalAnsDelegate.RemoveCFncPtr(IntPtr fncPtr) => _functions.Remove(fncPtr);
    }
}
