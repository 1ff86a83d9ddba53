/*
 * Declares managed wrappers for two COM classes: a topology objective and a tree grouping folder.
 * Managed code can create these objects and call them directly. Each class is a ComImport type
 * whose members are extern InternalCall stubs with no managed body. The runtime forwards every
 * call to the underlying COM object, marshaling strings as BSTR and object results as IDispatch
 * wrappers. Both classes share the same tree-node members (Name, ID, Class, Parent, Children,
 * State and the tag members), and each adds its own members. No value is stored on the managed
 * side, so every read or write goes to the COM object.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid is the class identifier the runtime uses for COM activation when code writes new
    /// _DSTopoObjectiveAutoClass(). The type-library flag value 2 is TypeLibTypeFlags.FCanCreate.
    /// ClassInterfaceType.None means no class interface is generated, so external callers reach
    /// these members through IDSTopoObjectiveAuto. Every member's signature must line up with that
    /// interface, so adding, removing, reordering or retyping a member here breaks the call
    /// mapping.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("1575D510-7CA9-405e-ABEE-EFC3B1B3B9E0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSTopoObjectiveAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSTopoObjectiveAuto {
        /// <summary>
        /// The getter and setter both carry DispId 1, which is how COM pairs a property get and put
        /// under one identifier. The BStr attributes on the return value and on the setter
        /// parameter convert between a managed string and a BSTR in each direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only, so any assignment to Class on this type fails to compile. The value is passed
        /// through exactly as the COM object reports it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent comes back as an IDispatch pointer wrapped by the runtime and typed as object.
        /// Callers must cast it to a known interface, or use dynamic late binding, before they can
        /// reach its members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Children is marshaled the same way as Parent: a wrapped IDispatch typed as object. The
        /// wrapper keeps its COM reference until it is released or collected.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// State exposes only a getter. The enum value is whatever the COM object returns, with no
        /// managed validation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// An indexed COM property cannot be written as a C# property, so it appears here as a
        /// get_Tag and set_Tag pair sharing DispId 10006. The index is an unsigned 32-bit value,
        /// unlike the int indices used by the load-case members further down. A negative int must
        /// therefore be converted explicitly before it can be passed.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([In()] uint index);
        
        /// <summary>
        /// Setter half of the indexed Tag pair. It takes the same uint index as get_Tag plus the
        /// new text, which is marshaled as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse take the tag text itself rather than an index. The
        /// COM object decides how a duplicate add or the removal of an absent tag behaves. A
        /// failing HRESULT from any of these calls surfaces in managed code as an exception,
        /// typically COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// Although named like an accessor, this is an ordinary method taking the tag text and
        /// returning bool. It has no setter counterpart.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is read-only and unsigned, matching the uint type of the tag index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount {
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Comments returns an IDispatch object typed as object, like Parent and Children. Callers
        /// need a cast or late binding to use it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object Comments {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddComment, AddImage and AddFigure each return an IDispatch object rather than void. The
        /// caller receives a handle to whatever the call produced and must keep it to work with
        /// that result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Images is read-only and marshaled as IDispatch, in the same way as Comments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern object Images {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();
        
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// ResponseType, Goal, ObjectiveType and Formulation are single-valued enum properties,
        /// each with a get and a put under one DispId. The get_Multiple... and set_Multiple...
        /// members further down carry the same enum types, but per index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveResponseType ResponseType {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveGoal Goal {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// Suppressed is a read-write flag under DispId 17. The folder class has a property of the
        /// same name under DispId 13. These numbers belong to each interface and must not be copied
        /// from one class to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern bool Suppressed {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// ObjectiveType is read-write under DispId 18. Its setter takes the enum value directly,
        /// with no marshaling attribute beyond In.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveType ObjectiveType {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// AddLoadCase takes no arguments and returns nothing. NumLoadCases is the only shown
        /// member that reports how many entries exist afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddLoadCase();
        
        /// <summary>
        /// get_LoadCaseInUse and set_LoadCaseInUse share DispId 19, the same indexed-property
        /// pairing used for Tag. Every get_ and set_ pair that takes an int index, down to
        /// CriterionId, follows this pattern with its own DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_LoadCaseInUse([In()] int index);
        
        /// <summary>
        /// Writes the in-use flag for one indexed entry. The bool is marshaled to the COM side as
        /// passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_LoadCaseInUse([In()] int index, [In()] bool newVal);
        
        /// <summary>
        /// NumLoadCases is a signed int while TagCount is uint. Loops over the load-case accessors
        /// should count with int to match their index parameters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern int NumLoadCases {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// get_EnvironmentId and set_EnvironmentId form the DispId 22 pair. Both take an int index
        /// and carry an int value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_EnvironmentId([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_EnvironmentId([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// get_Weight is the only per-index accessor here that returns a double. All the other
        /// numeric per-index values in this class are int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_Weight([In()] int index);
        
        /// <summary>
        /// set_Weight writes a double for one index under DispId 23. This wrapper applies no range
        /// check to the value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Weight([In()] int index, [In()] double newVal);
        
        /// <summary>
        /// get_StartStep and set_StartStep (DispId 24) and get_EndStep and set_EndStep (DispId 25)
        /// are separate indexed pairs. Nothing in this wrapper checks that one value is consistent
        /// with the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_StartStep([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_StartStep([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// Reads the end step for one index. It has the same int index and int value types as the
        /// start-step pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_EndStep([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_EndStep([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// get_Step and set_Step form their own indexed pair under DispId 26, independent of
        /// StartStep and EndStep.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_Step([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Step([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// get_Mode and set_Mode (DispId 27) are independent of StartMode and EndMode (DispIds 31
        /// and 32). Each is read and written through its own pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_Mode([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Mode([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// get_EnvType and set_EnvType form the DispId 28 pair. The value is an int, not one of the
        /// enum types used elsewhere in this class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_EnvType([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_EnvType([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// get_SingleSet and set_SingleSet are a per-index bool pair under DispId 29. IsSingleStep
        /// further down takes no index and is a separate method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_SingleSet([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_SingleSet([In()] int index, [In()] bool newVal);
        
        /// <summary>
        /// DeleteLoadCase removes by int index. This wrapper keeps no list of its own, so nothing
        /// here updates indices a caller saved before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void DeleteLoadCase([In()] int index);
        
        /// <summary>
        /// get_StartMode and set_StartMode form the DispId 31 indexed pair, with int index and int
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_StartMode([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_StartMode([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// get_EndMode and set_EndMode form the DispId 32 indexed pair, with the same types as the
        /// start-mode pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_EndMode([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_EndMode([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// IsSingleStep takes no arguments and returns a single bool for the whole object, not per
        /// index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool IsSingleStep();
        
        /// <summary>
        /// Formulation is the single-valued counterpart of get_MultipleFormulation and
        /// set_MultipleFormulation. Setting one does not, in this wrapper, set the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveFormulation Formulation {
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// get_MultipleResponseType and set_MultipleResponseType (DispId 35) carry the same enum
        /// type as ResponseType, but per int index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveResponseType get_MultipleResponseType([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_MultipleResponseType([In()] int index, [In()] Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveResponseType newVal);
        
        /// <summary>
        /// get_MultipleFormulation and set_MultipleFormulation (DispId 36) are the per-index pair
        /// for the formulation enum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveFormulation get_MultipleFormulation([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_MultipleFormulation([In()] int index, [In()] Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveFormulation newVal);
        
        /// <summary>
        /// get_MultipleGoal and set_MultipleGoal (DispId 37) are the per-index pair for the goal
        /// enum.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveGoal get_MultipleGoal([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_MultipleGoal([In()] int index, [In()] Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveGoal newVal);
        
        /// <summary>
        /// SelectedEnvHasCombinedLoads takes an index and returns bool, with no matching setter. It
        /// is a read-only query rather than half of a property pair.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool SelectedEnvHasCombinedLoads([In()] int index);
        
        /// <summary>
        /// get_CriterionId and set_CriterionId form the DispId 39 indexed pair, with int index and
        /// int value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_CriterionId([In()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_CriterionId([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// NormalizedSum is a plain read-write bool under DispId 40 and takes no index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern bool NormalizedSum {
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }
    
    /// <summary>
    /// The folder class follows the same pattern as the objective class: ComImport, its own class
    /// identifier for activation, the FCanCreate flag and no generated class interface. Callers
    /// reach it through IDSTreeGroupingFolderAuto. Its first members repeat the common tree-node
    /// surface with the same DispIds. The members from MoveItemsToNextHighestGroup onward are
    /// specific to this class.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("7A702C58-0008-4c87-B249-0CA04B0ECBCA")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSTreeGroupingFolderAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSTreeGroupingFolderAuto {
        /// <summary>
        /// Same BSTR get and put pairing under DispId 1 as the objective's Name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent and Children are returned as wrapped IDispatch objects, just as in the objective
        /// class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The Tag members reuse DispIds 10002 to 10006 and the uint index, so code written against
        /// the objective's tag members applies unchanged here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([In()] uint index);
        
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount {
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The collection is marshaled as a direct interface pointer (UnmanagedType.Interface), not
        /// as IDispatch. The argument must therefore be an IAnsUINTColl object or wrapper. An
        /// arbitrary late-bound object does not match this parameter type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MoveItemsToNextHighestGroup([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl itemsToRemove);
        
        /// <summary>
        /// MoveSelectedItemsToFolder takes no arguments, so which items move is decided entirely on
        /// the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void MoveSelectedItemsToFolder();
        
        /// <summary>
        /// IsDescendantOfAnswerSet and the other IsDescendantOf... getters carry no DispId
        /// attribute on this class. They are read-only bool queries passed through to the COM
        /// object.
        /// </summary>
        public virtual extern bool IsDescendantOfAnswerSet {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Folder Suppressed uses DispId 13, different from the objective's 17. It is read-write
        /// like the objective's flag.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern bool Suppressed {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// Read-only bool with no DispId attribute, like IsDescendantOfAnswerSet.
        /// </summary>
        public virtual extern bool IsDescendantOfEnvironment {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern bool IsDescendantOfComponentGroup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern bool IsDescendantOfContactGroup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddChildToGroup moves one item identified by a uint. MoveItemsToNextHighestGroup, by
        /// contrast, takes a collection of them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddChildToGroup([In()] uint idToMove);
        
        /// <summary>
        /// InitiateNotifyChangeForAddingChildren has no DispId attribute and takes no arguments.
        /// The shown code gives no required order relative to AddChildToGroup.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void InitiateNotifyChangeForAddingChildren();
        
        public virtual extern bool IsDescendantOfExternalLayeredSectionObject {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IgnoreNotify is the only read-write property on this class without a DispId attribute.
        /// Both accessors are InternalCall stubs.
        /// </summary>
        public virtual extern bool IgnoreNotify {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
        
        /// <summary>
        /// ShowHideGeometry, ShowUnHideGeometry and ShowHideBodiesOutsideGroup return bool, while
        /// HideBodiesInGroup and UnHideBodiesInGroup return void. Only the first three report a
        /// result to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool ShowHideGeometry();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool ShowUnHideGeometry();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HideBodiesInGroup();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void UnHideBodiesInGroup();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool ShowHideBodiesOutsideGroup();
        
        /// <summary>
        /// ContextProtosInGroup returns a wrapped IDispatch object typed as object, so callers must
        /// cast it or use late binding.
        /// </summary>
        public virtual extern object ContextProtosInGroup {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Automatic and IsDescendantOfSolutionCombination are read-only bools with no setter and
        /// no DispId attribute.
        /// </summary>
        public virtual extern bool Automatic {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        public virtual extern bool IsDescendantOfSolutionCombination {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
