/*
 * Declares three dual COM interfaces through which managed code reads and writes properties of
 * objects that live in an unmanaged component; no state is kept on the managed side. A caller gets
 * a COM object from elsewhere and casts it to one of these interfaces, which makes the runtime
 * query that object for the interface's Guid. Early-bound calls go through vtable slots fixed by
 * each member's declaration order. Late-bound IDispatch callers reach the same members through the
 * DispId values.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// The cast succeeds only if the unmanaged object answers QueryInterface for this exact Guid,
	/// and a mismatch surfaces as InvalidCastException. Because the interface is dual, the
	/// declaration order of members fixes their vtable slots, so reordering, inserting or removing
	/// a member misroutes every later call.
	/// </summary>
	[ComImport]
	[Guid("3d750bb6-9544-4a33-bb8b-f4f39c7c24d3")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSPythonCodeAuto
	{
		/// <summary>
		/// Strings cross the boundary as BSTR. The marshaller converts them to and from managed
		/// strings and frees the native BSTR it receives from a getter.
		/// </summary>
		[DispId(1)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Only a getter is declared, so no put slot follows it in the vtable, and adding a setter
		/// here would shift every later slot.
		/// </summary>
		[DispId(2)]
		int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		/// <summary>
		/// The result arrives as an IDispatch pointer wrapped in a runtime callable wrapper, so
		/// using it needs late binding or a cast to a known interface.
		/// </summary>
		[DispId(4)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(10)]
		string Text
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(12)]
		string ScriptExecutionScope
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(12)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Marshalled as IUnknown rather than IDispatch, so the setter accepts any COM object, and
		/// the getter's result must be cast to a specific interface before its members can be
		/// called.
		/// </summary>
		[DispId(13)]
		object PropertyProvider
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[return: MarshalAs(UnmanagedType.IUnknown)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(13)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IUnknown)]
			set;
		}

		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void NotifyPropertyProviderPropertyChange();

		[DispId(15)]
		string PropertyProviderText
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(15)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ReloadProperties();

		/// <summary>
		/// With no MarshalAs on a bool in a COM interface, the value is marshalled as VARIANT_BOOL
		/// in both directions, where true is -1 and false is 0.
		/// </summary>
		[DispId(17)]
		bool Connected
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(17)]
			[param: In]
			set;
		}

		[DispId(18)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Connect();

		[DispId(19)]
		bool IsEventBased
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(19)]
			get;
		}
	}

	/// <summary>
	/// Has its own IID, so an object exposes these members only if its QueryInterface answers this
	/// Guid. Its DispIds start at 200 and do not overlap those of the interface above.
	/// </summary>
	[ComImport]
	[Guid("b84d85c0-d7d1-410f-99da-2c3893a5f76a")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSPythonCodeEventBasedAuto
	{
		/// <summary>
		/// Enum-typed members cross the boundary as the enum's underlying integer, so any value the
		/// unmanaged side returns is accepted, even one that names no declared enum member.
		/// </summary>
		[DispId(200)]
		DSObjectTypes.DSCommandEditorTarget SolverTarget
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(200)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(200)]
			[param: In]
			set;
		}

		[DispId(201)]
		DSObjectTypes.DSPythonCodeTargetCallback TargetCallback
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(201)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(201)]
			[param: In]
			set;
		}

		[DispId(202)]
		bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(202)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// Name, ID, Class and Parent reuse DispIds 1 to 4 as in the script interface, but this is a
	/// separate interface with its own IID and vtable, so a cast to one does not give the other.
	/// </summary>
	[ComImport]
	[Guid("0b9a67c6-cbed-423f-82bf-2a198b007513")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IDSRSLoadAuto
	{
		[DispId(1)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(2)]
		int ID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		int Class
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[DispId(4)]
		object Parent
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(5)]
		object Children
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(5)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// DispIds here are not in ascending order (41, then 35 to 37, then 42 onward). Vtable
		/// slots follow the declaration order rather than the DispId values, so sorting members by
		/// DispId would break early-bound calls.
		/// </summary>
		[DispId(41)]
		int BoundaryConditionSelection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(41)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(41)]
			[param: In]
			set;
		}

		[DispId(35)]
		object LoadData
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(35)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(36)]
		DSObjectTypes.NormalOrientationType Direction
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(36)]
			[param: In]
			set;
		}

		[DispId(37)]
		string Location
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(37)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(42)]
		bool MissingMassEffect
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(42)]
			[param: In]
			set;
		}

		[DispId(43)]
		double MissingMassEffectZPA
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(43)]
			[param: In]
			set;
		}

		[DispId(44)]
		double ScaleFactor
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(44)]
			[param: In]
			set;
		}

		[DispId(45)]
		bool RigidResponseEffect
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(45)]
			[param: In]
			set;
		}

		[DispId(46)]
		double RigidResponseEffectZPA
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(46)]
			[param: In]
			set;
		}

		[DispId(47)]
		double RigidResponseEffectFreqBegin
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(47)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(47)]
			[param: In]
			set;
		}

		[DispId(48)]
		double RigidResponseEffectFreqEnd
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(48)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(48)]
			[param: In]
			set;
		}

		[DispId(49)]
		DSObjectTypes.RigidResponseEffectType RigidResponseEffectType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(49)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(49)]
			[param: In]
			set;
		}

		[DispId(38)]
		bool Suppressed
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(38)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(38)]
			[param: In]
			set;
		}

		[DispId(6)]
		object Parameters
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Read-only and enum-typed, so the value is the raw underlying integer returned by the
		/// unmanaged side.
		/// </summary>
		[DispId(7)]
		DSObjectTypes.eObjectState State
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

		[DispId(8)]
		object ParameterSet
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(31)]
		object Comments
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(31)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddComment();

		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddFigure();

		[DispId(34)]
		object Figures
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(34)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(39)]
		object Images
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(39)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object AddImage();

		/// <summary>
		/// get_Tag and set_Tag share DispId 10006 because they are the get and put accessors of one
		/// indexed COM property. C# cannot declare that as a named indexed property, so the
		/// accessors appear as methods and keep their slots in this order.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Tag([In] uint index);

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// Declared as a method because the COM property takes a parameter. Its bool result is a
		/// VARIANT_BOOL, like the other bool members.
		/// </summary>
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		/// <summary>
		/// Unsigned, so subtraction wraps instead of going negative. With TagCount at 0, a loop
		/// bound written as TagCount - 1 becomes 4294967295 and runs get_Tag far past the end.
		/// </summary>
		[DispId(10002)]
		uint TagCount
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(10002)]
			get;
		}

		/// <summary>
		/// Last vtable slot of this interface. It is read-only, so no put accessor occupies a slot
		/// after it.
		/// </summary>
		[DispId(50)]
		int AnsBCType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(50)]
			get;
		}
	}
}
