/*
 * Wraps a COM coclass as a .NET class: constructing it with new asks COM for the object registered
 * under the class GUID, and every member call is handed by the runtime to that object instead of
 * running managed code. No member has a body. Each is extern with InternalCall, and a getter and
 * setter that carry the same DispId are the two halves of one COM property. Strings cross as
 * BSTRs, and most object results arrive as IDispatch wrappers, so callers must cast them or bind
 * late. The class holds no state of its own; every value read or written lives in the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.DSObjectTypes;

    /// <summary>
    /// ComImport with ClassInterfaceType.None means the runtime builds no class interface. Calls
    /// reach the COM object through the IDSCoordinateSystemAuto interface the class implements, so
    /// that interface's layout decides which slot each call uses, not the order of members here.
    /// FCanCreate marks the coclass as creatable, and the Guid is the class identifier passed to
    /// COM when this type is constructed.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("c985c0e8-52cf-44de-ae85-9e34eb6779e0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class _DSCoordinateSystemAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSCoordinateSystemAuto
    {
        /// <summary>
        /// The getter and setter both use DispId 1, so late-bound callers see them as one property.
        /// The string is converted to a BSTR when set and back from a BSTR on return. A failure
        /// HRESULT from the object surfaces as a managed exception here and on every other member.
        /// </summary>
        [DispId(1)]
        public extern virtual string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return : MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param : In]
            [param : MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// No setter is declared, so C# code that assigns to this property will not compile.
        /// </summary>
        [DispId(2)]
        public extern virtual int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        [DispId(3)]
        public extern virtual int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// Marshaled as IDispatch, so the result is a runtime callable wrapper typed as object.
        /// Cast it to the expected interface or use dynamic before calling its members. The wrapper
        /// holds the COM reference until it is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [DispId(4)]
        public extern virtual object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return : MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returned through IDispatch like Parent, so it needs the same cast or late binding before
        /// use.
        /// </summary>
        [DispId(5)]
        public extern virtual object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return : MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// This property and ParameterSet at DispId 8 are separate COM members, even though both
        /// return IDispatch objects.
        /// </summary>
        [DispId(6)]
        public extern virtual object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return : MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// An enum return is marshaled as its underlying integer. A number the COM object returns
        /// outside the declared enum members still arrives as an enum value and is not rejected.
        /// </summary>
        [DispId(7)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        [DispId(10)]
        public extern virtual object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return : MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch result. AddFigure at DispId 41 is a separate invocation that returns
        /// its own object.
        /// </summary>
        [DispId(11)]
        public extern virtual object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return : MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Uses the same DSAutoOrMan enum type as the property at DispId 33, but here there is no
        /// setter.
        /// </summary>
        [DispId(35)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan ScopeMode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
        }

        /// <summary>
        /// The setter's [param: In] sends the enum by value, and nothing is copied back to the
        /// caller.
        /// </summary>
        [DispId(16)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSCoordinateSystemType CoordinateSystemType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param : In]
            set;
        }

        /// <summary>
        /// The getter and setter share DispId 87. Like the other enum members, the value crosses as
        /// its integer.
        /// </summary>
        [DispId(87)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysAlignType OriginAlignment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            set;
        }

        /// <summary>
        /// Write-only: only a setter is declared, so the object passed in cannot be read back
        /// through this wrapper. It is marshaled as IDispatch, so it must be a COM object or a
        /// managed object the runtime can expose through IDispatch.
        /// </summary>
        [DispId(12)]
        public extern virtual object OriginSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param : In]
            [param : MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The origin is held in three separate COM properties, DispIds 17 to 19. Setting a full
        /// origin therefore takes three calls, each applied on its own.
        /// </summary>
        [DispId(17)]
        public extern virtual double OriginXLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(17)]
            [param : In]
            set;
        }

        [DispId(18)]
        public extern virtual double OriginYLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param : In]
            set;
        }

        [DispId(19)]
        public extern virtual double OriginZLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param : In]
            set;
        }

        /// <summary>
        /// In a COM interop signature a bool is marshaled by default as VARIANT_BOOL, and the
        /// runtime converts it to a managed bool.
        /// </summary>
        [DispId(15)]
        public extern virtual bool IsGlobal
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        /// <summary>
        /// The nine direction components, DispIds 20 to 28, are read one call at a time and have no
        /// setters. Reading a whole axis takes three calls, and nothing here ties the three
        /// readings to one snapshot if the object changes between them.
        /// </summary>
        [DispId(20)]
        public extern virtual double XDirectionXValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }

        [DispId(21)]
        public extern virtual double XDirectionYValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }

        [DispId(22)]
        public extern virtual double XDirectionZValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        [DispId(23)]
        public extern virtual double YDirectionXValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
        }

        [DispId(24)]
        public extern virtual double YDirectionYValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            get;
        }

        [DispId(25)]
        public extern virtual double YDirectionZValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }

        [DispId(26)]
        public extern virtual double ZDirectionXValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
        }

        [DispId(27)]
        public extern virtual double ZDirectionYValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(27)]
            get;
        }

        [DispId(28)]
        public extern virtual double ZDirectionZValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(28)]
            get;
        }

        /// <summary>
        /// Each call invokes DispId 40 on the COM object again, so calling it twice runs that
        /// method twice. The result comes back as an IDispatch wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(40)]
        [return : MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddComment();


        /// <summary>
        /// Like AddComment, this is a fresh COM invocation on each call, here at DispId 41.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(41)]
        [return : MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddFigure();


        /// <summary>
        /// This and the next two properties, DispIds 30 to 32, are read-only values, each fetched
        /// with its own call.
        /// </summary>
        [DispId(30)]
        public extern virtual double EulerAngleXY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            get;
        }

        [DispId(31)]
        public extern virtual double EulerAngleYZ
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            get;
        }

        [DispId(32)]
        public extern virtual double EulerAngleZX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(32)]
            get;
        }

        /// <summary>
        /// Settable, unlike ScopeMode, which shares the DSAutoOrMan type. The setter passes the
        /// enum in by value.
        /// </summary>
        [DispId(33)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSAutoOrMan MelmedexSystemAuto
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param : In]
            set;
        }

        /// <summary>
        /// The getter and setter share DispId 34. The int crosses unchanged as a 32-bit value.
        /// </summary>
        [DispId(34)]
        public extern virtual int MelmedexSystemNumber
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param : In]
            set;
        }

        [DispId(8)]
        public extern virtual object ParameterSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return : MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// IDispatch result. AddImage at DispId 42 is a separate call.
        /// </summary>
        [DispId(36)]
        public extern virtual object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [return : MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(42)]
        [return : MarshalAs(UnmanagedType.IDispatch)]
        public extern virtual object AddImage();


        /// <summary>
        /// Distinct from ShowGloballyAvailableUnderCSGroup at DispId 39. Setting one does not set
        /// the other through this class.
        /// </summary>
        [DispId(37)]
        public extern virtual bool GloballyAvailable
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param : In]
            set;
        }

        /// <summary>
        /// This and the three direction flags, DispIds 50 to 53, are separate bool properties, each
        /// read or written by its own call.
        /// </summary>
        [DispId(50)]
        public extern virtual bool OriginAssociativity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param : In]
            set;
        }

        /// <summary>
        /// Read-only BSTR, converted to a managed string on return.
        /// </summary>
        [DispId(60)]
        public extern virtual string OriginString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [return : MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(51)]
        public extern virtual bool XDirectionAssociativity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param : In]
            set;
        }

        [DispId(52)]
        public extern virtual bool YDirectionAssociativity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(52)]
            [param : In]
            set;
        }

        [DispId(53)]
        public extern virtual bool ZDirectionAssociativity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param : In]
            set;
        }

        /// <summary>
        /// Plain int get and put at DispId 70. The value is passed through as it is.
        /// </summary>
        [DispId(70)]
        public extern virtual int AxisPriority
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [param : In]
            set;
        }

        /// <summary>
        /// The setter has no [param: In]. That changes nothing, because a by-value enum is only
        /// passed in.
        /// </summary>
        [DispId(81)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData PrimaryAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(81)]
            set;
        }

        [DispId(82)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysData SecondaryAxis
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(82)]
            set;
        }

        /// <summary>
        /// The getter and setter share DispId 85. Its secondary counterpart below uses DispId 86.
        /// </summary>
        [DispId(85)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysAlignType PrimaryAxisAlignment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            set;
        }

        [DispId(86)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.eAnsCSysAlignType SecondaryAxisAlignment
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            set;
        }

        /// <summary>
        /// Write-only IDispatch argument, like OriginSelection. A value set here cannot be read
        /// back through this wrapper.
        /// </summary>
        [DispId(83)]
        public extern virtual object PrimaryAxisSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(83)]
            [param : In]
            [param : MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Write-only, at DispId 84. Marshaled as IDispatch, the same as the primary-axis
        /// selection.
        /// </summary>
        [DispId(84)]
        public extern virtual object SecondaryAxisSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            [param : In]
            [param : MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// DispIds 90 to 92 are separate from the origin properties at 17 to 19. Setting one group
        /// does not change the other through this class.
        /// </summary>
        [DispId(90)]
        public extern virtual double InitialOriginXLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(90)]
            [param : In]
            set;
        }

        [DispId(91)]
        public extern virtual double InitialOriginYLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(91)]
            [param : In]
            set;
        }

        [DispId(92)]
        public extern virtual double InitialOriginZLocation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(92)]
            [param : In]
            set;
        }

        /// <summary>
        /// Returned as a typed interface rather than IDispatch. Its members are called through that
        /// interface directly, with no cast or late binding.
        /// </summary>
        [DispId(100)]
        public extern virtual IDSCSysTransformsHelper TransformsHelper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return : MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This and the next two direction strings, DispIds 200 to 202, are read-only BSTRs.
        /// </summary>
        [DispId(200)]
        public extern virtual string XDirectionString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(200)]
            [return : MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(201)]
        public extern virtual string YDirectionString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(201)]
            [return : MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(202)]
        public extern virtual string ZDirectionString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(202)]
            [return : MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Write-only, like the other selection setters. This wrapper keeps no copy of the object
        /// passed in.
        /// </summary>
        [DispId(13)]
        public extern virtual object XDirectionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param : In]
            [param : MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(14)]
        public extern virtual object YDirectionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param : In]
            [param : MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Uses DispId 29, not a number next to 13 and 14, because 15 belongs to IsGlobal.
        /// Late-bound callers must use these exact ids.
        /// </summary>
        [DispId(29)]
        public extern virtual object ZDirectionSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param : In]
            [param : MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Int get and put at DispId 101, passed through without any range check in this class.
        /// </summary>
        [DispId(101)]
        public extern virtual int TransformIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param : In]
            set;
        }

        /// <summary>
        /// This class never consults this value. Every setter here forwards straight to the COM
        /// object whatever it returns.
        /// </summary>
        [DispId(102)]
        public extern virtual bool ReadOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
        }

        /// <summary>
        /// Both directions are marshaled as a typed interface pointer. The setter hands the COM
        /// object an interface reference, not an IDispatch.
        /// </summary>
        [DispId(103)]
        public extern virtual Melmedex.Common.Interop.AnsCoreObjects.IAnsTransformableCoordinateSystem AnsTransformableCoordinateSystemData
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [return : MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param : In]
            [param : MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Write-only and separate from OriginSelection at DispId 12, even though both take an
        /// IDispatch argument.
        /// </summary>
        [DispId(93)]
        public extern virtual object OriginLocationSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(93)]
            [param : In]
            [param : MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// get_Tag and set_Tag share DispId 10006. They are the get and put halves of one indexed
        /// COM property, exposed as methods because C# cannot declare a named property with a
        /// parameter. The index is a uint, so a negative number cannot be passed. The COM object
        /// decides which indices are valid, and a failure HRESULT for one surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return : MarshalAs(UnmanagedType.BStr)]
        public extern virtual string get_Tag([In] uint index);

        /// <summary>
        /// Takes the same uint index as get_Tag plus the new value, which is passed in as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public extern virtual void set_Tag([In] uint index, [In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Takes only the string, with no index. Where the new entry ends up is decided by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public extern virtual void AddTag([In][MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Identifies the tag by its string value, not by the index get_Tag uses. The COM object
        /// decides what happens on a missing or duplicate value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public extern virtual void RemoveTag([In][MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The get_ prefix and single parameter make this the getter of a string-keyed indexed
        /// property at DispId 10005. The result is marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public extern virtual bool get_IsTagInUse([In][MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only uint at DispId 10002, the same unsigned type as the index get_Tag takes.
        /// </summary>
        [DispId(10002)]
        public extern virtual uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// An int get and put, separate from the write-only, IDispatch-typed OriginSelection.
        /// </summary>
        [DispId(94)]
        public extern virtual int OriginComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(94)]
            [param : In]
            set;
        }

        /// <summary>
        /// Write-only IDispatch argument at DispId 104, and it cannot be read back here.
        /// </summary>
        [DispId(104)]
        public extern virtual object HitPointNormalSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param : In]
            [param : MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// pDisp goes across as IDispatch. coordSystemID is a plain by-value int, so it needs no
        /// [In]. The method returns nothing, so its outcome is seen only through the object's
        /// properties afterwards, or as an exception on a failure HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        public extern virtual void InsertCoordinateSystemOnHitPoint([In][MarshalAs(UnmanagedType.IDispatch)] object pDisp, int coordSystemID);

        /// <summary>
        /// Bool get and put at DispId 38, marshaled as VARIANT_BOOL in both directions.
        /// </summary>
        [DispId(38)]
        public extern virtual bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param : In]
            set;
        }

        /// <summary>
        /// Read-only enum at DispId 106. An out-of-range number from the object is not rejected.
        /// </summary>
        [DispId(106)]
        public extern virtual Melmedex.Common.Interop.DSObjectTypes.DSCoordinateSystemAttachedTo AttachedTo
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
        }

        /// <summary>
        /// Separate from GloballyAvailable at DispId 37, and written with its own call.
        /// </summary>
        [DispId(39)]
        public extern virtual bool ShowGloballyAvailableUnderCSGroup
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param : In]
            set;
        }

        /// <summary>
        /// BSTR get and put at DispId 107, separate from Name at DispId 1.
        /// </summary>
        [DispId(107)]
        public extern virtual string MelmedexSystemName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            [return : MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(107)]
            [param : In]
            [param : MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Getter of an int-keyed indexed property at DispId 108. The subset value is passed
        /// through unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public extern virtual int get_UnsuppressedNumInSelection([In] int subset);

        /// <summary>
        /// Takes the same subset value as get_UnsuppressedNumInSelection plus referenceIndex. The
        /// result arrives as a BSTR and is converted to a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        [return : MarshalAs(UnmanagedType.BStr)]
        public extern virtual string GetUnsuppressedPartTopoPair([In] int subset, [In] int referenceIndex);

    }

}
