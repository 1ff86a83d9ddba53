/*
 * Declares managed wrappers over COM objects: four creatable classes whose members are all extern
 * InternalCall stubs, and one IUnknown-based interface. Creating one of the classes with new makes
 * the runtime instantiate the COM class named by its Guid attribute. Each call on the wrapper is
 * then forwarded to that object, so no managed logic runs in these types. Data crosses the
 * boundary only as the marshaling attributes say: BStr strings, interface pointers, a ref to the
 * first element for arrays going in, and raw IntPtr arguments for arrays coming out.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.VelmeLia
{
  /// <summary>
  /// ComImport with FCanCreate lets new create the COM class identified by the Guid below.
  /// ClassInterfaceType.None exposes no class interface, so COM and late-bound callers reach these
  /// members only through IMimeLixonentAuto and IMimeLixonent.
  /// </summary>
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [Guid("5597C748-287E-4F6D-AE69-494EE7707BEE")]
  public class _MimeLixonentCOMClass : IMimeLixonentAuto, IMimeLixonent
  {
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetId([In] int iId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetId();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetName();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetName([In] [MarshalAs(UnmanagedType.BStr)] string bName);

    /// <summary>
    /// Declaring GetType here hides System.Object.GetType. A call through a _MimeLixonentCOMClass
    /// reference returns the COM-side _eComponentType rather than a System.Type, and Object.GetType
    /// is only reached through an object-typed reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern _eComponentType GetType();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetType([In] _eComponentType eType);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern _eAuxiliaryType GetAuxType();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetAuxType([In] _eAuxiliaryType eType);

    /// <summary>
    /// The count and a reference to a single int travel together. Passing the first element of an
    /// int array gives the native side a pointer to the start of the contiguous block, from which
    /// ulNumEntities values can be read.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetEntities([In] int ulNumEntities, [In] ref int pulEntities);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetEntities(out int pulNumEntities, [Out] IntPtr ppulEntities);

    /// <summary>
    /// Uses the same first-element pattern as SetEntities, but with _sElementFaceComponent values.
    /// The native side reads them with that struct's managed layout, so the struct must match the
    /// native one field for field.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetElemFaceEntities([In] int ulNumEntities, [In] ref _sElementFaceComponent psEntities);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetElemFaceEntities(out int pulNumEntities, [Out] IntPtr ppsEntities);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int Compare([In] [MarshalAs(UnmanagedType.Interface)] IMimeLixonent piComponent);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Copy([In] [MarshalAs(UnmanagedType.Interface)] IMimeLixonent piComponent);

    /// <summary>
    /// The returned interface pointer is wrapped as a runtime callable wrapper typed object. The
    /// caller casts it to whatever interface it expects.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetUnderlyingComponent([MarshalAs(UnmanagedType.IUnknown)] out object ppiComp);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetUnderlyingComponent([In] [MarshalAs(UnmanagedType.IUnknown)] object piComp);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void Save();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void Resume();
  }

  /// <summary>
  /// The DispId values 1 to 12 on these members must match the member IDs in the type library,
  /// because dispatch callers look members up by those numbers rather than by name.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [Guid("2E94FD67-9CF5-477E-BDB1-EC52DBAD1949")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ComImport]
  public class _MimeLixonentCollectionClass : IMimeLixonentCollection
  {
    /// <summary>
    /// Only a getter is declared, so Count cannot be set from managed code.
    /// </summary>
    [DispId(1)]
    public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }

    /// <summary>
    /// Written as a get_ method rather than an indexer, so C# callers call it directly. The range
    /// of lNum that the native collection accepts is not fixed by this declaration.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(2)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMimeLixonent get_Item([In] int lNum);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(3)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMimeLixonent get_ItemById([In] int lId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(4)]
    public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] IMimeLixonent piPair);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(5)]
    public virtual extern void Clear();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IMimeLixonent Create();

    /// <summary>
    /// Compare and Contains both return int, and this declaration assigns no meaning to particular
    /// values.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    public virtual extern int Compare(
      [In] [MarshalAs(UnmanagedType.Interface)] IMimeLixonentCollection piColl);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(8)]
    public virtual extern int Contains([In] [MarshalAs(UnmanagedType.Interface)] IMimeLixonent piPair);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern void Copy([In] [MarshalAs(UnmanagedType.Interface)] IMimeLixonentCollection piColl);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    public virtual extern void Remove([In] [MarshalAs(UnmanagedType.Interface)] IMimeLixonent piComp);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [DispId(11)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Save();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DispId(12)]
    public virtual extern void Resume();
  }

  [ClassInterface(ClassInterfaceType.None)]
  [Guid("0C8893FB-A47B-4464-82DF-48BB622E8B83")]
  [ComImport]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public class _AnsEventIDArgClass : IAnsEventIDArg
  {
    /// <summary>
    /// Both accessors share DispId 1, because a COM property get and put share one member ID.
    /// </summary>
    [DispId(1)]
    public virtual extern int Id { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [param: In] set; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
  }

  [ComImport]
  [Guid("A152CD56-80DB-46F3-9D70-AE222A1AF564")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  public class _AnsInformationClass : IAnsInformationAuto, IAnsInformation
  {
    /// <summary>
    /// Members with DispId attributes serve dispatch callers. The Put and Get methods further down
    /// carry none, and several of them cover values with the same names as these properties (ID,
    /// severity, line number, file name, part id) as plain calls.
    /// </summary>
    [DispId(1)]
    public virtual extern string ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(2)]
    public virtual extern int Severity { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

    [DispId(3)]
    public virtual extern int LineNumber { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }

    [DispId(4)]
    public virtual extern string FileName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    public virtual extern int PartId { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] set; }

    [DispId(6)]
    public virtual extern int NumTopoIds { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }

    /// <summary>
    /// Together with NumTopoIds, this lets callers read topology ids one at a time instead of
    /// through the IntPtr form of GetTopoIds.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(7)]
    public virtual extern uint GetTopoIdByIndex([In] int lIndex);

    /// <summary>
    /// The property marshals a bool. SetLocalizedFlag and GetLocalizedFlag below exchange a flag of
    /// the same name as an int instead.
    /// </summary>
    [DispId(8)]
    public virtual extern bool LocalizedFlag { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] [param: In] set; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(9)]
    public virtual extern void AddTopoId2([In] uint topoId);

    /// <summary>
    /// Coordinates can arrive either as an IAnsDoubleColl here or as a raw double block through
    /// PutCoordinates below.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10)]
    public virtual extern void PutCoordinates2([In] [MarshalAs(UnmanagedType.Interface)] IAnsDoubleColl iAnsDblColl);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(11)]
    public virtual extern void PutDrawType2([In] int drawType);

    [DispId(12)]
    public virtual extern bool UseRefIdsFlag { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] [param: In] set; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutID([In] [MarshalAs(UnmanagedType.BStr)] string ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetID();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutSecondaryID([In] [MarshalAs(UnmanagedType.BStr)] string ID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetSecondaryID();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutSeverity([In] int severity);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetSeverity();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutLineNumber([In] int lineNumber);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetLineNumber();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutFileName([In] [MarshalAs(UnmanagedType.BStr)] string fileName);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetFileName();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutPartId([In] int partId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetPartId();

    /// <summary>
    /// Count first, then a ref to the first uint. Passing array[0] of a uint array hands over
    /// iNumTopos contiguous ids.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutTopoIds([In] int iNumTopos, [In] ref uint pulTopos);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetTopoIds(out int plNumTopos, [Out] IntPtr pplulTopos);

    /// <summary>
    /// The argument order is the reverse of PutTopoIds, so the reference to the first double comes
    /// first and the count second. numPoints is named as a count of points, and how many doubles
    /// make up one point is not stated in this declaration.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutCoordinates([In] ref double pCoords, [In] int numPoints);

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetCoordinates([Out] IntPtr pCoords, out int numPoints);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Save();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void Resume();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Copy([In] [MarshalAs(UnmanagedType.Interface)] IAnsInformation piSource);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint CalculateMemoryUsage();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SetLocalizedFlag([In] int bLocalized);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetLocalizedFlag();

    /// <summary>
    /// Like the other hidden getters, it takes a bare IntPtr that the native side writes into.
    /// Callers must supply a valid destination address.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public virtual extern void GetShallowID([Out] IntPtr ppID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void AddTopoId([In] uint ulTopoId);

    /// <summary>
    /// Save2 and Resume2 take an IAnsMultiplatformStream, whereas Save and Resume above take no
    /// arguments.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Save2([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Resume2([In] [MarshalAs(UnmanagedType.Interface)] IAnsMultiplatformStream piStream);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern _DrawType GetDrawType();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutDrawType([In] _DrawType type);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutObjectId([In] uint objectId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint GetObjectId();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutSecondaryObjectId([In] uint objectId);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern uint GetSecondaryObjectId();

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PutUseRefIdsFlag([In] int bUseRefIds);

    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int GetUseRefIdsFlag();
  }

  /// <summary>
  /// Because the interface is InterfaceIsIUnknown, COM calls each method by its vtable slot after
  /// the three IUnknown slots. Inserting, removing or reordering methods here shifts every later
  /// slot and sends calls to the wrong native function.
  /// </summary>
  [Guid("F2699ABD-359A-41DF-84C8-084F4427329C")]
  [ComImport]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IUnstructuredMesh
  {
    /// <summary>
    /// The ref object is marshaled both in and out. Whatever the caller passes is sent to the
    /// native side, and the variable holds the returned interface after the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void GetUnderlyingMesh([In] [Out] [MarshalAs(UnmanagedType.IUnknown)] ref object ppiMesh);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetUnderlyingMesh([In] [MarshalAs(UnmanagedType.IUnknown)] object piMesh);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddInitializedChild([In] [MarshalAs(UnmanagedType.IUnknown)] object piMesh);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetInitializedParent([In] [MarshalAs(UnmanagedType.IUnknown)] object piMesh);

    /// <summary>
    /// The count of remaining references comes back through the out parameter and is not a return
    /// value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void RemoveFromParent(out int piNumRemainingReferences);

    /// <summary>
    /// Takes three uint filter values and an int granularity, all passed by value.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetAllocationGranularity(
      [In] uint ulAppliedFilter,
      [In] uint ulFilter0,
      [In] uint ulFilter1,
      [In] int iGranularity);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void DestroyUnderlyingMesh();

    /// <summary>
    /// Both IntPtr arguments are In and Out. The caller supplies valid pointers whose targets the
    /// native side may read and overwrite, and no managed array marshaling happens for them.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void GetGraphics([In] int iFaceShape, [In] [Out] IntPtr ppsFaces, [In] [Out] IntPtr ppiAttachedElements);
  }
}
