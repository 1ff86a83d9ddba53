/*
 * Declares two runtime-callable wrapper classes for COM coclasses: a mesh edit group and a mesh
 * extrude feature. Neither class contains managed logic, because every member is extern with
 * InternalCall, so the runtime forwards each call to the underlying COM object through the
 * interface the class implements. Creating either class with new asks COM to create the coclass
 * named by its Guid attribute, and that fails with a COMException if the class is not registered.
 * Strings cross the boundary as BSTRs and object-typed members as IDispatch pointers, so callers
 * cast returned objects to the matching interop interface before use.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so these members are reached
	/// only through IDSMeshEditGroupAuto, and FCanCreate marks the coclass as creatable.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DF4503DC-61C2-4BF1-B5F5-F3B61F81864C")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _DSMeshEditGroupAutoClass : IDSMeshEditGroupAuto
	{
		/// <summary>
		/// Each DispId must match the one in the COM type library, because late-bound IDispatch
		/// callers find members by these numbers and not by name.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name{[DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In, MarshalAs(UnmanagedType.BStr)]  set;}

		[DispId(2)]
		public virtual extern int ID{[DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get;}

		[DispId(3)]
		public virtual extern int Class{[DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get;}

		/// <summary>
		/// Parent and Children come back as bare IDispatch references typed as object, so the
		/// caller must cast or late-bind them before using any member.
		/// </summary>
		[DispId(4)]
		public virtual extern object Parent{[DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.IDispatch)] get;}

		[DispId(5)]
		public virtual extern object Children{[DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.IDispatch)] get;}

		[DispId(7)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State{[DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get;}

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one
		/// indexed COM property, written as methods since C# cannot declare a named indexed
		/// property; any bounds check on the unsigned index happens inside the COM object, not
		/// here.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return : MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Tag([In]uint index);

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In]uint index, [In, MarshalAs(UnmanagedType.BStr)]string newVal);

		/// <summary>
		/// Adding and removing work by tag text rather than by index, so these calls take the
		/// string itself.
		/// </summary>
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)]string newVal);

		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)]string tagToRemove);

		/// <summary>
		/// get_IsTagInUse is the getter of a property that takes the tag text as a parameter, and
		/// it returns a plain bool; any failing HRESULT surfaces as an exception.
		/// </summary>
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)]string tagToCheck);

		[DispId(10002)]
		public virtual extern uint TagCount{[DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get;}

		/// <summary>
		/// DispId 10 here is AddNodeMove, while in the extrude class DispId 10 is ScopingMethod,
		/// because dispatch identifiers are scoped per interface and cannot be copied between the
		/// two classes.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddNodeMove();
	}

	/// <summary>
	/// The extrude wrapper has the same attributes but a different coclass identifier, so new
	/// creates a different COM object.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9D3CC878-FB9B-4303-BE14-4BB6922D7B0D")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ComImport]
	public class _DSMeshExtrudeAutoClass : IDSMeshExtrudeAuto
	{
		/// <summary>
		/// Identifiers 1 to 7 and 10002 to 10006 repeat the edit-group block exactly, and both
		/// blocks must stay in step with their interfaces if either interface changes.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name{[DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.BStr)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In, MarshalAs(UnmanagedType.BStr)]  set;}

		[DispId(2)]
		public virtual extern int ID{[DispId(2)] [MethodImpl(MethodImplOptions.InternalCall)] get;}

		[DispId(3)]
		public virtual extern int Class{[DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get;}

		[DispId(4)]
		public virtual extern object Parent{[DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.IDispatch)] get;}

		[DispId(5)]
		public virtual extern object Children{[DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.IDispatch)] get;}

		[DispId(7)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State{[DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get;}

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return : MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Tag([In]uint index);

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In]uint index, [In, MarshalAs(UnmanagedType.BStr)]string newVal);

		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)]string newVal);

		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)]string tagToRemove);

		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)]string tagToCheck);

		[DispId(10002)]
		public virtual extern uint TagCount{[DispId(10002)] [MethodImpl(MethodImplOptions.InternalCall)] get;}

		[DispId(10)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ScopingMethod{[DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		/// <summary>
		/// GeometrySelection has only a setter, so the selection cannot be read back through this
		/// wrapper, and the value assigned must marshal as IDispatch.
		/// </summary>
		[DispId(11)]
		public virtual extern object GeometrySelection{[DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In, MarshalAs(UnmanagedType.IDispatch)]  set;}

		[DispId(12)]
		public virtual extern int ComponentSelection{[DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		[DispId(13)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshExtrudeMethod MethodType{[DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		/// <summary>
		/// Height, RotationAngle and NumberOfLayers pass straight through to COM, with no managed
		/// range checks on negative or zero values.
		/// </summary>
		[DispId(14)]
		public virtual extern double Height{[DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		[DispId(15)]
		public virtual extern double RotationAngle{[DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		[DispId(16)]
		public virtual extern int NumberOfLayers{[DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		/// <summary>
		/// CoordinateSystemSelection is an unsigned value, while AxisRotation and Direction use an
		/// enum from a separate interop namespace.
		/// </summary>
		[DispId(17)]
		public virtual extern uint CoordinateSystemSelection{[DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(17)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		[DispId(18)]
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData AxisRotation{[DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		[DispId(19)]
		public virtual extern Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData Direction{[DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		[DispId(20)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshExtrudeExtrudeBy ExtrudeBy{[DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(20)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		/// <summary>
		/// HasValidObject is a method rather than a property, so each call makes a fresh round trip
		/// to the COM object.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool HasValidObject();

		[DispId(23)]
		public virtual extern bool Suppressed{[DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		[DispId(24)]
		public virtual extern string MaterialName{[DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.BStr)] get; [DispId(24)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In, MarshalAs(UnmanagedType.BStr)]  set;}

		/// <summary>
		/// ExtrudeUpto is readable, but its ExtrudeUptoTarget partner below is write-only, which
		/// mirrors the GeometrySelection pattern.
		/// </summary>
		[DispId(26)]
		public virtual extern bool ExtrudeUpto{[DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		[DispId(27)]
		public virtual extern object ExtrudeUptoTarget{[DispId(27)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In, MarshalAs(UnmanagedType.IDispatch)]  set;}

		[DispId(29)]
		public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSShellElementStiffnessOption SurfaceCoatingStiffnessBehavior{[DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		[DispId(30)]
		public virtual extern double SurfaceCoatingThickness{[DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		/// <summary>
		/// MergeProfileNodes has DispId 25 yet is declared after 30, which is harmless because
		/// vtable order comes from the interface declaration and late binding goes by dispatch id.
		/// </summary>
		[DispId(25)]
		public virtual extern bool MergeProfileNodes{[DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] [param : In]  set;}

		/// <summary>
		/// Images, Comments and Figures each pair a read-only collection getter with an Add method
		/// that returns the new item as an IDispatch object typed as object.
		/// </summary>
		[DispId(40)]
		public virtual extern object Images{[DispId(40)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.IDispatch)] get;}

		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return : MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddImage();

		[DispId(42)]
		public virtual extern object Comments{[DispId(42)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.IDispatch)] get;}

		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return : MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddComment();

		[DispId(44)]
		public virtual extern object Figures{[DispId(44)] [MethodImpl(MethodImplOptions.InternalCall)] [return : MarshalAs(UnmanagedType.IDispatch)] get;}

		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return : MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddFigure();
	}
}
