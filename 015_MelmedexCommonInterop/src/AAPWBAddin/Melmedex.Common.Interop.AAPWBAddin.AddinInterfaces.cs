/*
 * Declares three COM interfaces that let managed code call into a native host: a wrapper holding
 * one VARIANT value, a feature object exposing host references, and a large add-in interface that
 * extends IWBAddin. All three are dual, so early-bound calls go through vtable slots in the order
 * members are declared here, while DispId values matter only to late-bound IDispatch callers.
 * Reordering, inserting or removing members shifts every later slot and sends calls to the wrong
 * native method. Values cross as BSTR strings, VARIANTs, IDispatch or IUnknown pointers, arrays
 * and raw handles, as each MarshalAs attribute states.
 */
using System;
using System.ComponentModel;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop.VelmeLia;
using Melmedex.Common.Interop.MelmedexWB;

namespace Melmedex.Common.Interop.AAPWBAddin
{
    /// <summary>
    /// Holds a single VARIANT payload behind one property, so a script return of any type can
    /// travel as one COM object.
    /// </summary>
    [ComImport]
    [Guid("2bfcfc38-5e41-4e74-a1be-ccf944abc774")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IJScriptReturnWrapper
    {
        /// <summary>
        /// The getter and setter share DispId 1, which is how a property get/put pair appears to
        /// IDispatch callers. UnmanagedType.Struct on an object means VARIANT, so boxed numbers,
        /// strings or COM objects all pass through.
        /// </summary>
        [DispId(1)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// Exposes a feature object's links to other COM objects, plus an id, a name and a per-id check
    /// query.
    /// </summary>
    [ComImport]
    [Guid("f3cf1145-0eb5-4c95-badf-5eca3ad6779c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAGFeature
    {
        /// <summary>
        /// AAPGeometry, Host and App marshal as IDispatch, so the objects set here must support
        /// IDispatch and can be called late-bound from either side.
        /// </summary>
        object AAPGeometry
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        object Host
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        object App
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Engine and Modeler marshal as bare IUnknown, so a caller must cast to a concrete COM
        /// interface before using them.
        /// </summary>
        object Engine
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// pAG crosses as IDispatch; the caller keeps its own reference, and the native side adds
        /// its own if it stores the pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitFromACT([In] [MarshalAs(UnmanagedType.IDispatch)] object pAG);

        /// <summary>
        /// Read-only, so the id can only be changed by the native side.
        /// </summary>
        int Id
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        object Modeler
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            set;
        }

        /// <summary>
        /// Returns a plain int rather than bool, so callers compare against zero instead of getting
        /// a converted value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsPropChecked([In] int id);

        /// <summary>
        /// Strings cross as BSTR; the marshaler allocates and frees the native copy around each
        /// call.
        /// </summary>
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Extends IWBAddin with selection, cross-section, solver, panel and script services. COM
    /// interop does not put base interface members into a derived vtable, so the base members this
    /// interface needs are redeclared with new to occupy its leading slots.
    /// </summary>
    [ComImport]
    [Guid("941e75a5-85c2-4ed9-9c27-e29fb944eee5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAAPWBAddin : IWBAddin
    {
        /// <summary>
        /// The new keyword hides the IWBAddin member of the same signature; keeping DispIds 1, 2
        /// and 4 lets late-bound calls resolve to the same dispatch ids as the base.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        new void OnLoad([In] [MarshalAs(UnmanagedType.Interface)] IWBAddinManager pAddInManager);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        new void OnUnload();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetReader();

        /// <summary>
        /// Returns a VARIANT, so the result is a boxed value or COM object whose type the caller
        /// must check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ExecuteCommand(
            [In] [MarshalAs(UnmanagedType.BStr)] string extName,
            [In] [MarshalAs(UnmanagedType.BStr)] string cmd
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExecuteCommandFile(
            [In] [MarshalAs(UnmanagedType.BStr)] string extName,
            [In] [MarshalAs(UnmanagedType.BStr)] string filePath
        );

        /// <summary>
        /// A bool on a COM interface marshals as VARIANT_BOOL by default, so native true (-1)
        /// arrives as true and 0 as false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool CanDeleteEntity([In] [MarshalAs(UnmanagedType.Interface)] IAAPCustomLoad pCustomLoad);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawMesh([In] [MarshalAs(UnmanagedType.IDispatch)] object asmMesh);

        /// <summary>
        /// ids is a bare native address, so the marshaler copies nothing through it; the caller
        /// allocates and frees any buffer it points at, and num returns the count.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void GetSelectedRefId(out int num, [Out] nint ids);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearSelection();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object GetMaterialByBodyRefId([In] int refId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetCrossSectionByBodyRefId([In] int refId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCrossSectionByBodyRefId(
            [In] int refId,
            [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp
        );

        /// <summary>
        /// Arrays with no MarshalAs on a COM interface marshal as SAFEARRAYs; [In] alone means
        /// native writes are not copied back, unlike the getter below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCrossSectionAlignByEdgeRefId(
            [In] int refId,
            [In] double[] pOrig,
            [In] double[] pOrientDir,
            [In] double[] pBeamDir
        );

        /// <summary>
        /// The arrays here are marked In and Out, so values the native side writes into them are
        /// copied back to the managed arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCrossSectionAlignByEdgeRefId(
            int refId,
            [In, Out] double[] pOrig,
            [In, Out] double[] pOrientDir,
            [In, Out] double[] pBeamDir
        );

        /// <summary>
        /// The same In and Out marshalling applies to offset, so read results come back to the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCrossSectionOffsetByBodyRefId(int refId, [In, Out] double[] offset);

        /// <summary>
        /// [In] only, so offset is read by the native side and any change it makes is lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCrossSectionOffsetByBodyRefId(int refId, [In] double[] offset);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCrossSectionOffsetTypeByBodyRefId([In] int refId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCrossSectionOffsetTypeByBodyRefId(
            [In] int refId,
            [In] [MarshalAs(UnmanagedType.BStr)] string type
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetProjectLibrary();

        [MethodImpl(MethodImplOptions.InternalCall)]
        bool GetIsSuppressed([In] int refId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetThicknessByBodyRefId([In] int refId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetThicknessByBodyRefId([In] int refId, [In] double thick);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetObjectProperty(
            [In] [MarshalAs(UnmanagedType.IDispatch)] object obj,
            [In] [MarshalAs(UnmanagedType.BStr)] string propName
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void Redraw();

#pragma warning disable 0108
        object CurrentBranch
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
#pragma warning restore 0108

#pragma warning disable 0108
        /// <summary>
        /// The handle travels as a raw pointer-sized value with no ownership transfer, so the
        /// caller must not close it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        IntPtr MainHandle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
#pragma warning restore 0108

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnlockMAPDLLicense();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void LockMAPDLLicense();

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportParasolid(
            [In] [MarshalAs(UnmanagedType.IDispatch)] object assembly,
            [In] [MarshalAs(UnmanagedType.BStr)] string filename
        );

        /// <summary>
        /// Both handles pass as raw pointer-sized values; nothing checks that they refer to live
        /// windows.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParent([In] IntPtr winHandle, [In] IntPtr parentHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetElementAreaVolume(
            [In] [MarshalAs(UnmanagedType.IDispatch)] object meshAsm,
            [In] int elementId
        );

#pragma warning disable 0108
        /// <summary>
        /// Same CS0108 suppression as above; the value is a plain int with no enum mapping here.
        /// </summary>
        int SelectionType { [MethodImpl(MethodImplOptions.InternalCall)] get; }
#pragma warning restore 0108

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object ExecuteJScriptCommand(
            [In] [MarshalAs(UnmanagedType.BStr)] string cmd
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        uint FilterSelection(
            [In] [MarshalAs(UnmanagedType.BStr)] string filter,
            [In] int activate
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetScoping([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefCustomLoad([In] [MarshalAs(UnmanagedType.Interface)] IAAPCustomLoad pLoad);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RefCustomResult([In] [MarshalAs(UnmanagedType.Interface)] IAAPCustomResult pResult);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void FillInsertContextMenuEntries([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void FillActionContextMenuEntries([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnClickMenuEntry([In] [MarshalAs(UnmanagedType.BStr)] string arg);

        /// <summary>
        /// LPArray passes a C-style pointer to the first element without a length, so numIds
        /// carries the count. For example, refIds {10, 11} with partIds {1, 1} needs numIds 2. A
        /// numIds larger than either array lets the native side read past its end.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddGeometrySelection(
            [In] int numIds,
            [In] [MarshalAs(UnmanagedType.LPArray)] int[] refIds,
            [In] [MarshalAs(UnmanagedType.LPArray)] int[] partIds
        );

        /// <summary>
        /// Same LPArray rule: numIds must not exceed pIds.Length.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddNodeSelection(
            [In] int numIds,
            [In] [MarshalAs(UnmanagedType.LPArray)] int[] pIds
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        int SetProgress([In] int pct);

        [MethodImpl(MethodImplOptions.InternalCall)]
        int SetOverallProgress([In] int pct, [In] int messageId);

        /// <summary>
        /// The handle comes back by out as a raw value; a caller that gets zero has no window to
        /// use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPanelHWNDByName([In] [MarshalAs(UnmanagedType.BStr)] string name, out nint winHandle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetExtAPI([In] [MarshalAs(UnmanagedType.IUnknown)] object pDisp);

#pragma warning disable 0108
        object Application
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
#pragma warning restore 0108

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetResultReader([In] [MarshalAs(UnmanagedType.BStr)] string filename);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddSolverType([In] [MarshalAs(UnmanagedType.BStr)] string solverName);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetEntityState([In] int id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSolutionState(
            [In] int id,
            [In] [MarshalAs(UnmanagedType.BStr)] string state
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegisterCustomEntity(
            [In] [MarshalAs(UnmanagedType.IUnknown)] object customEntity,
            [In] int actId,
            [In] int appId
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnregisterCustomEntity(int actId, [In] int appId);

        /// <summary>
        /// psElement is a struct copied out field by field from native memory, so _sElement's
        /// layout must match the native definition exactly.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void QueryMesh_GetElementEZ(
            [In] [MarshalAs(UnmanagedType.IDispatch)] object queryMesh,
            [In] int id,
            out int piNumNodes,
            out _sElement psElement
        );

        /// <summary>
        /// The interface pointer comes back by out and is wrapped in a runtime callable wrapper; it
        /// can be null if the native side returns none.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCustomLoadByDSId(
            [In] int dsId,
            [MarshalAs(UnmanagedType.Interface)] out IAAPCustomLoad pLoad
        );

        /// <summary>
        /// commands is an out BSTR that the marshaler converts to a string and frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCommands(
            [In] [MarshalAs(UnmanagedType.BStr)] string location,
            [In] uint environmentDSId,
            [MarshalAs(UnmanagedType.BStr)] out string commands
        );

        /// <summary>
        /// The default of 0 for value2 is applied by the C# compiler at the call site, so the
        /// native side always receives a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSolverData(
            [In] SolverDataType dataType,
            [In] int value1,
            [In] int value2 = 0
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetStringSolverData(
            [In] SolverDataType dataType,
            [In] int _value,
            [In] [MarshalAs(UnmanagedType.BStr)] string stringValue
        );

        /// <summary>
        /// Reads back one int for the given data type through out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSolverData(
            [In] SolverDataType dataType,
            out int _value
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void ClearSolverData();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetNameByBodyRefId([In] int refId);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void InitTimer([In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// CallJScript, CallJScript1 and CallJScript2 differ only in argument count; each argument
        /// and result is a VARIANT, so arguments must be types a VARIANT can hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object CallJScript([In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object CallJScript1(
            [In] [MarshalAs(UnmanagedType.BStr)] string name,
            [In] [MarshalAs(UnmanagedType.Struct)] object arg1
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object CallJScript2(
            [In] [MarshalAs(UnmanagedType.BStr)] string name,
            [In] [MarshalAs(UnmanagedType.Struct)] object arg1,
            [In] [MarshalAs(UnmanagedType.Struct)] object arg2
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetExtensionsLoadedCount();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreatePanel([In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemovePanel([In] [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// The flag is an int rather than bool; SetPanelEnabledFlag takes the same form, so zero
        /// means off and any other value on.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        int GetPanelEnabledFlag([In] [MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetPanelEnabledFlag(
            [In] [MarshalAs(UnmanagedType.BStr)] string name,
            [In] int bVal
        );

        /// <summary>
        /// Both pointers marshal as bare IUnknown, so any COM object can be passed without a type
        /// check on the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetApplicationPointers(
            [In] [MarshalAs(UnmanagedType.IUnknown)] object pWB,
            [In] [MarshalAs(UnmanagedType.IUnknown)] object pDS
        );

        [MethodImpl(MethodImplOptions.InternalCall)]
        void NewExtensionLoaded();
        
        /// <summary>
        /// Takes a snippet's text and id and returns the resulting commands through an out BSTR, as
        /// GetCommands does.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetPythonCodeCommands([In] [MarshalAs(UnmanagedType.BStr)] string snippetContent, [In] uint snippetId, [MarshalAs(UnmanagedType.BStr)] out string commands);
    }
}
