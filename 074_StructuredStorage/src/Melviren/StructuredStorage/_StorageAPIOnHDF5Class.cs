using System.Runtime.InteropServices;

namespace Melviren.StructuredStorage
{
    /// <summary>
    /// The native HDF5 storage API coclass that StorageAPIOnHDF5 extends (its class ID is StorageAPIOnHDF5's).
    /// It lists no interface: a cast of the object to one of the storage interfaces asks the
    /// native object for it (QueryInterface).
    /// </summary>
    [ComImport, Guid("abdf84ab-533e-49ec-bf2e-f09c194d0f7c"), ClassInterface(ClassInterfaceType.None), TypeLibType((short)2)]
    public class _StorageAPIOnHDF5Class
    {
    }
}
