/*
 * Exposes a COM coclass to managed code as a class whose members have no managed bodies. Each
 * extern call is forwarded by the runtime to the matching member of IAAPWBAddin or IWBAddin on the
 * underlying COM object. Arguments and results cross the boundary according to the MarshalAs rules
 * on each parameter: strings as BSTR, objects as IDispatch, IUnknown or VARIANT, and arrays as
 * SAFEARRAY or C-style pointers. The class declares no fields, so any state it reaches is held by
 * the COM object, not by the managed wrapper.
 */
namespace Melmedex.Common.Interop.AAPWBAddin {
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using Melmedex.Common.Interop.VelmeLia;
    using Melmedex.Common.Interop.MelmedexWB;
    
    
    /// <summary>
    /// ComImport with this Guid makes a new expression create the COM object registered under that
    /// CLSID. ClassInterfaceType.None means no class interface is generated, so late-bound clients
    /// reach the members only through the two implemented interfaces. TypeLibType only carries the
    /// type library flags as metadata.
    /// </summary>
    [ComImport()]
    [Guid("FFBF8D16-1E1F-4FB1-8A13-A106493EE70A")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FDual)]
    public class _AAPWBAddinObjClass : object, IAAPWBAddin, Melmedex.Common.Interop.MelmedexWB.IWBAddin {
        
        /// <summary>
        /// DispId sets the dispatch identifier used when the member is called late-bound through
        /// IDispatch. Only OnLoad, OnUnload and GetReader carry one here, numbered 1, 2 and 4.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnLoad([In()] [MarshalAs(UnmanagedType.Interface)] IWBAddinManager pAddInManager);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnUnload();
        
        /// <summary>
        /// The IDispatch pointer comes back as a runtime callable wrapper typed object, so callers
        /// must cast it to a known interface or use dynamic.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetReader();
        
        /// <summary>
        /// Struct marshals the return as a VARIANT. The caller gets its content as a managed value,
        /// such as a boxed number, a string, or null for an empty variant, and must test the type
        /// before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ExecuteCommand([In()] [MarshalAs(UnmanagedType.BStr)] string extName, [In()] [MarshalAs(UnmanagedType.BStr)] string cmd);
        
        /// <summary>
        /// None of these members uses PreserveSig, so a failing HRESULT from the COM side surfaces
        /// as an exception rather than as a return code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExecuteCommandFile([In()] [MarshalAs(UnmanagedType.BStr)] string extName, [In()] [MarshalAs(UnmanagedType.BStr)] string filePath);
        
        /// <summary>
        /// A bool in a COM interop signature is marshaled as VARIANT_BOOL by default.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanDeleteEntity([In()] [MarshalAs(UnmanagedType.Interface)] IAAPCustomLoad pCustomLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DrawMesh([In()] [MarshalAs(UnmanagedType.IDispatch)] object asmMesh);
        
        /// <summary>
        /// The ids pointer is passed raw, so the caller owns the memory behind it and must read the
        /// num entries from it itself. EditorBrowsable only hides the member from IntelliSense; it
        /// stays callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSelectedRefId(out int num, [Out()] IntPtr ids);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSelection();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetMaterialByBodyRefId([In()] int refId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetCrossSectionByBodyRefId([In()] int refId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCrossSectionByBodyRefId([In()] int refId, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// With no MarshalAs, these arrays go as SAFEARRAYs that carry their own length, unlike the
        /// LPArray parameters of AddGeometrySelection. Marked In only, any writes from the COM side
        /// are not copied back.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCrossSectionAlignByEdgeRefId([In()] int refId, [In()] double[] pOrig, [In()] double[] pOrientDir, [In()] double[] pBeamDir);
        
        /// <summary>
        /// The arrays are marked In and Out, so the values the native side writes into them are
        /// copied back; pass arrays that are already allocated.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCrossSectionAlignByEdgeRefId(int refId, [In()] [Out()] double[] pOrig, [In()] [Out()] double[] pOrientDir, [In()] [Out()] double[] pBeamDir);
        
        /// <summary>
        /// Same In and Out array marshaling as the alignment getter. The offset array must be
        /// allocated by the caller before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCrossSectionOffsetByBodyRefId(int refId, [In()] [Out()] double[] offset);
        
        /// <summary>
        /// The array is In only, so changes made to the offset on the COM side do not reach the
        /// caller's array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCrossSectionOffsetByBodyRefId(int refId, [In()] double[] offset);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetCrossSectionOffsetTypeByBodyRefId([In()] int refId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCrossSectionOffsetTypeByBodyRefId([In()] int refId, [In()] [MarshalAs(UnmanagedType.BStr)] string type);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetProjectLibrary();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool GetIsSuppressed([In()] int refId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetThicknessByBodyRefId([In()] int refId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThicknessByBodyRefId([In()] int refId, [In()] double thick);
        
        /// <summary>
        /// The target is passed as IDispatch and the property value returns as a VARIANT, so its
        /// managed type depends on the property named by propName.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetObjectProperty([In()] [MarshalAs(UnmanagedType.IDispatch)] object obj, [In()] [MarshalAs(UnmanagedType.BStr)] string propName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Redraw();
        
        /// <summary>
        /// The property is read-only; the InternalCall attribute sits on the accessor because the
        /// accessor is the method actually forwarded to COM.
        /// </summary>
        public virtual extern object CurrentBranch {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// The window handle is a plain pointer-sized value with no lifetime management on the
        /// managed side; it is hidden from IntelliSense but still usable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual extern IntPtr MainHandle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnlockMAPDLLicense();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LockMAPDLLicense();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportParasolid([In()] [MarshalAs(UnmanagedType.IDispatch)] object assembly, [In()] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        /// <summary>
        /// Both window handles cross as raw pointer-sized values; nothing here checks that they
        /// refer to live windows.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetParent([In()] IntPtr winHandle, [In()] IntPtr parentHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetElementAreaVolume([In()] [MarshalAs(UnmanagedType.IDispatch)] object meshAsm, [In()] int elementId);
        
        public virtual extern int SelectionType {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ExecuteJScriptCommand([In()] [MarshalAs(UnmanagedType.BStr)] string cmd);
        
        /// <summary>
        /// The flag is an int rather than a bool, so callers pass a number, and the result is an
        /// unsigned 32-bit value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern uint FilterSelection([In()] [MarshalAs(UnmanagedType.BStr)] string filter, [In()] int activate);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetScoping([In()] int id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RefCustomLoad([In()] [MarshalAs(UnmanagedType.Interface)] IAAPCustomLoad pLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RefCustomResult([In()] [MarshalAs(UnmanagedType.Interface)] IAAPCustomResult pResult);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FillInsertContextMenuEntries([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FillActionContextMenuEntries([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClickMenuEntry([In()] [MarshalAs(UnmanagedType.BStr)] string arg);
        
        /// <summary>
        /// LPArray passes only a pointer to the first element and no length, so numIds is the only
        /// count the COM side receives for both refIds and partIds.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddGeometrySelection([In()] int numIds, [In()] [MarshalAs(UnmanagedType.LPArray)] int[] refIds, [In()] [MarshalAs(UnmanagedType.LPArray)] int[] partIds);
        
        /// <summary>
        /// As in AddGeometrySelection, the array goes as a bare pointer and numIds alone states its
        /// length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddNodeSelection([In()] int numIds, [In()] [MarshalAs(UnmanagedType.LPArray)] int[] pIds);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetProgress([In()] int pct);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetOverallProgress([In()] int pct, [In()] int messageId);
        
        /// <summary>
        /// The handle comes back through an out parameter as a raw pointer-sized value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPanelHWNDByName([In()] [MarshalAs(UnmanagedType.BStr)] string name, out IntPtr winHandle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetExtAPI([In()] [MarshalAs(UnmanagedType.IUnknown)] object pDisp);
        
        public virtual extern object Application {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetResultReader([In()] [MarshalAs(UnmanagedType.BStr)] string filename);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddSolverType([In()] [MarshalAs(UnmanagedType.BStr)] string solverName);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetEntityState([In()] int id);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSolutionState([In()] int id, [In()] [MarshalAs(UnmanagedType.BStr)] string state);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RegisterCustomEntity([In()] [MarshalAs(UnmanagedType.IUnknown)] object customEntity, [In()] int actId, [In()] int appId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UnregisterCustomEntity(int actId, [In()] int appId);
        
        /// <summary>
        /// The element arrives through an out parameter, so the field layout declared by _sElement
        /// must match what the COM side writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void QueryMesh_GetElementEZ([In()] [MarshalAs(UnmanagedType.IDispatch)] object queryMesh, [In()] int id, out int piNumNodes, out _sElement psElement);
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper, giving the
        /// caller an IAAPCustomLoad reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCustomLoadByDSId([In()] int dsId, [MarshalAs(UnmanagedType.Interface)] out IAAPCustomLoad pLoad);
        
        /// <summary>
        /// The out BSTR is converted to a managed string and the marshaler frees the native BSTR,
        /// so the caller only handles the string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCommands([In()] [MarshalAs(UnmanagedType.BStr)] string location, [In()] uint environmentDSId, [MarshalAs(UnmanagedType.BStr)] out string commands);
        
        /// <summary>
        /// value2 is a C# optional parameter, so a call that omits it passes 0, and that default is
        /// fixed at each call site when it is compiled.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetSolverData([In()] SolverDataType dataType, [In()] int value1, [In()] int value2 = 0);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetStringSolverData([In()] SolverDataType dataType, [In()] int _value, [In()] [MarshalAs(UnmanagedType.BStr)] string stringValue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSolverData([In()] SolverDataType dataType, out int _value);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSolverData();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetNameByBodyRefId([In()] int refId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitTimer([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        
        /// <summary>
        /// COM members cannot be overloaded, so each argument count has its own name. Each argument
        /// and the result cross as VARIANTs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object CallJScript([In()] [MarshalAs(UnmanagedType.BStr)] string name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object CallJScript1([In()] [MarshalAs(UnmanagedType.BStr)] string name, [In()] [MarshalAs(UnmanagedType.Struct)] object arg1);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object CallJScript2([In()] [MarshalAs(UnmanagedType.BStr)] string name, [In()] [MarshalAs(UnmanagedType.Struct)] object arg1, [In()] [MarshalAs(UnmanagedType.Struct)] object arg2);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetExtensionsLoadedCount();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreatePanel([In()] [MarshalAs(UnmanagedType.BStr)] string name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemovePanel([In()] [MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// The enabled state travels as an int in both the getter and the setter, not as a bool.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GetPanelEnabledFlag([In()] [MarshalAs(UnmanagedType.BStr)] string name);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetPanelEnabledFlag([In()] [MarshalAs(UnmanagedType.BStr)] string name, [In()] int bVal);
        
        /// <summary>
        /// Both pointers go as plain IUnknown, so any COM object is accepted without a check for a
        /// specific interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetApplicationPointers([In()] [MarshalAs(UnmanagedType.IUnknown)] object pWB, [In()] [MarshalAs(UnmanagedType.IUnknown)] object pDS);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void NewExtensionLoaded();
        
        /// <summary>
        /// The out BSTR is handled as in GetCommands: it is converted to a string and the native
        /// copy is freed by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetPythonCodeCommands([In()] [MarshalAs(UnmanagedType.BStr)] string snippetContent, [In()] uint snippetId, [MarshalAs(UnmanagedType.BStr)] out string commands);
    }
}
