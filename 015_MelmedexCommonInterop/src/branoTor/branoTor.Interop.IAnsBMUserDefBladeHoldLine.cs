#pragma warning disable CS1591

namespace Melmedex.Common.Interop.branoTor
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Interface IAnsBMUserDefBladeHoldLine
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    [System.Runtime.InteropServices.GuidAttribute("093342c8-7a4b-45ba-8361-dc8bdb9468f9")]
    public interface IAnsBMUserDefBladeHoldLine
    {
        
        /// <summary>
        /// Returns an IDispatch pointer wrapped as a runtime callable wrapper. A null interface
        /// pointer arrives as null, so check the result before casting it to a typed interface,
        /// which triggers a QueryInterface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object GetOwnerDef();
        
        /// <summary>
        /// propName goes in as a BSTR, and the returned BSTR becomes a managed string that the
        /// interop marshaler frees. The DispId here is 201, while the same-named member on the
        /// property-detail interfaces uses 101, so a late-bound call must use the id of the
        /// interface in hand.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string LocalizePropertyName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string propName);
        
        /// <summary>
        /// Returns a plain int for a single nType. Its one argument is also the first argument of
        /// ParaItem(nType, nPos).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(210)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int ParaItemCount([System.Runtime.InteropServices.In()] int nType);
        
        /// <summary>
        /// Takes nType and then nPos. Both are int, so passing them swapped still compiles, and the
        /// argument order has to be checked by hand at each call site.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(211)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        object ParaItem([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nPos);
        
        /// <summary>
        /// Takes only nType. GetSegmentNum, GetSegmentType and the control-point methods extend
        /// this argument with nCrvPos, nSegPos and nCtrlPtPos, in that order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetCurveNum([System.Runtime.InteropServices.In()] int nType);
        
        /// <summary>
        /// Addresses one curve by nType and nCrvPos. The declaration sets no index base or range
        /// and checks nothing, so an out-of-range value reaches the server unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSegmentNum([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCrvPos);
        
        /// <summary>
        /// Returns the segment type as a raw int rather than an enum. SetSegmentType, ConvertSegAs
        /// and SetupSegmentStart each take an int parameter with the same name, nSegType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(303)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetSegmentType([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCrvPos, [System.Runtime.InteropServices.In()] int nSegPos);
        
        /// <summary>
        /// Has a void return, so failure cannot come back as a value. Without PreserveSig, the
        /// runtime turns a failing HRESULT into a thrown exception, which callers should expect
        /// here and on every other member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(304)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetSegmentType([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCrvPos, [System.Runtime.InteropServices.In()] int nSegPos, [System.Runtime.InteropServices.In()] int nSegType);
        
        /// <summary>
        /// Unlike the point-level getters, it names no curve or segment. The server receives only
        /// nType and the double dX, and returns a double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(305)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double ValueAt([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] double dX);
        
        /// <summary>
        /// Takes the curve-and-segment address: the same three leading ints that GetControlPointX,
        /// GetControlPointY and SetControlPoint extend with nCtrlPtPos.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(306)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetCtrlPtNum([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCrvPos, [System.Runtime.InteropServices.In()] int nSegPos);
        
        /// <summary>
        /// Reads one coordinate only. Reading both X and Y of a point takes two separate
        /// cross-boundary calls with identical four position arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(307)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetControlPointX([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCrvPos, [System.Runtime.InteropServices.In()] int nSegPos, [System.Runtime.InteropServices.In()] int nCtrlPtPos);
        
        /// <summary>
        /// Mirrors GetControlPointX with DispId 308 instead of 307. For example, the point at
        /// nCtrlPtPos 2 in segment 1 of curve 0 under nType 0 is read as GetControlPointY(0, 0, 1,
        /// 2).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(308)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetControlPointY([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCrvPos, [System.Runtime.InteropServices.In()] int nSegPos, [System.Runtime.InteropServices.In()] int nCtrlPtPos);
        
        /// <summary>
        /// Writes both coordinates in one call: the four position ints come first, then dX and dY.
        /// Reading them back takes the two separate getters.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(309)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetControlPoint([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCrvPos, [System.Runtime.InteropServices.In()] int nSegPos, [System.Runtime.InteropServices.In()] int nCtrlPtPos, [System.Runtime.InteropServices.In()] double dX, [System.Runtime.InteropServices.In()] double dY);
        
        /// <summary>
        /// Adds nNumPts after nSegType to the SetSegmentType argument list. Both trailing arguments
        /// are plain int, so passing them swapped compiles and goes through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(310)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ConvertSegAs([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCrvPos, [System.Runtime.InteropServices.In()] int nSegPos, [System.Runtime.InteropServices.In()] int nSegType, [System.Runtime.InteropServices.In()] int nNumPts);
        
        /// <summary>
        /// Keyed by nType alone. The returned BSTR is converted to a managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(312)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName([System.Runtime.InteropServices.In()] int nType);
        
        /// <summary>
        /// Has the same four-int signature as SetSegmentType but DispId 314. Argument types cannot
        /// tell the two apart, so only the method name decides which one a call site reaches.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(314)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetupSegmentStart([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCrvPos, [System.Runtime.InteropServices.In()] int nSegPos, [System.Runtime.InteropServices.In()] int nSegType);
        
        /// <summary>
        /// Takes nType and a coordinate pair but no curve, segment or point position. It therefore
        /// names no target slot the way SetControlPoint does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(315)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddControlPoint([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] double dX, [System.Runtime.InteropServices.In()] double dY);
        
        /// <summary>
        /// Its DispId is 2016, while its neighbours sit in the 300s. Late-bound IDispatch callers
        /// reach it only through 2016, whereas early-bound calls use the vtable slot that follows
        /// AddControlPoint's.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2016)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetupSegmentEnd([System.Runtime.InteropServices.In()] int nType);
        
        /// <summary>
        /// The VARIANT_BOOL result maps 0 to false and any other value, VARIANT_TRUE being -1, to
        /// true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(320)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool IsParameterPoint([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCurveNum, [System.Runtime.InteropServices.In()] int nSegmentNum, [System.Runtime.InteropServices.In()] int nCtrlPtNum);
        
        /// <summary>
        /// Takes the same four ints as IsParameterPoint but returns a plain int, not a marshaled
        /// bool. The caller gets the raw value and should not assume that only 0 and 1 arrive.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(322)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IsParameterized([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCurveNum, [System.Runtime.InteropServices.In()] int nSegmentNum, [System.Runtime.InteropServices.In()] int nCtrlPtNum);
        
        /// <summary>
        /// Each flag is marshaled as a VARIANT_BOOL, so true is sent as -1. The four position ints
        /// before the flags follow the same order as IsParameterPoint.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(323)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ParameterizeXY([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCurveNum, [System.Runtime.InteropServices.In()] int nSegmentNum, [System.Runtime.InteropServices.In()] int nCtrlPtNum, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool vbParaX, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] bool vbParaY);
        
        /// <summary>
        /// Takes the same four-int address as IsParameterized and returns a bare int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(326)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int GetParamItemIndex([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nCurveNum, [System.Runtime.InteropServices.In()] int nSegmentNum, [System.Runtime.InteropServices.In()] int nCtrlPtNum);
        
        /// <summary>
        /// Takes the same nType and nPos pair as ParaItem. A null BSTR from the server arrives as a
        /// null string, not an empty one.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(327)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayStringX([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nPos);
        
        /// <summary>
        /// Differs from GetDisplayStringX only in its DispId (328 against 327) and its vtable slot.
        /// Swapping the two declarations would silently swap the strings that early-bound callers
        /// receive.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(328)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayStringY([System.Runtime.InteropServices.In()] int nType, [System.Runtime.InteropServices.In()] int nPos);
        
        /// <summary>
        /// Besides GetOwnerDef and LocalizePropertyName, this is the only method without an nType
        /// argument. nConvertType comes last, after the two doubles.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(329)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double ConvertSpanDist([System.Runtime.InteropServices.In()] double dX, [System.Runtime.InteropServices.In()] double dY, [System.Runtime.InteropServices.In()] int nConvertType);
    }
}

#pragma warning restore CS1591
