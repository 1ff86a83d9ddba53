/*
 * Declares COM interfaces that let managed code call objects implemented outside the runtime,
 * either through the vtable or late-bound through IDispatch. Each interface is a dual interface
 * with a fixed GUID, and every member carries a DispId for late-bound calls. The runtime wraps a
 * COM object in a runtime callable wrapper, and a cast to one of these interfaces runs
 * QueryInterface with that GUID. Strings cross as BSTRs and object results cross as IDispatch
 * pointers. A failing HRESULT from any member surfaces as an exception, because none of them use
 * PreserveSig.
 */
namespace Melmedex.Common.Interop.branoTor {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID must equal the interface ID the COM object answers to, or casting a wrapper to this
    /// interface throws InvalidCastException. Because the interface is dual, the runtime puts the
    /// three IUnknown slots and four IDispatch slots first. GetOwnerDef therefore takes vtable slot
    /// 7 and LocalizePropertyName slot 8. Declaration order fixes every later slot, so reordering,
    /// inserting or removing members shifts all following slots and sends early-bound calls to the
    /// wrong native method.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("f655db5f-41ea-49fc-a593-614ef275a84c")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBMBlendRevOffsetDef {
        
        /// <summary>
        /// DispIds are used only by late-bound callers going through IDispatch::Invoke, while
        /// early-bound calls use the vtable slot. The DispIds here run in groups starting at 0x65,
        /// 0xc9, 0xd2 and 0x12d, which need not match declaration order. The IDispatch marshaling
        /// gives back a runtime callable wrapper typed as object, and a caller must cast it to
        /// whatever interface it expects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x65)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetOwnerDef();
        
        /// <summary>
        /// The input name goes in as a BSTR and the returned BSTR becomes a managed string. The
        /// marshaler frees the native BSTR after copying it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xc9)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
        
        /// <summary>
        /// ParaItemCount and ParaItem take the same nType. ParaItem adds an nPos, so a caller
        /// normally reads the count first and then asks for items by position under that nType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xd2)))]
        int ParaItemCount([System.Runtime.InteropServices.InAttribute()] int nType);
        
        /// <summary>
        /// Each call returns a fresh wrapper reference. Two calls for the same position may give
        /// separate managed objects even when they wrap the same COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xd3)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object ParaItem([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nPos);
        
        /// <summary>
        /// GetCurveNum, GetSegmentNum, GetSegmentType, GetCtrlPtNum and the control point getters
        /// form an index path: nType, then curve position, then segment position, then control
        /// point position. Each deeper call repeats every index above it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x12d)))]
        int GetCurveNum([System.Runtime.InteropServices.InAttribute()] int nType);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x12e)))]
        int GetSegmentNum([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCrvPos);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x12f)))]
        int GetSegmentType([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCrvPos, [System.Runtime.InteropServices.InAttribute()] int nSegPos);
        
        /// <summary>
        /// This setter takes the same nType, curve and segment indices as GetSegmentType, plus the
        /// new type value. The declaration fixes no range for any of these indices.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x130)))]
        void SetSegmentType([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCrvPos, [System.Runtime.InteropServices.InAttribute()] int nSegPos, [System.Runtime.InteropServices.InAttribute()] int nSegType);
        
        /// <summary>
        /// Unlike the indexed members, ValueAt takes only nType and an X coordinate as a double and
        /// returns a double. It names no curve or segment.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x131)))]
        double ValueAt([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] double dX);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x132)))]
        int GetCtrlPtNum([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCrvPos, [System.Runtime.InteropServices.InAttribute()] int nSegPos);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x133)))]
        double GetControlPointX([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCrvPos, [System.Runtime.InteropServices.InAttribute()] int nSegPos, [System.Runtime.InteropServices.InAttribute()] int nCtrlPtPos);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x134)))]
        double GetControlPointY([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCrvPos, [System.Runtime.InteropServices.InAttribute()] int nSegPos, [System.Runtime.InteropServices.InAttribute()] int nCtrlPtPos);
        
        /// <summary>
        /// The control point is read through two separate getters, GetControlPointX and
        /// GetControlPointY, but written with one call that sets X and Y together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x135)))]
        void SetControlPoint([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCrvPos, [System.Runtime.InteropServices.InAttribute()] int nSegPos, [System.Runtime.InteropServices.InAttribute()] int nCtrlPtPos, [System.Runtime.InteropServices.InAttribute()] double dX, [System.Runtime.InteropServices.InAttribute()] double dY);
        
        /// <summary>
        /// nNumPts is the only count argument among the segment members. The meaning of nSegType is
        /// shared with GetSegmentType and SetSegmentType only as far as all three declare it as an
        /// int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x136)))]
        void ConvertSegAs([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCrvPos, [System.Runtime.InteropServices.InAttribute()] int nSegPos, [System.Runtime.InteropServices.InAttribute()] int nSegType, [System.Runtime.InteropServices.InAttribute()] int nNumPts);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x138)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName([System.Runtime.InteropServices.InAttribute()] int nType);
        
        /// <summary>
        /// SetupSegmentStart takes full curve and segment indices. AddControlPoint takes only nType
        /// and a point, and SetupSegmentEnd takes only nType. The signatures of the last two do not
        /// say which segment they act on.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x13a)))]
        void SetupSegmentStart([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCrvPos, [System.Runtime.InteropServices.InAttribute()] int nSegPos, [System.Runtime.InteropServices.InAttribute()] int nSegType);
        
        /// <summary>
        /// Unlike SetControlPoint, this method carries no curve, segment or control point index in
        /// its arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x13b)))]
        void AddControlPoint([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] double dX, [System.Runtime.InteropServices.InAttribute()] double dY);
        
        /// <summary>
        /// Its DispId 0x7e0 sits outside the 0x12d range used by its neighbours. That affects only
        /// late-bound lookup, since the vtable slot still follows declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x7e0)))]
        void SetupSegmentEnd([System.Runtime.InteropServices.InAttribute()] int nType);
        
        /// <summary>
        /// A bool in a COM interface marshals as VARIANT_BOOL by default. Here the runtime converts
        /// the native true (-1) or false (0) to a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x140)))]
        bool IsParameterPoint([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCurveNum, [System.Runtime.InteropServices.InAttribute()] int nSegmentNum, [System.Runtime.InteropServices.InAttribute()] int nCtrlPtNum);
        
        /// <summary>
        /// This member returns an int, while IsParameterPoint returns a bool for the same four
        /// indices. Callers should not treat the two return values as interchangeable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x142)))]
        int IsParameterized([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCurveNum, [System.Runtime.InteropServices.InAttribute()] int nSegmentNum, [System.Runtime.InteropServices.InAttribute()] int nCtrlPtNum);
        
        /// <summary>
        /// The two bool flags cross as VARIANT_BOOL values. The curve, segment and control point
        /// indices are the same as those used by IsParameterPoint and GetParamItemIndex.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x143)))]
        void ParameterizeXY([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCurveNum, [System.Runtime.InteropServices.InAttribute()] int nSegmentNum, [System.Runtime.InteropServices.InAttribute()] int nCtrlPtNum, [System.Runtime.InteropServices.InAttribute()] bool vbParaX, [System.Runtime.InteropServices.InAttribute()] bool vbParaY);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x146)))]
        int GetParamItemIndex([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nCurveNum, [System.Runtime.InteropServices.InAttribute()] int nSegmentNum, [System.Runtime.InteropServices.InAttribute()] int nCtrlPtNum);
        
        /// <summary>
        /// GetDisplayStringX and GetDisplayStringY are indexed by nType and a single nPos, not by
        /// the curve, segment and point path. Each returned BSTR is copied into a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x147)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayStringX([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nPos);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x148)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayStringY([System.Runtime.InteropServices.InAttribute()] int nType, [System.Runtime.InteropServices.InAttribute()] int nPos);
    }
    
    /// <summary>
    /// The same dual-interface layout rules apply here: the first declared accessor, the Name
    /// getter, takes slot 7, and each property accessor fills its own slot in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("816a1848-046a-4c58-8c88-679c41403e48")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBMBlendRevOffsetDefSide {
        
        /// <summary>
        /// The getter and setter share DispId 1. IDispatch tells them apart by the property-get or
        /// property-put invoke flag, not by the ID. Both directions marshal the string as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The VARIANT_BOOL result becomes a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x65)))]
        bool IsHiSide();
        
        /// <summary>
        /// The object is returned through IDispatch, so a caller must cast it to the interface it
        /// needs. If the COM object does not support that interface, the cast fails with
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x66)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetOffsetDef();
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x6e)))]
        int GetHoldLineType();
        
        /// <summary>
        /// State, IsActive, GetIcon, NumChildren, Child and FeatureType use DispIds 0xc9 to 0xce
        /// here and in IAnsBMCmbThkDef. Late-bound code can therefore reach these members by the
        /// same IDs on either interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xc9)))]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(0xc9)))]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xca)))]
        int IsActive();
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xcb)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetIcon();
        
        /// <summary>
        /// NumChildren and Child form a count-and-indexed-accessor pair. The valid range for the
        /// index passed to Child is decided by the COM object, not by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xcc)))]
        int NumChildren {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(0xcc)))]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xcd)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Child([System.Runtime.InteropServices.InAttribute()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xce)))]
        int FeatureType();
        
        /// <summary>
        /// LocalizePropertyName has DispId 0xcf here, 0xc9 in IAnsBMBlendRevOffsetDef and 0x65 in
        /// IAnsBMCmbThkDef. A late-bound caller must use the ID that belongs to the interface it is
        /// calling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xcf)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
    }
    
    /// <summary>
    /// Every member of this interface is a property. The Editable accessors use DispId 0xc9, which
    /// other interfaces here assign to State, and a DispId only has meaning within its own
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("c8e69c61-2005-4d90-a1da-14ff9e4c5dce")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBMCADImportLayerType {
        
        /// <summary>
        /// The getter and setter both use DispId 1. The enum value is passed as its underlying
        /// integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        Melmedex.Common.Interop.melvirenBMTypes.melvirenBMLayerDefType DefType {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The double crosses unchanged in both directions, and no range check on the fraction
        /// happens on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        double SpanFraction {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ValidateSpan is read-only and is read as a property, not called. Each read still makes a
        /// COM call and marshals a new BSTR into a new string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        string ValidateSpan {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Editable crosses as a VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xc9)))]
        bool Editable {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(0xc9)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(0xc9)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }

    /// <summary>
    /// The dual-interface slot rules apply again, counting from the Name getter at slot 7. The four
    /// file methods at the end share one signature: a path string, a by-reference VARIANT and an
    /// int type.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("e6019712-917f-4e9b-a1ae-952f6e1eb1e9")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBMCmbThkDef {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Defined is an int property with both accessors, not a bool. Callers should not assume it
        /// holds only 0 and 1.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        int Defined {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// LayerID is read-only here, and ValidLayerID returns a string rather than an int. A layer
        /// ID can only be read through this interface, never assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
        int LayerID {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(3)))]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
        string ValidLayerID {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(4)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
        int RedefinedOnLayer {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(5)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x65)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x66)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string FixedName();
        
        /// <summary>
        /// OnValidLayer is a method, not a property, even though it takes no arguments. Late-bound
        /// callers must invoke it as a method with DispId 0x67.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x67)))]
        bool OnValidLayer();
        
        /// <summary>
        /// This getter has DispId 0xc9, the same ID IAnsBMBlendRevOffsetDefSide uses for its State
        /// property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xc9)))]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(0xc9)))]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xca)))]
        int IsActive();
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xcb)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetIcon();
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xcc)))]
        int NumChildren {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(0xcc)))]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xcd)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object Child([System.Runtime.InteropServices.InAttribute()] int index);
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xce)))]
        int FeatureType();
        
        /// <summary>
        /// GetCamberline and GetThickness both return IDispatch-based wrappers typed as object. A
        /// caller casts each result to the interface it expects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xdd)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetCamberline();
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0xde)))]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetThickness();
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT. Because it is
        /// passed by ref, the caller must supply a variable, for example object fea = x;
        /// SaveAngDataAs(path, ref fea, t). With only [In] applied, the caller should not rely on
        /// seeing changes the callee makes to the VARIANT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x12d)))]
        void SaveAngDataAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object vFea, [System.Runtime.InteropServices.InAttribute()] int nType);
        
        /// <summary>
        /// Same shape as SaveAngDataAs. The path goes in as a BSTR and vFea as a VARIANT passed by
        /// reference, and it gets DispId 0x12e.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x12e)))]
        void SaveThkDataAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object vFea, [System.Runtime.InteropServices.InAttribute()] int nType);
        
        /// <summary>
        /// Although the name says it reads, vFea carries only [In]. Data read from the file is not
        /// guaranteed to come back through that argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x12f)))]
        void ReadAngDataAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object vFea, [System.Runtime.InteropServices.InAttribute()] int nType);
        
        /// <summary>
        /// ReadThkDataAs mirrors ReadAngDataAs with DispId 0x130, under the same [In]-only VARIANT
        /// rule for vFea.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x130)))]
        void ReadThkDataAs([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string strFile, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object vFea, [System.Runtime.InteropServices.InAttribute()] int nType);
    }
    
    /// <summary>
    /// Only Value has a setter in this interface. Name, FixedDim, ParaItemID and TypeName are
    /// read-only through both the vtable and IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("91960990-8652-41ab-94c3-ea8e1b5e4bb1")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBMDimensionType {
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
        string Name {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(1)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Value is the only writable member here. Assigning it makes a COM property-put call, and
        /// a failing HRESULT from that call throws.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
        double Value {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(((int)(2)))]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// FixedDim crosses as a VARIANT_BOOL and is read-only. Nothing in this interface ties it
        /// to whether assigning Value succeeds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x65)))]
        bool FixedDim {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(0x65)))]
            get;
        }
        
        /// <summary>
        /// ParaItemID is a read-only int. Its relation to the ParaItem indices of
        /// IAnsBMBlendRevOffsetDef is not expressed in these declarations.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x66)))]
        int ParaItemID {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(0x66)))]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(((int)(0x67)))]
        string TypeName {
            [System.Runtime.InteropServices.DispIdAttribute(((int)(0x67)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
