/*
 * Wraps a native COM object identified by the Guid, so `new` on this class asks COM to create the
 * native instance and every member call is forwarded to it. No member has a managed body: each is
 * an extern InternalCall stub, and its DispId names the dispatch member it reaches. Related
 * objects and collections come back as untyped IDispatch references. Settings are exposed as
 * properties typed as enums, ints, doubles and BSTR strings.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
  /// <summary>
  /// ClassInterfaceType.None means no class interface is generated, so callers reach these members
  /// through IDSTopoCriterionAuto. FCanCreate marks the coclass as creatable, which is what lets
  /// `new` construct it.
  /// </summary>
  [Guid("6F8BBC04-B1E6-4BAC-ABF2-8131AD7E5D53")]
  [ComImport]
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  public class _DSTopoCriterionAutoClass : IDSTopoCriterionAuto
  {
    /// <summary>
    /// Name is marshaled as a BSTR both ways, and its getter and setter share DispId 1 as the get
    /// and put halves of one dispatch property.
    /// </summary>
    [DispId(1)]
    public virtual extern string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

    /// <summary>
    /// Only a getter is declared, so assigning ID, Class, State, Value, ReferenceValue or
    /// CriterionType does not compile.
    /// </summary>
    [DispId(2)]
    public virtual extern int ID { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(3)]
    public virtual extern int Class { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Parent and the collection properties below return an IDispatch pointer held in a plain
    /// object. Callers must cast it to a known interface or use late binding to reach its members.
    /// </summary>
    [DispId(4)]
    public virtual extern object Parent { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(5)]
    public virtual extern object Children { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// The enum crosses the boundary as its underlying integer, so a value the native side returns
    /// need not be one of the declared enum members.
    /// </summary>
    [DispId(7)]
    public virtual extern eObjectState State { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Tag takes an index argument, which a C# property cannot express, so its get and put halves
    /// are separate methods sharing DispId 10006. Renumbering one without the other splits the
    /// pair.
    /// </summary>
    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_Tag([In] uint index);

    [DispId(10006)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    /// <summary>
    /// AddTag and RemoveTag take the tag text rather than an index. Duplicate or missing tags are
    /// handled entirely by the native object.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10003)]
    public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

    [DispId(10004)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

    /// <summary>
    /// A bool return is marshaled as VARIANT_BOOL by default in COM interop, and the same holds for
    /// Suppressed, IsValidCriterionForTopo and IsReactionRemoteCriterion.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(10005)]
    public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

    /// <summary>
    /// TagCount is unsigned, matching the uint index that get_Tag and set_Tag take.
    /// </summary>
    [DispId(10002)]
    public virtual extern uint TagCount { [DispId(10002), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(11)]
    public virtual extern object Images { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    /// <summary>
    /// AddImage, AddComment and AddFigure return an IDispatch object rather than void, so the
    /// caller receives a reference to whatever the native call produces.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(12)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object AddImage();

    [DispId(13)]
    public virtual extern object Comments { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [DispId(14)]
    public virtual extern object Figures { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(15)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    public virtual extern object AddComment();

    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    [DispId(16)]
    public virtual extern object AddFigure();

    /// <summary>
    /// BaseResult and the other enum-typed settings below have both accessors on one DispId, so
    /// reading and writing use the same dispatch member.
    /// </summary>
    [DispId(17)]
    public virtual extern DSTopoCriterionBaseResultType BaseResult { [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(18)]
    public virtual extern double Value { [DispId(18), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(19)]
    public virtual extern DSGeometryDefineByType GeometryDefineBy { [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// GeometrySelection declares only a setter, so a selection can be assigned but not read back
    /// through this class. The value is marshaled as an IDispatch pointer, so it must be a
    /// COM-visible object.
    /// </summary>
    [DispId(20)]
    public virtual extern object GeometrySelection { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

    [DispId(21)]
    public virtual extern int ComponentSelection { [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(21), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// DispIds 42 and 43 are declared between 21 and 22. Dispatch calls look members up by DispId,
    /// so each number must keep matching the native type library wherever the member is declared.
    /// </summary>
    [DispId(42)]
    public virtual extern int RemotePointSelection { [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(42), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(43)]
    public virtual extern int BoundaryConditionSelection { [DispId(43), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(43), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(22)]
    public virtual extern int LoadStep { [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(22), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(23)]
    public virtual extern int CoordinateSystem { [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(23), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(24)]
    public virtual extern DSTopoCriterionReferenceType ReferenceType { [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(24), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(25)]
    public virtual extern double ReferenceValue { [DispId(25), MethodImpl(MethodImplOptions.InternalCall)] get; }

    [DispId(26)]
    public virtual extern DSTopoCriterionVectorReductionType VectorReduction { [DispId(26), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(26), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(27)]
    public virtual extern DSTopoCriterionSpatialReductionType SpatialReduction { [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(27), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(28)]
    public virtual extern DSTopoCriterionSpatialReductionMethodType SpatialReductionMethod { [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(28), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(29)]
    public virtual extern DSTopoCriterionType CriterionType { [DispId(29), MethodImpl(MethodImplOptions.InternalCall)] get; }

    /// <summary>
    /// Unlike the other object-returning members, this one is marshaled as a typed interface, so
    /// the runtime obtains IDSCompositeCriterionDefinition from the returned object before handing
    /// it back.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(30)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern IDSCompositeCriterionDefinition GetDefinition();

    /// <summary>
    /// Like get_Tag, these three lookups are parameterized getters written as methods, each taking
    /// one int by value.
    /// </summary>
    [DispId(32)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern int get_UnitTypeByDispid([In] int dispid);

    [DispId(33)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_UnitStringByDispid([In] int dispid);

    [DispId(34)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string get_ParamNameByDispid([In] int dispid);

    /// <summary>
    /// Suppressed is a read-write flag on DispId 35, with both accessors forwarded to the native
    /// object.
    /// </summary>
    [DispId(35)]
    public virtual extern bool Suppressed { [DispId(35), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(35), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(36)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern bool IsValidCriterionForTopo();

    [DispId(37)]
    public virtual extern DSCriterionVectorDirectionalDefineByType DirectionalDefineBy { [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(37), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(38)]
    public virtual extern double DirectionalXComponent { [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(38), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(39)]
    public virtual extern double DirectionalYComponent { [DispId(39), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(39), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(40)]
    public virtual extern double DirectionalZComponent { [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(40), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    /// <summary>
    /// DirectionalDirection is write-only, like GeometrySelection, and also takes an IDispatch
    /// object.
    /// </summary>
    [DispId(41)]
    public virtual extern object DirectionalDirection { [DispId(41), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.IDispatch)] set; }

    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(44)]
    public virtual extern bool IsReactionRemoteCriterion();

    /// <summary>
    /// NumberFrequency is a uint, so a negative int needs an explicit cast to assign, and in an
    /// unchecked context that cast wraps around to a large value.
    /// </summary>
    [DispId(45)]
    public virtual extern uint NumberFrequency { [DispId(45), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(45), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

    [DispId(46)]
    public virtual extern DSTopoCriterionRobustFrequenciesReductionType RobustFrequenciesReduction { [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(46), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
  }
}
