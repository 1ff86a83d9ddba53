/*
 * Declares the dual COM interface of a native weld detector. Callers configure it through setters
 * for the part manager, progress, translation, tolerances, sheet thickness and search scopes, and
 * run DetectWeldControls on a collection of body ids. The pair count and the pair records are then
 * read back, and FreeMemory takes a pair by reference. Because the interface is dual, the order in
 * which members are declared fixes the vtable slots used for early-bound calls, while the DispIds
 * serve late-bound calls, so members must not be reordered or renumbered.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.ProximityDetection
{
	[ComImport]
	[Guid("E2ED2487-6DD6-470D-8E04-5CB3D5F0F467")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWeldDetection
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetPartManager([In][MarshalAs(UnmanagedType.U4)] uint iAssemblyId, [In][MarshalAs(UnmanagedType.IDispatch)] object iPartManger);
		
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetProgress([In][MarshalAs(UnmanagedType.IDispatch)] object iProgress);
		
		/// <summary>
		/// Unlike the other object setters, this one marshals the translator as IUnknown rather
		/// than IDispatch.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetTranslationService([In][MarshalAs(UnmanagedType.IUnknown)] object iTranslator);
		
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetDetectTolerances([In][MarshalAs(UnmanagedType.R8)] double iMinDistance, [In][MarshalAs(UnmanagedType.R8)] double iMaxDistance, [In][MarshalAs(UnmanagedType.R8)] double iPercentDistance);
		
		/// <summary>
		/// VariantBool marshals true as -1 and false as 0, following the COM VARIANT_BOOL
		/// convention.
		/// </summary>
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetUseSheetThickness([In][MarshalAs(UnmanagedType.VariantBool)] bool newVal);
		
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetEntitySheetThickness([In][MarshalAs(UnmanagedType.U4)] uint id, [In][MarshalAs(UnmanagedType.R8)] double thickness);
		
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetEdgeOverlapTolerance([In][MarshalAs(UnmanagedType.R8)] double percent);
		
		/// <summary>
		/// The two scope properties and the two detection flags are write-only, so there is no
		/// getter to read back the current setting.
		/// </summary>
		[DispId(8)]
		ProxySearchScopeEnum ProximitySearchScope
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}

		[DispId(9)]
		ProxyCylinderScopeEnum ProximityCylinderScope
		{
			[DispId(9)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}

		[DispId(10)]
		bool DetectDoubleEdges
		{
			[DispId(10)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}

		[DispId(11)]
		bool DetectBeams{
			[DispId(11)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			set;
		}

		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void DetectWeldControls([In][MarshalAs(UnmanagedType.Interface)]  IAnsUINTColl pBodyIdList);
		
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SetInterrupted([In][MarshalAs(UnmanagedType.VariantBool)] bool newVal);
		
		[DispId(14)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		uint GetNumberOfWeldPairs();
		
		[DispId(15)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		WeldControlPair GetWeldControlPair();
		
		/// <summary>
		/// The struct is passed by reference, so the native side can both read its pointers and
		/// write the struct back.
		/// </summary>
		[DispId(16)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void FreeMemory([In] ref WeldControlPair pWeldControl);
		
	}
}
