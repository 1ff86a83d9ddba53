/*
 * Declares the managed view of a native COM interface with getter and setter pairs for a name and
 * an integer system value, plus a suppression flag. The name is carried as a BSTR and the flag as
 * a one-byte sbyte.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
  [Guid("9f052349-d6e4-4903-92d2-0538ea042eaf")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComImport]
  public interface IDSExtraMesh
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    void getName([MarshalAs(UnmanagedType.BStr)] ref string pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setName([MarshalAs(UnmanagedType.BStr)] string newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void getSystem(ref int pVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void setSystem(int newVal);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void isSuppressed(ref sbyte pbIsSuppressed);
  }
}
