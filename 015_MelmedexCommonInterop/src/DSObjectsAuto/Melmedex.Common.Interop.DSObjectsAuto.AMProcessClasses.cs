/*
 * Managed wrappers for COM classes: each class carries a CLSID in its Guid attribute and
 * implements one or two COM interfaces, and every member is extern with InternalCall, so it has no
 * managed body. The runtime forwards each call to the underlying COM object through its runtime
 * callable wrapper. Creating one of these classes with new asks COM to create the object for that
 * CLSID, and a COMException is thrown if that class is not registered. Nothing is cached on the
 * managed side: every property read or write is a separate call into the COM object.
 */
using System.Runtime.CompilerServices;

namespace Melmedex.Common.Interop.DSObjectsAuto
{

    // Generated from type _CondensedPartExpansionStateClass

    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("55989bb0-f37b-42a5-a272-295bd9f114f5")]
    public class _CondensedPartExpansionStateClass : ICondensedPartExpansionState
    {

        // Properties
        public virtual extern bool Displacement
        {
          // With no MarshalAs given, the bool uses the runtime's default COM conversion, and the
          // value read is whatever the COM object reports at that moment.
          [MethodImpl(MethodImplOptions.InternalCall)]
            get;
          // In() marks the value as flowing into the COM call only, so nothing the callee does to
          // it is copied back to the caller.
          [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This member has no DispId either, so it is reached only through the implemented
        /// interface and not by late-bound name lookup on the class.
        /// </summary>
        public virtual extern bool Stress
        {
          [MethodImpl(MethodImplOptions.InternalCall)]
            get;
          [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

    }

    // Generated from type _DSAMBondConnectionAutoClass

    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("1130f385-63b8-4339-8d6f-7d1a2b6b0c61")]
    public class _DSAMBondConnectionAutoClass : IDSAMBondConnectionAuto
    {

        // Methods

        [global::System.Runtime.InteropServices.DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();

        /// <summary>
        /// The DispIds interleave the add methods with the collection getters: Comments 18 and
        /// AddComment 19, Figures 20 and this method 21, Images 22 and AddImage 23. Keep that
        /// numbering as it stands when editing, because the COM side matches members by these
        /// identifiers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();

        /// <summary>
        /// The result is an IDispatch pointer wrapped as a plain object, so callers must cast it to
        /// a known interface or use late binding to reach its members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// A failing HRESULT from the COM side surfaces here as an exception, not as a null return,
        /// because these methods do not use PreserveSig.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddCommandEditor();

        /// <summary>
        /// UnmanagedType.Struct on an object return means the COM VARIANT is converted to whatever
        /// managed type it holds. For example, a SAFEARRAY arrives as a managed array, so callers
        /// should check the runtime type before casting. The subset value is passed in by value,
        /// and no valid range for it is shown here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_PrototypesForSubset([global::System.Runtime.InteropServices.In()] int subset);


        // Properties

        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // The getter receives a BSTR from COM and returns it as a managed string.
            [global::System.Runtime.InteropServices.DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;

            // The assigned string is converted to a BSTR for the duration of the call.
            [global::System.Runtime.InteropServices.DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// ID has only a getter, so assigning it does not compile; the value comes from the COM
        /// object on every read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Class is read-only, and what its integer values mean is not defined in this code.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Parent comes back as an IDispatch wrapper. Each wrapper holds a COM reference until
        /// Marshal.ReleaseComObject releases it or the garbage collector finalizes it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [global::System.Runtime.InteropServices.DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Children is typed only as object, so a caller must cast it or late-bind to enumerate or
        /// index it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [global::System.Runtime.InteropServices.DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The integer from COM is read as eObjectState. A value that matches no named member still
        /// arrives as that enum type, so a switch over it needs a default branch.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [global::System.Runtime.InteropServices.DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// GeometryDefineBy is the only enum on this class that can also be written.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [global::System.Runtime.InteropServices.DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            // The enum is passed in by value; whether the COM object accepts a given member is
            // decided on its side, and a rejection surfaces as an exception.
            [global::System.Runtime.InteropServices.DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// SourceGeometry is set-only, so it cannot be read back here. The object given is passed
        /// as an IDispatch pointer, so it must be a COM object or a COM-visible managed object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        public virtual extern object SourceGeometry
        {
            [global::System.Runtime.InteropServices.DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// TargetGeometry is set-only like SourceGeometry, and the same IDispatch requirement
        /// applies to the object given.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        public virtual extern object TargetGeometry
        {
            [global::System.Runtime.InteropServices.DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// SourceComponentSelection is a read-write integer whose allowed range is not shown;
        /// invalid values are judged by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(13)]
        public virtual extern int SourceComponentSelection
        {
            [global::System.Runtime.InteropServices.DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [global::System.Runtime.InteropServices.DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// TargetComponentSelection works like SourceComponentSelection but uses DispId 14.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(14)]
        public virtual extern int TargetComponentSelection
        {
            [global::System.Runtime.InteropServices.DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [global::System.Runtime.InteropServices.DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// SourceName is read-only, unlike Name, so no setter call can change it from here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(15)]
        public virtual extern string SourceName
        {
            [global::System.Runtime.InteropServices.DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// TargetName has a getter only, like SourceName.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(16)]
        public virtual extern string TargetName
        {
            [global::System.Runtime.InteropServices.DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Suppressed is a read-write bool, and every get or set goes straight to the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(17)]
        public virtual extern bool Suppressed
        {
            [global::System.Runtime.InteropServices.DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [global::System.Runtime.InteropServices.DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// Comments, Figures and Images are all read-only collection wrappers. New entries are
        /// created through the add methods with the next DispId, not by assigning these properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(18)]
        public virtual extern object Comments
        {
            [global::System.Runtime.InteropServices.DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(20)]
        public virtual extern object Figures
        {
            [global::System.Runtime.InteropServices.DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        [global::System.Runtime.InteropServices.DispId(22)]
        public virtual extern object Images
        {
            [global::System.Runtime.InteropServices.DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// FlipSourceTargetSurfaces takes no arguments and returns nothing, so its whole effect
        /// happens inside the COM object. Read the source and target properties again afterwards
        /// instead of relying on values read before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FlipSourceTargetSurfaces();

        /// <summary>
        /// Prototypes returns a VARIANT, as get_PrototypesForSubset does, so its managed type is
        /// known only at run time.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(26)]
        public virtual extern object Prototypes
        {
            [global::System.Runtime.InteropServices.DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }

        /// <summary>
        /// ContactType is read-only, and the same enum caution applies as for State.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(28)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSContactType ContactType
        {
            [global::System.Runtime.InteropServices.DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }

    // Generated from type _DSAMProcessSequenceStepBaseRemovalClass

    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("f4bc0f10-ad41-40b6-b341-41fd7830707a")]
    public class _DSAMProcessSequenceStepBaseRemovalClass : IDSAMProcessSequenceStep
    {

        // Properties
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAMProcessStepType Type
        {
          // Each step class has its own CLSID, so the class that is instantiated decides which COM
          // object answers this getter.
          [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }

    // Generated from type _DSAMProcessSequenceStepBuildClass

    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("c34db8b3-9b33-4b59-8acf-3b50a8fdd625")]
    public class _DSAMProcessSequenceStepBuildClass : IDSAMProcessSequenceStep
    {

        // Properties
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAMProcessStepType Type
        {
          // Build step: Type is read-only here, and the value comes from the COM object on every
          // read.
          [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }

    // Generated from type _DSAMProcessSequenceStepCooldownClass

    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("675926f3-b071-4a6b-8b16-1ce33ac30420")]
    public class _DSAMProcessSequenceStepCooldownClass : IDSAMProcessSequenceStep
    {

        // Properties
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAMProcessStepType Type
        {
          // Cooldown step: Type is reached through IDSAMProcessSequenceStep, as in the other step
          // classes.
          [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }

    // Generated from type _DSAMProcessSequenceStepHeatTreatmentClass

    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("e5a3a3c7-e7f8-4ef3-8c17-22ee3278c972")]
    public class _DSAMProcessSequenceStepHeatTreatmentClass : IDSAMProcessSequenceStep
    {

        // Properties
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAMProcessStepType Type
        {
          // HeatTreatment step: Type is read through the shared step interface, like the other
          // step classes.
          [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }

    // Generated from type _DSAMProcessSequenceStepSupportRemovalClass

    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("778ae80d-e181-45ef-96ae-1079fac97141")]
    public class _DSAMProcessSequenceStepSupportRemovalClass : IDSAMProcessSequenceStepSupportRemoval, IDSAMProcessSequenceStep
    {

        // Properties
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAMProcessStepType Type
        {
          // This class implements two interfaces, so the runtime maps Type onto
          // IDSAMProcessSequenceStep and SupportId onto IDSAMProcessSequenceStepSupportRemoval.
          [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// SupportId is the only writable member among the step classes, and no range for it is
        /// shown.
        /// </summary>
        public virtual extern int SupportId
        {
          [MethodImpl(MethodImplOptions.InternalCall)]
            get;
          [MethodImpl(MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set;
        }

    }

    // Generated from type _DSAMProcessSequenceStepUserClass

    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType((short)2)]
    [global::System.Runtime.InteropServices.ClassInterface((short)0)]
    [global::System.Runtime.InteropServices.Guid("4121d8a1-85ae-42f0-8f74-364ee6616abd")]
    public class _DSAMProcessSequenceStepUserClass : IDSAMProcessSequenceStep
    {

        // Properties
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSAMProcessStepType Type
        {
          // User step: Type is read-only, with no extra members beyond the shared step interface.
          [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

    }


}
