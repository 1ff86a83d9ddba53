/*
 * Declares a three-call COM contract for a constraint equation. The constant value and the
 * suppression flag come back through ref variables, and the term data can arrive only through a
 * caller-supplied list wrapper, because that call returns nothing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
  [Guid("358e02ba-ba7a-400a-9f2a-8c9c79ef95a5")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IDSConstraintEquation
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getConstantValue(ref double dVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getEquationTermData([MarshalAs(UnmanagedType.Interface)] idlDSLibrary.IDSListWrapper dslistOfDSConstraintEquationTermsInfo);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void isSuppressed(ref sbyte pbIsSuppressed);
  }
}
