/*
 * Declares two COM interfaces through which managed code drives native objects: a topo objective
 * with a table of load cases addressed by index, and a tree grouping folder that moves, groups and
 * hides items. No member has a managed body; each one is InternalCall on a ComImport type, so the
 * runtime's COM interop layer forwards every call to the native object behind the reference the
 * caller holds. Both interfaces are dual. Declaration order fixes the vtable slots used by
 * early-bound calls, and the DispId values serve late-bound IDispatch calls. Members with the same
 * name in the two interfaces do not make one usable in place of the other.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// The runtime never constructs this type. A reference is obtained only by casting a COM
    /// object, which triggers QueryInterface for the Guid below. If the object does not answer for
    /// that Guid, the cast throws InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("0c2c4b2e-7f9c-4660-b1f6-e1f1732e7931")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSTopoObjectiveAuto {
        
        /// <summary>
        /// The getter and the setter share DispId 1, which is how IDispatch pairs a property get
        /// with its put. The string crosses the boundary as a BSTR in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name {
            // On return, the interop layer copies the BSTR into a managed string, so the caller
            // never handles the native buffer.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter's argument is marked In only, so the string travels to the object and
            // nothing is copied back.
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so through this interface the value can be read but never
        /// assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        int Class {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The object comes back as an IDispatch and so is typed as plain object. A caller must
        /// cast it to a more specific interface, which performs QueryInterface, or call it
        /// late-bound through dynamic.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        object Parent {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read the same way as Parent. It is read-only, and the returned dispatch object is the
        /// only handle to the children that this interface offers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        object Children {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The enum value is marshalled as the integer of its underlying type, so the native side
        /// sees a number, not a name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ID carries DispId 2 but is declared after DispId 7. Vtable slots follow declaration
        /// order, not DispId order, so sorting these members by DispId would shift every later slot
        /// and send early-bound calls to the wrong native method.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int ID {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Tag is an indexed property under a single DispId, 10006, written as a get_/set_ pair
        /// because C# cannot declare a named indexed property. Late-bound callers see one property
        /// named Tag that takes an index. The uint index type rules out negative values, but this
        /// declaration puts no upper bound on it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.In()] uint index);
        
        /// <summary>
        /// This is the put half of the Tag pair under the same DispId 10006. The index comes first
        /// and the new string second, and both are In only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag(
                    [System.Runtime.InteropServices.In()] uint index, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// There is no PreserveSig, so a failing HRESULT from the object surfaces as a managed
        /// exception rather than a return code. To learn beforehand whether a string is already
        /// present, pass the same string to get_IsTagInUse.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Removes by string value, not by index, so the caller does not need to know the tag's
        /// position.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// The bool return is marshalled by default as a COM VARIANT_BOOL, which is the usual form
        /// for COM interface members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount has the same uint type as the get_Tag index, so a loop needs no casts. With a
        /// count of 0, a loop running while i &lt; TagCount never executes, but TagCount - 1 wraps
        /// around to 4294967295 instead of becoming -1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        uint TagCount {
            [System.Runtime.InteropServices.DispId(10002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The comment objects are reached as one dispatch object and must be cast or called
        /// late-bound.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        object Comments {
            [System.Runtime.InteropServices.DispId(10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns what it yields as an IDispatch, typed as object. Any
        /// setup of that object is done through the returned reference.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddComment();
        
        /// <summary>
        /// Read like Comments: a read-only dispatch object, typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        object Images {
            [System.Runtime.InteropServices.DispId(12)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Follows the same shape as AddComment: no arguments, and an IDispatch result typed as
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddImage();
        
        /// <summary>
        /// Same calling shape as AddImage. Whatever the object yields comes back only through the
        /// return value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object AddFigure();
        
        /// <summary>
        /// This is a single-valued property. The per-index counterpart uses a different DispId, 35,
        /// as get_/set_MultipleResponseType, so the two are separate entries for late-bound
        /// callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveResponseType ResponseType {
            [System.Runtime.InteropServices.DispId(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(15)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The enum is marshalled as its underlying integer. Like ResponseType, it has a per-index
        /// counterpart under a separate DispId, 37.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveGoal Goal {
            [System.Runtime.InteropServices.DispId(16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(16)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Suppressed is a read-write bool, marshalled as VARIANT_BOOL. It sits at DispId 17 here
        /// and at 13 in the folder interface, so late-bound ids cannot be shared between the two.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        bool Suppressed {
            [System.Runtime.InteropServices.DispId(17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(17)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// ObjectiveType is a read-write enum, passed as its underlying integer, with the setter
        /// marked In only.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveType ObjectiveType {
            [System.Runtime.InteropServices.DispId(18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(18)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing. Through this interface, the only way to see its
        /// effect on the load case table is to read NumLoadCases afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddLoadCase();
        
        /// <summary>
        /// Every load-case accessor takes an int index, unlike the uint used for tags, so a
        /// negative value can be passed. This declaration does not stop that.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_LoadCaseInUse([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// This is the put half of the LoadCaseInUse pair under DispId 19. It takes the index first
        /// and then the flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_LoadCaseInUse(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] bool newVal);
        
        /// <summary>
        /// NumLoadCases is a read-only int, the same type as the load-case index arguments, so it
        /// can bound a loop over them without conversion. A count of 0 means a loop running while i
        /// &lt; NumLoadCases never executes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        int NumLoadCases {
            [System.Runtime.InteropServices.DispId(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// EnvironmentId is one of several per-load-case fields, each exposed as a get_/set_ pair
        /// that shares one DispId. Each is addressed only by the int index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_EnvironmentId([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(22)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_EnvironmentId(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] int newVal);
        
        /// <summary>
        /// Weight is the only per-index field carried as a double. The setter receives the value
        /// unchanged as a native double.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_Weight([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(23)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Weight(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] double newVal);
        
        /// <summary>
        /// StartStep, EndStep and Step are three separate int fields, each under its own DispId
        /// (24, 25 and 26). Nothing in this declaration links their values to one another.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_StartStep([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(24)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_StartStep(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] int newVal);
        
        [System.Runtime.InteropServices.DispId(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_EndStep([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(25)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_EndStep(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] int newVal);
        
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_Step([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Step(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] int newVal);
        
        /// <summary>
        /// Mode is a per-index int under DispId 27. It is distinct from StartMode and EndMode,
        /// which sit at DispIds 31 and 32.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_Mode([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(27)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Mode(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] int newVal);
        
        /// <summary>
        /// EnvType is a per-index value typed here as a plain int, not an enum, so no named
        /// constants are available on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_EnvType([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(28)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_EnvType(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] int newVal);
        
        /// <summary>
        /// SingleSet is a per-index bool, marshalled as VARIANT_BOOL. It is a different member from
        /// IsSingleStep, which takes no index.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_SingleSet([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(29)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_SingleSet(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] bool newVal);
        
        /// <summary>
        /// Deletes by the same int index used by the accessors. Because every accessor addresses a
        /// load case only by index, an index remembered from before this call should be checked
        /// against NumLoadCases afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DeleteLoadCase([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// StartMode and EndMode form a second per-index int pair, each with its own shared get/put
        /// DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_StartMode([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(31)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_StartMode(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] int newVal);
        
        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_EndMode([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(32)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_EndMode(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] int newVal);
        
        /// <summary>
        /// IsSingleStep takes no index, so it asks about the whole object rather than one load
        /// case. Its bool result is marshalled as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsSingleStep();
        
        /// <summary>
        /// Formulation is the single-valued property. get_/set_MultipleFormulation under DispId 36
        /// is its per-index counterpart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveFormulation Formulation {
            [System.Runtime.InteropServices.DispId(34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(34)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// MultipleResponseType is a per-index read of the response type enum. Its put half at
        /// DispId 35 takes the index first and then the enum value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveResponseType get_MultipleResponseType([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(35)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_MultipleResponseType(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveResponseType newVal);
        
        /// <summary>
        /// MultipleFormulation is a per-index formulation pair under DispId 36, laid out like
        /// MultipleResponseType.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveFormulation get_MultipleFormulation([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(36)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_MultipleFormulation(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveFormulation newVal);
        
        /// <summary>
        /// MultipleGoal is a per-index goal pair under DispId 37, completing the three Multiple*
        /// pairs that mirror the single-valued properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveGoal get_MultipleGoal([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(37)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_MultipleGoal(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] Melmedex.Common.Interop.DSObjectTypes.DSTopoObjectiveGoal newVal);
        
        /// <summary>
        /// Takes an int index and returns a VARIANT_BOOL. It is a plain method, not a property
        /// pair, so it cannot be assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool SelectedEnvHasCombinedLoads([System.Runtime.InteropServices.In()] int index);
        
        /// <summary>
        /// CriterionId is a per-index int pair under DispId 39, following the same index-then-value
        /// order as the other setters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_CriterionId([System.Runtime.InteropServices.In()] int index);
        
        [System.Runtime.InteropServices.DispId(39)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_CriterionId(
                    [System.Runtime.InteropServices.In()] int index, 
                    [System.Runtime.InteropServices.In()] int newVal);
        
        /// <summary>
        /// NormalizedSum is the last member of this interface. Appending new members after it keeps
        /// every existing vtable slot in place.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        bool NormalizedSum {
            [System.Runtime.InteropServices.DispId(40)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(40)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
    }
    
    /// <summary>
    /// This interface has a separate Guid, so QueryInterface for it succeeds or fails independently
    /// of the objective interface. Members it shares by name sit at different vtable slots here.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("c2f3abfc-1d77-49f1-b9b4-e301dd30732e")]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSTreeGroupingFolderAuto {
        
        /// <summary>
        /// Name again uses DispId 1 for both halves, with BSTR marshalling.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        string Name {
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispId(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Here ID is declared before Class, the reverse of the objective interface. Members with
        /// the same name and DispId therefore occupy different slots in the two vtables.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int ID {
            [System.Runtime.InteropServices.DispId(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(3)]
        int Class {
            [System.Runtime.InteropServices.DispId(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(4)]
        object Parent {
            [System.Runtime.InteropServices.DispId(4)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispId(5)]
        object Children {
            [System.Runtime.InteropServices.DispId(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// State is a read-only enum, passed as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.InteropServices.DispId(7)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is the same Tag indexed-property shape as in the objective interface, with a uint
        /// index and DispId 10006.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.In()] uint index);
        
        [System.Runtime.InteropServices.DispId(10006)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag(
                    [System.Runtime.InteropServices.In()] uint index, 
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispId(10003)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispId(10004)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        [System.Runtime.InteropServices.DispId(10005)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// As in the objective interface, TagCount is a uint, so TagCount - 1 on an empty folder
        /// wraps to 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10002)]
        uint TagCount {
            [System.Runtime.InteropServices.DispId(10002)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The argument is marshalled with UnmanagedType.Interface, so the runtime passes a pointer
        /// to the IAnsUINTColl COM interface itself, not an IDispatch. The caller must supply an
        /// object that exposes that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveItemsToNextHighestGroup([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl itemsToRemove);
        
        /// <summary>
        /// Takes no arguments, so whatever it acts on is state held by the object, not anything
        /// passed from managed code.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveSelectedItemsToFolder();
        
        /// <summary>
        /// This member has no DispId attribute, so its late-bound id is not fixed here. Its
        /// position still fixes its vtable slot for early-bound calls.
        /// </summary>
        bool IsDescendantOfAnswerSet {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Suppressed uses DispId 13 here, unlike 17 in the objective interface, even though both
        /// members have the same name and type.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        bool Suppressed {
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispId(13)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// IsDescendantOfEnvironment is a read-only bool with no DispId, reached only through its
        /// vtable position when called early-bound.
        /// </summary>
        bool IsDescendantOfEnvironment {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsDescendantOfComponentGroup is another read-only bool without a DispId. Inserting
        /// members above it would move its slot.
        /// </summary>
        bool IsDescendantOfComponentGroup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsDescendantOfContactGroup follows the same getter-only, no-DispId pattern as the other
        /// descendant checks.
        /// </summary>
        bool IsDescendantOfContactGroup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The id is a uint, while the ID property is an int, so passing a value read from ID needs
        /// a cast. An unchecked cast turns -1 into 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddChildToGroup([System.Runtime.InteropServices.In()] uint idToMove);
        
        /// <summary>
        /// Takes nothing and returns nothing, and it has no DispId, so a late-bound caller cannot
        /// rely on a fixed id for it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void InitiateNotifyChangeForAddingChildren();
        
        /// <summary>
        /// IsDescendantOfExternalLayeredSectionObject is another getter-only bool without a DispId,
        /// placed between the methods.
        /// </summary>
        bool IsDescendantOfExternalLayeredSectionObject {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// IgnoreNotify is a read-write bool with no DispId. Its setter is marked In only, so the
        /// value only flows to the object.
        /// </summary>
        bool IgnoreNotify {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Returns a bool marshalled as VARIANT_BOOL. Its meaning is not stated by this
        /// declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ShowHideGeometry();
        
        /// <summary>
        /// Has the same shape as ShowHideGeometry: no arguments and a VARIANT_BOOL result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ShowUnHideGeometry();
        
        /// <summary>
        /// Void and argument-free. Any failure arrives as an exception built from the HRESULT,
        /// since PreserveSig is not set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HideBodiesInGroup();
        
        /// <summary>
        /// Paired by name with HideBodiesInGroup, with the same void, no-argument shape.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void UnHideBodiesInGroup();
        
        /// <summary>
        /// Returns a VARIANT_BOOL and takes no arguments. It has no DispId, like the other
        /// visibility members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ShowHideBodiesOutsideGroup();
        
        /// <summary>
        /// The result is returned as an IDispatch typed as object, read-only and without a DispId.
        /// </summary>
        object ContextProtosInGroup {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Automatic is a read-only bool. No setter is declared, so it cannot be changed through
        /// this interface.
        /// </summary>
        bool Automatic {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsDescendantOfSolutionCombination is the last member here. Adding members after it
        /// leaves every earlier vtable slot unchanged.
        /// </summary>
        bool IsDescendantOfSolutionCombination {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
