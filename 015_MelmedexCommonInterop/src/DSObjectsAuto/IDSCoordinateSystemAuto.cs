/*
 * Declares the managed view of an existing dual COM interface for a coordinate system object,
 * identified by its interface GUID. Callers get an instance from the COM server and call through
 * it. Scalar properties pass plain numbers, enums and booleans. Strings cross as BSTRs, and
 * related objects come back as IDispatch pointers typed as object. Several selection inputs are
 * write-only setters. Tags are reached through paired get and set methods on a shared dispatch ID.
 */
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.AnsCoreObjects;
using Melmedex.Common.Interop.DSObjectTypes;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
/// <summary>
/// ComImport means the runtime supplies no implementation and only binds this declaration to the
/// COM object's interface. InterfaceIsDual allows both vtable and IDispatch calls. Vtable slots
/// follow declaration order, so reordering or inserting members shifts every later slot even when
/// the DispIds stay the same.
/// </summary>
[ComImport]
[Guid("98b93511-a984-4b4d-8dbd-add79b259951")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface IDSCoordinateSystemAuto
{
/// <summary>
/// The BStr attributes on both accessors convert between .NET strings and COM BSTRs in each
/// direction.
/// </summary>
[DispId(1)]
string Name
{
[return: MarshalAs(UnmanagedType.BStr)]
get;
[param: In, MarshalAs(UnmanagedType.BStr)]
set;
}

[DispId(2)]
int ID { get; }

[DispId(3)]
int Class { get; }

/// <summary>
/// Object-returning getters marked IDispatch hand back COM objects whose exact type is not declared
/// here, so callers must cast them or use late binding.
/// </summary>
[DispId(4)]
object Parent
{
[return: MarshalAs(UnmanagedType.IDispatch)]
get;
}

[DispId(5)]
object Children
{
[return: MarshalAs(UnmanagedType.IDispatch)]
get;
}

[DispId(6)]
object Parameters
{
[return: MarshalAs(UnmanagedType.IDispatch)]
get;
}

[DispId(7)]
eObjectState State { get; }

[DispId(10)]
object Comments
{
[return: MarshalAs(UnmanagedType.IDispatch)]
get;
}

[DispId(11)]
object Figures
{
[return: MarshalAs(UnmanagedType.IDispatch)]
get;
}

/// <summary>
/// DispIds are not in declaration order, for example 35 here and then 16. Late-bound calls use the
/// number and vtable calls use the position, so both must match the server independently.
/// </summary>
[DispId(35)]
DSAutoOrMan ScopeMode { get; }

[DispId(16)]
DSCoordinateSystemType CoordinateSystemType
{
get;
[param: In]
set;
}

[DispId(87)]
eAnsCSysAlignType OriginAlignment { get; set; }

/// <summary>
/// This property has only a setter, so the value passed cannot be read back through this member.
/// The argument must be an object that can be marshalled as IDispatch.
/// </summary>
[DispId(12)]
object OriginSelection
{
[param: In, MarshalAs(UnmanagedType.IDispatch)]
set;
}

[DispId(17)]
double OriginXLocation
{
get;
[param: In]
set;
}

[DispId(18)]
double OriginYLocation
{
get;
[param: In]
set;
}

[DispId(19)]
double OriginZLocation
{
get;
[param: In]
set;
}

[DispId(15)]
bool IsGlobal { get; }

[DispId(20)]
double XDirectionXValue { get; }

[DispId(21)]
double XDirectionYValue { get; }

[DispId(22)]
double XDirectionZValue { get; }

[DispId(23)]
double YDirectionXValue { get; }

[DispId(24)]
double YDirectionYValue { get; }

[DispId(25)]
double YDirectionZValue { get; }

[DispId(26)]
double ZDirectionXValue { get; }

[DispId(27)]
double ZDirectionYValue { get; }

[DispId(28)]
double ZDirectionZValue { get; }

[DispId(40)]
[return: MarshalAs(UnmanagedType.IDispatch)]
object AddComment();

[DispId(41)]
[return: MarshalAs(UnmanagedType.IDispatch)]
object AddFigure();

[DispId(30)]
double EulerAngleXY { get; }

[DispId(31)]
double EulerAngleYZ { get; }

[DispId(32)]
double EulerAngleZX { get; }

[DispId(33)]
DSAutoOrMan MelmedexSystemAuto
{
get;
[param: In]
set;
}

[DispId(34)]
int MelmedexSystemNumber
{
get;
[param: In]
set;
}

[DispId(8)]
object ParameterSet
{
[return: MarshalAs(UnmanagedType.IDispatch)]
get;
}

[DispId(36)]
object Images
{
[return: MarshalAs(UnmanagedType.IDispatch)]
get;
}

[DispId(42)]
[return: MarshalAs(UnmanagedType.IDispatch)]
object AddImage();

[DispId(37)]
bool GloballyAvailable
{
get;
[param: In]
set;
}

[DispId(50)]
bool OriginAssociativity
{
get;
[param: In]
set;
}

[DispId(60)]
string OriginString
{
[return: MarshalAs(UnmanagedType.BStr)]
get;
}

[DispId(51)]
bool XDirectionAssociativity
{
get;
[param: In]
set;
}

[DispId(52)]
bool YDirectionAssociativity
{
get;
[param: In]
set;
}

[DispId(53)]
bool ZDirectionAssociativity
{
get;
[param: In]
set;
}

[DispId(70)]
int AxisPriority
{
get;
[param: In]
set;
}

[DispId(81)]
eAnsCSysData PrimaryAxis { get; set; }

[DispId(82)]
eAnsCSysData SecondaryAxis { get; set; }

[DispId(85)]
eAnsCSysAlignType PrimaryAxisAlignment { get; set; }

[DispId(86)]
eAnsCSysAlignType SecondaryAxisAlignment { get; set; }

[DispId(83)]
object PrimaryAxisSelection
{
[param: In, MarshalAs(UnmanagedType.IDispatch)]
set;
}

[DispId(84)]
object SecondaryAxisSelection
{
[param: In, MarshalAs(UnmanagedType.IDispatch)]
set;
}

[DispId(90)]
double InitialOriginXLocation
{
get;
[param: In]
set;
}

[DispId(91)]
double InitialOriginYLocation
{
get;
[param: In]
set;
}

[DispId(92)]
double InitialOriginZLocation
{
get;
[param: In]
set;
}

/// <summary>
/// Marshalling as Interface returns a typed COM interface rather than a bare IDispatch, so its
/// members can be called directly.
/// </summary>
[DispId(100)]
IDSCSysTransformsHelper TransformsHelper
{
[return: MarshalAs(UnmanagedType.Interface)]
get;
}

[DispId(200)]
string XDirectionString
{
[return: MarshalAs(UnmanagedType.BStr)]
get;
}

[DispId(201)]
string YDirectionString
{
[return: MarshalAs(UnmanagedType.BStr)]
get;
}

[DispId(202)]
string ZDirectionString
{
[return: MarshalAs(UnmanagedType.BStr)]
get;
}

[DispId(13)]
object XDirectionSelection
{
[param: In, MarshalAs(UnmanagedType.IDispatch)]
set;
}

[DispId(14)]
object YDirectionSelection
{
[param: In, MarshalAs(UnmanagedType.IDispatch)]
set;
}

[DispId(29)]
object ZDirectionSelection
{
[param: In, MarshalAs(UnmanagedType.IDispatch)]
set;
}

[DispId(101)]
int TransformIndex
{
get;
[param: In]
set;
}

[DispId(102)]
bool ReadOnly { get; }

[DispId(103)]
IAnsTransformableCoordinateSystem AnsTransformableCoordinateSystemData
{
[return: MarshalAs(UnmanagedType.Interface)]
get;
[param: In, MarshalAs(UnmanagedType.Interface)]
set;
}

[DispId(93)]
object OriginLocationSelection
{
[param: In, MarshalAs(UnmanagedType.IDispatch)]
set;
}

/// <summary>
/// get_Tag and set_Tag share DispId 10006 because they are the get and put halves of one indexed
/// property. C# interfaces cannot declare named indexed properties, so the two halves are written
/// as methods. The index is unsigned, the same type as TagCount.
/// </summary>
[DispId(10006)]
[return: MarshalAs(UnmanagedType.BStr)]
string get_Tag([In] uint index);

[DispId(10006)]
void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

[DispId(10003)]
void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

[DispId(10004)]
void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

/// <summary>
/// By default, COM interop marshals a bool return as a VARIANT_BOOL.
/// </summary>
[DispId(10005)]
bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

[DispId(10002)]
uint TagCount { get; }

[DispId(94)]
int OriginComponentSelection
{
get;
[param: In]
set;
}

[DispId(104)]
object HitPointNormalSelection
{
[param: In, MarshalAs(UnmanagedType.IDispatch)]
set;
}

/// <summary>
/// Only the first argument is marshalled as IDispatch, while the integer identifier is passed by
/// value.
/// </summary>
[DispId(105)]
void InsertCoordinateSystemOnHitPoint([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, int coordSystemID);

[DispId(38)]
bool Suppressed
{
get;
[param: In]
set;
}

[DispId(106)]
DSCoordinateSystemAttachedTo AttachedTo { get; }

[DispId(39)]
bool ShowGloballyAvailableUnderCSGroup
{
get;
[param: In]
set;
}

[DispId(107)]
string MelmedexSystemName
{
[return: MarshalAs(UnmanagedType.BStr)]
get;
[param: In, MarshalAs(UnmanagedType.BStr)]
set;
}

/// <summary>
/// Like get_Tag, this is a parameterized getter written as a method, with an integer subset
/// argument.
/// </summary>
[DispId(108)]
int get_UnsuppressedNumInSelection([In] int subset);

/// <summary>
/// The result comes back as a BSTR built from the subset and referenceIndex arguments.
/// </summary>
[DispId(109)]
[return: MarshalAs(UnmanagedType.BStr)]
string GetUnsuppressedPartTopoPair([In] int subset, [In] int referenceIndex);
}
}
