/*
 * Exposes a native configuration component to .NET through a COM dual interface: callers reach its
 * child components, part, assembly, geometry, transform, attributes, per-body data and status
 * flags, and can move or reposition it, with each call forwarded to the native object. Children
 * come back as IWBConfigurationComponentColl and id lookups return further components, so the tree
 * can be walked from any node. The runtime binds members to vtable slots in declaration order, so
 * that order must match the native interface exactly, including the separate get and set methods
 * that share a DispId.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.MelmedexBRep;

namespace Melmedex.Common.Interop.WBConfigMgr
{
	/// <summary>
	/// ComImport with this Guid means instances are not created in .NET; they arrive from the
	/// native side, for example from the collection indexers, and a cast to this interface queries
	/// the COM object for the Guid.
	/// </summary>
	[ComImport]
	[Guid("4C00B583-DB3B-4173-B503-87413FAE7F1E")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IWBConfigurationComponent
	{
		[DispId(3)]
		IWBConfigurationComponentColl ConfigurationComponents { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(4)]
		IPmPart Part { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(5)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
		/// <summary>
		/// Parent is marshaled as a plain IDispatch object rather than a specific interface, so
		/// callers must cast it to the type the native side returns, and the setter accepts any
		/// IDispatch-capable object.
		/// </summary>
		[DispId(9)]
		object Parent { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void RemoveComponent([In, MarshalAs(UnmanagedType.Interface)] IWBConfigurationComponent piComp);
		/// <summary>
		/// IsSuppressed, IsDirty and IsActive are typed int rather than bool like IsMarked, so the
		/// native integer passes through unconverted instead of being normalized by the marshaler.
		/// </summary>
		[DispId(13)]
		int IsSuppressed { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [param: In] set; }
		[DispId(14)]
		IWBConfigurationMgr ConfigurationMgr { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		/// <summary>
		/// A COM property that takes arguments cannot be a C# property, so it is declared as a get_
		/// method; transform and UseVisibility reach the native side as plain integers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IAnsXYZColl get_BoundingBox([In] int transform, [In] int UseVisibility);
		[DispId(17)]
		IWBConfiguration Configuration { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(19)]
		IAnsTransform Transform { [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [return: MarshalAs(UnmanagedType.Interface)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(19)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void Move([In, MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsTransform ppiTransform);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(21)]
		void Clear();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(22)]
		void PushState();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(23)]
		void PushOriginalState();
		/// <summary>
		/// OnStatePushed is a property returning a native IAnsDelegate object, not a .NET event, so
		/// it cannot be used with +=.
		/// </summary>
		[DispId(24)]
		IAnsDelegate OnStatePushed { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(27)]
		uint Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(27)] get; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(28)]
		void Revert();
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		void MakeCurrentTransformOriginal();
		/// <summary>
		/// Looks a child up by a uint id; the result is marshaled as an interface pointer, so a
		/// native null arrives as null.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IWBConfigurationComponent get_ConfigurationComponent([In] uint ulId);
		[DispId(31)]
		IABrBRep BRep { [MethodImpl(MethodImplOptions.InternalCall), DispId(31)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(32)]
		IWBCMParameterColl Parameters { [MethodImpl(MethodImplOptions.InternalCall), DispId(32)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(33)]
		bool IsMarked { [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(33)] [param: In] set; }
		[DispId(34)]
		IPmAssembly Assembly { [MethodImpl(MethodImplOptions.InternalCall), DispId(34)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMAttributeColl get_AttributesByName([In] ePMAttributeType attriType, [In, MarshalAs(UnmanagedType.BStr)] string bsName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICMAttributeColl get_ExternalAttributes([In, MarshalAs(UnmanagedType.BStr)] string bsName);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(37)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_CADMaterialName([In] uint bodyId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(38)]
		void SetPosition([MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsTransform pTransform);
		/// <summary>
		/// trVec is marshaled as a C-style array of doubles with SizeConst 3, so the native side
		/// reads three components.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		void Translate([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] trVec);
		/// <summary>
		/// rotVec is marshaled like Translate's vector, and angle is passed by value as a double.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		void Rotate([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] rotVec, double angle);
		[DispId(41)]
		string MaterialName { [MethodImpl(MethodImplOptions.InternalCall), DispId(41)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(42)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_BodyName([In] uint bodyRefId);
		/// <summary>
		/// get_BodySuppressed and set_BodySuppressed are the getter and setter of one parameterized
		/// COM property with DispId 43, split into two methods that take consecutive vtable slots
		/// in this order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		int get_BodySuppressed([In] uint bodyRefId);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(43)]
		void set_BodySuppressed([In] uint bodyRefId, [In] int isSuppressed);
		[DispId(44)]
		ICMAttributeColl SheetThicknesses { [MethodImpl(MethodImplOptions.InternalCall), DispId(44)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(45)]
		ICMAttributeColl FaceThicknesses { [MethodImpl(MethodImplOptions.InternalCall), DispId(45)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(46)]
		string CrossSectionName { [MethodImpl(MethodImplOptions.InternalCall), DispId(46)] [return: MarshalAs(UnmanagedType.BStr)] get; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_BodyCrossSectionName([In] uint bodyRefId);
		[DispId(48)]
		ICMAttributeColl Alignments { [MethodImpl(MethodImplOptions.InternalCall), DispId(48)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(49)]
		ICMAttributeColl Offsets { [MethodImpl(MethodImplOptions.InternalCall), DispId(49)] [return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(50)]
		cm_ComponentType ComponentType { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; }
		[DispId(51)]
		uint PersistentId { [MethodImpl(MethodImplOptions.InternalCall), DispId(51)] get; }
		/// <summary>
		/// MeshRegion comes back as a raw IntPtr that the runtime neither marshals nor reference
		/// counts, so its lifetime rests with the native side.
		/// </summary>
		[DispId(52)]
		IntPtr MeshRegion { [MethodImpl(MethodImplOptions.InternalCall), DispId(52)] get; }
		[DispId(53)]
		bool HasChildren { [MethodImpl(MethodImplOptions.InternalCall), DispId(53)] get; }
		[DispId(54)]
		uint MeshRegionId { [MethodImpl(MethodImplOptions.InternalCall), DispId(54)] get; }
		[DispId(55)]
		int IsDirty { [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(55)] [param: In] set; }
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		int GetIsBodyDirty([In] uint bodyId);
		[DispId(57)]
		int IsActive { [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(57)] [param: In] set; }
		[DispId(58)]
		uint InternalId { [MethodImpl(MethodImplOptions.InternalCall), DispId(58)] get; }
		[DispId(59)]
		cm_AttachWeightClass AttachWeightClass { [MethodImpl(MethodImplOptions.InternalCall), DispId(59)] get; }
	}
}
