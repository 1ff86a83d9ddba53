/*
 * Declares a dual COM interface exposing an export result, with a single read-only collection
 * property.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


  //  Interface of a ExportDBResult object
    [ComImport()]
    [Guid("7e93c364-ad2f-474a-8687-44e1c6ec7b43")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IExportDBResult
    {
        /// <summary>
        /// Has no setter; each read asks the native object for its IAnsVARIANTColl interface
        /// pointer.
        /// </summary>
        [DispId(1)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl CreateParameterArgsCollection
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }
}
