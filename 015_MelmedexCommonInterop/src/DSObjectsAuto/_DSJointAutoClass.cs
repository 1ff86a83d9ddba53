/*
 * Gives .NET code typed access to a COM joint object: the class holds no fields, and every member
 * is an extern declaration whose body the runtime supplies by forwarding the call through COM
 * interop to the object created from the class GUID. Each property and method carries a DispId, so
 * late-bound IDispatch callers and calls made through IDSJointAuto reach the same entry by number;
 * a property's getter and setter share one DispId. Values are converted at the boundary: strings
 * as BSTR, returned sub-objects as IDispatch wrappers, and loosely typed data as VARIANT. Every
 * read and write goes straight to the COM object, so nothing is cached here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// ClassInterface((short) 0) is ClassInterfaceType.None, so no class interface is generated and
    /// COM sees only the implemented interface. TypeLibType((short) 2) is
    /// TypeLibTypeFlags.FCanCreate, which marks the coclass as creatable. Because of ComImport and
    /// Guid, constructing this class makes the runtime create the COM object registered under that
    /// CLSID; if no such class is registered, construction throws a COMException. The compiler
    /// rejects any non-extern member added here, because a ComImport class can hold no managed
    /// bodies.
    /// </summary>
    [ClassInterface((short) 0)]
    [ComImport]
    [Guid("29fe53e9-c314-447f-b586-939272642d16")]
    [TypeLibType((short) 2)]
    public class _DSJointAutoClass : IDSJointAuto
    {
        /// <summary>
        /// Read-write string marshaled as a BSTR in both directions; a null string is sent as a
        /// null BSTR, and what the COM object does with it is decided on that side.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            // The runtime turns the returned BSTR into a managed string and frees the BSTR, so
            // callers never handle native string memory.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The In direction means the new name is only copied into COM; nothing is marshaled
            // back into the caller's string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }

        /// <summary>
        /// Read-only integer; with no setter declared, any assignment fails at compile time rather
        /// than at the COM boundary.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }

        /// <summary>
        /// The returned IDispatch pointer arrives wrapped in a runtime-callable wrapper typed as
        /// object, so callers must cast it to a known interface or bind late. The wrapper keeps a
        /// COM reference until it is collected or released with Marshal.ReleaseComObject.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Like Parent, each read creates or reuses a wrapper around the IDispatch pointer the COM
        /// object hands out; no collection is held on the .NET side.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returned as an IDispatch wrapper, so enumerating or indexing it needs either a cast to a
        /// known collection interface or late binding.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Enum values cross the boundary as their underlying integer, so a number the COM object
        /// returns that has no named member still arrives unchanged as an undefined enum value.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }

        /// <summary>
        /// DispIds are not in declaration order (7 is followed by 26 here), because dispatch binds
        /// by number. Reordering members leaves behavior unchanged, but editing a DispId silently
        /// points the member at a different COM entry.
        /// </summary>
        [DispId(26)]
        public virtual extern DSObjectTypes.DSJointScopingType JointScopingType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(26)]
            [param: In]
            set;
        }

        /// <summary>
        /// Settable enum for the reference side; the mobile side has its own copy at DispId 37, and
        /// GeometryDefineBy at DispId 104 is a third, separate entry.
        /// </summary>
        [DispId(33)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType ReferenceGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(33)]
            [param: In]
            set;
        }

        /// <summary>
        /// Plain integer passed by value in both directions; any range or validity check on the
        /// component value happens inside the COM object.
        /// </summary>
        [DispId(34)]
        public virtual extern int ReferenceComponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(34)]
            [param: In]
            set;
        }

        /// <summary>
        /// Typed uint, so values above int.MaxValue fit, while converting a negative int into it
        /// needs an unchecked cast.
        /// </summary>
        [DispId(73)]
        public virtual extern uint ReferenceRemotePointSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(73)]
            [param: In]
            set;
        }

        /// <summary>
        /// Write-only: C# code cannot read this back through this member. The value is marshaled as
        /// an IDispatch pointer, so a wrapper obtained from another COM member passes its own
        /// underlying pointer back unchanged. The readable members for the reference side are
        /// string-valued, such as ReferenceSetString and ReferenceBodyName.
        /// </summary>
        [DispId(12)]
        public virtual extern object ReferenceSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Read-only BSTR; unlike Name it has no setter, so the value can only change through other
        /// members or the COM object itself.
        /// </summary>
        [DispId(23)]
        public virtual extern string ReferenceBodyName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Integer selection kept separate from ReferenceComponent (DispId 34), so setting one does
        /// not set the other on the .NET side.
        /// </summary>
        [DispId(14)]
        public virtual extern int ReferenceCoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In]
            set;
        }

        /// <summary>
        /// The mobile members mirror the reference block with their own DispIds: 37, 35, 74, 13, 24
        /// and 29 against 33, 34, 73, 12, 23 and 14. Each side is therefore read and written
        /// independently.
        /// </summary>
        [DispId(37)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType MobileGeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(37)]
            [param: In]
            set;
        }

        /// <summary>
        /// Mobile counterpart of ReferenceComponent; a value written here goes to DispId 35, never
        /// to 34.
        /// </summary>
        [DispId(35)]
        public virtual extern int MobileComponent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(35)]
            [param: In]
            set;
        }

        /// <summary>
        /// Same uint width as ReferenceRemotePointSelection, with the same unchecked-cast rule for
        /// negative ints.
        /// </summary>
        [DispId(74)]
        public virtual extern uint MobileRemotePointSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(74)]
            [param: In]
            set;
        }

        /// <summary>
        /// Write-only IDispatch setter, like ReferenceSet; MobileSetString and MobileBodyName are
        /// the readable string members for this side.
        /// </summary>
        [DispId(13)]
        public virtual extern object MobileSet
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(24)]
        public virtual extern string MobileBodyName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Integer selection for the mobile side, stored under DispId 29 rather than the reference
        /// side's 14.
        /// </summary>
        [DispId(29)]
        public virtual extern int MobileCoordinateSystemSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(29)]
            [param: In]
            set;
        }

        /// <summary>
        /// Settable enum under DispId 10; JointBushingType and GeneralPrimitiveType are separate
        /// settable enums with their own DispIds.
        /// </summary>
        [DispId(10)]
        public virtual extern DSObjectTypes.DSJointType JointType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [param: In]
            set;
        }

        [DispId(85)]
        public virtual extern DSObjectTypes.DSJointBushingType JointBushingType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(85)]
            [param: In]
            set;
        }

        /// <summary>
        /// For COM calls a bool is marshaled by default as VARIANT_BOOL, so true travels as -1 and
        /// false as 0. SuppressedForSolve (DispId 114) is a separate, read-only flag.
        /// </summary>
        [DispId(11)]
        public virtual extern bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In]
            set;
        }

        /// <summary>
        /// Readable collection matching AddComment (DispId 80); both hand back IDispatch wrappers.
        /// </summary>
        [DispId(15)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(25)]
        public virtual extern object Figures
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Marshaled as a VARIANT rather than as IDispatch, so the managed type of the result
        /// depends on what the COM side puts in it: a SAFEARRAY becomes a managed array, a VT_EMPTY
        /// VARIANT becomes null, and so on. Callers should check the type before casting.
        /// </summary>
        [DispId(16)]
        public virtual extern object Prototypes
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// DispId 152 is the highest joint-specific number here, even though the member is declared
        /// early; the order of members here has no effect on dispatch.
        /// </summary>
        [DispId(152)]
        public virtual extern DSObjectTypes.DSJointGeneralPrimitiveType GeneralPrimitiveType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            [param: In]
            set;
        }

        /// <summary>
        /// The three translation axes are each read-write under DispIds 17, 18 and 19.
        /// </summary>
        [DispId(17)]
        public virtual extern DSObjectTypes.FixedOrFree TranslationXFixedOrFree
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
        public virtual extern DSObjectTypes.FixedOrFree TranslationYFixedOrFree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(18)]
            [param: In]
            set;
        }

        [DispId(19)]
        public virtual extern DSObjectTypes.FixedOrFree TranslationZFixedOrFree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(19)]
            [param: In]
            set;
        }

        /// <summary>
        /// Settable enum for rotation; the three per-axis rotation values that follow only have
        /// getters.
        /// </summary>
        [DispId(84)]
        public virtual extern DSObjectTypes.DSJointRotationDOFType RotationDOF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(84)]
            [param: In]
            set;
        }

        /// <summary>
        /// Getter only, unlike the translation axes, so C# code cannot set a rotation axis to fixed
        /// or free through this member; DispIds 20, 21 and 22 cover X, Y and Z.
        /// </summary>
        [DispId(20)]
        public virtual extern DSObjectTypes.FixedOrFree RotationXFixedOrFree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            get;
        }

        [DispId(21)]
        public virtual extern DSObjectTypes.FixedOrFree RotationYFixedOrFree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
        }

        [DispId(22)]
        public virtual extern DSObjectTypes.FixedOrFree RotationZFixedOrFree
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
        }

        /// <summary>
        /// Each stop has an enum type member and a double value member, and the type's DispId is
        /// one above its value's: X min is 44 and 43, X max is 46 and 45. The axes follow in blocks
        /// of five numbers (X 43 to 46, Y 48 to 51, Z 53 to 56, RX 58 to 61, RY 63 to 66, RZ 68 to
        /// 71), so DispIds 47, 52, 57, 62 and 67 are not used by this class.
        /// </summary>
        [DispId(44)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsXMinType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(44)]
            [param: In]
            set;
        }

        /// <summary>
        /// Doubles are passed by value with no conversion, so NaN or infinity reaches the COM
        /// object unchanged; whether min stays below max is not enforced on the .NET side.
        /// </summary>
        [DispId(43)]
        public virtual extern double JointStopsXMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(43)]
            [param: In]
            set;
        }

        [DispId(46)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsXMaxType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(46)]
            [param: In]
            set;
        }

        [DispId(45)]
        public virtual extern double JointStopsXMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(45)]
            [param: In]
            set;
        }

        [DispId(49)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsYMinType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(49)]
            [param: In]
            set;
        }

        [DispId(48)]
        public virtual extern double JointStopsYMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(48)]
            [param: In]
            set;
        }

        [DispId(51)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsYMaxType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [param: In]
            set;
        }

        [DispId(50)]
        public virtual extern double JointStopsYMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }

        [DispId(54)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsZMinType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [param: In]
            set;
        }

        [DispId(53)]
        public virtual extern double JointStopsZMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(53)]
            [param: In]
            set;
        }

        [DispId(56)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsZMaxType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            [param: In]
            set;
        }

        [DispId(55)]
        public virtual extern double JointStopsZMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }

        /// <summary>
        /// Rotational stops use the same enum and double pattern as the translational ones,
        /// starting at DispId 58.
        /// </summary>
        [DispId(59)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsRXMinType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In]
            set;
        }

        [DispId(58)]
        public virtual extern double JointStopsRXMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In]
            set;
        }

        [DispId(61)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsRXMaxType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(61)]
            [param: In]
            set;
        }

        [DispId(60)]
        public virtual extern double JointStopsRXMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [param: In]
            set;
        }

        [DispId(64)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsRYMinType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(64)]
            [param: In]
            set;
        }

        [DispId(63)]
        public virtual extern double JointStopsRYMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            [param: In]
            set;
        }

        [DispId(66)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsRYMaxType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(66)]
            [param: In]
            set;
        }

        [DispId(65)]
        public virtual extern double JointStopsRYMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(65)]
            [param: In]
            set;
        }

        [DispId(69)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsRZMinType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(69)]
            [param: In]
            set;
        }

        [DispId(68)]
        public virtual extern double JointStopsRZMin
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(68)]
            [param: In]
            set;
        }

        [DispId(71)]
        public virtual extern DSObjectTypes.DSJointStopType JointStopsRZMaxType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(71)]
            [param: In]
            set;
        }

        [DispId(70)]
        public virtual extern double JointStopsRZMax
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(70)]
            [param: In]
            set;
        }

        /// <summary>
        /// A single double under DispId 72, shared by all axes rather than given per axis.
        /// </summary>
        [DispId(72)]
        public virtual extern double JointStopsRestitution
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(72)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared with the same enum type as JointBushingType (DispId 85) but stored under its
        /// own DispId 86, as BushingDampingCoefficients is under 87.
        /// </summary>
        [DispId(86)]
        public virtual extern DSObjectTypes.DSJointBushingType BushingStiffnessCoefficients
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(86)]
            [param: In]
            set;
        }

        [DispId(87)]
        public virtual extern DSObjectTypes.DSJointBushingType BushingDampingCoefficients
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(87)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns an IDispatch wrapper for the object the COM side creates; the readable
        /// collection with the matching name is Comments (DispId 15).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(80)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// Figures (DispId 25) is the readable collection with the matching name; this method
        /// returns an IDispatch wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(81)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// Read-only BSTR for the reference side; it pairs by name with the write-only
        /// ReferenceSet, but the two use different DispIds (30 and 12) and different types.
        /// </summary>
        [DispId(30)]
        public virtual extern string ReferenceSetString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(30)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(31)]
        public virtual extern string MobileSetString
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(31)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. Because PreserveSig is not set, a failing
        /// HRESULT from the COM object is thrown as an exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(32)]
        public virtual extern void FlipReferenceMobileSurfaces();

        /// <summary>
        /// Readable collection paired by name with AddImage (DispId 82).
        /// </summary>
        [DispId(36)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(36)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(82)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Read-write enum; like the other enums, an undefined numeric value passes through
        /// unchecked in either direction.
        /// </summary>
        [DispId(38)]
        public virtual extern DSObjectTypes.DSJointCapability Capability
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(38)]
            [param: In]
            set;
        }

        [DispId(39)]
        public virtual extern DSObjectTypes.DSJointInitialPosition InitialPosition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(39)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only VARIANT_BOOL result; it can be read before a solve or update to check the
        /// geometry selections, without setting anything.
        /// </summary>
        [DispId(40)]
        public virtual extern bool HasValidGeoSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(40)]
            get;
        }

        /// <summary>
        /// Read-only uint; there is no setter, so the value is set only by the COM object.
        /// </summary>
        [DispId(41)]
        public virtual extern uint ElementReference
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(41)]
            get;
        }

        /// <summary>
        /// The method returns an IDispatch wrapper, and the readable collection with the matching
        /// name is CommandEditors at DispId 42.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(83)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();

        [DispId(42)]
        public virtual extern object CommandEditors
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(42)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The get_ prefix with an argument is how a COM property with parameters appears in C#,
        /// which cannot declare named indexed properties. The argument is a plain int, so DispId
        /// numbers declared here, such as 43 for JointStopsXMin, fit it directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(75)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// Same int argument as get_UnitTypeByDispid, returning a BSTR that the runtime converts to
        /// a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(76)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// Takes the same int argument as the two unit queries above but has its own DispId (77),
        /// and returns a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(77)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Reference and mobile behavior are separate enums under DispIds 100 and 101.
        /// </summary>
        [DispId(100)]
        public virtual extern DSObjectTypes.DSLoadBehavior JointBehaviorReference
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [param: In]
            set;
        }

        [DispId(101)]
        public virtual extern DSObjectTypes.DSLoadBehavior JointBehaviorMobile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(101)]
            [param: In]
            set;
        }

        /// <summary>
        /// Reference and mobile pinball sizes are separate doubles under DispIds 102 and 103.
        /// </summary>
        [DispId(102)]
        public virtual extern double JointPinballSizeReference
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(102)]
            [param: In]
            set;
        }

        [DispId(103)]
        public virtual extern double JointPinballSizeMobile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In]
            set;
        }

        /// <summary>
        /// Each bushing coefficient is a COM property with an index argument, split into a get_ and
        /// set_ method pair that share one DispId. Twelve such pairs run from 88 to 99: stiffness
        /// per unit X, Y and Z, then per theta unit X, Y and Z, then the same six for damping.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        public virtual extern double get_BushingStiffnessPerUnitX([In] int iIndexVal);

        /// <summary>
        /// The new value comes after the index, matching the COM rule that a property put passes
        /// the assigned value as its last argument; the index is passed as a plain int with no
        /// range check on the .NET side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(88)]
        public virtual extern void set_BushingStiffnessPerUnitX([In] int iIndexVal, [In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        public virtual extern double get_BushingStiffnessPerUnitY([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(89)]
        public virtual extern void set_BushingStiffnessPerUnitY([In] int iIndexVal, [In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        public virtual extern double get_BushingStiffnessPerUnitZ([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(90)]
        public virtual extern void set_BushingStiffnessPerUnitZ([In] int iIndexVal, [In] double newVal);

        /// <summary>
        /// The per-theta-unit stiffness pairs use DispIds 91 to 93, directly after the per-unit
        /// ones at 88 to 90.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern double get_BushingStiffnessPerThetaUnitX([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(91)]
        public virtual extern void set_BushingStiffnessPerThetaUnitX([In] int iIndexVal, [In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern double get_BushingStiffnessPerThetaUnitY([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(92)]
        public virtual extern void set_BushingStiffnessPerThetaUnitY([In] int iIndexVal, [In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern double get_BushingStiffnessPerThetaUnitZ([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(93)]
        public virtual extern void set_BushingStiffnessPerThetaUnitZ([In] int iIndexVal, [In] double newVal);

        /// <summary>
        /// The damping pairs repeat the stiffness layout six numbers higher: per unit X, Y and Z at
        /// 94 to 96, and per theta unit at 97 to 99.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        public virtual extern double get_BushingDampingPerUnitX([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(94)]
        public virtual extern void set_BushingDampingPerUnitX([In] int iIndexVal, [In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        public virtual extern double get_BushingDampingPerUnitY([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(95)]
        public virtual extern void set_BushingDampingPerUnitY([In] int iIndexVal, [In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public virtual extern double get_BushingDampingPerUnitZ([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(96)]
        public virtual extern void set_BushingDampingPerUnitZ([In] int iIndexVal, [In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        public virtual extern double get_BushingDampingPerThetaUnitX([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(97)]
        public virtual extern void set_BushingDampingPerThetaUnitX([In] int iIndexVal, [In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        public virtual extern double get_BushingDampingPerThetaUnitY([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(98)]
        public virtual extern void set_BushingDampingPerThetaUnitY([In] int iIndexVal, [In] double newVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        public virtual extern double get_BushingDampingPerThetaUnitZ([In] int iIndexVal);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(99)]
        public virtual extern void set_BushingDampingPerThetaUnitZ([In] int iIndexVal, [In] double newVal);

        /// <summary>
        /// A third geometry define-by setting, separate from the reference (DispId 33) and mobile
        /// (DispId 37) ones.
        /// </summary>
        [DispId(104)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In]
            set;
        }

        /// <summary>
        /// Torsional stiffness and damping are plain doubles under DispIds 105 and 106.
        /// </summary>
        [DispId(105)]
        public virtual extern double JointTorsStiffness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [param: In]
            set;
        }

        [DispId(106)]
        public virtual extern double JointTorsDamping
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(106)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both boolean queries take the same matrix type, row and column triple as get_MatrixEntry
        /// and set_MatrixEntry, so a caller can test a cell before reading or writing it. Indices
        /// are plain ints, so any bounds check happens inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        public virtual extern bool get_IsEditableMatrixEntry([In] int iMatrixType, [In] int iRow, [In] int iCol);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        public virtual extern bool get_IsApplicableMatrixEntry([In] int iMatrixType, [In] int iRow, [In] int iCol);

        /// <summary>
        /// Reading a cell uses DispId 109; the matching set_MatrixEntry shares that number as the
        /// put side of the same indexed property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern double get_MatrixEntry([In] int iMatrixType, [In] int iRow, [In] int iCol);

        /// <summary>
        /// The new value is the last argument after the three indices, following the COM
        /// property-put convention.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        public virtual extern void set_MatrixEntry([In] int iMatrixType, [In] int iRow, [In] int iCol,
                                                   [In] double pVal);

        /// <summary>
        /// Read-only BSTR; it can only be read here, never assigned.
        /// </summary>
        [DispId(110)]
        public virtual extern string DOFMask
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Takes no arguments; like the other void methods, a failing HRESULT arrives as an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        public virtual extern void PromoteRemotePoint();

        /// <summary>
        /// Read-only, separate from the settable Suppressed at DispId 11, so writing Suppressed
        /// does not write this member.
        /// </summary>
        [DispId(114)]
        public virtual extern bool SuppressedForSolve
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            get;
        }

        /// <summary>
        /// Returned as a VARIANT, so as with Prototypes the managed type depends on the contents
        /// and must be checked before casting.
        /// </summary>
        [DispId(115)]
        public virtual extern object ObjectsShareGeometriesList
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// Read-only int counts, one per side, under DispIds 116 and 117.
        /// </summary>
        [DispId(116)]
        public virtual extern int NumReference
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            get;
        }

        [DispId(117)]
        public virtual extern int NumMobile
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            get;
        }

        /// <summary>
        /// The tag members use DispIds 10002 to 10006, apart from the joint-specific numbers.
        /// Indices are uint, so a negative index cannot be expressed; TagCount (DispId 10002) gives
        /// the count to bound them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In] uint index);

        /// <summary>
        /// Shares DispId 10006 with get_Tag as the put side of one indexed property; the new string
        /// is the last argument and goes over as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// A null string is sent as a null BSTR, so how a null tag is handled is decided by the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10003)]
        public virtual extern void AddTag([In] [MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Write-only IDispatch setter, like ReferenceSet and MobileSet; C# code cannot read it
        /// back through this member.
        /// </summary>
        [DispId(118)]
        public virtual extern object RefEdgeSurfaceSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Typed with the same stop enum as the joint stop type members, but under its own DispId
        /// 119.
        /// </summary>
        [DispId(119)]
        public virtual extern DSObjectTypes.DSJointStopType JointRadialGapType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(119)]
            [param: In]
            set;
        }

        /// <summary>
        /// Inner diameter, outer diameter and height are independent doubles under DispIds 120 to
        /// 122; nothing on the .NET side keeps the inner value below the outer.
        /// </summary>
        [DispId(120)]
        public virtual extern double JointRadialGapInnerDiameter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            [param: In]
            set;
        }

        [DispId(121)]
        public virtual extern double JointRadialGapOuterDiameter
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [param: In]
            set;
        }

        [DispId(122)]
        public virtual extern double JointRadialGapHeight
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            [param: In]
            set;
        }

        /// <summary>
        /// Takes the tag text rather than an index, marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10004)]
        public virtual extern void RemoveTag([In] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Takes the tag text, as RemoveTag does, and returns a VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10005)]
        public virtual extern bool get_IsTagInUse([In] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Read-only uint count; with indices also uint, a loop over get_Tag can run from 0 to
        /// TagCount without casting.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }

        /// <summary>
        /// Read and written as a VARIANT, so the setter accepts any object the runtime can turn
        /// into one: a boxed double becomes VT_R8 and a double[] becomes a SAFEARRAY of VT_R8. What
        /// it reads back depends on what the COM side stored.
        /// </summary>
        [DispId(123)]
        public virtual extern object JointNonlinLongStiffness
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Read-only int; the name is used as it stands.
        /// </summary>
        [DispId(124)]
        public virtual extern int AnsBCType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(124)]
            get;
        }

        /// <summary>
        /// Returned as an IDispatch wrapper, needing a cast or late binding like the other
        /// object-valued members.
        /// </summary>
        [DispId(125)]
        public virtual extern object LoadVariation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(125)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Another get_ method with an argument, taking one int and returning an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        public virtual extern int get_DataViewType([In] int iAnsBCLVType);

        /// <summary>
        /// The first argument is marshaled as a VARIANT, so a boxed bool arrives as VT_BOOL; row
        /// and column follow as plain ints. This is a method, not a property, so there is no
        /// matching getter by that name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(127)]
        public virtual extern void JointNonlinearCell([In] [MarshalAs(UnmanagedType.Struct)] object bIsNonlinear,
                                                      [In] int rowId, [In] int colId);

        /// <summary>
        /// Takes the same row and column pair as the other nonlinear cell members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        public virtual extern void ActiveNonlinearCell([In] int rowId, [In] int colId);

        /// <summary>
        /// Queries a single cell by row and column; the spelling of the name has to match the
        /// implemented interface as it stands.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(129)]
        public virtual extern bool get_IsThisCellNolinear([In] int rowId, [In] int colId);

        /// <summary>
        /// Read-only flag; there is no setter, so the value is set only by the COM object.
        /// </summary>
        [DispId(130)]
        public virtual extern bool IsSolutionRBD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(130)]
            get;
        }

        /// <summary>
        /// Takes an int subset and returns a VARIANT whose managed type depends on its contents, as
        /// with Prototypes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_PrototypesForSubset([In] int subset);

        /// <summary>
        /// Reference and mobile application settings are separate enums under DispIds 132 and 133.
        /// </summary>
        [DispId(132)]
        public virtual extern DSObjectTypes.DSRemoteApplicationType ReferenceAppliedBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(132)]
            [param: In]
            set;
        }

        [DispId(133)]
        public virtual extern DSObjectTypes.DSRemoteApplicationType MobileAppliedBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write enum under DispId 134, carried as its underlying integer.
        /// </summary>
        [DispId(134)]
        public virtual extern DSObjectTypes.DSJointSolverElementType SolverElementType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(134)]
            [param: In]
            set;
        }

        /// <summary>
        /// Reference and mobile beam material names are read-write BSTRs under DispIds 135 and 137;
        /// the radii sit between them at 136 and 138.
        /// </summary>
        [DispId(135)]
        public virtual extern string ReferenceBeamMaterialName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(135)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(137)]
        public virtual extern string MobileBeamMaterialName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A void method with no arguments; any effect on the remote point properties happens
        /// inside the COM object, and a failing HRESULT arrives as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(139)]
        public virtual extern void UncheckRemotePointRelatedParameters();

        /// <summary>
        /// Declared before ReferenceBeamRadius but numbered 138 against 136; declaration order does
        /// not affect which COM entry is called.
        /// </summary>
        [DispId(138)]
        public virtual extern double MobileBeamRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(138)]
            [param: In]
            set;
        }

        [DispId(136)]
        public virtual extern double ReferenceBeamRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            [param: In]
            set;
        }

        /// <summary>
        /// Same row and column pair as get_IsThisCellNolinear, under its own DispId 140.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(140)]
        public virtual extern bool get_IsNolinearCellDataValid([In] int rowId, [In] int colId);

        /// <summary>
        /// The friction doubles run from DispId 141 to 145, and the friction type enum sits apart
        /// at 151.
        /// </summary>
        [DispId(141)]
        public virtual extern double JointDynamicFrictionCoefficient
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(141)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(141)]
            [param: In]
            set;
        }

        [DispId(142)]
        public virtual extern double JointFrictionRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(142)]
            [param: In]
            set;
        }

        /// <summary>
        /// Inner and outer radius are independent doubles; nothing on the .NET side keeps one below
        /// the other.
        /// </summary>
        [DispId(143)]
        public virtual extern double JointFrictionInnerRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(143)]
            [param: In]
            set;
        }

        [DispId(144)]
        public virtual extern double JointFrictionOuterRadius
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(144)]
            [param: In]
            set;
        }

        [DispId(145)]
        public virtual extern double JointFrictionEffectiveLength
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(145)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(145)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum carried as its underlying integer, declared after the friction doubles but numbered
        /// above them.
        /// </summary>
        [DispId(151)]
        public virtual extern DSObjectTypes.DSJointFrictionType JointFrictionType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            [param: In]
            set;
        }

        /// <summary>
        /// Settable flag marshaled as VARIANT_BOOL, under DispId 146.
        /// </summary>
        [DispId(146)]
        public virtual extern bool JointRBDInternalForceKinematic
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(146)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write BSTR; the getter's returned string is freed by the marshaler after it is
        /// converted.
        /// </summary>
        [DispId(147)]
        public virtual extern string JointElementName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(147)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write enum; an undefined numeric value passes through unchecked in either
        /// direction.
        /// </summary>
        [DispId(148)]
        public virtual extern DSObjectTypes.DSJointFormulation Formulation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            [param: In]
            set;
        }

        /// <summary>
        /// Plain int in both directions under DispId 149.
        /// </summary>
        [DispId(149)]
        public virtual extern int ElementCoordinateSystem
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared last but numbered 150; the highest joint-specific DispId, 152, belongs to
        /// GeneralPrimitiveType earlier in the class.
        /// </summary>
        [DispId(150)]
        public virtual extern double JointScrewPitch
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            [param: In]
            set;
        }
    }
}
