/*
 * Declares two COM-imported classes through which managed code creates and drives unmanaged
 * cross-section objects and groups of them. Neither class has a managed body: every member is
 * extern with InternalCall, so the runtime forwards each call through the implemented interface to
 * the COM object. Along the way strings are marshaled as BSTR and object references come back as
 * IDispatch wrappers typed as object. The group class exposes AddCrossSection, which takes an
 * eBeamType and returns an IDispatch object. The cross-section class exposes geometry doubles,
 * section values, tags, comments, figures and images. The DispId numbers must match the
 * component's type library, because late-bound callers reach members by these numbers alone.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {


    /// <summary>
    /// The Guid is the CLSID the runtime activates when this class is constructed with new. If that
    /// class is not registered, construction throws a COMException. ClassInterfaceType.None means
    /// no class interface is exposed, so callers should hold the object through
    /// IDSCrossSectionAuto. The TypeLibTypeAttribute value 2 is the TypeLibTypeFlags.FCanCreate
    /// flag, which marks the coclass as creatable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("2FFB162F-3ADD-4B6E-9421-1658E2251CE1")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSCrossSectionAutoClass : IDSCrossSectionAuto {
        
        /// <summary>
        /// Both accessors use DispId 1, the pairing COM uses for a property get and put. The value
        /// crosses as a BSTR that the marshaler allocates and frees, and a null string is passed as
        /// a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute stops the marshaler from copying the value back after the call
            // returns.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only on this class: no setter is declared, so callers cannot assign it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A raw integer with no enum type attached here, so callers compare it as a number.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent and Children are returned as IDispatch, wrapped in a runtime callable wrapper
        /// typed as object. Callers cast to the interface they expect. A cast the object does not
        /// support fails with InvalidCastException after the QueryInterface call misses.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Each read runs the extern getter again, so a caller that walks the children repeatedly
        /// can keep the returned wrapper instead of making a new COM call every time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Marshaled as the underlying integer of eObjectState. A value the enum does not name
        /// still arrives, and a C# enum value does not reject it, so switch statements over it need
        /// a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, forming one indexed property: the getter is its
        /// property get and the setter its put with the same index. The index is a uint, so an int
        /// from the caller needs a cast, and an unchecked cast of -1 gives 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// Takes the index first and the new text second as a BSTR. Nothing is returned, so a
        /// failing HRESULT from the component surfaces only as an exception thrown by the interop
        /// layer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Unlike get_Tag and set_Tag, AddTag, RemoveTag and get_IsTagInUse take the tag text
        /// itself rather than an index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// Removal is keyed by text, not by position. Any failing HRESULT the component returns is
        /// raised as an exception rather than handed back as a value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// A parameterized property getter under DispId 10005, written as a method because C# can
        /// only declare indexers, not named properties with arguments. The bool return is marshaled
        /// by default as a VARIANT_BOOL in COM interop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// A uint, the same type as the get_Tag index, so the two combine without a cast.
        /// Converting it to int for a loop overflows only above int.MaxValue.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount {
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// No setter is declared. The getter returns an IDispatch object that the caller casts to
        /// the expected interface before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object Comments {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// Takes no arguments and returns an IDispatch object typed as object. The COM object stays
        /// alive at least as long as the managed wrapper is reachable or until
        /// Marshal.ReleaseComObject is called on it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        /// <summary>
        /// Same shape as AddComment under DispId 15: no arguments and an IDispatch result that
        /// callers cast before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// Same shape as AddComment and AddFigure under DispId 16, returning an IDispatch object
        /// typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Figures and Images use DispIds 12 and 13, next to the add methods at 14 to 16. Both are
        /// read-only and return IDispatch objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern object Figures {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern object Images {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-only and typed only as object. The runtime wrapper around the returned IDispatch
        /// decides which interfaces a cast can reach.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        public virtual extern object BeamSection {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Has no setter. The separate Put_CrossSectionArea method declared below takes a double
        /// instead, and the same pattern holds for IYY and IZZ.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        public virtual extern double CrossSectionArea {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Getter-only double under DispId 19, paired by name with the Put_CrossSectionIYY method
        /// below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        public virtual extern double CrossSectionIYY {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Getter-only double under DispId 20, paired by name with the Put_CrossSectionIZZ method
        /// below.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        public virtual extern double CrossSectionIZZ {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only eBeamType, the same enum the group class's AddCrossSection takes as its
        /// argument. It is marshaled as the enum's underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        public virtual extern global::Melmedex.Common.Interop.BeamEnums.eBeamType CrossSectionType {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// A bool read and written through DispId 42, marshaled by default as a VARIANT_BOOL in COM
        /// interop.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        public virtual extern bool UserNameChange {
            // The getter and the setter below both carry DispId 42, so late-bound code reaches
            // them by that single number.
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// get_UnitTypeByDispid, get_UnitStringByDispid and get_ParamNameByDispid are parameterized
        /// getters under DispIds 46, 47 and 48. Each takes a dispatch identifier as an int, for
        /// instance 27, the DispId declared here on CrossSectionWidth1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Returns a BSTR that the marshaler converts to a managed string and then frees. The
        /// argument is an int dispid, not an index or a name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Keyed by dispid like the two methods above. The int is passed through unchanged, so a
        /// dispid this class does not declare still reaches the component, which decides the
        /// outcome.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);

        /// <summary>
        /// The width, height, radius and thickness members are plain doubles read and written by
        /// DispId. No range check runs on the managed side, so any double, including NaN, zero or a
        /// negative value, reaches the component as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        public virtual extern double CrossSectionWidth1 {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read and written through DispId 28, one above CrossSectionWidth1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        public virtual extern double CrossSectionWidth2 {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read and written through DispId 29, the last of the three consecutive width ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        public virtual extern double CrossSectionWidth3 {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses DispId 41, while Width1 to Width3 use 27 to 29. The numbers 30 to 34 belong to
        /// CrossSectionThick1 to CrossSectionThick5, so the ids do not follow the declaration order
        /// and must be copied exactly rather than counted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        public virtual extern double CrossSectionWidth4 {
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(41)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read and written through DispId 23. It sits between CrossSectionWidth at 22 and
        /// CrossSectionRadius at 24.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        public virtual extern double CrossSectionHeight {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read and written through DispId 24, separate from the inner and outer radius members at
        /// 25 and 26.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        public virtual extern double CrossSectionRadius {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The five thickness members take the consecutive DispIds 30 to 34, from Thick1 up to
        /// Thick5.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        public virtual extern double CrossSectionThick1 {
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 31. Its getter and setter share the number, so one dispid serves both the read
        /// and the write.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern double CrossSectionThick2 {
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 32, the third of the thickness ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        public virtual extern double CrossSectionThick3 {
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 33, the fourth of the thickness ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern double CrossSectionThick4 {
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 34, the last of the thickness ids. That run is why Width4 moved on to 41.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        public virtual extern double CrossSectionThick5 {
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses DispId 25, distinct from CrossSectionRadius at 24. Assigning one of the radius
        /// members does nothing to the others on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        public virtual extern double CrossSectionInnerRadius {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses DispId 26, the last of the three radius ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        public virtual extern double CrossSectionOuterRadius {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        /// <summary>
        /// Put_CrossSectionArea, Put_CrossSectionIYY and Put_CrossSectionIZZ each take a double,
        /// return nothing and carry no DispId attribute. By name they pair with the getter-only
        /// properties above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_CrossSectionArea([System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Takes one double, marked In so nothing is copied back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_CrossSectionIYY([System.Runtime.InteropServices.InAttribute()] double newVal);
        
        /// <summary>
        /// Takes one double, marked In like the other two Put_ methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Put_CrossSectionIZZ([System.Runtime.InteropServices.InAttribute()] double newVal);

        /// <summary>
        /// Warping and Torsion are doubles read and written through DispIds 35 and 36. Like the
        /// dimensions, no range check runs before the value is passed on.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern double Warping {
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 36. Its getter and setter share the number, so late-bound code uses 36 for both
        /// directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern double Torsion {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CentroidY and CentroidZ use DispIds 37 and 38, and the shear-centre pair uses 39 and 40.
        /// Each member is an independent double, so setting Y does not touch Z on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        public virtual extern double CentroidY {
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        public virtual extern double CentroidZ {
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(38)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ShearCenterY and ShearCenterZ use DispIds 39 and 40. These are the last ids before
        /// CrossSectionWidth4 at 41.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        public virtual extern double ShearCenterY {
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(39)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        [System.Runtime.InteropServices.DispIdAttribute(40)]
        public virtual extern double ShearCenterZ {
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(40)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses DispId 22, the lowest of the dimension ids, even though it is declared last in this
        /// class.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        public virtual extern double CrossSectionWidth {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    /// <summary>
    /// The COM-imported group counterpart, activated by its own CLSID when constructed with new;
    /// construction throws a COMException if that class is not registered. It exposes no class
    /// interface, so callers use IDSCrossSectionGroupAuto. The TypeLibTypeAttribute value 2 is
    /// again TypeLibTypeFlags.FCanCreate.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("008E1C12-A7E6-484C-BADD-9344020B628F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class _DSCrossSectionGroupAutoClass : IDSCrossSectionGroupAuto {
        
        /// <summary>
        /// DispIds 1 to 16 here carry the same numbers and signatures as on
        /// _DSCrossSectionAutoClass. Late-bound code that uses only those members can therefore
        /// treat both objects alike.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern string Name {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only integer under DispId 2, with no setter declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern int ID {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int Class {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns IDispatch wrapped as object, and callers cast it to the interface they expect.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern object Parent {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Read-only IDispatch object. Each read runs the extern getter again.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern object Children {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Marshaled as the underlying integer of eObjectState, so values the enum does not name
        /// still pass through.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern global::Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Shares DispId 10006 with set_Tag as one indexed property. The uint index means an
        /// unchecked cast of -1 from an int becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Takes the tag text as a BSTR, while get_Tag and set_Tag take a numeric index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Returns a bool marshaled by default as a VARIANT_BOOL. It is a method because C# cannot
        /// declare a named property with an argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// A uint, matching the type of the get_Tag index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        public virtual extern uint TagCount {
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        public virtual extern object Comments {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// AddComment, AddFigure and AddImage take no arguments and return IDispatch objects typed
        /// as object, which callers cast before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddImage();

        /// <summary>
        /// Figures and Images are read-only and return IDispatch objects under DispIds 12 and 13.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        public virtual extern object Figures {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        public virtual extern object Images {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        /// <summary>
        /// In this class DispId 18 names AddCrossSection, while on _DSCrossSectionAutoClass the
        /// same number names CrossSectionArea. Dispids are scoped to one interface, so a dispid
        /// looked up on one type must not be reused on the other. The eBeamType argument is passed
        /// as its underlying integer, and the result is an IDispatch object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        public virtual extern object AddCrossSection([System.Runtime.InteropServices.InAttribute()] global::Melmedex.Common.Interop.BeamEnums.eBeamType newType);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its effect can be seen only by reading the
        /// component's objects afterwards. A failing HRESULT is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void NameCrossSectionsUniquely();
    }
}
