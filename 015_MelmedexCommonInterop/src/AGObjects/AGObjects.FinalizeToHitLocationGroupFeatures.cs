/*
 * Declares COM interfaces through which managed code reaches objects that live outside the
 * runtime, with no managed implementation in these declarations. The types IAnsFFinalize,
 * IAnsFFlip and IAnsFFreeze share a block of methods at DispIds 101 to 115 with the same names and
 * signatures, while IAnsFHitLocationGroup has its own set of properties and methods. A caller gets
 * an object from COM, casts it to one of these interfaces, and the runtime turns each member call
 * into a COM call. The runtime can bind through the vtable or through IDispatch by DispId, so both
 * member order and DispIds must stay in step with the COM type.
 */
namespace Melmedex.Common.Interop.AGObjects {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Melmedex.Common.Interop.agmTypes;
    
    
    /// <summary>
    /// The GUID is the interface ID the runtime passes to QueryInterface when a COM object is cast
    /// to this type, and the cast fails with InvalidCastException if the object does not report
    /// support for it. Because the interface is dual and ComImport, early-bound calls use vtable
    /// slots in declaration order, so inserting, removing or reordering members shifts every later
    /// slot and misroutes calls.
    /// </summary>
    [ComImport()]
    [GuidAttribute("b0d79276-8b49-4b62-bfef-403469be7467")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFFinalize {
        
        /// <summary>
        /// The getter and setter share DispId 1, as a COM property get and put pair does, and the
        /// string crosses the boundary as a BSTR in both directions.
        /// </summary>
        [DispIdAttribute(1)]
        string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(1)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so managed code cannot assign this property through this
        /// interface and an assignment will not compile.
        /// </summary>
        [DispIdAttribute(2)]
        ansFeatureState State {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// NumChildren and NumParts are read-only counts, and nothing in these declarations ties
        /// NumChildren to the index range that Child accepts.
        /// </summary>
        [DispIdAttribute(3)]
        int NumChildren {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
        }
        
        [DispIdAttribute(4)]
        int NumParts {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            get;
        }
        
        /// <summary>
        /// Each setter here is marked In, so the value is marshaled only from managed code to the
        /// COM object.
        /// </summary>
        [DispIdAttribute(5)]
        ansSTMethod STMethod {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(6)]
        int STAutoMatch {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(7)]
        int UseOptimized {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(8)]
        melvirenYN AllowExternalShells {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Methods use DispIds from 101 upward and properties use low numbers, so the two groups
        /// stay apart, and this 101 to 115 block matches IAnsFFlip and IAnsFFreeze member for
        /// member.
        /// </summary>
        [DispIdAttribute(101)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IsGenerated();
        
        /// <summary>
        /// Like most methods in this block, FeatureType returns a plain int, and what its values
        /// mean is defined by the COM object rather than by any enum here.
        /// </summary>
        [DispIdAttribute(102)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int FeatureType();
        
        [DispIdAttribute(103)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int ModelState();
        
        [DispIdAttribute(104)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isDeleteable();
        
        [DispIdAttribute(105)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isSuppressible();
        
        [DispIdAttribute(106)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isSuppressed();
        
        [DispIdAttribute(107)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getChange();
        
        /// <summary>
        /// setChange is the only method in this block that passes a value in and returns nothing.
        /// </summary>
        [DispIdAttribute(108)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setChange([In()] int change);
        
        [DispIdAttribute(109)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IsActive();
        
        [DispIdAttribute(110)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isEditable();
        
        /// <summary>
        /// The property name is passed by reference as a pointer to a BSTR rather than by value, so
        /// callers must pass a string variable with ref, not a literal.
        /// </summary>
        [DispIdAttribute(111)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isApplyCancel([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        
        /// <summary>
        /// isCheckable takes its property name the same way as isApplyCancel, by reference as a
        /// BSTR pointer.
        /// </summary>
        [DispIdAttribute(112)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isCheckable([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        
        [DispIdAttribute(113)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int probGeomPresent();
        
        /// <summary>
        /// GetIcon returns its result as a BSTR, which the marshaler turns into a managed string.
        /// </summary>
        [DispIdAttribute(114)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        
        /// <summary>
        /// The result is marshaled as an IDispatch pointer and typed as object, so callers must
        /// cast it to a specific interface, which triggers a QueryInterface that can fail if the
        /// child does not support it.
        /// </summary>
        [DispIdAttribute(115)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In()] int index);
        
        /// <summary>
        /// highlightItem appears only on IAnsFFinalize and comes after Child, so it occupies the
        /// last vtable slot of this interface.
        /// </summary>
        [DispIdAttribute(116)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void highlightItem([In()] int index);
    }
    
    /// <summary>
    /// Members named as in IAnsFFinalize do not all keep the same DispIds here: NumBodies takes 2,
    /// which moves State to 3 and NumChildren to 4, so code that late-binds by DispId must use the
    /// numbers of the interface it holds.
    /// </summary>
    [ComImport()]
    [GuidAttribute("49fae32c-ce81-4bb2-bf04-65c88ddee939")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFFlip {
        
        [DispIdAttribute(1)]
        string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(1)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// NumBodies is read-only and appears only on this interface.
        /// </summary>
        [DispIdAttribute(2)]
        int NumBodies {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }
        
        [DispIdAttribute(3)]
        ansFeatureState State {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
        }
        
        [DispIdAttribute(4)]
        int NumChildren {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            get;
        }
        
        /// <summary>
        /// From here through Child the methods repeat the IAnsFFinalize block with identical
        /// DispIds, so late-bound calls to these methods use the same numbers on either interface.
        /// </summary>
        [DispIdAttribute(101)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IsGenerated();
        
        [DispIdAttribute(102)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int FeatureType();
        
        [DispIdAttribute(103)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int ModelState();
        
        [DispIdAttribute(104)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isDeleteable();
        
        [DispIdAttribute(105)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isSuppressible();
        
        [DispIdAttribute(106)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isSuppressed();
        
        [DispIdAttribute(107)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getChange();
        
        [DispIdAttribute(108)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setChange([In()] int change);
        
        [DispIdAttribute(109)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IsActive();
        
        [DispIdAttribute(110)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isEditable();
        
        [DispIdAttribute(111)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isApplyCancel([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        
        [DispIdAttribute(112)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isCheckable([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        
        [DispIdAttribute(113)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int probGeomPresent();
        
        [DispIdAttribute(114)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        
        /// <summary>
        /// Child ends this interface, and IAnsFFlip has no highlightItem, so calling highlightItem
        /// on a flip object needs a different interface.
        /// </summary>
        [DispIdAttribute(115)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In()] int index);
    }
    
    /// <summary>
    /// This interface declares Name, NumChildren and State and no other properties, with
    /// NumChildren at DispId 2 and State at 3, the reverse of their order in IAnsFFlip.
    /// </summary>
    [ComImport()]
    [GuidAttribute("08dc6e37-be0d-46cc-b453-2ce061aa27c0")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFFreeze {
        
        [DispIdAttribute(1)]
        string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(1)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// NumChildren and State are read-only here, as in the other two feature interfaces.
        /// </summary>
        [DispIdAttribute(2)]
        int NumChildren {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
        }
        
        [DispIdAttribute(3)]
        ansFeatureState State {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// The method block from 101 through 115 again repeats the IAnsFFinalize list in the same
        /// order, which keeps the vtable layout of these methods alike after each interface's own
        /// properties.
        /// </summary>
        [DispIdAttribute(101)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IsGenerated();
        
        [DispIdAttribute(102)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int FeatureType();
        
        [DispIdAttribute(103)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int ModelState();
        
        [DispIdAttribute(104)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isDeleteable();
        
        [DispIdAttribute(105)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isSuppressible();
        
        [DispIdAttribute(106)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isSuppressed();
        
        [DispIdAttribute(107)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int getChange();
        
        [DispIdAttribute(108)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void setChange([In()] int change);
        
        [DispIdAttribute(109)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IsActive();
        
        [DispIdAttribute(110)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isEditable();
        
        [DispIdAttribute(111)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isApplyCancel([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        
        [DispIdAttribute(112)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int isCheckable([In()] [MarshalAs(UnmanagedType.BStr)] ref string propname);
        
        [DispIdAttribute(113)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int probGeomPresent();
        
        [DispIdAttribute(114)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();
        
        /// <summary>
        /// Child returns an IDispatch-typed object, as on the other interfaces, and needs a cast
        /// before typed use.
        /// </summary>
        [DispIdAttribute(115)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In()] int index);
    }
    
    /// <summary>
    /// This interface shares no members with the three above, and its DispIds are fixed by the COM
    /// type, so numbering is kept as declared even though it begins at 2.
    /// </summary>
    [ComImport()]
    [GuidAttribute("a35049a3-378e-4c5f-af8a-6539199520a6")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFHitLocationGroup {
        
        /// <summary>
        /// HitLocationType is writable, and its value is marshaled in from managed code on set.
        /// </summary>
        [DispIdAttribute(2)]
        ansHitLocationType HitLocationType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(2)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// FractionAtGrp and the parameter and coordinate properties after it are doubles with both
        /// getter and setter, each pair sharing one DispId.
        /// </summary>
        [DispIdAttribute(3)]
        double FractionAtGrp {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(3)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(4)]
        double UParam {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(4)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(5)]
        double VParam {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(5)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// XValue, YValue and ZValue are separate properties, so setting all three takes three
        /// distinct COM calls.
        /// </summary>
        [DispIdAttribute(6)]
        double XValue {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(6)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(7)]
        double YValue {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(7)]
            [param: In()]
            set;
        }
        
        [DispIdAttribute(8)]
        double ZValue {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(8)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Expanded is an int with both getter and setter, and this interface gives it no enum
        /// type.
        /// </summary>
        [DispIdAttribute(9)]
        int Expanded {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(9)]
            get;
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [DispIdAttribute(9)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Unlike the Name on the other interfaces, this one has only a getter, so the name cannot
        /// be assigned through this interface.
        /// </summary>
        [DispIdAttribute(10)]
        string Name {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(10)]
            get;
        }
        
        /// <summary>
        /// PointType is a read-only string returned as a BSTR.
        /// </summary>
        [DispIdAttribute(11)]
        string PointType {
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispIdAttribute(11)]
            get;
        }
        
        /// <summary>
        /// Here the property name is passed by value as a BSTR, unlike the ref parameters of
        /// isApplyCancel and isCheckable, so a literal can be passed directly.
        /// </summary>
        [DispIdAttribute(201)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomFDString([In()] [MarshalAs(UnmanagedType.BStr)] string propName);
        
        /// <summary>
        /// Methods on this interface use DispIds from 201 upward, apart from the property IDs from
        /// 2 to 11.
        /// </summary>
        [DispIdAttribute(202)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGroupHeaderText();
        
        /// <summary>
        /// HasErrors and HasWarnings both return a plain int, and this declaration gives no meaning
        /// to particular values.
        /// </summary>
        [DispIdAttribute(203)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int HasErrors();
        
        [DispIdAttribute(204)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int HasWarnings();
    }
}
