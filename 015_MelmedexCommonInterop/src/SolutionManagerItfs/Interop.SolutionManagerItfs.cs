/*
 * Declares managed views of COM interfaces and creatable COM classes, so .NET code can drive
 * native objects through runtime-callable wrappers. None of the members has a managed body. The
 * CLR forwards each call to the COM object and marshals BSTR, IDispatch, VARIANT and
 * interface-pointer arguments as the attributes specify. Because the interfaces are dual, both the
 * declaration order (vtable slots) and the DispId values must match the native type library. Each
 * class carries its own GUID and implements the interface whose name it extends, so `new` on it
 * activates the native object.
 */
namespace Melmedex.Common.Interop.SolutionManagerItfs {
  using System.Runtime.InteropServices;
  
  
  /// <summary>
  /// Casting a COM object to this type makes the runtime call QueryInterface with this GUID, so
  /// changing the GUID makes every such cast fail with an InvalidCastException.
  /// </summary>
  [ComImportAttribute()]
  [GuidAttribute("b6d67e6a-7923-43c3-a7a2-db9b10f94e9d")]
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsSolutionManager {
    
    [DispIdAttribute(1)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object get_Solvers([InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType physicsType, [InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSimulationType analysisType);
    
    [DispIdAttribute(2)]
    int Load([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string solver, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string caerepfile, [InAttribute()] bool isLocal);
    
    [DispIdAttribute(3)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string Run([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string solver, [InAttribute()] bool _BIDL_NAME_0000, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string portalSelection, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string name);
    
    [DispIdAttribute(4)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object get_SolverProperties([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string solver, [InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType physicsType, [InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSimulationType analysisType);
    
    [DispIdAttribute(5)]
    void MigrateToProxy([InAttribute()] [MarshalAs(UnmanagedType.IDispatch)] object pIDSAnalysisSettingsDisp, [InAttribute()] [MarshalAs(UnmanagedType.IDispatch)] object pIAnsPropertyCollDisp);
    
    [DispIdAttribute(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Melmedex.Common.Interop.AnsCoreObjects.IAnsEnumerator GetSupportedProperties([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string category, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string solverName, [InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType physicsType, [InAttribute()] Melmedex.Common.Interop.DSObjectTypes.DSSimulationType analysisType);
    
    [DispIdAttribute(7)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetJobStatus([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string sessionDescriptor);
    
    [DispIdAttribute(8)]
    void CancelJob([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string sessionDescriptor);
    
    [DispIdAttribute(9)]
    void ReleaseJob([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string sessionDescriptor);
    
    /// <summary>
    /// pISolver is sent as an IDispatch pointer, so a managed object passed here is exposed to
    /// native code through a COM-callable wrapper.
    /// </summary>
    [DispIdAttribute(10)]
    int LoadSolver([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string solverProxyName, [InAttribute()] [MarshalAs(UnmanagedType.IDispatch)] object pISolver, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string caeRepPath);
    
    [DispIdAttribute(11)]
    void Terminate();
    
    [DispIdAttribute(12)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string get_ProxyDefaults([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string solver);
    
    /// <summary>
    /// pInputSettings is marshaled as the interface's own vtable pointer, not as IDispatch, so the
    /// argument must implement that exact interface.
    /// </summary>
    [DispIdAttribute(13)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMaterialDataRepresentation([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string solverProxyName, [InAttribute()] [MarshalAs(UnmanagedType.IDispatch)] object pInputObject, [InAttribute()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl pInputSettings);
    
    [DispIdAttribute(14)]
    void InterruptJob([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string sessionDescriptor);
    
    [DispIdAttribute(15)]
    void DownloadJob([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string sessionDescriptor);
    
    [DispIdAttribute(16)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string RunLocal([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string solver, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string name);
    
    [DispIdAttribute(17)]
    void CancelLocalJob();
    
    [DispIdAttribute(18)]
    void InterruptLocalJob();
  }

  [ComImportAttribute()]
  [GuidAttribute("b6b70cd2-76a9-4878-a22d-1bde57648154")]
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
  public interface IAnsTimeSteps {
    
    /// <summary>
    /// The getter and setter share DispId 1 and are seen by COM as the propget and propput halves
    /// of one property.
    /// </summary>
    [DispIdAttribute(1)]
    int Count {
      [DispIdAttribute(1)]
      get;
      [DispIdAttribute(1)]
      [param: InAttribute()]
      set;
    }
    
    /// <summary>
    /// C# cannot declare an indexed non-default property, so EndTime appears as a get_/set_ method
    /// pair. Both keep DispId 2 and stay adjacent so the vtable layout matches.
    /// </summary>
    [DispIdAttribute(2)]
    double get_EndTime([InAttribute()] int iVal);
    
    [DispIdAttribute(2)]
    void set_EndTime([InAttribute()] int iVal, [InAttribute()] double Val);
    
    [DispIdAttribute(3)]
    int Current {
      [DispIdAttribute(3)]
      get;
      [DispIdAttribute(3)]
      [param: InAttribute()]
      set;
    }
    
    /// <summary>
    /// The double argument and the int result cross unchanged; failure HRESULTs still surface as
    /// exceptions rather than through the int.
    /// </summary>
    [DispIdAttribute(4)]
    int AddStep([InAttribute()] double dVal);
    
    [DispIdAttribute(5)]
    int RemoveStep([InAttribute()] double dVal);
    
    [DispIdAttribute(6)]
    int RestartFromSubStep {
      [DispIdAttribute(6)]
      get;
      [DispIdAttribute(6)]
      [param: InAttribute()]
      set;
    }
    
    /// <summary>
    /// UnmanagedType.Struct here means a VARIANT. For example, a VT_R8 value comes back as a boxed
    /// double, and a VT_BSTR value comes back as a string.
    /// </summary>
    [DispIdAttribute(7)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object get_PropertyPerStep([InAttribute()] int iVal, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string bsVal);
    
    /// <summary>
    /// The managed value is converted to a VARIANT by its runtime type, so passing 1.5 sends VT_R8
    /// and passing "x" sends VT_BSTR. The per-step value is addressed by both the int and the
    /// string arguments.
    /// </summary>
    [DispIdAttribute(7)]
    void set_PropertyPerStep([InAttribute()] int iVal, [InAttribute()] [MarshalAs(UnmanagedType.BStr)] string bsVal, [InAttribute()] [MarshalAs(UnmanagedType.Struct)] object Val);
  }

  [ComImportAttribute()]
  [GuidAttribute("1657a03d-f222-40e9-8532-82b0a213a847")]
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
  public interface IPropertyLookup {
    
    /// <summary>
    /// The VARIANT result is unboxed by the runtime into the matching managed type, so callers
    /// should test the type before casting.
    /// </summary>
    [DispIdAttribute(1)]
    [return: MarshalAs(UnmanagedType.Struct)]
    object GetProperty([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string propertyName);
    
    [DispIdAttribute(2)]
    [return: MarshalAs(UnmanagedType.IDispatch)]
    object GetPropertyNames();
    
    [DispIdAttribute(3)]
    void SetProperty([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string propertyName, [InAttribute()] [MarshalAs(UnmanagedType.Struct)] object val);
    
    /// <summary>
    /// The unit-system enum crosses the boundary as its underlying integer, so its managed values
    /// must stay aligned with the native enumeration.
    /// </summary>
    [DispIdAttribute(4)]
    void SetQuantityProperty([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string propertyName, [InAttribute()] double val, [InAttribute()] Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType iVal);
  }

  [ComImportAttribute()]
  [GuidAttribute("532250d9-e94c-4a9b-979c-fc23b84d8048")]
  [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsDual)]
  public interface IStringLookup {
    
    [DispIdAttribute(1)]
    void SetResource([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string baseName);
    
    [DispIdAttribute(2)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetString([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string name);
    
    /// <summary>
    /// pFillStrings is passed as an interface pointer, so callers supply a collection object rather
    /// than a managed array.
    /// </summary>
    [DispIdAttribute(3)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetFormattedString([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string name, [InAttribute()] [MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pFillStrings);
  }

  /// <summary>
  /// ClassInterfaceType.None suppresses an automatic class interface, so members are reached only
  /// through the implemented interface. FCanCreate allows `new`, which calls CoCreateInstance with
  /// this GUID and throws a COMException if the class is not registered.
  /// </summary>
  [ComImportAttribute()]
  [GuidAttribute("4a1f9491-7206-47c5-9c4a-71a857d2bb52")]
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
  public class _AnsMetaAttributesClass : IAnsMetaAttributes {
    
    /// <summary>
    /// Virtual extern members have no body; the runtime binds each call to the matching slot of the
    /// wrapped COM object.
    /// </summary>
    [DispIdAttribute(1)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl Keys {
      [DispIdAttribute(1)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispIdAttribute(2)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl Values {
      [DispIdAttribute(2)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispIdAttribute(3)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetValue([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string key);
  }

  [ComImportAttribute()]
  [GuidAttribute("d3d1f6ad-7a46-48f9-91e9-89315d7be64f")]
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
  public class _AnsMetaPropertyClass : IAnsMetaProperty {
    
    /// <summary>
    /// Attributes is returned as a bare IDispatch object, so callers cast it to the interface they
    /// expect.
    /// </summary>
    [DispIdAttribute(1)]
    public virtual extern object Attributes {
      [DispIdAttribute(1)]
      [return: MarshalAs(UnmanagedType.IDispatch)]
      get;
    }
    
    [DispIdAttribute(2)]
    public virtual extern string Category {
      [DispIdAttribute(2)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    
    [DispIdAttribute(3)]
    public virtual extern string Name {
      [DispIdAttribute(3)]
      [return: MarshalAs(UnmanagedType.BStr)]
      get;
    }
    
    [DispIdAttribute(4)]
    public virtual extern int Priority {
      [DispIdAttribute(4)]
      get;
    }
  }

  [ComImportAttribute()]
  [GuidAttribute("99b36a21-38a7-4bfe-825a-c5cd552950e1")]
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
  public class _AnsPersistenceClass : IAnsPersistence {
    
    /// <summary>
    /// Save hands back a string and Resume takes one. The marshaler copies each BSTR, so the
    /// managed string stays valid after the call.
    /// </summary>
    [DispIdAttribute(1)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string Save();
    
    [DispIdAttribute(2)]
    public virtual extern void Resume([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string str);
  }

  [ComImportAttribute()]
  [GuidAttribute("d3817d4f-0cae-4eda-a8aa-42f2713237ee")]
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
  public class _AnsSettingsEventsClass : IAnsSettingsEvents {
    
    /// <summary>
    /// ValueChanged is get-only, so managed code can obtain the delegate object but cannot replace
    /// it.
    /// </summary>
    [DispIdAttribute(1)]
    public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate ValueChanged {
      [DispIdAttribute(1)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    /// <summary>
    /// This and the following settings are write-only: setting one issues a propput call, and
    /// reading one does not compile because no getter is declared.
    /// </summary>
    [DispIdAttribute(2)]
    public virtual extern string Location {
      [DispIdAttribute(2)]
      [param: InAttribute()]
      [param: MarshalAs(UnmanagedType.BStr)]
      set;
    }
    
    [DispIdAttribute(3)]
    public virtual extern Melmedex.Common.Interop.WBUnitTypes.WBUnitSystemType Units {
      [DispIdAttribute(3)]
      [param: InAttribute()]
      set;
    }
    
    [DispIdAttribute(4)]
    public virtual extern bool ReadOnly {
      [DispIdAttribute(4)]
      [param: InAttribute()]
      set;
    }
    
    [DispIdAttribute(5)]
    public virtual extern int SignificantDigits {
      [DispIdAttribute(5)]
      [param: InAttribute()]
      set;
    }
    
    [DispIdAttribute(6)]
    public virtual extern bool MetricTemperatureInCelsius {
      [DispIdAttribute(6)]
      [param: InAttribute()]
      set;
    }
    
    [DispIdAttribute(7)]
    public virtual extern bool BetaKeyOn {
      [DispIdAttribute(7)]
      [param: InAttribute()]
      set;
    }
    
    [DispIdAttribute(8)]
    public virtual extern bool AngleInDegrees {
      [DispIdAttribute(8)]
      [param: InAttribute()]
      set;
    }
    
    /// <summary>
    /// A method sits between the setters at DispId 9, and its position in declaration order is part
    /// of the vtable layout.
    /// </summary>
    [DispIdAttribute(9)]
    public virtual extern void AddFeatureFlag([InAttribute()] [MarshalAs(UnmanagedType.BStr)] string bsVal);
    
    /// <summary>
    /// Is2dAnalysis follows the method at DispId 10, so adding members must happen after it to keep
    /// earlier slots intact.
    /// </summary>
    [DispIdAttribute(10)]
    public virtual extern bool Is2dAnalysis {
      [DispIdAttribute(10)]
      [param: InAttribute()]
      set;
    }
  }
}
