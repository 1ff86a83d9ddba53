/*
 * Declares two COM-imported classes, _PostAssyResultClass and _PostAssyResultSetClass, that let
 * managed code create and call the COM coclasses named by their GUIDs. Every member of both is
 * extern with MethodImplOptions.InternalCall, so neither class holds managed state: the runtime
 * forwards each call to the underlying COM object, which keeps all data between calls. The first
 * class is enumerable and has an indexer returning IPostPartResult. The second is enumerable and
 * has an indexer returning IPostAssyResult, the interface the first class implements. The
 * marshaling attributes on each parameter fix the binary contract with the native side, so editing
 * a signature changes what the native code receives.
 */
namespace Melmedex.Common.Interop.WBGfxPostCore
{
    /// <summary>
    /// With ComImport and a GuidAttribute, constructing this class asks COM to create the coclass
    /// whose CLSID is that GUID. ClassInterfaceType.None exposes no class interface, so members are
    /// reached through IPostAssyResult, IEnumerable and ItfDSCaeModels. TypeLibTypeAttribute value
    /// 2 is TypeLibTypeFlags.FCanCreate, which marks the coclass as creatable. The native reference
    /// is released when the runtime callable wrapper is collected or Marshal.ReleaseComObject is
    /// called.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("2a2823aa-6339-4522-a259-2747fc4a2484")]
    public class _PostAssyResultClass : IPostAssyResult, System.Collections.IEnumerable, ItfDSCaeModels
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The native side returns an IEnumVARIANT, and
        /// EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator so foreach can walk the
        /// collection. Items arrive typed as object and must be cast by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this the default member for late-bound callers.
        /// The index is marshaled as a VARIANT. For example, result[0] boxes 0 and sends VT_I4.
        /// Which key types are accepted and what happens out of range is decided natively, and a
        /// failing HRESULT surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern IPostPartResult this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object index] {
            // Only a getter is declared, so the indexer is read-only from managed code. The
            // returned interface pointer is wrapped as IPostPartResult, and a null pointer comes
            // back as null.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Each read calls into the COM object, because the wrapper caches nothing. Code that loops
        /// on Count pays one cross-boundary call per check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// partid goes by value as a 4-byte int. The returned interface pointer is wrapped as
        /// IPostPartResult, or is null if the native side returns a null pointer. The managed side
        /// does not check for duplicate partid values.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IPostPartResult Add([System.Runtime.InteropServices.InAttribute()] int partid);
        
        /// <summary>
        /// pStream3d is marshaled as IUnknown, so any COM object, or any managed object exposed
        /// through a COM callable wrapper, can be passed. need_drawable is an int, not a bool, so
        /// callers pass an integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void draw([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pStream3d, int need_drawable, double animationScaleFactor);
        
        /// <summary>
        /// isActive is a plain int passed by value, so any integer reaches the native side
        /// unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void activate(int isActive);
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failure can only show up as an exception
        /// mapped from the HRESULT.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clear();
        
        /// <summary>
        /// pVtxList is a single double by reference, so the native side receives only its address.
        /// To pass a buffer, callers pass its first element, as in ref arr[0]. The address is
        /// pinned only for the duration of the call. The required length is not part of the
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void plugIn_NodalDeformations(int protoIdx, ref double pVtxList);
        
        /// <summary>
        /// The double is passed by value with no managed range check, so zero, negative or NaN
        /// values reach the native side unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setAdditionalScalingFactor(double val);
        
        /// <summary>
        /// The wrapper does not check that smin is less than or equal to smax. Swapped or equal
        /// bounds are forwarded as given.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setResultRange(double smin, double smax);
        
        /// <summary>
        /// The key is a single int. The wrapper does not check that it matches a value previously
        /// passed to plugIn_NodalDeformations.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void remove_NodalDeformations(int protoID);
        
        /// <summary>
        /// scale_1to1 is forwarded unchanged as an 8-byte double. No validation happens on the
        /// managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setDeformRatio(double scale_1to1);
        
        /// <summary>
        /// Both accessors share DispId 11, forming a COM propget/propput pair. The value must be
        /// marshalable as IDispatch, and null sends a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern object preferenceSet {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// numContours goes in and comes back through the same int. resMap and colorMap are each
        /// the address of one double, so arrays are passed by their first element. Their required
        /// sizes are not stated in the signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getContourMap(ref int numContours, ref double resMap, ref double colorMap);
        
        /// <summary>
        /// modelType is the same kind of int key that get_model takes. Values are not range-checked
        /// on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void activateModel(int modelType);
        
        /// <summary>
        /// out parameters are not sent to the native side, so the caller's variables need no
        /// initial values. All four doubles are written back after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_minXYZ(out double val, out double x, out double y, out double z);
        
        /// <summary>
        /// Has the same shape as get_minXYZ and the same out semantics. Only the DISPID differs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_maxXYZ(out double val, out double x, out double y, out double z);
        
        /// <summary>
        /// Takes no arguments. Any deformation data it acts on must already be held by the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void scale_NodalDeformations();
        
        /// <summary>
        /// Parameterless. Its effect on data passed in earlier calls is determined entirely by the
        /// native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void reset();
        
        /// <summary>
        /// numLayers is an int with the InAttribute, so it travels one way. Zero or negative values
        /// are not rejected here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void initMeltAway([System.Runtime.InteropServices.InAttribute()] int numLayers);
        
        /// <summary>
        /// layerNum has no managed-side bound. Any relation to the count given to initMeltAway can
        /// only be enforced natively. pStream3d is marshaled as IUnknown, as in draw.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void drawMeltLayer([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pStream3d, [System.Runtime.InteropServices.InAttribute()] int need_drawable, [System.Runtime.InteropServices.InAttribute()] int layerNum);
        
        /// <summary>
        /// val is a plain double. pStream3d is marshaled as IUnknown, so any COM-visible object can
        /// be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void drawDynamic([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object pStream3d, double val);
        
        /// <summary>
        /// The getter and setter share DispId 33, making a readable and writable COM property of
        /// type double.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        public virtual extern double phaseAngle {
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// idofSolutionID defaults to 0. C# bakes an omitted optional argument into the calling
        /// code, so changing this default affects only callers recompiled afterwards. pVtxList is
        /// passed as a single double's address, as in plugIn_NodalDeformations.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void plugIn_NodalDeformationsI([System.Runtime.InteropServices.InAttribute()] int protoIdx, [System.Runtime.InteropServices.InAttribute()] ref double pVtxList, [System.Runtime.InteropServices.InAttribute()] int idofSolutionID = 0);
        
        /// <summary>
        /// Get-only, so managed code can read the value but not assign it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        public virtual extern double deformationScaleFactor {
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Get-only. _PostAssyResultSetClass exposes a property of the same name under DispId 11.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        public virtual extern double deformationAutoScaleFactor {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parameterless. It returns nothing and reports failure only through an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetPicking();
        
        /// <summary>
        /// ix and iy go in as ints, and four values come back through out parameters. bHit is an
        /// int, not a bool. pnt is a single out double, not an array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void HitDetectPoint([System.Runtime.InteropServices.InAttribute()] int ix, [System.Runtime.InteropServices.InAttribute()] int iy, out int part, out int inum, out int bHit, out double pnt);
        
        /// <summary>
        /// Set-only, so the value cannot be read back through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        public virtual extern int modeNumber {
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// _PostAssyResultSetClass declares a method of the same name under DispId 9. The two are
        /// separate calls on separate COM objects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setDeformationIsDirty();
        
        /// <summary>
        /// pDrawable must be marshalable as IDispatch. A managed object without COM visibility
        /// cannot be passed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setTextureColors([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pDrawable);
        
        /// <summary>
        /// This overload returns the corners through six ref doubles. The overload at DispId-less
        /// getBoundingBox takes a six-element array instead, and C# picks between them by argument
        /// list.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBoundingBox(ref double x1, ref double y1, ref double z1, ref double x2, ref double y2, ref double z2);
        
        /// <summary>
        /// Set-only. The enum is marshaled as its underlying integer value, so a cast out-of-range
        /// integer is forwarded unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSScopingType scopeType {
            [System.Runtime.InteropServices.DispIdAttribute(61)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// This method and set_resultInfo share DispId 62. Through IDispatch they act as the getter
        /// and setter of one property indexed by WBResultInfoType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_resultInfo([System.Runtime.InteropServices.InAttribute()] WBResultInfoType type);
        
        /// <summary>
        /// Writes the double for the given WBResultInfoType key. It is the put side of DispId 62.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_resultInfo([System.Runtime.InteropServices.InAttribute()] WBResultInfoType type, [System.Runtime.InteropServices.InAttribute()] double Val);
        
        /// <summary>
        /// This method and set_Info share DispId 63, forming an int-valued property keyed by
        /// WBInfoType.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_Info([System.Runtime.InteropServices.InAttribute()] WBInfoType type);
        
        /// <summary>
        /// Writes the int for the given WBInfoType key. It is the put side of DispId 63.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Info([System.Runtime.InteropServices.InAttribute()] WBInfoType type, [System.Runtime.InteropServices.InAttribute()] int Val);
        
        /// <summary>
        /// Set-only int. Reading the mode back is not possible through this wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        public virtual extern int vertexContourMode {
            [System.Runtime.InteropServices.DispIdAttribute(64)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Set-only double with no managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        public virtual extern double translucencyOfModel {
            [System.Runtime.InteropServices.DispIdAttribute(65)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Uses the same WBInfoType key as get_Info but under DispId 66 and returns a double.
        /// Whether the two share storage is decided natively.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double get_InfoDP([System.Runtime.InteropServices.InAttribute()] WBInfoType type);
        
        /// <summary>
        /// Writes a double under DispId 66. It pairs with get_InfoDP as get_Info pairs with
        /// set_Info.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_InfoDP([System.Runtime.InteropServices.InAttribute()] WBInfoType type, [System.Runtime.InteropServices.InAttribute()] double Val);
        
        /// <summary>
        /// In COM interop a bool parameter defaults to VARIANT_BOOL, so the native side writes 0
        /// for false and -1 for true. Any nonzero value is read as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void isDeformationPluggedIn([System.Runtime.InteropServices.InAttribute()] int protoIdx, out bool vbDeformationsPluggedIn);
        
        /// <summary>
        /// The IntPtr is passed as is, with no pinning or copying. The caller must keep that memory
        /// allocated and unmoved while the native side uses it, for example memory from
        /// Marshal.AllocHGlobal or an array pinned with a GCHandle.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void plugIn_NodalDeformationsForManagedCode(int protoIdx, System.IntPtr pVtxList);
        
        /// <summary>
        /// The out struct is not sent in, only written back. Its managed layout must match the
        /// native struct exactly for the copy to be correct.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetVisibleMinMaxInfo(out Melmedex.Common.Interop.DSMeshTools.MSVisibleMinMaxInfo_ pInfo);
        
        /// <summary>
        /// EditorBrowsableState.Never hides this method from IntelliSense but not from compilation.
        /// iSizeIntArray carries a value in and back out. pPeaks and pProtoIds are passed by value,
        /// so OutAttribute cannot hand back a new pointer. The native side can only write into
        /// memory the caller already allocated at those addresses.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(101)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void GetNodalResultPeak([System.Runtime.InteropServices.InAttribute()] ResultPeakOptions opt, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] ref int iSizeIntArray, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pPeaks, out int numProtos, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr pProtoIds);
        
        /// <summary>
        /// bIsScoped is marshaled as VARIANT_BOOL, as in isDeformationPluggedIn. Both indices go in
        /// as plain ints.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(102)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsNodalResultScoped([System.Runtime.InteropServices.InAttribute()] int protoId, [System.Runtime.InteropServices.InAttribute()] int nodeIdx, out bool bIsScoped);
        
        /// <summary>
        /// From here on, members carry no DispIdAttribute. pRes is typed IPostAssyResult, which
        /// this class itself implements, and both arguments travel as interface pointers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void attachTool([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSMeshTools.IDSMeshTools pTool, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IPostAssyResult pRes);
        
        /// <summary>
        /// Has the same signature as attachTool. The wrapper does not check that the pair passed
        /// was attached before.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void detachTool([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.DSMeshTools.IDSMeshTools pTool, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] IPostAssyResult pRes);
        
        /// <summary>
        /// The tool comes back as an interface pointer, or as null if the native side returns none
        /// for that MESHTOOLTYPE.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getTool([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSMeshTools.MESHTOOLTYPE toolType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.DSMeshTools.IDSMeshTools pTool);
        
        /// <summary>
        /// protoID is a uint here and in the members below, while earlier members use int. A value
        /// such as 3000000000 fits a uint but cannot be passed through the int-keyed members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void drawProbe([System.Runtime.InteropServices.InAttribute()] uint protoID, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object gfxStream);
        
        /// <summary>
        /// Returns a uint, matching the uint protoID parameters of the following members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern uint get_maxProtoID();
        
        /// <summary>
        /// The mesh part comes back as an IDSPostMeshPart interface pointer through an out
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_protoMesh([System.Runtime.InteropServices.InAttribute()] uint protoID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IDSPostMeshPart pProtoMesh);
        
        /// <summary>
        /// Hidden from IntelliSense. xyzList is a caller-allocated buffer passed by address, and
        /// numNodes reports a count back. The buffer size needed is not expressed in the signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void get_nodalCoordinates([System.Runtime.InteropServices.InAttribute()] uint protoID, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr xyzList, out int numNodes);
        
        /// <summary>
        /// Results come back through an out int rather than a return value, so the variable needs
        /// no initial value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getUseVertexNormals(out int useVertexNormals);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getPlotStyle(out int plotStyle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getPrincipalVectorsDisplayed(out int principalVectorsDisplayed);
        
        /// <summary>
        /// Returns a double, unlike the neighbouring getters, which return ints.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVectorScaleFactor(out double vectorScaleFactor);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getEdgeLineWeight(out int edgeLineWeight);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVectorDisplayStyle(out int vectorDisplayStyle);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getResultStyle(out int resultStyle);
        
        /// <summary>
        /// The container comes back as a plain object wrapping an IUnknown. Casting it to a
        /// specific interface triggers QueryInterface and throws InvalidCastException if that
        /// interface is unsupported.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_model([System.Runtime.InteropServices.InAttribute()] int modelType, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pIDrawObjectsContainer);
        
        /// <summary>
        /// The mesh core is returned as an IDSPostMeshCore interface through an out parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_postMeshCore([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IDSPostMeshCore pMeshCore);
        
        /// <summary>
        /// Hidden from IntelliSense. protoNodes follows the same caller-allocated buffer rule as
        /// get_nodalCoordinates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void get_plugInNodes([System.Runtime.InteropServices.InAttribute()] uint protoID, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr protoNodes, out int numNodes);
        
        /// <summary>
        /// The data object comes back untyped as IUnknown, along with an int count, and the caller
        /// must cast it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_plugInResults([System.Runtime.InteropServices.InAttribute()] uint protoID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pIDSProtoData, out int numResults);
        
        /// <summary>
        /// The probe is returned as an IDSProbeData interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_dataProbe([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out IDSProbeData pProbe);
        
        /// <summary>
        /// The object comes back as an IUnknown-backed object, so it must be cast before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_Tsl([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object pTsl);
        
        /// <summary>
        /// Hidden from IntelliSense. protoElems is a caller-owned buffer passed by pointer, and
        /// numElems reports the count back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void get_plugInElementCentroids([System.Runtime.InteropServices.InAttribute()] uint protoID, [System.Runtime.InteropServices.OutAttribute()] System.IntPtr protoElems, out int numElems);
        
        /// <summary>
        /// The IDs are returned as an IDispatch object, which can be used late-bound, for example
        /// through dynamic.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void get_meshIDs([System.Runtime.InteropServices.InAttribute()] uint protoID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] out object pDispMeshIDs);
        
        /// <summary>
        /// SizeConst = 6 tells the marshaler to treat the array as six doubles, so callers pass an
        /// array such as new double[6].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getBoundingBox([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 6)] double[] minMaxBox);
        
        /// <summary>
        /// Unlike the out getters above, ref sends the caller's current value in as well as reading
        /// one back. C# therefore requires the variable to be assigned before the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getScaleVectorsInPixels(ref int ival);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getConstantSizeVectors(ref int ival);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getUniformVectorGrid(ref int ival);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getPercentUniformVectorGrid(ref int ival);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVector3DDisplay(ref int ival);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getVectorsOrContours(ref int ival);
        
        /// <summary>
        /// Uses out, not ref like the preceding vector getters, so no initial value is sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getUniformGridDivisions(out int cUniformGridDivisions);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getSliceStyle(out int sliceStyle);
        
        /// <summary>
        /// Takes a uint key. _PostAssyResultSetClass has a method of the same name under DispId 12.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clearMeshPart([System.Runtime.InteropServices.InAttribute()] uint protoID);
        
        /// <summary>
        /// The face container comes back untyped as IUnknown, and the caller must cast it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getAdditionalExteriorFaces([System.Runtime.InteropServices.InAttribute()] uint protoID, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)] out object ppIDSParamFaceContainer);
        
        /// <summary>
        /// The flag is returned as an int through an out parameter, not as a bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void getErodedDisplayFlag(out int pVal);
        
        /// <summary>
        /// The name is spelled as it stands, and callers must use that exact spelling. The value is
        /// an out int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetPseudoShapeVisiblity(out int pVal);
        
        /// <summary>
        /// _PostAssyResultSetClass declares a matching method under DispId 13 with the same uint
        /// key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void cleanUpPart([System.Runtime.InteropServices.InAttribute()] uint protoID);
    }
    
    /// <summary>
    /// A creatable COM coclass, marked the same way as _PostAssyResultClass. It is reached through
    /// IPostAssyResultSet and IEnumerable because no class interface is generated.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("0a4e2af6-7a67-4579-bb4a-622dcc4248d0")]
    public class _PostAssyResultSetClass : IPostAssyResultSet, System.Collections.IEnumerable
    {
        /// <summary>
        /// Same DISPID_NEWENUM pattern as in _PostAssyResultClass. The marshaled enumerator lets
        /// foreach walk the set, with items typed as object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, C" +
            "ustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The default member, taking a VARIANT index. It returns IPostAssyResult rather than
        /// IPostPartResult, and a null pointer comes back as null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        public virtual extern IPostAssyResult this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object index] {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Read from the COM object on every access. Nothing is cached in the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern int Count {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns the IPostAssyResult interface the native side hands back for partid, or null for
        /// a null pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IPostAssyResult Add([System.Runtime.InteropServices.InAttribute()] int partid);
        
        /// <summary>
        /// Parameterless. Any required call order relative to Add is not expressed in the
        /// signature.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void init();
        
        /// <summary>
        /// isActive is a plain int by value, matching activate on _PostAssyResultClass.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void activate(int isActive);
        
        /// <summary>
        /// Takes the same int partid key as Add. The wrapper does not check that the key was added.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Remove(int partid);
        
        /// <summary>
        /// Capitalised, unlike clear on _PostAssyResultClass, and names are matched exactly when
        /// binding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Takes strmID alongside partid and returns the IPostAssyResult interface the native side
        /// supplies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IPostAssyResult AddWithStrmID([System.Runtime.InteropServices.InAttribute()] int strmID, [System.Runtime.InteropServices.InAttribute()] int partid);
        
        /// <summary>
        /// Mirrors AddWithStrmID with the same two int keys. It returns nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveWithStrmID([System.Runtime.InteropServices.InAttribute()] int strmID, [System.Runtime.InteropServices.InAttribute()] int partid);
        
        /// <summary>
        /// Same name as the method at DispId 55 on _PostAssyResultClass, but called on the set's
        /// COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setDeformationIsDirty();
        
        /// <summary>
        /// Get-only double under DispId 11, distinct from the DispId 36 property of the same name
        /// on _PostAssyResultClass.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        public virtual extern double deformationAutoScaleFactor {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The uint protoID is forwarded unchecked to the set's COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clearMeshPart([System.Runtime.InteropServices.InAttribute()] uint protoID);
        
        /// <summary>
        /// Same signature as cleanUpPart on _PostAssyResultClass. It is dispatched to the set's COM
        /// object under DispId 13.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void cleanUpPart([System.Runtime.InteropServices.InAttribute()] uint protoID);
    }
}
