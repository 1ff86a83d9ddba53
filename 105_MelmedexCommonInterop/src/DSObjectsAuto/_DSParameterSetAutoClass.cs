/*
 * Declares a managed wrapper for a COM coclass, so .NET code can create the object and call its
 * parameter-set members. Every member is extern with InternalCall, so the runtime forwards each
 * call to the COM object through IDSParameterSetAuto and no managed body runs. DispId attributes
 * bind each member to a dispatch number. MarshalAs attributes fix how values cross the boundary:
 * strings travel as BSTRs, and object results come back as IDispatch, IUnknown or typed interface
 * pointers wrapped by the runtime. The class has no fields, so all state lives in the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.DSObjectTypes;

/// <summary>
/// ComImport with this Guid makes a plain new expression create the COM object registered under
/// that CLSID. ClassInterfaceType.None means no class interface is exposed, so COM clients reach
/// the object only through IDSParameterSetAuto.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[ComImport()]
[Guid("D18E300D-B2E7-42D7-8B1A-8D816A37BE45")]
[TypeLibType(TypeLibTypeFlags.FCanCreate)]
// Capabilities: CanCreateObject
// Interfaces: IDSParameterSetAuto
public class _DSParameterSetAutoClass : IDSParameterSetAuto
{
   /// <summary>
   /// Read-write. Both accessors repeat DispId 1, so get and set reach the same dispatch member,
   /// and the value is a BSTR in both directions.
   /// </summary>
   [DispId(1)]
public virtual extern string Name
{
      [DispId(1)] 
      [return: MarshalAs(UnmanagedType.BStr)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
      [DispId(1)]
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In, MarshalAs(UnmanagedType.BStr)]
      set;
   }

   /// <summary>
   /// Only a getter is declared, so assigning ID does not compile; the same holds for every
   /// property here without a set accessor.
   /// </summary>
   [DispId(2)]
   public virtual extern int ID
   {
      [DispId(2)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [DispId(3)]
   public virtual extern int Class
   {
      [DispId(3)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   /// <summary>
   /// Comes back as IDispatch, so callers get an untyped object and must cast it or use late
   /// binding to reach its members; Children, Comments, Parameters and Images work the same way.
   /// </summary>
   [DispId(4)]
   public virtual extern object Parent
   {
      [DispId(4)] 
      [return: MarshalAs(UnmanagedType.IDispatch)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [DispId(5)]
   public virtual extern object Children
   {
      [DispId(5)] 
      [return: MarshalAs(UnmanagedType.IDispatch)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [DispId(10)]
   public virtual extern int ParamCount
   {
      [DispId(10)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [DispId(11)]
   public virtual extern int RunCount
   {
      [DispId(11)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [DispId(15)]
   [return: MarshalAs(UnmanagedType.IDispatch)]
public virtual extern object AddComment();

   [DispId(12)]
   public virtual extern object Comments
   {
      [DispId(12)] 
      [return: MarshalAs(UnmanagedType.IDispatch)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [DispId(7)]
   public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
   {
      [DispId(7)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.BStr)]
   [DispId(16)]
public virtual extern string ParamName([In] int index);

   [DispId(17)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
public virtual extern int ParamIndex([In, MarshalAs(UnmanagedType.BStr)] string paramName);

   /// <summary>
   /// pVal is passed by reference, so the COM side can write a value back into the caller's
   /// variable as well as returning the BSTR.
   /// </summary>
   [DispId(18)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.BStr)]
public virtual extern string ParamType([In, MarshalAs(UnmanagedType.BStr)] string paramIndex, [In] ref int pVal);

   /// <summary>
   /// The run index comes first and the parameter index second; swapping two ints here still
   /// compiles, so check argument order at call sites.
   /// </summary>
   [DispId(19)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
public virtual extern double ParamValue([In] int runIndex, [In] int paramIndex);

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
[DispId(20)]
public virtual extern int AddRun();

   [DispId(21)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
public virtual extern void DeleteRun([In] int runIndex);

   [DispId(22)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.IDispatch)]
   public virtual extern object MakeBranch([In] int runIndex);

   [DispId(6)]
   public virtual extern object Parameters
   {
      [DispId(6)] 
      [return: MarshalAs(UnmanagedType.IDispatch)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [DispId(23)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
public virtual extern void FindAnswers();

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
[DispId(24)]
public virtual extern void DeleteBranch([In] int modelId);

   // Indexed Property
   [DispId(13)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.Interface)]
   public virtual extern IDSVariantColl get_ValueList([In, MarshalAs(UnmanagedType.BStr)] string bsUniqueId);
   /// <summary>
   /// Pairs with get_ValueList above under the same DispId 13. C# cannot declare a property that
   /// takes an argument, so this property keyed by bsUniqueId appears as two methods that callers
   /// must invoke explicitly instead of using property syntax.
   /// </summary>
   [DispId(13)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void set_ValueList([In, MarshalAs(UnmanagedType.BStr)] string bsUniqueId, [In, MarshalAs(UnmanagedType.Interface)] IDSVariantColl newVal);

   [DispId(25)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void ClearHistory();

   /// <summary>
   /// Returns a typed IDSVariantColl interface pointer rather than IDispatch, so its members can be
   /// called without a cast; StateList, CommentList and CheckList follow the same pattern.
   /// </summary>
   [DispId(14)]
   public virtual extern IDSVariantColl RunList
   {
      [DispId(14)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
   }

   [DispId(26)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void DeleteRow([In] int row);

   [DispId(27)]
   public virtual extern IDSVariantColl StateList
   {
      [DispId(27)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
   }

   [DispId(28)]
   public virtual extern IDSVariantColl CommentList
   {
      [DispId(28)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
   }

   [DispId(29)]
   public virtual extern IDSVariantColl CheckList
   {
      [DispId(29)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
   }

   /// <summary>
   /// Two DSParameterSetStatus enum arguments surround the BSTR, and both are marshalled as plain
   /// values, so callers must keep the order status, unique id, then the second status.
   /// </summary>
   [DispId(30)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
public virtual extern void ChangeStatus([In] Melmedex.Common.Interop.DSObjectTypes.DSParameterSetStatus status, [In, MarshalAs(UnmanagedType.BStr)] string bsUniqueId, [In] Melmedex.Common.Interop.DSObjectTypes.DSParameterSetStatus paramValue);

   [DispId(31)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
public virtual extern void AddRow();

   /// <summary>
   /// The index array crosses the boundary as a single BSTR, not as a COM array, so callers must
   /// pass it already encoded as one string.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [DispId(32)]
public virtual extern void SortValueLists([In, MarshalAs(UnmanagedType.BStr)] string indexArray);

   /// <summary>
   /// A bool with no MarshalAs on a COM member uses the default VARIANT_BOOL marshalling; the same
   /// applies to IsNew, DefaultColWidth, IsInvolvedInSolving, Suppressed and get_IsTagInUse.
   /// </summary>
   [DispId(33)]
   public virtual extern bool Solving
   {
      [DispId(33)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [DispId(34)]
public virtual extern int ActiveRows();

   [DispId(35)]
   public virtual extern bool IsNew
   {
      [DispId(35)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
      [DispId(35)]
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In]
      set;
   }

   [DispId(36)]
   public virtual extern bool DefaultColWidth
   {
      [DispId(36)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
      [DispId(36)]
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      [param: In]
      set;
   }

   /// <summary>
   /// Unlike the other object results, this one is marshalled as IUnknown, so the caller receives
   /// an object that may need a cast or a QueryInterface to reach a useful interface.
   /// </summary>
   [DispId(37)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.IUnknown)]
public virtual extern object AddResultChart([In] uint resType);

   [DispId(38)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void UpdateCharts();

   [DispId(39)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void UpdateGeometry();

   [DispId(40)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void UpdateVariableGraph(int value, bool flag);

   /// <summary>
   /// The count comes back through the ref parameter instead of a return value, and C# requires the
   /// caller to pass an already assigned int variable.
   /// </summary>
   [DispId(41)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void getCheckedRunCount(ref int count);

   [DispId(42)]
   public virtual extern bool IsInvolvedInSolving
   {
      [DispId(42)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [DispId(43)]
   public virtual extern bool Suppressed
   {
      [DispId(43)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   /// <summary>
   /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so the runtime converts
   /// value to the matching VARIANT type; DisplayValue and FindParameter take their object
   /// arguments the same way.
   /// </summary>
   [DispId(44)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void UpdateEDAParameter([MarshalAs(UnmanagedType.BStr)] string parameterName, [MarshalAs(UnmanagedType.Struct)] object value);

   [DispId(45)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.Interface)]
   public virtual extern IDSVariantColl GetValueList([In, MarshalAs(UnmanagedType.IDispatch)] object parameter);

   [DispId(46)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.BStr)]
   public virtual extern string DisplayValue([In, MarshalAs(UnmanagedType.Struct)] object _var);

   [DispId(47)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.IDispatch)]
   public virtual extern object FindParameter([In, MarshalAs(UnmanagedType.Struct)] object _var, [In, MarshalAs(UnmanagedType.Struct)] object criteria);

   [DispId(48)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void SynchronizeStatusWithStateEngine();

   [DispId(49)]
   public virtual extern object Images
   {
      [DispId(49)] 
      [return: MarshalAs(UnmanagedType.IDispatch)]
[MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }

   [DispId(50)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.IDispatch)]
   public virtual extern object AddImage();

   // Indexed Property
   [DispId(10006)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   [return: MarshalAs(UnmanagedType.BStr)]
   public virtual extern string get_Tag([In] uint index);
   /// <summary>
   /// Second half of the Tag indexed property under DispId 10006, addressed by a uint index; this
   /// matches the uint type of TagCount.
   /// </summary>
   [DispId(10006)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

   [DispId(10003)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

   [DispId(10004)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

   /// <summary>
   /// Only the get_ half exists, so this parameterized member is read-only and must be called as a
   /// method with the tag string.
   /// </summary>
   [DispId(10005)]
   [MethodImplAttribute(MethodImplOptions.InternalCall)]
   public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

   [DispId(10002)]
   public virtual extern uint TagCount
   {
      [DispId(10002)] 
      [MethodImplAttribute(MethodImplOptions.InternalCall)]
      get;
   }
}


}
