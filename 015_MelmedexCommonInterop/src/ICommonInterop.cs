/*
 * Declares four COM coclass wrappers whose members have no managed bodies; the COM server supplies
 * the behaviour. Creating one with new makes the runtime activate the COM object named by the
 * class's GuidAttribute CLSID. Each extern InternalCall member is then routed through the
 * implemented interface to that object. Strings cross as BSTRs, and objects cross as IDispatch
 * pointers, typed interface pointers or VARIANTs according to each MarshalAs. A failing HRESULT
 * surfaces as a managed exception rather than a return code, and none of the classes keeps any
 * managed-side state between calls.
 */
namespace Melmedex.Common.Interop {
    namespace SolutionManagerItfs {
        /// <summary>
        /// ComImport with FCanCreate lets managed code create this class directly.
        /// ClassInterfaceType.None means no class interface is generated, so the COM surface is the
        /// IAnsSolutionManager interface it implements. DispIds in this class run from 1 to 18
        /// without gaps, and late-bound callers depend on each one matching the type library.
        /// </summary>
        [System.Runtime.InteropServices.ComImportAttribute]
        [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
        [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.GuidAttribute("f035f9fb-a4bc-46fd-9c54-cd1e24e8630a")]
        public class _MelvirenSolutionManagerClass : global::Melmedex.Common.Interop.SolutionManagerItfs.IAnsSolutionManager {
            /// <summary>
            /// Both enum arguments go by value. The result is an IDispatch pointer typed only as
            /// object, so callers must cast it to a known interface or call it late-bound.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern object get_Solvers([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType physicsType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSimulationType analysisType);
            
            /// <summary>
            /// Both strings are marshaled as BSTRs, so a null string arrives as a null BSTR. By
            /// default COM interop sends isLocal as a VARIANT_BOOL. The int result is the server's
            /// retval, because a failing HRESULT becomes an exception instead.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern int Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string solver, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string caerepfile, [System.Runtime.InteropServices.InAttribute()] bool isLocal);
            
            /// <summary>
            /// The second parameter keeps its type-library name _BIDL_NAME_0000. Only its position
            /// and bool type reach the server, so renaming it changes nothing on the wire, but
            /// reordering any parameter breaks the call.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern string Run([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string solver, [System.Runtime.InteropServices.InAttribute()] bool _BIDL_NAME_0000, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string portalSelection, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);
            
            /// <summary>
            /// Uses the same physics and simulation enum pair as get_Solvers, plus a solver name.
            /// As there, the result comes back as an IDispatch pointer inside a plain object.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern object get_SolverProperties([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string solver, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType physicsType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSimulationType analysisType);

            /// <summary>
            /// Both arguments are marshaled as IDispatch, so each object passed must be one the
            /// runtime can expose through IDispatch. Nothing is returned, so failure shows only as
            /// an exception.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void MigrateToProxy([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIDSAnalysisSettingsDisp, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pIMelvirenPropertyCollDisp);
            
            /// <summary>
            /// Unlike the members that return object, this one declares the IAnsEnumerator
            /// interface and marshals it as a plain interface pointer. The result is therefore
            /// already typed and needs no cast.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsEnumerator GetSupportedProperties([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string category, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string solverName, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType physicsType, [System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSimulationType analysisType);
            
            /// <summary>
            /// GetJobStatus, CancelJob, ReleaseJob, InterruptJob and DownloadJob each receive
            /// nothing but the sessionDescriptor BSTR. Whatever the server needs to find the job
            /// must be carried in that string.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern string GetJobStatus([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sessionDescriptor);

            /// <summary>
            /// Returns nothing, so a failed cancel can only be noticed as an exception from the
            /// translated HRESULT.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void CancelJob([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sessionDescriptor);
            
            /// <summary>
            /// Has the same single-string, void shape as CancelJob but a different dispatch id, 9.
            /// Mixing up the DispIds would send a late-bound call to the wrong operation.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void ReleaseJob([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sessionDescriptor);
            
            /// <summary>
            /// Unlike Load, it passes the solver object itself as IDispatch, between a proxy name
            /// and a path. Like Load, it returns an int retval.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern int LoadSolver([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string solverProxyName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pISolver, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string caeRepPath);
            
            /// <summary>
            /// Takes no arguments and returns no value. Its only observable failure signal is an
            /// exception.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void Terminate();
            
            /// <summary>
            /// Here the MarshalAs return attribute comes after MethodImpl. Attribute order has no
            /// effect, so this marshals its BSTR result exactly like the other string-returning
            /// members.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            public virtual extern string get_ProxyDefaults([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string solver);

            /// <summary>
            /// Mixes three marshaling kinds in one call: a BSTR proxy name, an input object sent as
            /// IDispatch, and an IAnsVARIANTColl sent as a typed interface pointer.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern string GetMaterialDataRepresentation([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string solverProxyName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object pInputObject, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pInputSettings);
            
            /// <summary>
            /// Shares the sessionDescriptor-only shape of CancelJob and ReleaseJob. Only the
            /// DispId, 14, tells it apart for late-bound callers.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void InterruptJob([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sessionDescriptor);

            /// <summary>
            /// Returns nothing through the signature. Any result of the download stays on the COM
            /// side or in state the server manages.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void DownloadJob([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string sessionDescriptor);
            
            /// <summary>
            /// Takes the solver and name arguments of Run but neither the bool nor portalSelection.
            /// Like Run, it returns a BSTR converted to a managed string.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern string RunLocal([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string solver, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

            /// <summary>
            /// Unlike CancelJob it takes no session descriptor, so the call carries no job
            /// identity. Which job it acts on is decided inside the COM object.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void CancelLocalJob();
            
            /// <summary>
            /// Has the same parameterless shape as CancelLocalJob, separated from it only by DispId
            /// 18.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void InterruptLocalJob();
        }
        
        /// <summary>
        /// A creatable coclass for IAnsTimeSteps with its own CLSID. It follows the same activation
        /// and marshaling rules as the solver manager class above.
        /// </summary>
        [System.Runtime.InteropServices.ComImportAttribute()]
        [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
        [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.GuidAttribute("3815b1e2-da31-4d48-b12a-df5accf28df5")]
        public class _MelvirenTimeStepsClass : global::Melmedex.Common.Interop.SolutionManagerItfs.IAnsTimeSteps {
            /// <summary>
            /// The get and set accessors both carry DispId 1, matching COM's rule that a property's
            /// get and put share one dispatch id. Setting Count is a call into the server, not a
            /// field write.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            public virtual extern int Count {
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [System.Runtime.InteropServices.DispIdAttribute(1)]
                get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [System.Runtime.InteropServices.DispIdAttribute(1)]
                [param: System.Runtime.InteropServices.InAttribute()]
                set;
            }
            
            /// <summary>
            /// This indexed property is split into get_ and set_ methods because the C# signature
            /// needs an index argument. get_EndTime and set_EndTime share DispId 2 and must keep
            /// doing so.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern double get_EndTime([System.Runtime.InteropServices.InAttribute()] int iVal);
            
            /// <summary>
            /// The index comes first and the new value second, the order the property-put call
            /// passes them to the server.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void set_EndTime([System.Runtime.InteropServices.InAttribute()] int iVal, [System.Runtime.InteropServices.InAttribute()] double Val);
            
            /// <summary>
            /// Current has get and set under DispId 3. Reading and writing it are both calls into
            /// the COM object, so the value can change between reads if the server changes it.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            public virtual extern int Current {
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [System.Runtime.InteropServices.DispIdAttribute(3)]
                get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [System.Runtime.InteropServices.DispIdAttribute(3)]
                [param: System.Runtime.InteropServices.InAttribute()]
                set;
            }
            
            /// <summary>
            /// Sends the value as a double and returns an int retval from the server. A failing
            /// HRESULT raises an exception instead of producing a return value.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern int AddStep([System.Runtime.InteropServices.InAttribute()] double dVal);
            
            /// <summary>
            /// Removal is keyed by a double value rather than an index. The exact double passed is
            /// what the server receives, with no rounding or matching done on the managed side.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern int RemoveStep([System.Runtime.InteropServices.InAttribute()] double dVal);
            
            /// <summary>
            /// RestartFromSubStep is an int property with get and set under DispId 6. Like Count
            /// and Current, each access is a round trip to the COM object.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            public virtual extern int RestartFromSubStep {
                [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [System.Runtime.InteropServices.DispIdAttribute(6)]
                get;

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
                [System.Runtime.InteropServices.DispIdAttribute(6)]
                [param: System.Runtime.InteropServices.InAttribute()]
                set;
            }

            /// <summary>
            /// Takes a step index and a property name, and returns a VARIANT unwrapped into object.
            /// VT_R8 arrives as a boxed double, VT_BSTR as a string and VT_I4 as a boxed int, so
            /// callers must check the runtime type before casting.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern object get_PropertyPerStep([System.Runtime.InteropServices.InAttribute()] int iVal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsVal);

            /// <summary>
            /// The value is packed into a VARIANT according to its runtime type. For example,
            /// passing 2.5 sends VT_R8 while passing 3 sends VT_I4, so pass the numeric type the
            /// server expects.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void set_PropertyPerStep([System.Runtime.InteropServices.InAttribute()] int iVal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsVal, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object Val);
            }
        
        /// <summary>
        /// A creatable coclass for IPropertyLookup with its own CLSID. It pairs generic VARIANT get
        /// and set calls with a typed quantity setter.
        /// </summary>
        [System.Runtime.InteropServices.ComImportAttribute()]
        [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
        [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.GuidAttribute("043ce55e-20b4-4a7f-8fd2-d797bc70a52d")]
        public class _PropertyLookupClass : IPropertyLookup {

            /// <summary>
            /// The property is looked up by BSTR name, and the value comes back as a VARIANT
            /// converted to object, so its runtime type depends on what the server stores.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern object GetProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string propertyName);
            
            /// <summary>
            /// The names come back as an IDispatch pointer typed as object. Callers must cast it or
            /// use late binding to walk it.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern object GetPropertyNames();
            
            /// <summary>
            /// The value is sent as a VARIANT built from the object's runtime type, the same
            /// packing used by set_PropertyPerStep.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void SetProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string propertyName, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object val);
            
            /// <summary>
            /// Sends the number as a raw double together with a WBUnitSystemType value instead of
            /// inside a VARIANT, so the unit travels with the value in the same call. The short In
            /// form used here is the same attribute as InAttribute.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void SetQuantityProperty([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string propertyName, [System.Runtime.InteropServices.In] double val, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType iVal);
        }
        
        /// <summary>
        /// A creatable coclass for IStringLookup. Its three members exchange text as BSTRs, and
        /// nothing in this declaration forces SetResource to be called before the getters.
        /// </summary>
        [System.Runtime.InteropServices.ComImportAttribute()]
        [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
        [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
        [System.Runtime.InteropServices.GuidAttribute("8a9871a7-7aa8-4c9a-a10b-a778c918bd7e")]
        public class _StringLookupClass : IStringLookup {
            /// <summary>
            /// Takes a base name as a BSTR and returns nothing. Any lookup context it sets up is
            /// held by the COM object.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern void SetResource([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string baseName);
            
            /// <summary>
            /// The name goes in and the text comes back as BSTRs. A failed lookup reported through
            /// an HRESULT becomes an exception.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern string GetString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name);

            /// <summary>
            /// The fill strings travel as a typed IAnsBSTRColl interface pointer rather than an
            /// array, so callers must build that collection object first.
            /// </summary>
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            public virtual extern string GetFormattedString([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string name, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pFillStrings);
        }
    }
}
