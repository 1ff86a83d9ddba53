using System.Runtime.InteropServices;

namespace Melviren.StructuredStorage
{
    /// <summary>
    /// The native HDF5 stream coclass that StreamOnHDF5 extends (its class ID is StreamOnHDF5's).
    /// It lists no interface: a cast of the object to one of the storage interfaces asks the
    /// native object for it (QueryInterface).
    /// </summary>
    [ComImport, Guid("e9620042-e548-4a9d-8cfa-b44b78a77dec"), ClassInterface(ClassInterfaceType.None), TypeLibType((short)2)]
    public class _StreamOnHDF5Class
    {
    }
}
