/*
 * Wraps a creatable COM class whose only member is a read-only property returning an
 * IAnsVARIANTColl through IExportDBResult.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("a17b4aa2-7d16-4449-9fb0-6d4dc6e89c23"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _ExportDBResultClass : IExportDBResult
    {
        /// <summary>
        /// With no setter, callers can only read this collection, and its contents come from the
        /// COM object.
        /// </summary>
        [DispId(1)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl CreateParameterArgsCollection { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
