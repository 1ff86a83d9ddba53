using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.VelmeLia
{
  /// <summary>
  /// With ComImport, `new` creates the COM object registered under this Guid as its class ID, and
  /// ClassInterfaceType.None means callers reach it through IAnsInformationCollection rather than
  /// through a generated class interface.
  /// </summary>
  [ComImport]
  [Guid("1208b826-a8f2-4b83-983f-a59a7166ba4c")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  public class _AnsInformationCollectionClass : IAnsInformationCollection
  {
    /// <summary>
    /// The DispId numbers must match the dispatch IDs that the COM type publishes, because
    /// late-bound callers invoke members by these numbers.
    /// </summary>
    [DispId(1)]
    public virtual extern int Count
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      get;
    }

    /// <summary>
    /// The item accessor is a plain method, and the returned interface pointer reaches managed code
    /// wrapped as IAnsInformation.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    [DispId(2)]
    public virtual extern IAnsInformation get_Item([In] int lNum);

    [DispId(3)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] IAnsInformation piMesh);

    [DispId(4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Remove([In] int lNum);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    public virtual extern void Clear();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IAnsInformation Create();

    /// <summary>
    /// EditorBrowsable Never hides Save and Resume from editor completion, while Save2 and Resume2
    /// below take an explicit IAnsMultiplatformStream.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void Save();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void Resume();

    [DispId(9)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Copy([In, MarshalAs(UnmanagedType.Interface)] IAnsInformationCollection piSource);

    [DispId(10)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Append([In, MarshalAs(UnmanagedType.Interface)] IAnsInformationCollection piSource);

    [DispId(11)]
    public virtual extern uint CalculateMemoryUsage
    {
      [DispId(11)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    public virtual extern void ClearByPart(int iPartId);

    [DispId(13)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Save2([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(14)]
    public virtual extern void Resume2([In, MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream);
  }

  /// <summary>
  /// One object backs both listed interfaces, so the read-only properties and the Put and Get
  /// methods below must stay in line with both interface declarations.
  /// </summary>
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("19d6a0e4-d53d-450b-a052-eade9dd65f38")]
  [ClassInterface(ClassInterfaceType.None)]
  public class _AnsMeshAttributeCOMClass : IAnsMeshAttributeAuto, IAnsMeshAttribute
  {
    [DispId(1)]
    public virtual extern uint ID
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(1)]
      get;
    }

    [DispId(2)]
    public virtual extern string Name
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(2)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }

    /// <summary>
    /// UnmanagedType.Struct marshals object as a COM VARIANT, so the value's managed type follows
    /// the variant type the COM side stores.
    /// </summary>
    [DispId(3)]
    public virtual extern object Value
    {
      [MethodImpl(MethodImplOptions.InternalCall)]
      [DispId(3)]
      [return: MarshalAs(UnmanagedType.Struct)]
      get;
    }

    /// <summary>
    /// The Put and Get methods carry no DispId, unlike the properties.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutID([In] uint ulID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint GetID();

    /// <summary>
    /// The name is passed as a COM BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutName([In, MarshalAs(UnmanagedType.BStr)] string bName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetName();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutValue([In, MarshalAs(UnmanagedType.Struct)] object vValue);

    [return: MarshalAs(UnmanagedType.Struct)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern object GetValue();
  }
}
