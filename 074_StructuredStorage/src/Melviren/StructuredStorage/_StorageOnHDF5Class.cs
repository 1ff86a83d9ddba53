using System.Runtime.InteropServices;

namespace Melviren.StructuredStorage
{
    /// <summary>
    /// The native HDF5 storage coclass that StorageOnHDF5 extends (its class ID is StorageOnHDF5's).
    /// It lists no interface: a cast of the object to one of the storage interfaces asks the
    /// native object for it (QueryInterface).
    /// </summary>
    [ComImport, Guid("d777c68c-d309-4c5f-a974-6d14e567570f"), ClassInterface(ClassInterfaceType.None), TypeLibType((short)2)]
    public class _StorageOnHDF5Class
    {
    }
}
