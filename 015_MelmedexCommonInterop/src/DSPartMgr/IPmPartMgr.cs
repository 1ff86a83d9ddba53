/*
 * Declares the managed signature of a dual COM interface through which managed code drives a COM
 * object that attaches, creates, saves, loads and queries assemblies and parts identified by
 * unsigned 32-bit ids. No managed body runs: each call passes through the runtime callable
 * wrapper, arguments are marshaled as the attributes state (strings as BSTR, untyped objects as
 * IUnknown, IDispatch or VARIANT), and the COM object keeps all state between calls. Interfaces
 * returned here, such as assembly and part wrappers, are the values callers pass back into later
 * calls like UpdateAssembly or CreateAndAddPart. No member preserves its HRESULT, so a failing
 * call surfaces as a COMException.
 */
namespace Melmedex.Common.Interop.DSPartMgr
{
    using Melmedex.Common.Interop;
    using Melmedex.Common.Interop.DSPartMgrTypes;
    using Melmedex.Common.Interop.AnsCoreObjects;
    using Melmedex.Common.Interop.WBPlugInPM;

    
    /// <summary>
    /// ComImport with this Guid binds the interface to the COM interface of that IID, so casting a
    /// COM object to IPmPartMgr performs QueryInterface and throws InvalidCastException if the
    /// object lacks it. As a dual interface, early-bound calls use vtable slots in declaration
    /// order after the IDispatch slots, so members must not be reordered, inserted or removed,
    /// while late-bound callers rely only on the DispIds.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8184ADF2-98E3-4380-B1D3-87B4811C711C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IPmPartMgr
    {

        /// <summary>
        /// InternalCall marks each member as implemented by the runtime rather than by a managed
        /// body, and the wrapper routes the call to the COM object. Initialize takes and returns
        /// nothing, so any failure reaches the caller only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void Initialize();

        /// <summary>
        /// The property and its getter carry the same DispId so late-bound access and the vtable
        /// getter agree; only a getter is declared, so managed code cannot replace the collection
        /// through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        IPmAssemblyColl Assemblies { 
            // UnmanagedType.Interface on the return marshals the COM pointer into a wrapper typed
            // as IPmAssemblyColl rather than an untyped object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Both names travel as BSTRs, and a null string goes across as a null BSTR whose meaning
        /// is up to the COM object. The returned assembly wrapper holds a reference on the COM
        /// object until it is released or collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmAssembly AttachAssembly([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsGPIName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDocName);

        /// <summary>
        /// piStgOrStrm is passed as a bare IUnknown, so the marshaler accepts any COM-visible
        /// object and the callee decides which interface to query on it. The defaults 0 and
        /// kEntityStateActive are inserted by the C# compiler at each call site, not by the COM
        /// object, so changing them here affects callers only once they are recompiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piStgOrStrm, [System.Runtime.InteropServices.InAttribute()] int bUseMarks=0, [System.Runtime.InteropServices.InAttribute()] eEntityState eStateFlags=eEntityState.kEntityStateActive);

        /// <summary>
        /// Accepts the same untyped IUnknown parameter kind as Save; the marshaler does no type
        /// check on it, so any mismatch is detected, if at all, by the COM object and reported as
        /// an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void Resume([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piStgOrStrm);

        /// <summary>
        /// Declared as a plain method named get_AssemblyByName, so managed callers invoke it with
        /// parentheses and one BSTR argument; a null interface pointer from the COM side comes back
        /// as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmAssembly get_AssemblyByName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// Read-only from managed code; the getter yields an IPmComponentColl, a different
        /// collection type from the IPmAssemblyColl that Assemblies returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        IPmComponentColl RootComponents { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Same trailing parameters and compile-time defaults as Save, but the target is a file
        /// path passed as a BSTR instead of an IUnknown storage or stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void SaveToFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename, [System.Runtime.InteropServices.InAttribute()] int bUseMarks=0, [System.Runtime.InteropServices.InAttribute()] eEntityState eStateFlags=eEntityState.kEntityStateActive);

        /// <summary>
        /// Takes only the path; LoadFromFile2 takes the same BSTR path plus an int flag, and
        /// LoadFromFile3 the same path while returning a pair collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void LoadFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename);

        /// <summary>
        /// Takes no arguments, so it can only act on whatever the COM object itself tracks; calls
        /// from another thread go through the runtime's apartment marshaling when the COM object's
        /// threading model requires it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void CancelOperation();

        /// <summary>
        /// Looks up by unsigned 32-bit id; a managed int must be cast, and an unchecked cast of a
        /// negative value wraps, for example -1 becomes 4294967295.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmAssembly get_AssemblyById([System.Runtime.InteropServices.InAttribute()] uint uiId);

        /// <summary>
        /// Takes the same uint id kind as get_AssemblyById; no return value reports whether the id
        /// matched an assembly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void DeleteAssembly([System.Runtime.InteropServices.InAttribute()] uint uiAsmId);

        /// <summary>
        /// Returns the enum directly; it is marshaled as its underlying integer, so a value from
        /// the COM side that has no named ePartComparison member still arrives unchanged and switch
        /// statements need a default branch to see it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        ePartComparison CompareParts([System.Runtime.InteropServices.InAttribute()] uint uiPartId1, [System.Runtime.InteropServices.InAttribute()] uint uiPartId2);

        /// <summary>
        /// Both arguments and the result are BSTRs; the marshaler turns the returned BSTR into a
        /// new managed string and frees the BSTR the COM object allocated.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLocalizedString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSourceTable, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsStringId);

        /// <summary>
        /// Takes a table name and a location as two BSTRs; bsSourceTable is the same parameter name
        /// and type that GetLocalizedString takes first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void LoadStringTable([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsSourceTable, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsTableLocation);

        /// <summary>
        /// vPrefVal is marshaled as a VARIANT (UnmanagedType.Struct), so its runtime type picks the
        /// variant type: an int becomes VT_I4, a double VT_R8, a string VT_BSTR and null VT_EMPTY.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void SetPref([System.Runtime.InteropServices.InAttribute()] ePrefType ePrefVal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object vPrefVal);

        /// <summary>
        /// The log path goes as a BSTR and nothing is returned, so a failure to write reaches
        /// managed code only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void WriteLogFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsLogFilename);

        /// <summary>
        /// bForceUpdate and bUpdatingForEdit are plain 32-bit ints with no defaults, unlike the
        /// flags of Save, so every caller must pass both explicitly and in this order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void UpdateAssembly([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piAsm, [System.Runtime.InteropServices.InAttribute()] int bForceUpdate, [System.Runtime.InteropServices.InAttribute()] int bUpdatingForEdit);

        /// <summary>
        /// The VARIANT result is converted to a managed object, so the caller must cast or unbox it
        /// to the type stored for that preference; an empty VARIANT becomes null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetPref([System.Runtime.InteropServices.InAttribute()] ePrefType ePrefVal);

        /// <summary>
        /// Both trailing parameters have compile-time defaults, kUpdateFromCAD and 0; the same
        /// default update method appears on SelectiveAssemblyUpdateByID and
        /// SelectiveAssemblyUpdateByName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void RefreshAssembly2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piAsm, [System.Runtime.InteropServices.InAttribute()] eParamUpdateMethod eUpdateMethod=eParamUpdateMethod.kUpdateFromCAD, [System.Runtime.InteropServices.InAttribute()] int bForce=0);

        /// <summary>
        /// Only a setter is declared, so the object can be handed to the COM side but not read back
        /// through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        object PreferenceManager { 
            // The value is marshaled as IDispatch, so the COM side sees the assigned object only
            // through IDispatch; a managed object is exposed through a COM callable wrapper for
            // this.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The IPmAssembly argument is passed as an interface pointer; a managed implementation of
        /// IPmAssembly would be exposed to the COM side through a COM callable wrapper instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        void UpdateForCloning([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piAsm);

        /// <summary>
        /// Write-only int property; each assignment is a call into the COM object, not a stored
        /// managed field, so its effect is whatever the callee gives it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        int ReleaseHold { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Takes no arguments and returns nothing; releasing the managed wrapper, for example with
        /// Marshal.ReleaseComObject, is a separate step this call does not perform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        void OnTerminate();

        /// <summary>
        /// Has no parameters, so what it clears is decided wholly by the COM object's own state.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void CleanCache();

        /// <summary>
        /// The cache is returned through IDispatch as a plain object, so early-bound use needs a
        /// cast to a specific interface, while dynamic callers go through IDispatch::Invoke.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        object BRepCache { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(37)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Mirrors get_AssemblyById for parts: one uint id in, an IPmPart wrapper out, or null when
        /// the COM side returns a null pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmPart get_PartById([System.Runtime.InteropServices.InAttribute()] uint uiId);

        /// <summary>
        /// Takes a part id and a reference id, the same ordered pair VerifyReference takes;
        /// swapping them passes different ids to the COM side without any compile error since both
        /// are uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void AttachAttribute([System.Runtime.InteropServices.InAttribute()] uint uiPartId, [System.Runtime.InteropServices.InAttribute()] uint uiRefId);

        /// <summary>
        /// Returns an int rather than a bool, so zero versus non-zero is the only reading the
        /// signature itself supports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        int VerifyReference([System.Runtime.InteropServices.InAttribute()] uint uiPartId, [System.Runtime.InteropServices.InAttribute()] uint uiRefId);

        /// <summary>
        /// Setter-only and marshaled as IDispatch like PreferenceManager; there is no getter to
        /// confirm what was assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        object ParameterManager { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(42)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// Both coordinate system methods return an int and take interfaces from the core objects
        /// namespace; this one takes a collection, the next a single IAnsCoordinateSystem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        int UpdateCoordinateSystems([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsCoordinateSystemColl piCSysColl);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        int UpdateCoordinateSystem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsCoordinateSystem piCSys);

        /// <summary>
        /// Takes no arguments and returns an int, so its answer depends only on state held inside
        /// the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        int DidLastUpdateChangeAssemblyComponents();

        /// <summary>
        /// The two counters are read-only uints; subtracting one from the other underflows when the
        /// second is larger, for example 2 minus 5 wraps to 4294967293, unless both are widened to
        /// long first.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        uint NumberPartsAddedOnRefresh { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(46)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(47)]
        uint NumberPartsLostOnRefresh { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(47)]
            get;
        }

        /// <summary>
        /// bKeepTopoRefs is an int with no default, so code switching from LoadFromFile must supply
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        void LoadFromFile2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename, [System.Runtime.InteropServices.InAttribute()] int bKeepTopoRefs);

        /// <summary>
        /// The callback-style getters here return bare IUnknown objects; callers must cast each to
        /// the interface they expect, and a cast the object does not support throws
        /// InvalidCastException.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        object OnProgress { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(49)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(50)]
        object OnError { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(51)]
        object OnWarning { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }

        /// <summary>
        /// piPartIds is an IAnsUINTColl of part ids passed as an interface pointer; the marshaler
        /// accepts an empty collection, and what that means is left to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void SelectiveAssemblyUpdateByID([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piAsm, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl piPartIds, [System.Runtime.InteropServices.InAttribute()] eParamUpdateMethod ePassCurrPs=eParamUpdateMethod.kUpdateFromCAD);

        /// <summary>
        /// Name-based counterpart of SelectiveAssemblyUpdateByID, taking an IAnsBSTRColl of names
        /// with the same default update method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void SelectiveAssemblyUpdateByName([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piAsm, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsBSTRColl piPartNames, [System.Runtime.InteropServices.InAttribute()] eParamUpdateMethod ePassCurrPs=eParamUpdateMethod.kUpdateFromCAD);

        /// <summary>
        /// Each read of this property is a fresh call that returns a new managed string, so two
        /// reads may differ if the COM object's messages change in between.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string LastErrorMessages { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(55)]
        string LastWarningMessages { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Returns the count as uint while GetErrorMessage takes an int index, so loops must cast;
        /// a count above int.MaxValue, 2147483647, cannot be indexed without overflow.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        uint NumberErrorMessages();

        /// <summary>
        /// iIndex is a signed int, so a negative value reaches the COM object unchanged and range
        /// checking is left to the callee.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetErrorMessage([System.Runtime.InteropServices.InAttribute()] int iIndex);

        /// <summary>
        /// The warning count and lookup follow the same uint count and int index split as the error
        /// pair above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        uint NumberWarningMessages();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetWarningMessage([System.Runtime.InteropServices.InAttribute()] int iIndex);

        /// <summary>
        /// piBRepCreator goes as IUnknown, the same parameter kind CreateAndAddPart takes, while
        /// piPart is passed as an IPmPart interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        void UpdatePartCADMAP([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piBRepCreator, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPart piPart);

        /// <summary>
        /// Takes and returns IPmAssembly interface pointers, so the result can be passed straight
        /// into calls such as UpdateAssembly or UpdateForCloning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmAssembly DuplicateAssembly([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piAsm);

        /// <summary>
        /// Maps one uint id to another; nothing in the signature reserves a failure value, so a
        /// caller cannot tell an unmatched id from a valid result by the return alone.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        uint SourceReferenceId([System.Runtime.InteropServices.InAttribute()] uint uiCopyId);

        /// <summary>
        /// Takes the opposite direction from SourceReferenceId in name only; its parameter and
        /// result are both uint, so mixing the two calls up still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        uint OffsetReferenceId([System.Runtime.InteropServices.InAttribute()] uint uiSourceId);

        /// <summary>
        /// Being argument-free, this call cannot target a single id or map.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        void ClearOffsetMaps();

        /// <summary>
        /// ResumeASim and LoadFromFileASim take the same parameter types as Resume and
        /// LoadFromFile, so picking the wrong variant compiles and marshals without complaint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        void ResumeASim([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piStgOrStrm);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        void LoadFromFileASim([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename);

        /// <summary>
        /// Both part ids are uint and ordered; swapping them passes the roles the other way round.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        void ReInstancePart([System.Runtime.InteropServices.InAttribute()] uint uiPart1ID, [System.Runtime.InteropServices.InAttribute()] uint uiPart2ID);

        /// <summary>
        /// Another IUnknown-typed getter, handled like OnProgress: cast it to the expected
        /// interface before use.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        object OnFirstStageComplete { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(71)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
            get;
        }

        /// <summary>
        /// ImportTime and FacetMemoryUsage are read-only doubles; the signatures state no units for
        /// them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        double ImportTime { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(72)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(73)]
        double FacetMemoryUsage { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(73)]
            get;
        }

        /// <summary>
        /// Removes by uint id and returns nothing, so whether the id existed is not reported by a
        /// return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        void RemovePartById([System.Runtime.InteropServices.InAttribute()] uint uiPartID);

        /// <summary>
        /// Takes the same two BSTR names as AttachAssembly plus an eOutputFileType, and its BSTR
        /// result becomes a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string ConvertAssembly([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsGPIName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsDocName, [System.Runtime.InteropServices.InAttribute()] eOutputFileType eFileType);

        /// <summary>
        /// Takes only the path as a BSTR, while UpdateAssemblyFromFile below also takes a uint
        /// assembly id first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        void UpdateFromFile([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPMDBFile);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        void UpdateAssemblyFromFile([System.Runtime.InteropServices.InAttribute()] uint uiAssemblyId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPMDBFile);

        /// <summary>
        /// Same parameters and compile-time defaults as Save, with the IUnknown storage or stream
        /// target.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        void SaveLightweight([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piStgOrStrm, [System.Runtime.InteropServices.InAttribute()] int bUseMarks=0, [System.Runtime.InteropServices.InAttribute()] eEntityState eStateFlags=eEntityState.kEntityStateActive);

        /// <summary>
        /// Returns an IAnsUINTUINTPairColl of uint pairs, as UpdateFromFile2 and
        /// UpdateAssemblyFromFile2 do, whereas LoadFromFile and LoadFromFile2 return nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsUINTUINTPairColl LoadFromFile3([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFilename);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsUINTUINTPairColl UpdateFromFile2([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPMDBFile);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IAnsUINTUINTPairColl UpdateAssemblyFromFile2([System.Runtime.InteropServices.InAttribute()] uint uiAssemblyId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsPMDBFile);

        /// <summary>
        /// The two IAnsXYZ points are passed as P1 then P2, the same order UpdateBoxPrimitive takes
        /// for an existing part id; the new part comes back as an IPmPart wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmPart AddBoxToAssembly([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piAssembly, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ piP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ piP2);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        void UpdateBoxPrimitive([System.Runtime.InteropServices.InAttribute()] uint uiPartId, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ piP1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsXYZ piP2);

        /// <summary>
        /// Creates under piParentAsm from an IUnknown BRep creator, while CreateAndAddInstancePart
        /// takes an existing IPmPart instead; both return the new part's wrapper.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmPart CreateAndAddPart([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piParentAsm, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)] object piBRepCreator);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmPart CreateAndAddInstancePart([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piParentAsm, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmPart piInstancePart);

        /// <summary>
        /// Takes no parent, unlike CreateAndAddAssembly, whose piParentAsm is the assembly the new
        /// one is added to.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmAssembly CreateAndAddRootAssembly();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IPmAssembly CreateAndAddAssembly([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmAssembly piParentAsm);

        /// <summary>
        /// piComponentsToSave is an IAnsUINTColl of ids and piFlags an IPmSaveOptions object;
        /// SaveToDSStream takes the same two after a different stream type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        void SaveToMultiPlatformStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream piMultiPlatformStream, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl piComponentsToSave, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmSaveOptions piFlags);

        /// <summary>
        /// Takes only the stream, with no component list or options, unlike its save counterpart.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        void LoadFromMultiPlatformStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsMultiplatformStream piMultiPlatformStream);

        /// <summary>
        /// Read-only and typed as IPmPreferenceObject, unlike the setter-only, untyped
        /// PreferenceManager property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        IPmPreferenceObject PreferenceObject { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(92)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Mirrors SaveToMultiPlatformStream but writes to an IHasDSStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        void SaveToDSStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IHasDSStream piDSStream, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IAnsUINTColl piComponentsToSave, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPmSaveOptions piFlags);

        /// <summary>
        /// Counterpart of SaveToDSStream, taking only the IHasDSStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        void LoadFromDSStream([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IHasDSStream piDSStream);

        /// <summary>
        /// Returns the part id through an out uint instead of a return value, so callers write
        /// GetPartIdForRefId(refId, out uint partId); if the call throws, partId must not be used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        void GetPartIdForRefId([System.Runtime.InteropServices.InAttribute()] uint uiRefId, out uint puiPartId);
    }
}
