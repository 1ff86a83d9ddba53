/*
 * Declares a COM-imported class in which every property accessor and method is an extern
 * InternalCall member with no managed body, so the runtime forwards each call to the native object
 * registered under the class GUID. Creating the class with new makes the runtime create that COM
 * object. Because no class interface is generated, callers reach the members through the
 * IDSPrototypeAuto interface the class implements. Most members carry a DispId that ties them to a
 * dispatch ID on the native side, and the MarshalAs attributes fix how strings, object references
 * and variants cross the boundary. The class holds no managed state, so every value read or
 * written lives in the native object and every access is a separate native call.
 */
using Melmedex.Common.Interop.BeamEnums;
using Melmedex.Common.Interop.DSObjectTypes;
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
	/// <summary>
	/// FCanCreate marks the type as creatable, and ComImport together with the Guid makes new
	/// _DSPrototypeAutoClass() create the COM object registered under that CLSID. If no class is
	/// registered under it, construction throws a COMException. ClassInterfaceType.None means no
	/// class interface is generated, so these members are reached through IDSPrototypeAuto.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("9794b8af-9ed6-4ed3-a622-4bda7ac645c6")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	public class _DSPrototypeAutoClass : IDSPrototypeAuto
	{
		/// <summary>
		/// The get and set accessors share DispId 1, the usual pairing of a property get and put on
		/// one dispatch ID. Keep the DispId on the property and on each accessor equal when
		/// editing, because each one names the same native member.
		/// </summary>
		[DispId(1)]
		public virtual extern string Name
		{
			// BStr marshaling copies the returned BSTR into a managed string and frees the native
			// copy, so the caller owns only the managed string.
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			// The value goes in as a BSTR and flows only into the native object ([In]). A null
			// string crosses as a null BSTR pointer, and how that is treated is decided on the
			// native side.
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// No setter is declared, so ID, like the other getter-only members below, can only be read
		/// from managed code, and assigning it is a compile error.
		/// </summary>
		[DispId(2)]
		public virtual extern int ID
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(3)]
		public virtual extern int Class
		{
			[DispId(3)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Results marshaled as IDispatch arrive as a runtime callable wrapper typed as object.
		/// Callers cast to the interface they expect, and that cast queries the native object,
		/// throwing InvalidCastException if the interface is not supported.
		/// </summary>
		[DispId(4)]
		public virtual extern object Parent
		{
			[DispId(4)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Each read is its own call across the COM boundary and nothing is cached here, so code
		/// that walks this collection repeatedly should keep the returned reference rather than
		/// rereading the property.
		/// </summary>
		[DispId(5)]
		public virtual extern object Children
		{
			[DispId(5)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(12)]
		public virtual extern object Part
		{
			[DispId(12)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// By default bool crosses COM as VARIANT_BOOL, where true is -1 and false is 0. On the way
		/// back the marshaler maps any nonzero value to true.
		/// </summary>
		[DispId(13)]
		public virtual extern bool Hidden
		{
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(13)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Setting this goes straight to the native object. A native failure HRESULT surfaces as a
		/// COMException at the assignment, not later.
		/// </summary>
		[DispId(14)]
		public virtual extern bool Suppressed
		{
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(14)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Doubles pass as 8-byte floating-point values without conversion, so the three
		/// bounding-box lengths arrive exactly as the native object reports them, and each one is a
		/// separate call.
		/// </summary>
		[DispId(15)]
		public virtual extern double BoundingBoxLengthX
		{
			[DispId(15)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(16)]
		public virtual extern double BoundingBoxLengthY
		{
			[DispId(16)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(17)]
		public virtual extern double BoundingBoxLengthZ
		{
			[DispId(17)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(18)]
		public virtual extern double Volume
		{
			[DispId(18)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(20)]
		public virtual extern double Mass
		{
			[DispId(20)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// DispIds are not ordered by their position in the file: 200 to 205 fall between 20 and
		/// 244. The mapping to native members goes by these numbers, not by declaration order.
		/// </summary>
		[DispId(200)]
		public virtual extern double MassCentroidX
		{
			[DispId(200)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(201)]
		public virtual extern double MassCentroidY
		{
			[DispId(201)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(202)]
		public virtual extern double MassCentroidZ
		{
			[DispId(202)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(203)]
		public virtual extern double MassMomentOfInertiaP1
		{
			[DispId(203)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(204)]
		public virtual extern double MassMomentOfInertiaP2
		{
			[DispId(204)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(205)]
		public virtual extern double MassMomentOfInertiaP3
		{
			[DispId(205)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(244)]
		public virtual extern bool Is2DSheetFacingPositiveZ
		{
			[DispId(244)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// SheetSurfaceArea (19), SurfaceArea (51) and SolidSurfaceArea (100) are three distinct
		/// dispatch members, so each value comes from its own native call.
		/// </summary>
		[DispId(19)]
		public virtual extern double SheetSurfaceArea
		{
			[DispId(19)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(37)]
		public virtual extern double WireLength
		{
			[DispId(37)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Enum-typed members cross as the enum's underlying integer. A number returned by the
		/// native side that matches no named constant still arrives, cast to the enum type, so
		/// switches over it need a default case.
		/// </summary>
		[DispId(22)]
		public virtual extern DSGeometryType GeometryType
		{
			[DispId(22)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(23)]
		public virtual extern string MaterialName
		{
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(23)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// The setter sends the enum's integer value unchanged. A value outside the named
		/// constants, produced by casting, is passed through and checked, if at all, only by the
		/// native object.
		/// </summary>
		[DispId(206)]
		public virtual extern DSStiffnessBehavior StiffnessBehavior
		{
			[DispId(206)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(206)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(38)]
		public virtual extern DSBrickIntegrationScheme BrickIntegrationScheme
		{
			[DispId(38)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(38)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(106)]
		public virtual extern bool NonlinearMaterialEffects
		{
			[DispId(106)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(106)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(107)]
		public virtual extern bool ThermalStrainCalculation
		{
			[DispId(107)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(107)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Declared as a plain int rather than an enum, so the code here gives no meaning to
		/// particular values and passes any int through.
		/// </summary>
		[DispId(105)]
		public virtual extern int CoordinateSystemSelection
		{
			[DispId(105)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(105)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Add methods return their result as an IDispatch wrapper. The managed reference keeps the
		/// native object alive until the wrapper is collected or released with
		/// Marshal.ReleaseComObject.
		/// </summary>
		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddComment();

		/// <summary>
		/// The setter passes the assigned object as IDispatch, so it must be something the
		/// marshaler can present as IDispatch. A null reference crosses as a null pointer.
		/// </summary>
		[DispId(207)]
		public virtual extern object BeamSection
		{
			[DispId(207)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(207)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(104)]
		public virtual extern DS2DModelBehavior Model2DBehavior
		{
			[DispId(104)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(104)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Thickness (DispId 24) is separate from GetThicknessInPartSystem (DispId 45), so writing
		/// this property and then calling that method makes two independent native calls.
		/// </summary>
		[DispId(24)]
		public virtual extern double Thickness
		{
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(24)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(25)]
		public virtual extern object Comments
		{
			[DispId(25)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(26)]
		public virtual extern object Figures
		{
			[DispId(26)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// Parameters, ParameterSet and CADParameters each have their own DispId and return
		/// separate IDispatch wrappers, and nothing in this class links them.
		/// </summary>
		[DispId(6)]
		public virtual extern object Parameters
		{
			[DispId(6)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		/// <summary>
		/// State is read-only and comes from the native object on every read. A value read earlier
		/// can therefore be stale after any setter or Add call.
		/// </summary>
		[DispId(7)]
		public virtual extern eObjectState State
		{
			[DispId(7)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(27)]
		public virtual extern object CADParameters
		{
			[DispId(27)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddFigure();

		/// <summary>
		/// dValue is marshaled as a VARIANT (UnmanagedType.Struct), so its runtime type chooses the
		/// variant type. A boxed 2.5 travels as VT_R8 holding 2.5 and a boxed 3 as VT_I4 holding 3,
		/// so the native side receives whatever type the caller boxed. The index goes in as a
		/// 32-bit int by value.
		/// </summary>
		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void UpdateParameter([In] int index, [In][MarshalAs(UnmanagedType.Struct)] object dValue);

		/// <summary>
		/// The VARIANT result is converted back into a boxed managed value: a VT_R8 comes back as a
		/// boxed double and VT_EMPTY as null. Callers must check the type before unboxing.
		/// </summary>
		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetDefaultParameterValue([In] int index);

		/// <summary>
		/// Nodes and Elements are read-only ints fetched on each access, and nothing here keeps
		/// them consistent with each other between reads.
		/// </summary>
		[DispId(28)]
		public virtual extern int Nodes
		{
			[DispId(28)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(29)]
		public virtual extern int Elements
		{
			[DispId(29)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(262)]
		public virtual extern int CrossSectionId
		{
			[DispId(262)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(34)]
		public virtual extern double CrossSectionArea
		{
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(35)]
		public virtual extern double CrossSectionIYY
		{
			[DispId(35)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(36)]
		public virtual extern double CrossSectionIZZ
		{
			[DispId(36)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(39)]
		public virtual extern bool IsFieldBody
		{
			[DispId(39)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// MeshMetric is an int, while its Min, Max, Average and STDV companions are doubles with
		/// their own DispIds, so reading all five makes five native calls.
		/// </summary>
		[DispId(40)]
		public virtual extern int MeshMetric
		{
			[DispId(40)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(41)]
		public virtual extern double MeshMetricMin
		{
			[DispId(41)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(42)]
		public virtual extern double MeshMetricMax
		{
			[DispId(42)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(43)]
		public virtual extern double MeshMetricAverage
		{
			[DispId(43)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(44)]
		public virtual extern double MeshMetricSTDV
		{
			[DispId(44)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(51)]
		public virtual extern double SurfaceArea
		{
			[DispId(51)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(52)]
		public virtual extern double MeshVolume
		{
			[DispId(52)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(53)]
		public virtual extern double VolumeRatio
		{
			[DispId(53)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(54)]
		public virtual extern int NumSurfaces
		{
			[DispId(54)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(55)]
		public virtual extern double MeshThickness
		{
			[DispId(55)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(56)]
		public virtual extern int MeshType
		{
			[DispId(56)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(57)]
		public virtual extern int Version
		{
			[DispId(57)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(58)]
		public virtual extern int Refined
		{
			[DispId(58)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(59)]
		public virtual extern int MeshOnPart
		{
			[DispId(59)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(60)]
		public virtual extern double XCentroid
		{
			[DispId(60)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(61)]
		public virtual extern double YCentroid
		{
			[DispId(61)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(62)]
		public virtual extern double ZCentroid
		{
			[DispId(62)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(63)]
		public virtual extern double XXInertia
		{
			[DispId(63)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(64)]
		public virtual extern double YYInertia
		{
			[DispId(64)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(65)]
		public virtual extern double ZZInertia
		{
			[DispId(65)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(66)]
		public virtual extern double XYInertia
		{
			[DispId(66)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(67)]
		public virtual extern double YZInertia
		{
			[DispId(67)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(68)]
		public virtual extern double ZXInertia
		{
			[DispId(68)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(69)]
		public virtual extern double XXCInertia
		{
			[DispId(69)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(70)]
		public virtual extern double YYCInertia
		{
			[DispId(70)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(71)]
		public virtual extern double ZZCInertia
		{
			[DispId(71)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(72)]
		public virtual extern double XYCInertia
		{
			[DispId(72)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(73)]
		public virtual extern double YZCInertia
		{
			[DispId(73)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(74)]
		public virtual extern double ZXCInertia
		{
			[DispId(74)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// The nine Principal values are separate getters on DispIds 75 to 83. The digits in each
		/// name give its row and column as the members are laid out here, and assembling a matrix
		/// is left to the caller.
		/// </summary>
		[DispId(75)]
		public virtual extern double Principal00
		{
			[DispId(75)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(76)]
		public virtual extern double Principal01
		{
			[DispId(76)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(77)]
		public virtual extern double Principal02
		{
			[DispId(77)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(78)]
		public virtual extern double Principal10
		{
			[DispId(78)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(79)]
		public virtual extern double Principal11
		{
			[DispId(79)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(80)]
		public virtual extern double Principal12
		{
			[DispId(80)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(81)]
		public virtual extern double Principal20
		{
			[DispId(81)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(82)]
		public virtual extern double Principal21
		{
			[DispId(82)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(83)]
		public virtual extern double Principal22
		{
			[DispId(83)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(84)]
		public virtual extern object PartMesh
		{
			[DispId(84)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(100)]
		public virtual extern double SolidSurfaceArea
		{
			[DispId(100)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// A parameterized property cannot be declared by name in C#, so its getter appears as the
		/// method get_MeshBC and is called as a method, taking envID as a 32-bit int by value.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object get_MeshBC([In] int envID);

		/// <summary>
		/// A uint crosses as an unsigned 32-bit value, so 3000000000 stays positive here, whereas
		/// the same bits read as int would give -1294967296.
		/// </summary>
		[DispId(102)]
		public virtual extern uint TopoId
		{
			[DispId(102)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Only a setter exists, so managed code can assign this object but cannot read it back
		/// through this property. The argument is marshaled as IDispatch.
		/// </summary>
		[DispId(103)]
		public virtual extern object MaterialFromEDA
		{
			[param: In]
			[DispId(103)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddCommandEditor();

		/// <summary>
		/// The setter takes a uint, so passing a negative value needs an explicit cast, and an
		/// unchecked cast of -1 arrives as 4294967295.
		/// </summary>
		[DispId(109)]
		public virtual extern uint NumTurns
		{
			[DispId(109)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(109)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(111)]
		public virtual extern object CommandEditors
		{
			[DispId(111)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(112)]
		public virtual extern object EDAMaterial
		{
			[DispId(112)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(241)]
		public virtual extern string EDAMaterialTransferId
		{
			[DispId(241)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(113)]
		public virtual extern DSMaterialPolarizationDirection MaterialPolarizationDirection
		{
			[DispId(113)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(113)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(114)]
		public virtual extern bool IsWindingBody
		{
			[DispId(114)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(8)]
		public virtual extern object ParameterSet
		{
			[DispId(8)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(211)]
		public virtual extern bool ThicknessMode
		{
			[DispId(211)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(208)]
		public virtual extern object Images
		{
			[DispId(208)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
		}

		[DispId(209)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddImage();

		/// <summary>
		/// This is another parameterized getter exposed as a method. It takes a dispatch ID as a
		/// plain int and returns an int, and the code here attaches no meaning to either value.
		/// </summary>
		[DispId(212)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_UnitTypeByDispid([In] int dispid);

		/// <summary>
		/// The unit string returns as a BSTR and is copied into a managed string, with the native
		/// copy freed by the marshaler.
		/// </summary>
		[DispId(213)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_UnitStringByDispid([In] int dispid);

		[DispId(214)]
		public virtual extern bool UserNameChange
		{
			[DispId(214)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(214)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// This follows the same pattern as get_UnitStringByDispid, with the dispid argument going
		/// in by value and the name coming back as a BSTR.
		/// </summary>
		[DispId(215)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_ParamNameByDispid([In] int dispid);

		[DispId(219)]
		public virtual extern DSAutoOrMan AutomaticOrManual
		{
			[DispId(219)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(219)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(216)]
		public virtual extern DSBeamOffsetType OffsetType
		{
			[DispId(216)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(216)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(217)]
		public virtual extern double OffsetX
		{
			[DispId(217)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(217)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(218)]
		public virtual extern double OffsetY
		{
			[DispId(218)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(218)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(220)]
		public virtual extern DSShellOffsetType ShellOffsetType
		{
			[DispId(220)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(220)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// GroupThisBody and BodyGroupPriority are independent int properties, and nothing in this
		/// class requires one to be set before the other.
		/// </summary>
		[DispId(239)]
		public virtual extern int GroupThisBody
		{
			[DispId(239)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(239)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(240)]
		public virtual extern int BodyGroupPriority
		{
			[DispId(240)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(240)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// UseReferenceTemperature and ReferenceTemperature are separate members. Setting one does
		/// not set the other, and any dependency between them is enforced only by the native
		/// object.
		/// </summary>
		[DispId(221)]
		public virtual extern bool UseReferenceTemperature
		{
			[DispId(221)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(221)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(222)]
		public virtual extern double ReferenceTemperature
		{
			[DispId(222)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(222)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Declared as int rather than bool, like IsVirtualBody and IsGenBody, so callers compare
		/// against numbers. The code gives no meaning to particular values.
		/// </summary>
		[DispId(223)]
		public virtual extern int IsInfluenceBody
		{
			[DispId(223)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(224)]
		public virtual extern int Phase
		{
			[DispId(224)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(224)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(85)]
		public virtual extern int NumRetries
		{
			[DispId(85)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(225)]
		public virtual extern EPrototypeModelType ModelType
		{
			[DispId(225)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(225)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// A parameterless method with its own DispId, so its result comes from a separate native
		/// call and need not equal the Thickness property.
		/// </summary>
		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern double GetThicknessInPartSystem();

		[DispId(227)]
		public virtual extern int IsVirtualBody
		{
			[DispId(227)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(228)]
		public virtual extern int MaterialPointSelection
		{
			[DispId(228)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(228)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// thicknessId goes in as an unsigned 32-bit value by value. The method returns nothing, so
		/// a failure shows up only as a COMException.
		/// </summary>
		[DispId(229)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MakeThicknessManual([In] uint thicknessId);

		/// <summary>
		/// This also takes a uint by value and returns nothing, so its effect is visible only
		/// through later reads of other members.
		/// </summary>
		[DispId(230)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitializeMaterialDependentAnalysisSettings([In] uint matDSId);

		[DispId(231)]
		public virtual extern int IsGenBody
		{
			[DispId(231)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(232)]
		public virtual extern uint CellsAlongCircumference
		{
			[DispId(232)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(232)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(233)]
		public virtual extern uint CellsThroughThickness
		{
			[DispId(233)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(233)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(237)]
		public virtual extern int VirtualBodyDefineByMeshGroup
		{
			[DispId(237)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(237)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(238)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddVirtualBodyFluidSurface();

		/// <summary>
		/// get_Tag and set_Tag are the get and put halves of one indexed property on DispId 10006.
		/// They are split into two methods because C# cannot declare that property by name, and
		/// both take the same uint index.
		/// </summary>
		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string get_Tag([In] uint index);

		[DispId(10006)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

		/// <summary>
		/// AddTag, RemoveTag, get_IsTagInUse and TagCount use DispIds 10002 to 10005. This class
		/// does nothing to tie TagCount to AddTag or RemoveTag, so any relation between the count
		/// and those calls is kept by the native object.
		/// </summary>
		[DispId(10003)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

		[DispId(10004)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

		/// <summary>
		/// The bool result of this method crosses as VARIANT_BOOL, the same as the bool properties,
		/// with any nonzero value read as true.
		/// </summary>
		[DispId(10005)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

		[DispId(10002)]
		public virtual extern uint TagCount
		{
			[DispId(10002)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(243)]
		public virtual extern bool isRemainSuppressed
		{
			[DispId(243)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(242)]
		public virtual extern string TransferId
		{
			[DispId(242)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			[DispId(242)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// This is a read-only member on DispId 245, separate from the settable Suppressed on
		/// DispId 14, so assigning Suppressed does not go through this property.
		/// </summary>
		[DispId(245)]
		public virtual extern bool SuppressedParameterized
		{
			[DispId(245)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(249)]
		public virtual extern double FluidBodyCrossArea
		{
			[DispId(249)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(249)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(250)]
		public virtual extern int FluidDiscretization
		{
			[DispId(250)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(250)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(251)]
		public virtual extern bool IsComposite
		{
			[DispId(251)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// Only a getter exists. Nothing in this class checks this flag before a setter runs, so
		/// setters always reach the native object, and any refusal comes back from there as a
		/// COMException.
		/// </summary>
		[DispId(10009)]
		public virtual extern bool ReadOnly
		{
			[DispId(10009)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(253)]
		public virtual extern string CrossSectionType
		{
			[DispId(253)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(254)]
		public virtual extern DSPrototypeBehavior Behavior
		{
			[DispId(254)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(254)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// MaterialColor is a uint, while Color further down is a signed int. A value with the top
		/// bit set therefore reads as positive here and would read as negative through an int
		/// member.
		/// </summary>
		[DispId(259)]
		public virtual extern uint MaterialColor
		{
			[DispId(259)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(252)]
		public virtual extern eBeamType BeamSolverCrossSectionType
		{
			[DispId(252)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(260)]
		public virtual extern double GasketInitialGap
		{
			[DispId(260)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(260)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(261)]
		public virtual extern string CrossSectionName
		{
			[DispId(261)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(267)]
		public virtual extern DSShellThermalVariation ShellThermalVariation
		{
			[DispId(267)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(267)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(266)]
		public virtual extern DSShellBodyDimension Dimension
		{
			[DispId(266)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(266)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(268)]
		public virtual extern bool IsGeometryWithExterior
		{
			[DispId(268)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(269)]
		public virtual extern bool MeshReadOnly
		{
			[DispId(269)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(269)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(270)]
		public virtual extern EprototypeLinkBehavior LinkTrussBehavior
		{
			[DispId(270)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(270)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// This is write-only: a uint can be assigned but no getter exists, so the current
		/// selection cannot be read through this property.
		/// </summary>
		[DispId(271)]
		public virtual extern uint CrossSectionSelection
		{
			[param: In]
			[DispId(271)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(272)]
		public virtual extern bool HomogeneousMembrane
		{
			[DispId(272)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(272)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(273)]
		public virtual extern double FiberCrossSectionArea
		{
			[DispId(273)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(273)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(274)]
		public virtual extern double FiberSpacing
		{
			[DispId(274)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(274)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Unlike the members around it, this method has no DispId attribute, so it has no explicit
		/// dispatch ID in this class. Calls made through the interface reach it by the interface's
		/// own mapping. propId goes in as an int by value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void uncheckParameter([In] int propId);

		[DispId(275)]
		public virtual extern double FiberAngle
		{
			[DispId(275)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(275)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// A float crosses as a 4-byte single, so a double assigned here needs a cast and keeps
		/// about seven significant digits: 0.1234567891 is stored as roughly 0.1234568. Shininess,
		/// Transparency and Specularity behave the same way.
		/// </summary>
		[DispId(276)]
		public virtual extern float Glow
		{
			[DispId(276)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(276)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(277)]
		public virtual extern float Shininess
		{
			[DispId(277)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(277)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(278)]
		public virtual extern float Transparency
		{
			[DispId(278)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(278)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Color is a signed int that is passed through unchanged in both directions.
		/// </summary>
		[DispId(279)]
		public virtual extern int Color
		{
			[DispId(279)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(279)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(280)]
		public virtual extern float Specularity
		{
			[DispId(280)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(280)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		[DispId(281)]
		public virtual extern DSShellElementStiffnessOption ShellElementStiffnessOption
		{
			[DispId(281)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[param: In]
			[DispId(281)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Like the other Add methods, this returns the native result as an IDispatch wrapper that
		/// callers cast to the interface they need.
		/// </summary>
		[DispId(282)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object AddPythonCodeEventBased();

		/// <summary>
		/// ExtraMeshConfigId and ExtraMeshId are read-only uints with separate DispIds, so reading
		/// both makes two native calls.
		/// </summary>
		[DispId(283)]
		public virtual extern uint ExtraMeshConfigId
		{
			[DispId(283)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(284)]
		public virtual extern uint ExtraMeshId
		{
			[DispId(284)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
