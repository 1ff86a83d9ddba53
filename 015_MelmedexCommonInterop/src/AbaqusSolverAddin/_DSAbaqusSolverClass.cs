/*
 * Creatable COM class wrapper whose only member is a write-only FilesBaseName property. Each
 * assignment forwards a BSTR through IDSAbaqusSolver to the COM object, and the value cannot be
 * read back here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AbaqusSolverAddin
{
    [TypeLibType(2)]
    [Guid("21C56115-E3E6-4263-AC53-91EDA018FF4C")]
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSAbaqusSolverClass : IDSAbaqusSolver
    {
        public virtual extern string FilesBaseName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
