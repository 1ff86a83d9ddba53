/*
 * Declares a creatable COM class through which .NET code drives a native mesh control group object
 * that implements IDSMeshControlGroupAuto. Every member is extern with InternalCall and has no
 * managed body, so each property access or method call crosses straight into the COM object. The
 * class holds no fields, so nothing is cached: every read asks the native side again, and every
 * write takes effect there at once. Strings cross as BSTRs, most object results as IDispatch
 * pointers, and enums as their integer values. Pairs of get_/set_ methods that share one DispId
 * form indexed properties, which C# can only write as separate methods.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.ComponentModel;
    
    
    /// <summary>
    /// ComImport together with the Guid makes `new _DSMeshControlGroupAutoClass()` create the
    /// native object by that class ID, and FCanCreate marks the class as creatable. If no class
    /// with that ID is registered, the constructor throws a COMException. ClassInterfaceType.None
    /// means no extra class interface is generated, so the members are reached through the
    /// interface the class implements.
    /// </summary>
    [ComImport()]
    [Guid("111F1C9B-6235-429E-8E94-7F5F525C2676")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    public class _DSMeshControlGroupAutoClass : IDSMeshControlGroupAuto
    {
        
        /// <summary>
        /// A read/write string property with dispatch ID 1. The property and both of its accessors
        /// repeat the same DispId, and all three must stay equal so that early-bound and late-bound
        /// access reach the same native member.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name
        {
            // For a returned BSTR, the native side allocates the string. The marshaller copies it
            // into a new managed string and frees the BSTR, so the caller never owns unmanaged
            // memory here.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // On set, the marshaller builds a temporary BSTR from the managed string for the
            // length of the call and frees it afterward. The [In] attribute means nothing is
            // copied back.
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only, because no setter is declared. Assigning to it does not compile, so any
        /// change must come from the native side.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID
        {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A plain int rather than an enum, so callers see whatever number the native object
        /// returns. No managed code checks it against a set of valid values.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class
        {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The native IDispatch pointer comes back wrapped as a managed object. To call its
        /// members, cast it to a COM interface it supports or use late binding. Nothing here gives
        /// its concrete type.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent
        {
            // The runtime wrapper holds the native reference it receives here until the garbage
            // collector collects it or the caller releases it with Marshal.ReleaseComObject.
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Like Parent, this returns an untyped IDispatch object that the caller must cast or
        /// late-bind. It has no setter.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 91. Like most int settings in this class it is not typed
        /// as an enum, so any 32-bit value can be written and is passed through unchanged.
        /// </summary>
        [DispId(91)]
        public virtual extern int PhysicsPreference
        {
            [DispId(91)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The [In] attribute on the setter value matches the default for a by-value int. It
            // records that nothing flows back through the argument.
            [DispId(91)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(108)]
        public virtual extern int SolverPreference
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 10, followed by RelevanceCenter at 92. The two are
        /// separate native properties, and writing one does not touch the other in this class.
        /// </summary>
        [DispId(10)]
        public virtual extern int Relevance
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(92)]
        public virtual extern int RelevanceCenter
        {
            [DispId(92)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(92)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 44. Each set is one cross-boundary call, with no batching
        /// or deferred write on the managed side.
        /// </summary>
        [DispId(44)]
        public virtual extern int AutomaticInflation
        {
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(44)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A 64-bit double in both directions, so no precision is lost in marshaling. This differs
        /// from the float tolerance parameters near the end of the class.
        /// </summary>
        [DispId(70)]
        public virtual extern double ElementSize
        {
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(73)]
        public virtual extern int ShapeChecking
        {
            [DispId(73)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(73)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 74, typed as a plain int like its neighbours. The valid
        /// values are decided only by the native object.
        /// </summary>
        [DispId(74)]
        public virtual extern int ElementOrder
        {
            [DispId(74)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(74)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// In COM interop a bool marshals by default as a VARIANT_BOOL. A native zero becomes false
        /// and any other value becomes true, and a managed true is sent as the VARIANT_BOOL true
        /// value.
        /// </summary>
        [DispId(81)]
        public virtual extern bool StraightSideElement
        {
            // The getter needs no MarshalAs attribute, because the default bool conversion for COM
            // calls already applies.
            [DispId(81)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(81)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(129)]
        public virtual extern bool MeshMorphing
        {
            [DispId(129)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(129)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 79. Negative values are not rejected in managed code and
        /// reach the native object as they are.
        /// </summary>
        [DispId(79)]
        public virtual extern int NumberOfRetries
        {
            [DispId(79)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(79)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(128)]
        public virtual extern int RigidBodyBehavior
        {
            [DispId(128)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(128)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Typed as int, not bool. Unlike the bool properties, a value such as 2 is not folded to
        /// true and is passed through exactly.
        /// </summary>
        [DispId(34)]
        public virtual extern int PinchUseSheetThickness
        {
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(34)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(75)]
        public virtual extern double PinchTolerance
        {
            [DispId(75)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(75)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(76)]
        public virtual extern int PinchGenerateOnRefresh
        {
            [DispId(76)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(76)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only int at dispatch ID 13, next to Elements at 14. Each read is a fresh native
        /// call, so two reads taken at different moments can differ.
        /// </summary>
        [DispId(13)]
        public virtual extern int Nodes
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(14)]
        public virtual extern int Elements
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Unlike the other object results, this one is marshaled as UnmanagedType.Struct, which is
        /// a VARIANT. The managed result can be any type a VARIANT converts to, such as a boxed
        /// number, an array or a COM object, so check its type before casting.
        /// </summary>
        [DispId(16)]
        public virtual extern object MeshControls
        {
            // The return attribute sits on the getter, so the VARIANT conversion applies only to
            // the value that is read. The property has no setter.
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 77. It opens a run of int and double settings at IDs 93 to
        /// 107 that are not declared in numeric order.
        /// </summary>
        [DispId(77)]
        public virtual extern int InitialSizeSeed
        {
            [DispId(77)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(77)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(93)]
        public virtual extern int SmoothingOption
        {
            [DispId(93)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(93)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(94)]
        public virtual extern int TransitionOption
        {
            [DispId(94)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(94)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(95)]
        public virtual extern int SpanAngleOption
        {
            [DispId(95)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(95)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(104)]
        public virtual extern int AdvancedSizeFunction
        {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(105)]
        public virtual extern double SpanningAngleSF
        {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(106)]
        public virtual extern double MinSizeSF
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(107)]
        public virtual extern double TransitionSF
        {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only double at dispatch ID 78, placed among settable size properties. Only the
        /// native object can change it.
        /// </summary>
        [DispId(78)]
        public virtual extern double MinEdgeSize
        {
            [DispId(78)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 120. It is an int setting with no enum type, like the
        /// other option properties.
        /// </summary>
        [DispId(120)]
        public virtual extern int MultiBodyOption
        {
            [DispId(120)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(120)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(45)]
        public virtual extern int ComponentSelectionInflation
        {
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(45)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 111. It begins a group of int and double settings at IDs
        /// 112 to 126, each one its own native call.
        /// </summary>
        [DispId(111)]
        public virtual extern int InflationOption
        {
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(112)]
        public virtual extern double FirstLayerHeight
        {
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(114)]
        public virtual extern int MaximumLayers
        {
            [DispId(114)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(114)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(115)]
        public virtual extern int NumLayers
        {
            [DispId(115)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(115)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(117)]
        public virtual extern double ExpansionFactor
        {
            [DispId(117)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(117)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(118)]
        public virtual extern double MaximumThickness
        {
            [DispId(118)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(118)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(122)]
        public virtual extern int InflationAlgorithm
        {
            [DispId(122)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(122)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(126)]
        public virtual extern bool AdvancedInflationOptions
        {
            [DispId(126)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(126)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 37. IDs 37 to 43 are scattered through this group of
        /// declarations rather than kept together.
        /// </summary>
        [DispId(37)]
        public virtual extern int CollisionAvoidance
        {
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(38)]
        public virtual extern int FixFirstLayer
        {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(41)]
        public virtual extern double InflationAspectRatio
        {
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(125)]
        public virtual extern double InflationGapFactor
        {
            [DispId(125)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(125)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(119)]
        public virtual extern int ExpansionType
        {
            [DispId(119)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(119)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(42)]
        public virtual extern double InflationMaximumAngle
        {
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(42)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(43)]
        public virtual extern double InflationFilletRatio
        {
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(43)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 39, next to SmoothingIterations at 40. Both are plain
        /// ints, with no range enforced on the managed side.
        /// </summary>
        [DispId(39)]
        public virtual extern int UsePostSmoothing
        {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(40)]
        public virtual extern int SmoothingIterations
        {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read/write int at dispatch ID 159. It is followed by three settings at IDs 160 to 162
        /// that share a name suffix and, as declared, mix int and double types.
        /// </summary>
        [DispId(159)]
        public virtual extern int AssemblyMeshingMethod
        {
            [DispId(159)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(159)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// An int at dispatch ID 160, while the two settings after it are doubles. Writing an
        /// integer to a double property converts implicitly in C#, but writing a double to this int
        /// property needs an explicit cast that truncates.
        /// </summary>
        [DispId(160)]
        public virtual extern int FeatureCaptureOptionGoCart
        {
            [DispId(160)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(160)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(161)]
        public virtual extern double FeatureAngleGoCart
        {
            [DispId(161)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(161)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(162)]
        public virtual extern double SagToleranceGoCart
        {
            [DispId(162)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(162)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// The selection manager argument must be a COM object or a COM-visible managed object,
        /// because it is sent as an IDispatch pointer. The DSMeshControls value crosses as its
        /// underlying integer. The new object comes back as an untyped IDispatch result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddMeshControl([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgrDisp, [In()] Melmedex.Common.Interop.DSObjectTypes.DSMeshControls ControlType);
        
        /// <summary>
        /// Takes no arguments and returns the created object as an IDispatch-wrapped object.
        /// Nothing in this class keeps the result, so the caller holds the only managed reference.
        /// </summary>
        [DispId(21)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// The progress argument is sent as an IAnsProgress interface pointer rather than as
        /// IDispatch. The update flag is an int, not a bool, so any int value reaches the native
        /// side unchanged.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MeshParts([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress, [In()] int bUpdate);
        
        /// <summary>
        /// Read-only IDispatch object at dispatch ID 17. Figures (18), Parameters (6) and
        /// ParameterSet (8) follow the same pattern.
        /// </summary>
        [DispId(17)]
        public virtual extern object Comments
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(18)]
        public virtual extern object Figures
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(6)]
        public virtual extern object Parameters
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The eObjectState value crosses as its underlying integer. A C# enum can hold any number
        /// of that type, so a returned value that matches no declared member simply shows up as
        /// that number.
        /// </summary>
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// Read-only bool at dispatch ID 19, converted from VARIANT_BOOL like the other bool
        /// members.
        /// </summary>
        [DispId(19)]
        public virtual extern bool HasMesh
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This method and the Preview methods at IDs 30 and 170 each take one selection manager as
        /// an IDispatch pointer and return nothing. Any outcome is visible only through later reads
        /// or native side effects.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreviewDefeature([In()] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreviewSweepable([In()] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);
        
        [DispId(170)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreviewMappable([In()] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);
        
        /// <summary>
        /// Read-only doubles at IDs 51 and 52 (SurfaceArea, Volume), plus NumSurfaces as an int at
        /// 54. Each is computed or fetched on every access, since nothing is cached here.
        /// </summary>
        [DispId(51)]
        public virtual extern double SurfaceArea
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(52)]
        public virtual extern double Volume
        {
            [DispId(52)]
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
        
        /// <summary>
        /// The X, Y and Z centroids are three separate calls at IDs 60 to 62. Reading all three
        /// costs three round trips, and nothing here makes them a single consistent snapshot.
        /// </summary>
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
        
        /// <summary>
        /// A settable bool at dispatch ID 80, although the status members around it are read-only.
        /// Writing it changes the native value directly.
        /// </summary>
        [DispId(80)]
        public virtual extern bool MeshingFailed
        {
            [DispId(80)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(80)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Settable int at dispatch ID 55. It is followed by four read-only doubles at IDs 56 to 59
        /// that share its name prefix.
        /// </summary>
        [DispId(55)]
        public virtual extern int MeshMetric
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only double at dispatch ID 56. None of the doubles at IDs 56 to 59 has a setter.
        /// </summary>
        [DispId(56)]
        public virtual extern double MeshMetricMin
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(57)]
        public virtual extern double MeshMetricMax
        {
            [DispId(57)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(58)]
        public virtual extern double MeshMetricAverage
        {
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(59)]
        public virtual extern double MeshMetricSTDV
        {
            [DispId(59)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(63)]
        public virtual extern bool IsMeshing
        {
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch object at dispatch ID 82. Like the other object properties, it
        /// returns null only if the native side hands back a null pointer.
        /// </summary>
        [DispId(82)]
        public virtual extern object AssemblyMesh
        {
            [DispId(82)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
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
        
        /// <summary>
        /// The filename crosses as a BSTR, and a null string is sent as a null BSTR. How the path
        /// is resolved is decided by the native side.
        /// </summary>
        [DispId(86)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilename);
        
        /// <summary>
        /// Same marshaling as LoadFromFile: one BSTR in and nothing returned, so success shows only
        /// as the call finishing without an exception.
        /// </summary>
        [DispId(87)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilename);
        
        /// <summary>
        /// Takes no arguments and returns nothing. It sits at dispatch ID 23, next to
        /// AddPartToMeshQueue at 24.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearMeshQueue();
        
        /// <summary>
        /// The id is a uint, so passing an int needs a cast. The cast wraps negative values rather
        /// than rejecting them: (uint)-1 becomes 4294967295.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddPartToMeshQueue([In()] uint cPrototypeId);
        
        /// <summary>
        /// Takes only an IAnsProgress interface pointer. Unlike MeshParts, it has no update flag.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SurfaceMeshParts([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Both filters are raw 32-bit unsigned values, with no flags enum to restrict them. The
        /// progress argument has no default, so callers must pass one or an explicit null.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreviewMeshControls(uint ulFilter0, uint ulFilter1, [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        [DispId(88)]
        public virtual extern object Images
        {
            [DispId(88)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Creates and returns an object as an IDispatch-wrapped result, at dispatch ID 36. The
        /// Images property at 88 is a separate read-only member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(36)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// Takes one BSTR path, at dispatch ID 89, and is a separate call from LoadFromFile at 86.
        /// </summary>
        [DispId(89)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilename);
        
        /// <summary>
        /// The default of false is a C# optional parameter. It is compiled into each calling site,
        /// so changing the default here affects only callers that are recompiled.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteInputFile([In()] [MarshalAs(UnmanagedType.BStr)] string filename, [In()] bool vbWithSkinComponents = false);
        
        /// <summary>
        /// Hidden from editor completion by EditorBrowsable(Never), but still callable. Unlike most
        /// members it carries no DispId attribute in this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetMeshingState([In()] int iState, [In()] int iPartIdx);
        
        /// <summary>
        /// This method and the other Write file methods below each take one BSTR filename and
        /// return nothing.
        /// </summary>
        [DispId(97)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteFluentInputFile([In()] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// Takes a uint; an int argument needs a cast, which wraps negative values as with
        /// AddPartToMeshQueue.
        /// </summary>
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InvalidateState([In()] uint iMethodId);
        
        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreviewAutoInflation([In()] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);
        
        /// <summary>
        /// Takes only a progress interface pointer, at dispatch ID 127, and returns nothing.
        /// </summary>
        [DispId(127)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AutoPinch([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Takes no arguments. The later ForceUpdateMeshStatesLogic at ID 312 is a separate member
        /// that takes a bool.
        /// </summary>
        [DispId(131)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForceUpdateMeshStates();
        
        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeMeshMorphingServices([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WritePolyFlowInputFile([In()] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteCGNSInputFile([In()] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        [DispId(133)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreviewInflation([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Read/write double at dispatch ID 134, the first of three doubles at IDs 134 to 136.
        /// </summary>
        [DispId(134)]
        public virtual extern double NumCellGapSF
        {
            [DispId(134)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(134)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(135)]
        public virtual extern double MaxSizeSF
        {
            [DispId(135)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(135)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(136)]
        public virtual extern double TransitionRatio
        {
            [DispId(136)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(136)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only bool at dispatch ID 137. It has no setter.
        /// </summary>
        [DispId(137)]
        public virtual extern bool UsingWB2Filters
        {
            [DispId(137)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(138)]
        public virtual extern int RigidBodyFaceMeshType
        {
            [DispId(138)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(138)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(139)]
        public virtual extern double MaxFaceElementSize
        {
            [DispId(139)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(139)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A method rather than a property, so it must be called with parentheses. Each call asks
        /// the native side again, because no result is stored.
        /// </summary>
        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetMaxSizeEitherUserOrCalculated();
        
        [DispId(142)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteICEMInputFiles([In()] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// Read-only IDispatch object at dispatch ID 144, followed by two argument-free void
        /// methods at 145 and 146.
        /// </summary>
        [DispId(144)]
        public virtual extern object MeshMetricGraph
        {
            [DispId(144)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing. Any effect happens on the native object.
        /// </summary>
        [DispId(145)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachGraphListeners();
        
        [DispId(146)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanMeshMetrics();
        
        [DispId(147)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteTGridGeometryFile([In()] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// Read-only bool at dispatch ID 148, next to a draw method at 149 that takes a selection
        /// manager.
        /// </summary>
        [DispId(148)]
        public virtual extern bool HasOverlappingNamedSelections
        {
            [DispId(148)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes the selection manager as an IDispatch pointer, like the Preview methods.
        /// </summary>
        [DispId(149)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawOverlappingNamedSelections([In()] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);
        
        [DispId(150)]
        public virtual extern object PrototypeIdsWithOneElementThickness
        {
            [DispId(150)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The argument is a plain int with no enum or check. To ask about one of this class's
        /// members, a caller writes that member's DispId number directly. The same holds for the
        /// two methods that follow.
        /// </summary>
        [DispId(151)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([In()] int dispid);
        /// <summary>
        /// Returns a BSTR that the marshaller turns into a new managed string and frees, as with
        /// the Name getter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(152)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_UnitStringByDispid([In()] int dispid);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(153)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_ParamNameByDispid([In()] int dispid);
        
        /// <summary>
        /// The geometry type is a plain int, and the selection manager is sent as IDispatch.
        /// </summary>
        [DispId(154)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAddPinchControlGeom([In()] [MarshalAs(UnmanagedType.IDispatch)] object piSelectMgrDisp, [In()] int GeomType);
        
        [DispId(155)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreviewHoleRemovable([In()] [MarshalAs(UnmanagedType.IDispatch)] object pISelMgr);
        
        [DispId(156)]
        public virtual extern int SheetHoleRemoval
        {
            [DispId(156)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(156)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(157)]
        public virtual extern double HoleTolerance
        {
            [DispId(157)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(157)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(158)]
        public virtual extern double FirstAspectRatio
        {
            [DispId(158)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(158)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The id collection is sent as an IAnsUINTColl interface pointer rather than as a .NET
        /// array. The caller must build it as a COM collection object.
        /// </summary>
        [DispId(163)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CleanPartOrBody([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl piDsIds);
        
        [DispId(165)]
        public virtual extern int TessellationRefinementOptionGoCart
        {
            [DispId(165)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(165)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes the version as an int, at dispatch ID 166, and returns nothing.
        /// </summary>
        [DispId(166)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CheckDataAfterResume([In()] int iDatabaseVersion);
        
        [DispId(168)]
        public virtual extern double MeshDefeatureTol
        {
            [DispId(168)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(168)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(169)]
        public virtual extern int AutoMeshDefeaturing
        {
            [DispId(169)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(169)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(171)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CheckMixedMethods();
        
        /// <summary>
        /// Read-only bool at dispatch ID 172. The method at 173 and the read-only int at 174 come
        /// right after it.
        /// </summary>
        [DispId(172)]
        public virtual extern bool MissingTessellationVisited
        {
            [DispId(172)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing, so any result is visible only through later
        /// reads such as the members at IDs 172 and 174.
        /// </summary>
        [DispId(173)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FindMissingTessellations();
        
        /// <summary>
        /// Read-only int at dispatch ID 174. Its value comes from the native object on each access.
        /// </summary>
        [DispId(174)]
        public virtual extern int NumMissingTessellations
        {
            [DispId(174)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The index is passed as it is. No managed code here checks it against
        /// NumMissingTessellations or any other count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(175)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddMissingTessellationComponent([In()] int index);
        
        [DispId(176)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawMissingTessellations();
        
        [DispId(177)]
        public virtual extern double LastAspectRatio
        {
            [DispId(177)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(177)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(178)]
        public virtual extern int KeepSolidMeshGoCart
        {
            [DispId(178)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(178)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(179)]
        public virtual extern int ProximitySFSources
        {
            [DispId(179)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(179)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments. It and the members at IDs 180 to 184 below work by index.
        /// </summary>
        [DispId(181)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNamedSelectionList();
        
        [DispId(183)]
        public virtual extern int NumNamedSelectionEntries
        {
            [DispId(183)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Settable bool at dispatch ID 188. DirectMeshingRecordingNumEntries at 191 is a separate
        /// settable int.
        /// </summary>
        [DispId(188)]
        public virtual extern bool DirectMeshingRecording
        {
            [DispId(188)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(188)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(191)]
        public virtual extern int DirectMeshingRecordingNumEntries
        {
            [DispId(191)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(191)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// This method and set_WorkSheetNamedSelectionId below share DispId 180 because they are
        /// the read and write halves of one indexed property. C# cannot declare a named indexed
        /// property, so they appear as two methods.
        /// </summary>
        [DispId(180)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_WorkSheetNamedSelectionId([In()] int index);
        /// <summary>
        /// The setter takes the index first and the new value second. The value is a uint, matching
        /// what the getter returns.
        /// </summary>
        [DispId(180)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_WorkSheetNamedSelectionId([In()] int index, [In()] uint newVal);
        
        /// <summary>
        /// Hidden from editor completion and declared without a DispId. Its int index is not
        /// range-checked here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteNamedSelectionList([In()] int index);
        
        [DispId(184)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearNamedSelectionList();
        
        [DispId(185)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DumpMeshPropertiesToTextFile([In()] [MarshalAs(UnmanagedType.BStr)] string outFile);
        
        [DispId(189)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddMeshWrapper();
        
        /// <summary>
        /// The progress argument defaults to null through a C# optional parameter, so omitting it
        /// sends a null interface pointer.
        /// </summary>
        [DispId(190)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WorksheetGenerateMeshAtStep([In()] int step, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress = null);
        
        [DispId(193)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WorksheetValidateRecording();
        
        /// <summary>
        /// Same defaulted null progress argument as WorksheetGenerateMeshAtStep, but it takes no
        /// step number.
        /// </summary>
        [DispId(196)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MeshWorksheetGenerateMesh([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress = null);
        
        [DispId(197)]
        public virtual extern int TriangleSurfaceMesh
        {
            [DispId(197)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(197)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(229)]
        public virtual extern bool AsymMappedMeshEnabled
        {
            [DispId(229)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(229)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only int at dispatch ID 198, with no setter.
        /// </summary>
        [DispId(198)]
        public virtual extern int AssemblyMeshSewn
        {
            [DispId(198)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// This getter and the setter below share DispId 199 as one indexed property. Both the
        /// index and the value are plain ints.
        /// </summary>
        [DispId(199)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_MeshWorksheetNamedSelectionActive([In()] int index);
        [DispId(199)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_MeshWorksheetNamedSelectionActive([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// Read-only bool at dispatch ID 200.
        /// </summary>
        [DispId(200)]
        public virtual extern bool GeneratingMeshInSteps
        {
            [DispId(200)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(201)]
        public virtual extern double ProximityMinSizeSF
        {
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(201)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Returns a double straight from the native side on each call, at dispatch ID 202.
        /// </summary>
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetDisplayInternalMinSize();
        
        [DispId(203)]
        public virtual extern bool MeshControlGroupMeshState
        {
            [DispId(203)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The tag members use their own dispatch range: TagCount 10002, AddTag 10003, RemoveTag
        /// 10004, get_IsTagInUse 10005, and this indexed getter and setter at 10006. The index is a
        /// uint, like TagCount.
        /// </summary>
        [DispId(10006)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_Tag([In()] uint index);
        /// <summary>
        /// The write half of the indexed Tag property at 10006. It takes the index and then the new
        /// BSTR value.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Takes one BSTR, at dispatch ID 10003, and returns nothing.
        /// </summary>
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In()] [MarshalAs(UnmanagedType.BStr)] string newVal);
        
        [DispId(204)]
        public virtual extern int IntersectionFeatureCreation
        {
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(204)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(205)]
        public virtual extern int MorphingFrequency
        {
            [DispId(205)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(205)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes the tag to remove as a BSTR. The call returns nothing, so whether a tag was
        /// removed is not reported here.
        /// </summary>
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In()] [MarshalAs(UnmanagedType.BStr)] string tagToRemove);
        /// <summary>
        /// A read-only indexed property keyed by a string, written as a get_ method. It returns a
        /// VARIANT_BOOL converted to bool.
        /// </summary>
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In()] [MarshalAs(UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// A uint count, so a loop over get_Tag can use a uint index with no sign casts.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [DispId(10002)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes one BSTR path, at dispatch ID 206.
        /// </summary>
        [DispId(206)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AttachMesh([In()] [MarshalAs(UnmanagedType.BStr)] string bsFilename);
        
        /// <summary>
        /// A read/write string with the same BSTR handling as Name. Because it has a setter,
        /// callers can also overwrite it.
        /// </summary>
        [DispId(207)]
        public virtual extern string LastError
        {
            [DispId(207)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(207)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(210)]
        public virtual extern bool FromRefreshAssembly
        {
            [DispId(210)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(210)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(212)]
        public virtual extern int TopologyChecks
        {
            [DispId(212)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(212)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Hidden from editor completion and declared without a DispId, like SetMeshingState. Its
        /// second parameter is named iPartId rather than iPartIdx.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetACTMeshingState([In()] int iState, [In()] int iPartId);
        
        [DispId(213)]
        public virtual extern int NumCpuPartMeshing
        {
            [DispId(213)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(213)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes an int and returns nothing, at dispatch ID 214.
        /// </summary>
        [DispId(214)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDesignpointUpdateFlag([In()] int newVal);
        
        /// <summary>
        /// A read/write DSMeshDisplayStyle that crosses as its underlying integer. Values outside
        /// the declared enum members are neither rejected nor converted on the managed side.
        /// </summary>
        [DispId(215)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshDisplayStyle DisplayStyle
        {
            [DispId(215)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(215)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(216)]
        public virtual extern bool ReadOnly
        {
            [DispId(216)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(216)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(217)]
        public virtual extern int UseFixedSFForSheets
        {
            [DispId(217)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(217)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only string at dispatch ID 220, returned as a BSTR and copied into a managed
        /// string.
        /// </summary>
        [DispId(220)]
        public virtual extern string MeshCustomPhysicsPreferenceXMLFile
        {
            [DispId(220)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments, at dispatch ID 218.
        /// </summary>
        [DispId(218)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void NotifyMeshControlGroup();
        
        [DispId(219)]
        public virtual extern int PolyflowExportUnit
        {
            [DispId(219)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(219)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Takes only a progress interface pointer, at dispatch ID 221. The method at ID 224 takes
        /// the same argument.
        /// </summary>
        [DispId(221)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RepairOverlappingContactRegions([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        [DispId(222)]
        public virtual extern int FluentExportMeshType
        {
            [DispId(222)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(222)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(223)]
        public virtual extern int CacheSizeFunction
        {
            [DispId(223)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(223)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(228)]
        public virtual extern bool WashersEnabled
        {
            [DispId(228)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(228)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(225)]
        public virtual extern double WasherHeight
        {
            [DispId(225)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(225)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(226)]
        public virtual extern bool WasherMoveNodes
        {
            [DispId(226)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(226)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(227)]
        public virtual extern double WasherMoveTolerance
        {
            [DispId(227)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(227)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(224)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RepairOverlappingNamedSelections([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        [DispId(141)]
        public virtual extern int LayersInThinRegion
        {
            [DispId(141)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(141)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read/write doubles at IDs 47, 48, 49 and 209, each with a read-only companion at IDs 230
        /// to 233 whose name ends in UserOrDefault.
        /// </summary>
        [DispId(47)]
        public virtual extern double GlobalTargetQuality
        {
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(47)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(48)]
        public virtual extern double GlobalTargetSkewness
        {
            [DispId(48)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(48)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(49)]
        public virtual extern double GlobalTargetJacobianRatio
        {
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(49)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(64)]
        public virtual extern int GlobalUseCustomTargetLimit
        {
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only IDispatch object at dispatch ID 208.
        /// </summary>
        [DispId(208)]
        public virtual extern object IndependentMesh
        {
            [DispId(208)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(209)]
        public virtual extern double GlobalTargetMinLength
        {
            [DispId(209)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(209)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only double at dispatch ID 230. It has a separate ID from GlobalTargetQuality at 47
        /// and cannot be written.
        /// </summary>
        [DispId(230)]
        public virtual extern double GlobalTargetQualityUserOrDefault
        {
            [DispId(230)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(231)]
        public virtual extern double GlobalTargetSkewnessUserOrDefault
        {
            [DispId(231)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(232)]
        public virtual extern double GlobalTargetJacobianRatioUserOrDefault
        {
            [DispId(232)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(233)]
        public virtual extern double GlobalTargetMinLengthUserOrDefault
        {
            [DispId(233)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes a DispId number as a plain int and returns the native answer as a bool.
        /// </summary>
        [DispId(234)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsPropertyVisible([In()] int dispid);
        /// <summary>
        /// Takes no arguments and returns a BSTR copied into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(235)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string ShowPickedTopoidsHelper();
        
        /// <summary>
        /// Returns void despite the Get prefix, so this call does not hand any value back to the
        /// caller.
        /// </summary>
        [DispId(236)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetNumTopoEntitiesHelper([In()] int partid);
        
        /// <summary>
        /// Takes the ids as an IAnsUINTColl interface pointer rather than a .NET array.
        /// </summary>
        [DispId(237)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForcePickRefHelper([In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl refidArray);
        
        /// <summary>
        /// Takes two uint ids, so negative int arguments must be cast and will wrap.
        /// </summary>
        [DispId(238)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForcePickTopoHelper([In()] uint partid, [In()] uint topoid);
        
        /// <summary>
        /// The type is a plain int, sent along with the BSTR filename.
        /// </summary>
        [DispId(239)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMeshToFileHelper([In()] [MarshalAs(UnmanagedType.BStr)] string filename, [In()] int type);
        
        [DispId(240)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMeshReportHelper([In()] [MarshalAs(UnmanagedType.BStr)] string filename, [In()] uint filter);
        
        [DispId(241)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveBodiesToXMLHelper([In()] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        [DispId(242)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ToggleShowMeshStats();
        
        [DispId(243)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteNumTopoEntitiesToFileHelper([In()] [MarshalAs(UnmanagedType.BStr)] string filename, [In()] int partid);
        
        /// <summary>
        /// Returns an int rather than a bool, so callers receive the native number unchanged.
        /// </summary>
        [DispId(244)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetShowDetailedMeshStats();
        
        [DispId(245)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveBodiesReport([In()] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// Both Draw methods here take a dimension int and an IDispatch selection manager. They are
        /// hidden from editor completion and declared without a DispId.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawProtectedTopos([In()] int dimension, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pIDispSelMgr);
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawSuppressedTopos([In()] int dimension, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pIDispSelMgr);
        
        /// <summary>
        /// Takes an int action flag, at dispatch ID 250.
        /// </summary>
        [DispId(250)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdateMeshPrefs([In()] int actionFlag);
        
        [DispId(251)]
        public virtual extern bool UseCurvatureSize
        {
            [DispId(251)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(251)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(252)]
        public virtual extern bool UseProximitySize
        {
            [DispId(252)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(252)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only double at dispatch ID 259.
        /// </summary>
        [DispId(259)]
        public virtual extern double BoundingBoxSize
        {
            [DispId(259)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes a dimension int and an IDispatch selection manager. UnsuppressTopos at 261 has the
        /// same signature.
        /// </summary>
        [DispId(260)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuppressTopos([In()] int iDim, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pIDispSelMgr);
        
        [DispId(261)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnsuppressTopos([In()] int iDim, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pIDispSelMgr);
        
        /// <summary>
        /// Returns a bool for the given dimension int. CanUnsuppressTopos at 263 has the same
        /// shape.
        /// </summary>
        [DispId(262)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanSuppressTopos([In()] int iDim);
        
        [DispId(263)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanUnsuppressTopos([In()] int iDim);
        
        /// <summary>
        /// The count comes back through the out int. The IntPtr itself is passed by value, so the
        /// native side cannot replace it and can only write into memory it already points to. The
        /// caller supplies that memory and must keep it valid for the whole call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DispId(271)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSuppressedReferences([In()] int iDim, out int iNum, [Out()] System.IntPtr pVal);
        
        [DispId(264)]
        public virtual extern int FluentExportFilterMeshOption
        {
            [DispId(264)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(264)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(265)]
        public virtual extern int SizeFormulationOption
        {
            [DispId(265)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(265)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(266)]
        public virtual extern double AverageSurfaceArea
        {
            [DispId(266)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns an int, at dispatch ID 267. The getter at 268 has the same shape.
        /// </summary>
        [DispId(267)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetShowEnableDSMesherLogging();
        
        [DispId(268)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetShowEnableLogging();
        
        /// <summary>
        /// Takes an int mode, at dispatch ID 269. EnableLogging at 270 takes the same kind of
        /// argument.
        /// </summary>
        [DispId(269)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableDSMeshingLogging([In()] int mode);
        
        [DispId(270)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableLogging([In()] int mode);
        
        [DispId(272)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ShowDefeatureTopos([In()] uint topoType);
        
        [DispId(83)]
        public virtual extern int Resolution
        {
            [DispId(83)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(83)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(85)]
        public virtual extern bool UseAdaptiveSize
        {
            [DispId(85)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(85)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(26)]
        public virtual extern double ScaffoldAbsoluteDistanceTol
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(275)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DebugProtectedRef();
        
        [DispId(276)]
        public virtual extern bool UseScaffolding
        {
            [DispId(276)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(276)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(277)]
        public virtual extern bool ScaffoldUseQuadMesh
        {
            [DispId(277)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(277)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Sends two BSTRs, the file name first and then the id string.
        /// </summary>
        [DispId(278)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTopoIDsToFileHelper([In()] [MarshalAs(UnmanagedType.BStr)] string fileName, [In()] [MarshalAs(UnmanagedType.BStr)] string topoidString);
        
        /// <summary>
        /// Takes an int mode, at dispatch ID 279. EnableUnconnectedFreeEdges at 280 has the same
        /// shape.
        /// </summary>
        [DispId(279)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableUnmeshedFaces([In()] int mode);
        
        [DispId(280)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableUnconnectedFreeEdges([In()] int mode);
        
        /// <summary>
        /// A read/write string, although its name pairs it with the double
        /// ScaffoldAbsoluteDistanceTol at ID 26. Any text can be written to it, and nothing here
        /// parses it.
        /// </summary>
        [DispId(282)]
        public virtual extern string ScaffoldAbsoluteDistanceTolRange
        {
            [DispId(282)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(282)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(283)]
        public virtual extern bool MultiConnectionSteps
        {
            [DispId(283)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(283)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// This getter and the setter below share DispId 284 as one indexed property. Both the
        /// index and the value are plain ints.
        /// </summary>
        [DispId(284)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_ScaffolderWorksheetEntryActive([In()] int index);
        [DispId(284)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ScaffolderWorksheetEntryActive([In()] int index, [In()] int newVal);
        
        /// <summary>
        /// Add, clear and delete for scaffolder worksheet entries are separate calls at IDs 285 to
        /// 287. Delete takes an int index that is not checked here.
        /// </summary>
        [DispId(285)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddScaffolderWorksheetEntry();
        
        [DispId(286)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearScaffolderWorksheetEntries();
        
        [DispId(287)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteScaffolderWorksheetEntry([In()] int index);
        
        /// <summary>
        /// Read-only int at dispatch ID 288.
        /// </summary>
        [DispId(288)]
        public virtual extern int NumNamedSelectionEntriesScaffolder
        {
            [DispId(288)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// An indexed uint property at DispId 289, with the same shape as the WorkSheet one at ID
        /// 180.
        /// </summary>
        [DispId(289)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint get_ScaffolderWorkSheetNamedSelectionId([In()] int index);
        [DispId(289)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ScaffolderWorkSheetNamedSelectionId([In()] int index, [In()] uint newVal);
        /// <summary>
        /// An indexed string property at DispId 290. Both halves take an int index, and the value
        /// crosses as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(290)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_ScaffolderWorksheetConnectionTolerances([In()] int index);
        [DispId(290)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ScaffolderWorksheetConnectionTolerances([In()] int index, [In()] [MarshalAs(UnmanagedType.BStr)] string Val);
        
        [DispId(273)]
        public virtual extern double ConnectionSize
        {
            [DispId(273)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(273)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// An indexed int property at DispId 292. Its setter's value parameter is named Val.
        /// </summary>
        [DispId(292)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_ScaffolderWorksheetConnectionOption([In()] int index);
        [DispId(292)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ScaffolderWorksheetConnectionOption([In()] int index, [In()] int Val);
        
        [DispId(293)]
        public virtual extern int WorksheetActive
        {
            [DispId(293)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(293)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// A read/write string with BSTR marshaling, followed by int and bool settings at IDs 295
        /// to 297.
        /// </summary>
        [DispId(294)]
        public virtual extern string LocalConnectionTol
        {
            [DispId(294)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(294)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(295)]
        public virtual extern int ConnectionTolType
        {
            [DispId(295)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(295)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(296)]
        public virtual extern bool ScaffoldingRecording
        {
            [DispId(296)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(296)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(297)]
        public virtual extern int LocalConnectionOption
        {
            [DispId(297)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(297)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(298)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectUnconnectedFacesNearUnconnectedEdges();
        
        /// <summary>
        /// A method returning a bool, at dispatch ID 299. Each call asks the native side again.
        /// </summary>
        [DispId(299)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsPrimeScaffoldDriverInit();
        
        [DispId(300)]
        public virtual extern double CoplanarAngleTol
        {
            [DispId(300)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(300)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The mode type is written unqualified, so it resolves within this namespace. It crosses
        /// as its underlying integer.
        /// </summary>
        [DispId(301)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PrimeMeshFileHelper([In()] [MarshalAs(UnmanagedType.BStr)] string filename, [In()] _eFileHelperMode mode);
        
        [DispId(302)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveMeshReportForPartHelper([In()] [MarshalAs(UnmanagedType.BStr)] string filename, [In()] uint filter);
        
        [DispId(303)]
        public virtual extern bool SplittingOption
        {
            [DispId(303)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(303)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(304)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectOverlappingFaces();
        
        /// <summary>
        /// Read-only bool at dispatch ID 305.
        /// </summary>
        [DispId(305)]
        public virtual extern bool IsSelectionEngineeringModelScope
        {
            [DispId(305)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Through C# optional parameters the defaults are refreshAssembly false and clearMesh
        /// true, so a call with no arguments sends false and true. DeletePartsCreatedFromSpotWelds
        /// at 309 uses the same defaults.
        /// </summary>
        [DispId(306)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeletePartsCreatedFromWelds([In()] bool refreshAssembly = false, [In()] bool clearMesh = true);
        /// <summary>
        /// The location goes in, and the result comes out, as IAnsXYZ interface pointers rather
        /// than IDispatch.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(307)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ GetPrimeFaceNormalAtLoc([In()] uint refId, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ location);
        /// <summary>
        /// Returns the created object as an IDispatch-wrapped result, at dispatch ID 308.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(308)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object AddWeldControlGroup();
        
        /// <summary>
        /// The operation mode is a plain int, and the progress argument defaults to null.
        /// </summary>
        [DispId(310)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GeneratePrimeMesh([In()] int operationMode, [In()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress = null);
        
        /// <summary>
        /// Same defaults as DeletePartsCreatedFromWelds: with no arguments it sends false for
        /// refreshAssembly and true for clearMesh.
        /// </summary>
        [DispId(309)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeletePartsCreatedFromSpotWelds([In()] bool refreshAssembly = false, [In()] bool clearMesh = true);
        
        /// <summary>
        /// Takes a bool, which crosses as a VARIANT_BOOL. The member at ID 131 with a similar name
        /// takes no arguments.
        /// </summary>
        [DispId(312)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ForceUpdateMeshStatesLogic([In()] bool refreshAssembly);
        
        [DispId(313)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreviewWelds([MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);
        
        /// <summary>
        /// Read/write int at dispatch ID 316, with no enum type.
        /// </summary>
        [DispId(316)]
        public virtual extern int MinimizeNumTriangles
        {
            [DispId(316)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(316)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Two read-only IDispatch objects at IDs 314 and 315.
        /// </summary>
        [DispId(314)]
        public virtual extern object ProximityLookupForAdjFaces
        {
            [DispId(314)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(315)]
        public virtual extern object ProximityLookupForBeams
        {
            [DispId(315)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [DispId(317)]
        public virtual extern double GlobalTargetExplicitAspectRatio
        {
            [DispId(317)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(317)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        /// <summary>
        /// The surface quality accessors at IDs 318 to 321 form four indexed properties keyed by a
        /// uint index. Active and display values are ints, and warning and error values are
        /// doubles.
        /// </summary>
        [DispId(318)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_SurfaceMeshQualityActiveMetric([In()] uint index);
        [DispId(318)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_SurfaceMeshQualityActiveMetric([In()] uint index, [In()] int newVal);
        [DispId(319)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_SurfaceMeshQualityDisplayMetric([In()] uint index);
        [DispId(319)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_SurfaceMeshQualityDisplayMetric([In()] uint index, [In()] int newVal);
        /// <summary>
        /// Warning and error values are 64-bit doubles in both directions, so no precision is lost.
        /// </summary>
        [DispId(320)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_SurfaceMeshQualityWarningMetric([In()] uint index);
        [DispId(320)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_SurfaceMeshQualityWarningMetric([In()] uint index, [In()] double newVal);
        [DispId(321)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_SurfaceMeshQualityErrorMetric([In()] uint index);
        [DispId(321)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_SurfaceMeshQualityErrorMetric([In()] uint index, [In()] double val);
        /// <summary>
        /// A read-only indexed string keyed by a uint index. It has no setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(322)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_SurfaceMeshQualityMetricName([In()] uint index);
        
        /// <summary>
        /// Returns a uint count. It sits at dispatch ID 324, between the surface quality members
        /// (318 to 323) and the volume ones (325 to 330).
        /// </summary>
        [DispId(324)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint getNumMeshQualityMetrics();
        
        /// <summary>
        /// Returns a DSMeshMetric enum as its underlying integer. Any value the native side sends
        /// is kept, even one that matches no declared member.
        /// </summary>
        [DispId(323)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshMetric SurfaceMeshQualityVisualizeDisplayMetric();
        /// <summary>
        /// The volume quality accessors at IDs 325 to 330 mirror the surface ones at 318 to 323,
        /// with the same index and value types.
        /// </summary>
        [DispId(325)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_VolumeMeshQualityActiveMetric([In()] uint index);
        [DispId(325)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_VolumeMeshQualityActiveMetric([In()] uint index, [In()] int newVal);
        [DispId(326)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_VolumeMeshQualityDisplayMetric([In()] uint index);
        [DispId(326)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_VolumeMeshQualityDisplayMetric([In()] uint index, [In()] int newVal);
        [DispId(327)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_VolumeMeshQualityWarningMetric([In()] uint index);
        [DispId(327)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_VolumeMeshQualityWarningMetric([In()] uint index, [In()] double newVal);
        [DispId(328)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double get_VolumeMeshQualityErrorMetric([In()] uint index);
        [DispId(328)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_VolumeMeshQualityErrorMetric([In()] uint index, [In()] double val);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(329)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern string get_VolumeMeshQualityMetricName([In()] uint index);
        /// <summary>
        /// Returns a DSMeshMetric with no arguments, like SurfaceMeshQualityVisualizeDisplayMetric.
        /// </summary>
        [DispId(330)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSMeshMetric VolumeMeshQualityVisualizeDisplayMetric();
        /// <summary>
        /// Returns one IAnsUINTColl and sends a second one back through the out parameter. Both are
        /// interface pointers, and the caller must supply a variable for the out value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(331)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SmartLookupAdjTopologies([In()] uint iRefId, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pAdjFaces);
        /// <summary>
        /// Returns only the face collection, with no out parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(332)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl SmartLookupAdjFaces([In()] uint iRefId);
        /// <summary>
        /// The tolerance is a 32-bit float, so passing a double needs a cast that rounds it. For
        /// example, (float)0.1 is about 0.100000001490116.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(333)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl LookupAdjTopologiesByTol([In()] uint iRefId, [In()] float iTol, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pAdjFaces);
        /// <summary>
        /// The same float tolerance applies here. It returns the face collection directly, with no
        /// out parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(334)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl LookupAdjFacesByTol([In()] uint iRefId, [In()] float iTol);
        
        /// <summary>
        /// Read/write int at dispatch ID 335.
        /// </summary>
        [DispId(335)]
        public virtual extern int CurrentConfiguration
        {
            [DispId(335)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(335)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read-only double at dispatch ID 336. It is separate from the settable
        /// GlobalTargetExplicitAspectRatio at 317.
        /// </summary>
        [DispId(336)]
        public virtual extern double GlobalTargetExplicitAspectRatioUserOrDefault
        {
            [DispId(336)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
