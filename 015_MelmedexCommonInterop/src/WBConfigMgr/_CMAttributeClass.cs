/*
 * Binds a COM class that implements ICMAttribute. It exposes an attribute's name, type, value,
 * typed views of that value, its collections and its reference data, all as read-only members.
 * Every member is extern and marked InternalCall, so the runtime routes each call through COM
 * interop to the class with this Guid and no managed body runs. With ClassInterfaceType.None set,
 * the DispIds must match ICMAttribute.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
  using Melmedex.Common.Interop.AnsCoreObjects;
  using Melmedex.Common.Interop.DSPartMgrTypes;
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;

  using System.Runtime.InteropServices.ComTypes;

  [TypeLibType((short) 2)]
  [Guid("5e72afc7-d59a-496e-b8f2-537976fe6988")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComImport]
  public class _CMAttributeClass : ICMAttribute
  {
    [DispId(1)]
    public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// UnmanagedType.Struct marshals the COM VARIANT into an object, so the boxed .NET type depends
    /// on what the COM side stores.
    /// </summary>
    [DispId(2)]
    public virtual extern object Value { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Struct)] get; }

    [DispId(3)]
    public virtual extern eAttributeType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

    [DispId(6)]
    public virtual extern uint TopoId { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; }

    /// <summary>
    /// XML is marshaled as IDispatch, so callers get an untyped COM object. XMLString returns a
    /// BSTR that is converted to a managed string.
    /// </summary>
    [DispId(9)]
    public virtual extern object XML { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(10)]
    public virtual extern double Double { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }

    [DispId(11)]
    public virtual extern int Integer { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }

    /// <summary>
    /// Boolean and IsPersistent are typed int, not bool, so the marshaler passes the raw integer to
    /// callers without converting it.
    /// </summary>
    [DispId(12)]
    public virtual extern int Boolean { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }

    [DispId(13)]
    public virtual extern string String { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(15)]
    public virtual extern int IsPersistent { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }

    /// <summary>
    /// These three collection getters return COM interface references, one each for uint, double
    /// and BSTR item collections.
    /// </summary>
    [DispId(16)]
    public virtual extern IAnsUINTColl UINTColl { [MethodImpl(MethodImplOptions.InternalCall), DispId(16)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(17)]
    public virtual extern IAnsDoubleColl DoubleColl { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(18)]
    public virtual extern IAnsBSTRColl BSTRColl { [MethodImpl(MethodImplOptions.InternalCall), DispId(18)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(19)]
    public virtual extern string XMLString { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// Returns three uint values through out parameters in a single COM call. The Reference
    /// property gives the same attribute's reference as an IAnsReference object instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(31)]
    public virtual extern void GetReferenceData(out uint pAsmId, out uint pPartId, out uint refValue);

    [DispId(32)]
    public virtual extern IAnsReference Reference { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [return: MarshalAs(UnmanagedType.Interface)] get; }
  }

}
