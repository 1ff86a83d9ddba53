/*
 * Declares .NET bindings for COM interfaces of a configuration manager: an enumerator over planes,
 * a single configuration parameter, a collection of parameters, and a circular pattern component.
 * Each interface is ComImport, so every call goes through the native object's vtable or dispatch
 * table and the runtime supplies no managed code. For IUnknown and dual interfaces the vtable
 * slots follow member declaration order, so members must keep their order and signatures to match
 * the native layout. Parameters can be reached through IWBCMParameterColl, by index or foreach,
 * and then read or edited through IWBCMParameter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.AnsCoreObjects;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Follows the COM enumerator pattern of Next, Skip, Reset and Clone, here over ICMPlane
	/// objects; being IUnknown-based, it is reachable only through the vtable and not by late
	/// binding.
	/// </summary>
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("D76F61CE-D74D-487c-8399-6DB188678294")]
    public interface IWBCMEnumPlanes 
    {
        /// <summary>
        /// pcFetched reports how many planes the call actually returned, which is how a caller
        /// detects the end of the sequence.
        /// </summary>
        [DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In]uint ulNum, [MarshalAs(UnmanagedType.Interface)] out ICMPlane ppiPlanes, out uint pcFetched);

        [DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Skip([In]uint ulNum);

        [DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();

        /// <summary>
        /// By COM enumerator convention the clone gets its own position, so advancing it does not
        /// move this enumerator.
        /// </summary>
        [DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
        void Clone([MarshalAs(UnmanagedType.Interface)] out IWBCMEnumPlanes ppEnumParams);
    }
}

namespace Melmedex.Common.Interop.WBConfigMgr
{
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("2DD6619D-8738-4ad0-8407-28BF221AF3F7")]
	public interface IWBCMParameter 
	{
		[DispId(1)]
		uint CfgComponentId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}

		[DispId(2)]
		uint AssemblyId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

		[DispId(3)]
		uint PartId
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}

		[DispId(4)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
        /// <summary>
        /// UnmanagedType.Struct on an object marshals as a VARIANT, so the getter yields a boxed
        /// value of whatever variant type the native side holds, and the setter converts the
        /// assigned object back to a VARIANT.
        /// </summary>
        [DispId(5)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: MarshalAs(UnmanagedType.Struct), In]
            set;
        }

        [DispId(6)]
		eParameterType Type
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(6)]
			get;
		}

        /// <summary>
        /// Exposed as a raw int, not bool, so no boolean conversion is applied to the native value.
        /// </summary>
        [DispId(7)]
        int IsModified 
		{ 
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

        [DispId(8)]
        int IsEditAllowed
		{ 
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(8)]
			get;
		}
	}
}

namespace Melmedex.Common.Interop.WBConfigMgr
{
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("FAE8E2D7-8FF4-4992-9950-A524E0A7A3C4")]
    public interface IWBCMParameterColl : IEnumerable
    {
        [DispId(1)]
        uint Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member for late-bound
        /// callers.
        /// </summary>
        [DispId(0)]
        IWBCMParameter this[[In]uint lNum]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return : MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM; the custom marshaler wraps the native IEnumVARIANT as an
        /// IEnumerator so foreach works, and new hides IEnumerable.GetEnumerator so this COM slot
        /// is the one bound.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// The parameter is passed as an interface pointer, so the collection refers to the
        /// caller's COM object instead of a managed copy.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)]IWBCMParameter piParam);

        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveParameter([In, MarshalAs(UnmanagedType.Interface)]IWBCMParameter piParam);

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
    }
}

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// Each property's getter and setter share one DispId, as COM property get and put pairs do.
	/// </summary>
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("8279BE03-5BB8-49c3-AF71-888807B3F9CA")]
	public interface IWBCircularPatternComponent 
	{
		[DispId(1)]
		int Instances
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[param: In]
			set;
		}

		/// <summary>
		/// Axis is passed in both directions as a COM interface pointer to an IAnsXYZ object.
		/// </summary>
		[DispId(2)]
		IAnsXYZ Axis
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			[param: MarshalAs(UnmanagedType.Interface), In]
			set;
		}

		[DispId(3)]
		cm_CircularSpacing SpacingType
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[param: In]
			set;
		}

		[DispId(4)]
		double Angle
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}
	}
}
