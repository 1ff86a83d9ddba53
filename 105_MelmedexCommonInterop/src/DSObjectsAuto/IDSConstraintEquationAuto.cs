/*
 * Declares the managed view of a COM object, identified by the GUID below, that holds a constraint
 * equation: a constant value plus a list of indexed terms, each with a coefficient, a remote point
 * and a DOF. It also carries the same name, ID, parent, children, comment, figure and tag members
 * as the other interfaces in this namespace. A caller gets an instance from another COM call and
 * casts it to this interface, and the runtime then routes each member call to the native object.
 * Terms are created with AddEquationTerm, counted with NumTerms, and read, changed or deleted by
 * index through the get_/set_ method pairs.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop.WBUnitTypes;

#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// ComImport with this GUID binds the interface to an existing COM interface, and the GUID must
    /// match the one the native object accepts in QueryInterface or the cast fails with
    /// InvalidCastException. Because the interface is dual, early-bound calls use vtable slots in
    /// declaration order, so members must not be reordered, inserted or removed, while late-bound
    /// callers use the DispIds.
    /// </summary>
    [ComImport()]
    [GuidAttribute("f24e0b5e-29c6-43a8-b42f-27c3537afc8a")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IDSConstraintEquationAuto {
            
        /// <summary>
        /// BStr marshalling converts between a managed string and a COM BSTR; the setter's In
        /// attribute passes the value only into the object.
        /// </summary>
        [DispIdAttribute(1)]
        string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            get;
            
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: InAttribute()]
            [param: MarshalAsAttribute(UnmanagedType.BStr)]
            set;
        }
            
        [DispIdAttribute(2)]
        int ID {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }
            
        [DispIdAttribute(3)]
        int Class {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
        }
            
        /// <summary>
        /// Returned as a plain object wrapping an IDispatch pointer, so callers must cast it or use
        /// late binding to reach its members.
        /// </summary>
        [DispIdAttribute(4)]
        object Parent {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        [DispIdAttribute(5)]
        object Children {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        [DispIdAttribute(7)]
        eObjectState State {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            get;
        }
            
        /// <summary>
        /// Figures (DispId 11) is declared before Comments (DispId 10); vtable position comes from
        /// declaration order, not from the DispId.
        /// </summary>
        [DispIdAttribute(11)]
        object Figures {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(11)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        [DispIdAttribute(10)]
        object Comments {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(10)]
            [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
            get;
        }
            
        /// <summary>
        /// Without PreserveSig, the runtime checks the native HRESULT and turns a failure into an
        /// exception, and the returned object is the method's retval marshalled as IDispatch; this
        /// holds for every method here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddComment();
            
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddFigure();
            
        [DispIdAttribute(14)]
        double ConstantValue {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            get;
            
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(14)]
            [param: InAttribute()]
            set;
        }
            
        /// <summary>
        /// Returns nothing and gives back no index, so NumTerms is the way to learn the term count
        /// after the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(15)]
        void AddEquationTerm();
            
        [DispIdAttribute(16)]
        int NumTerms {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(16)]
            get;
        }
        
        /// <summary>
        /// Coefficient is an indexed property written as a get_/set_ pair sharing DispId 17,
        /// because C# cannot declare a named indexed property; each half still takes its own vtable
        /// slot. The index is a signed int and is passed through unchecked, and what happens out of
        /// range is decided on the COM side.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        double get_Coefficient([In()] int index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(17)]
        void set_Coefficient([In()] int index, [In()] double newVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        uint get_RemotePoint([In()] int index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(18)]
        void set_RemotePoint([In()] int index, [In()] uint newVal);
        
        /// <summary>
        /// The enum crosses the boundary as its underlying integer value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        DSKinematicDOF get_DOF([In()] int index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        void set_DOF([In()] int index, [In()] DSKinematicDOF newVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        void DeleteEquationTerm([In()] int index);
        
        /// <summary>
        /// Takes the same kind of term index as get_Coefficient but has no setter, so a
        /// coefficient's unit category can be read but not changed here.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        WBUnitCategoryType get_UnitsForCoefficient([In()] int index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In()] int dispid);
        
        /// <summary>
        /// Takes a value named dispid rather than a term index, and returns the unit type as a
        /// plain int rather than as WBUnitCategoryType.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        int get_UnitTypeByDispid([In()] int dispid);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(24)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string get_UnitStringByDispid([In()] int dispid);
        
        /// <summary>
        /// In a COM interface method, bool marshals by default as VARIANT_BOOL.
        /// </summary>
        [DispIdAttribute(25)]
        bool Suppressed {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            get;
            
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(25)]
            [param: InAttribute()]
            set;
        }
            
        [DispIdAttribute(26)]
        bool IsMBD {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(26)]
            get;
        }
            
        [DispIdAttribute(27)]
        DSJointCondition JointCondition {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(27)]
            get;
            
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(27)]
            [param: InAttribute()]
            set;
        }
        
        /// <summary>
        /// jointId has the same uint type as the remote-point value, and dof has the type that
        /// set_DOF takes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(28)]
        bool get_IsJointDOFValid([In()] uint jointId, [In()] DSKinematicDOF dof);
        
        /// <summary>
        /// The tag members use DispIds 10002 to 10006, apart from the equation members; get_Tag and
        /// set_Tag share 10006 as an indexed property whose uint index cannot be negative.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10006)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string get_Tag([In()] uint index);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10006)]
        void set_Tag([In()] uint index, [In()] [MarshalAsAttribute(UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Tags are added and removed by value, not by index.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10003)]
        void AddTag([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string newVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10004)]
        void RemoveTag([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string tagToRemove);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10005)]
        bool get_IsTagInUse([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string tagToCheck);
        
        [DispIdAttribute(10002)]
        uint TagCount {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>
        /// Declared last, after the tag members, so its vtable slot is the final one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispIdAttribute(29)]
        [return: MarshalAsAttribute(UnmanagedType.IDispatch)]
        object AddCommandEditor();
    }
}
