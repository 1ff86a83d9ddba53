/*
 * Declares a COM-imported class exposing one read-only Handle; with no setter, the value only
 * comes from the COM object.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("6E5E14A4-2118-4F1B-BCBE-1805F1FCBEC1"), ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2)]
    public class _WBCursorClass : IWBCursor
    {
        [DispId(1)]
        public virtual extern IntPtr Handle { [DispId(1)] get; }
    }
}
