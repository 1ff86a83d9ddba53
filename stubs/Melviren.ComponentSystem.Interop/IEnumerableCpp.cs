// Stand-in for Melviren.ComponentSystem.IEnumerableCpp, the component system's enumerator of a native collection
// (storage element names come back through it, each a BSTR). The suite is not here: nothing hands one out.
using System.Runtime.InteropServices;

namespace Melviren.ComponentSystem
{
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumerableCpp
    {
        /// <summary>The next item, or null after the last.</summary>
        object Next();
    }
}
