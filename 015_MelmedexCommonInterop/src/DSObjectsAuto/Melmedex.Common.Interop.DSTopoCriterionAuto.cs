/*
 * Declares the managed view of a COM object interface so that C# code can work with an unmanaged
 * criterion object through its runtime callable wrapper. No member has a managed body: each one
 * forwards to the COM object, either through its vtable position or through its DispId via
 * IDispatch, because the interface is dual. Strings cross the boundary as BSTRs, and related
 * objects come back as IDispatch pointers typed as object. Enum, int, uint, double and bool values
 * pass by value. A caller gets an instance by casting a COM object to this type, which sends a
 * QueryInterface for the GUID below, and then reads, sets and calls members directly.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport means the runtime implements this interface by wrapping a COM object. The GUID is
    /// the IID that the runtime requests when a COM object is cast to this type, so changing it
    /// makes every such cast throw InvalidCastException.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("d900d49b-001f-4f51-bd4e-5745e480ac4e")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSTopoCriterionAuto {
        
        /// <summary>
        /// DispId 1 appears on the property and on both accessors so that a late-bound caller
        /// reaches get and put with one id, and the invoke flags tell the two apart. For
        /// early-bound calls the position matters instead: after the 3 IUnknown slots and the 4
        /// IDispatch slots, the Name getter takes vtable slot 7 and its setter takes slot 8.
        /// Inserting or moving a member above another shifts every later slot, and vtable calls
        /// then land on the wrong native method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            // The returned BSTR is converted to a managed string, and the marshaller frees the
            // native copy. A null BSTR arrives as null, so callers should not assume the name is
            // non-null.
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute makes the value one-way: the marshaller builds a temporary BSTR for
            // the call and copies nothing back.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so C# code cannot assign this value through this interface.
        /// It takes vtable slot 9, right after the Name setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Get-only int. The managed side applies no range check to the value the COM object
        /// returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Marshalled as IDispatch, so the caller receives a wrapper typed as object. Use it
        /// through dynamic, or cast it to a known interface; a cast to an interface the object does
        /// not support throws InvalidCastException rather than returning null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returned as IDispatch like Parent. The interface keeps no state, so every read is a
        /// fresh call into the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// An enum crosses as its underlying integer, and a value with no matching named member
        /// passes through unchecked. A switch over State therefore needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A C# interface cannot declare a named indexed property, so the indexed Tag property
        /// appears here as a get_ and set_ method pair that shares DispId 10006. Late-bound callers
        /// still see one property that takes an index argument. The index is a uint: an int of -1
        /// cast unchecked becomes 4294967295, and that value is passed to the COM object as it is.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// Both parameters are part of the vtable signature, index first and value second, so
        /// swapping them would break early-bound calls. Like the getter, this method uses DispId
        /// 10006, and the put flag selects the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag(
                    [System.Runtime.InteropServices.InAttribute()] uint index, 
                    [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Takes one string and returns nothing; any handling of duplicates is left to the COM
        /// object. PreserveSig is not set anywhere here, so a failing HRESULT from this method or
        /// any other surfaces as an exception, usually a COMException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Removes a tag by its string value rather than by index, unlike set_Tag, which addresses
        /// a tag by position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Declared as a method because it takes an argument. A bool without MarshalAs on a COM
        /// interface marshals as VARIANT_BOOL, so the native value -1 arrives as true and 0 arrives
        /// as false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Unsigned count. A loop written as for (uint i = 0; i &lt; TagCount; i++) simply runs no
        /// times when the count is 0. Counting down from TagCount - 1 as a uint instead wraps to
        /// 4294967295 when the count is 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount {
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A get-only IDispatch object, read fresh from the COM object on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        object Images {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns the new object as IDispatch. The wrapper holds the reference, which is released
        /// when the wrapper is collected or when Marshal.ReleaseComObject is called on it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddImage();
        
        /// <summary>
        /// A get-only IDispatch object in the same style as Images; AddComment is the paired method
        /// that returns a newly added object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        object Comments {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Get-only IDispatch, paired with AddFigure in the same way that Images is paired with
        /// AddImage.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        object Figures {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns the new object as IDispatch. Release of the returned
        /// wrapper follows the same rule as AddImage.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddComment();

        /// <summary>
        /// Behaves like AddComment: no arguments, and an IDispatch result typed as object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddFigure();
        
        /// <summary>
        /// A read-write enum. The setter sends the underlying integer unchecked, so casting an
        /// arbitrary int to this enum type reaches the COM object as it is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoCriterionBaseResultType BaseResult {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-only double; no setter exists, so the value can only be read here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        double Value {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A read-write enum with DispId 19; get and put share the id and are told apart by the
        /// invoke flags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Write-only: only a put accessor exists, so code that tries to read this property from C#
        /// does not compile. The argument is marshalled as IDispatch, so the object passed must be
        /// able to supply an IDispatch pointer, and null is sent as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        object GeometrySelection {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// A read-write int passed by value with no range check on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        int ComponentSelection {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Its DispId is 42 although it sits between ids 21 and 22. Late-bound calls use the number
        /// and early-bound calls use the position, so neither the id nor the declaration order may
        /// change.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        int RemotePointSelection {
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 43 follows the same rule as RemotePointSelection: its id is out of numeric
        /// sequence, but its vtable slot comes from where it is declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        int BoundaryConditionSelection {
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(43)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int; the In attribute on the setter's value only marks the call direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        int LoadStep {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write int; any value is forwarded unchanged to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        int CoordinateSystem {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write enum, marshalled as its underlying integer in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoCriterionReferenceType ReferenceType {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-only double with no setter declared here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        double ReferenceValue {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A read-write enum with DispId 26, unchecked on the managed side like the other enum
        /// setters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoCriterionVectorReductionType VectorReduction {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write enum; the get and put share DispId 27.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoCriterionSpatialReductionType SpatialReduction {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write enum with DispId 28; out-of-range casts pass through unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoCriterionSpatialReductionMethodType SpatialReductionMethod {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Read-only enum; no setter is declared, so this interface cannot change the value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoCriterionType CriterionType {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The result is marshalled as a typed interface rather than IDispatch. The runtime asks
        /// the returned object for the IID of IDSCompositeCriterionDefinition, and a missing
        /// interface causes an exception instead of returning a loosely typed object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        IDSCompositeCriterionDefinition GetDefinition();

        /// <summary>
        /// The three ByDispid methods take a DispId as a plain int and pass it on unchanged. The
        /// code here does not tie the argument to this interface's own ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// The result is a BSTR converted to a managed string, so a null BSTR from the COM object
        /// arrives as null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// Same shape as get_UnitStringByDispid: an int goes in and a string that may be null comes
        /// out.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// A read-write bool marshalled as VARIANT_BOOL in both directions, so true is sent as -1
        /// and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        bool Suppressed {
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns a VARIANT_BOOL mapped to a bool; the check itself runs
        /// inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsValidCriterionForTopo();
        
        /// <summary>
        /// A read-write enum with DispId 37.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        Melmedex.Common.Interop.DSObjectTypes.DSCriterionVectorDirectionalDefineByType DirectionalDefineBy {
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write double; the X, Y and Z components are three separate properties, each set
        /// by its own call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        double DirectionalXComponent {
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write double with DispId 39, marshalled by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        double DirectionalYComponent {
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// A read-write double with DispId 40; NaN or infinite values are not filtered on the
        /// managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        double DirectionalZComponent {
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Write-only IDispatch property like GeometrySelection: it cannot be read from C#, and
        /// null is passed as a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        object DirectionalDirection {
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns a VARIANT_BOOL mapped to a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool IsReactionRemoteCriterion();
        
        /// <summary>
        /// Unsigned. Assigning from an int needs a cast, and an unchecked cast of -1 sends
        /// 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        uint NumberFrequency {
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(45)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The last member of the interface. New members can be appended only after it without
        /// shifting any earlier vtable slot that existing early-bound calls depend on.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        Melmedex.Common.Interop.DSObjectTypes.DSTopoCriterionRobustFrequenciesReductionType RobustFrequenciesReduction {
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
