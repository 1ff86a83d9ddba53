namespace Melmedex.Common.Interop.DSWBApplet
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The CoClass _DSAppObjectClass.
    /// Every instance of the ComImport-attributed Class Interface will be publicly considered 
    /// as an instance of the CoClass.
    /// <para>DefaultInterface: Melmedex.Common.Interop.DSWBApplet.IDSAppObject</para>
    /// </summary>
    [GuidAttribute("2617798c-f08a-4ab4-98ce-e7429feadb4d")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(2)]
    [ComImport]
    public class _DSAppObjectClass : IDSAppObject
    {
        /// <summary>
        /// No PreserveSig attribute is applied, so the runtime treats the COM result as an HRESULT
        /// and raises a managed exception, typically COMException, when it signals failure. Void
        /// members like this one therefore report errors only by throwing. The same holds for every
        /// other member here.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FileNew();

        /// <summary>
        /// For the call, the managed filename is copied into a newly allocated BSTR, which is freed
        /// afterwards. [In] keeps any change the COM side makes from being copied back. A null
        /// string arrives as a null BSTR, not as an empty one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void FileOpen([In, MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// Takes no path, unlike FileSaveAs and FileSaveCopyAs, so managed code does not choose the
        /// destination here; the COM object decides it.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FileSave();

        /// <summary>
        /// Uses the same in-only BSTR conversion as FileOpen, with one string per call.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FileSaveAs([In, MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// Has only a getter, so assigning ActiveFile does not compile. The marshaler copies the
        /// returned BSTR into a new managed string and frees the native one, so the result is a
        /// snapshot that does not follow later changes inside the COM object.
        /// </summary>
        [DispId(5)]
        public virtual extern string ActiveFile
        {
            // The accessor repeats the property's DispId 5, so late-bound callers resolve the
            // getter to the same dispatch id as the property. Every accessor below follows this
            // pattern.
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(6)]
        public virtual extern string BuildDate
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Typed as object because the COM side returns a bare IDispatch. The caller receives a
        /// runtime callable wrapper and must cast it to a known COM interface or use late binding
        /// to reach its members. AccessControl, Graphics, UserSettings, ErrorState and the other
        /// IDispatch getters behave the same way.
        /// </summary>
        [DispId(7)]
        public virtual extern object Tree
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(8)]
        public virtual extern object AccessControl
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(9)]
        public virtual extern object Graphics
        {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(10)]
        public virtual extern object UserSettings
        {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// One of the read-write IDispatch properties. The getter returns a wrapper, and the setter
        /// hands the assigned object to the COM side as an IDispatch pointer. The value must
        /// therefore be something the marshaler can expose as IDispatch; null goes across as a null
        /// pointer.
        /// </summary>
        [DispId(11)]
        public virtual extern object UnitSystem
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;

            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// The getter and setter both use DispId 12. Ints cross without conversion.
        /// readCurrentUnitSysID, further down, also returns an int but is a separate method under
        /// DispId 21, so it is a different call into the COM object.
        /// </summary>
        [DispId(12)]
        public virtual extern int UnitSystemID
        {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only IDispatch getter. Each read is a new COM call, so two reads can return two
        /// distinct wrapper objects.
        /// </summary>
        [DispId(13)]
        public virtual extern object ErrorState
        {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(14)]
        public virtual extern object SelectionManager
        {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Read-write like UnitSystem: the setter marshals the assigned object as IDispatch, and
        /// reading it back gives a wrapper, not necessarily the same managed reference that was
        /// assigned.
        /// </summary>
        [DispId(15)]
        public virtual extern object Script
        {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;

            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            set;
        }

        [DispId(17)]
        public virtual extern object PreferenceManager
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(18)]
        public virtual extern object GUIState
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Returned as an int rather than a bool, so more than two values can come back.
        /// ReadOnlyModeForVista further down is a separate int getter under its own DispId 138.
        /// </summary>
        [DispId(19)]
        public virtual extern int ReadOnlyMode
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// In a COM signature, a bool result marshals by default as a VARIANT_BOOL (-1 true, 0
        /// false), which the marshaler converts to a managed bool. IsDirty further down is reached
        /// through DispId 374, so the two are separate calls into the COM object.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsModified();

        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int readCurrentUnitSysID();

        /// <summary>
        /// Read-write bool under DispId 22. Both directions cross as VARIANT_BOOL, and nothing in
        /// this class stores the assigned value.
        /// </summary>
        [DispId(22)]
        public virtual extern bool CanExit
        {
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Both arguments are single BSTRs. The second, types, is one string rather than a
        /// collection. Neither carries [In], but by-value strings are marshaled in only by default,
        /// so they behave like the other string arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern void Export([MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.BStr)] string types);

        /// <summary>
        /// Declared as a method with a get_ prefix because the COM property takes an argument, and
        /// C# has no named properties with parameters. The call passes filename as a BSTR and
        /// returns a BSTR copied into a managed string. get_FileProductVersionNumber and
        /// get_IsRegKeySet follow the same pattern.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_FileDetails([In, MarshalAs(UnmanagedType.BStr)] string filename);

        [DispId(26)]
        public virtual extern string TemplatesDirectory
        {
            [DispId(26)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Returned as uint, so values above int.MaxValue arrive intact. Storing the result in an
        /// int would need an explicit cast.
        /// </summary>
        [DispId(28)]
        public virtual extern uint StartupMode
        {
            [DispId(28)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Getter only. WorkingDir and JobName have no setters, so SetWorkingDirAndJob further down
        /// is the member in this class that takes values under these names.
        /// </summary>
        [DispId(32)]
        public virtual extern string WorkingDir
        {
            [DispId(32)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(33)]
        public virtual extern string JobName
        {
            [DispId(33)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Both arguments go across in one call as in-only BSTRs, so the COM side receives the
        /// working directory and the job name together.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(34)]
        public virtual extern void SetWorkingDirAndJob([In, MarshalAs(UnmanagedType.BStr)] string bsWorkDir, [In, MarshalAs(UnmanagedType.BStr)] string bsJobName);

        /// <summary>
        /// Another single in-only BSTR path, with the same marshaling as FileSaveAs but under its
        /// own DispId 35.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FileSaveCopyAs([In, MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// StructuralFilterStatus, ThermalFilterStatus and ElectromagneticFilterStatus are three
        /// independent read-write bools under DispIds 36 to 38. Each assignment is its own COM
        /// call, so setting all three takes three calls.
        /// </summary>
        [DispId(36)]
        public virtual extern bool StructuralFilterStatus
        {
            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(36)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(37)]
        public virtual extern bool ThermalFilterStatus
        {
            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(37)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(38)]
        public virtual extern bool ElectromagneticFilterStatus
        {
            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(38)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write bool, converted to and from VARIANT_BOOL in each direction.
        /// ShowAngularVelocityAsRads and ShowMetricTemperatureInCelsius work the same way under
        /// their own DispIds.
        /// </summary>
        [DispId(39)]
        public virtual extern bool ShowAngleAsDegrees
        {
            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(39)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(40)]
        public virtual extern bool ShowAngularVelocityAsRads
        {
            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(40)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Getter only. Reading it changes nothing on the managed side; ReleaseLicense and
        /// GrabDefaultLicense further down are the methods that act.
        /// </summary>
        [DispId(41)]
        public virtual extern bool LicenseReleased
        {
            [DispId(41)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Marshaled as IUnknown, not IDispatch, so the marshaler does not ask for a dispatch
        /// interface. To use the result, cast it to a COM interface the object implements, which
        /// makes the runtime issue a QueryInterface. The cast throws InvalidCastException if that
        /// interface is not supported.
        /// </summary>
        [DispId(51)]
        public virtual extern object Solvers
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        [DispId(52)]
        public virtual extern bool MessageWindowVisibility
        {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// A read-write string property. The setter converts the managed string to an in-only BSTR,
        /// and the getter copies the returned BSTR into a new managed string.
        /// </summary>
        [DispId(53)]
        public virtual extern string AppletMode
        {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;

            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(54)]
        public virtual extern bool SectionPlaneWindowVisibility
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(55)]
        public virtual extern bool AnnotationsWindowVisibility
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Parameterized COM getter exposed as a get_ method, like get_FileDetails: one BSTR path
        /// in, one BSTR result out.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_FileProductVersionNumber([In, MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// Returns the new object as IDispatch wrapped in an RCW. The ParameterSet getter and
        /// RemoveParameterSet below are separate calls, and this class keeps no link between them.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddParameterSet();

        [DispId(58)]
        public virtual extern object ParameterSet
        {
            [DispId(58)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Takes no arguments, so it cannot name which parameter set to remove. The choice is made
        /// inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        public virtual extern void RemoveParameterSet();

        /// <summary>
        /// get_ToolBarVisible and set_ToolBarVisible share DispId 60. They form one COM property
        /// indexed by a toolbar name, split into getter and setter methods because C# cannot
        /// declare a named indexed property.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_ToolBarVisible([In, MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// The name is passed as an in-only BSTR and the flag as a VARIANT_BOOL. The DispId matches
        /// get_ToolBarVisible, so late-bound callers see a single property.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_ToolBarVisible([In, MarshalAs(UnmanagedType.BStr)] string bsName, [In] bool vbFlag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        public virtual extern void ConvertMeshToSimulation();


        /// <summary>
        /// Only a setter is declared, so reading TabClosing from managed code does not compile. The
        /// assigned bool is passed to the COM object and not kept anywhere in this class.
        /// </summary>
        [DispId(62)]
        public virtual extern bool TabClosing
        {
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        /// <summary>
        /// OnSave and OnLoad are typed object and marshaled as IDispatch, unlike the later On
        /// members, which return the typed IAnsDelegate interface. Using these two needs a cast or
        /// late binding.
        /// </summary>
        [DispId(100)]
        public virtual extern object OnSave
        {
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(101)]
        public virtual extern object OnLoad
        {
            [DispId(101)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// From here on, most event-style getters return IAnsDelegate marshaled as
        /// UnmanagedType.Interface. The caller gets a wrapper already cast to that interface and
        /// can call its members directly. Each is read-only: the delegate object comes from the COM
        /// side and cannot be replaced through this class.
        /// </summary>
        [DispId(102)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterLoad
        {
            [DispId(102)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(103)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterSave
        {
            [DispId(103)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(104)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterNew
        {
            [DispId(104)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(105)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnObjectSelected
        {
            [DispId(105)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(106)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnObjectChanged
        {
            [DispId(106)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(107)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnObjectCreated
        {
            [DispId(107)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(108)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnObjectDeleted
        {
            [DispId(108)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Has a name stem in common with the read-write AppletMode property, but it is a separate
        /// getter under DispId 109 that returns an IAnsDelegate and takes no value.
        /// </summary>
        [DispId(109)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAppletModeChanged
        {
            [DispId(109)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(110)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnProcessingStateStarted
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(111)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnProcessingStateFinished
        {
            [DispId(111)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Named to match CreateParameter further down. This getter only returns the delegate
        /// object; this class itself does not call it when CreateParameter runs.
        /// </summary>
        [DispId(112)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCreateParameter
        {
            [DispId(112)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(113)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRemoveParameter
        {
            [DispId(113)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(114)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAddParameterAttribute
        {
            [DispId(114)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(115)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRemoveParameterAttribute
        {
            [DispId(115)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(116)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnChangeParameterAttribute
        {
            [DispId(116)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(123)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnOutputParameterChanged
        {
            [DispId(123)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(125)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnObjectAdded
        {
            [DispId(125)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(126)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActiveObjectChanged
        {
            [DispId(126)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(127)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSuppressedStateChanged
        {
            [DispId(127)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The parameter object goes to the COM side as an IDispatch pointer, so it must be an RCW
        /// or an object the marshaler can expose through IDispatch. null passes as a null pointer.
        /// </summary>
        [DispId(117)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CreateParameter([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        /// <summary>
        /// Argument order matters: the parameter comes first and the attribute second, both as
        /// IDispatch. Because both are typed object, swapping them still compiles.
        /// RemoveParamAttribute below takes the same pair in the same order.
        /// </summary>
        [DispId(118)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddParamAttribute([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf, [In, MarshalAs(UnmanagedType.IDispatch)] object pAttributeItf);

        /// <summary>
        /// Takes the attribute first and its new value second, unlike AddParamAttribute and
        /// RemoveParamAttribute, which take the parameter first. Both arguments are object, so the
        /// compiler cannot catch a mix-up.
        /// </summary>
        [DispId(119)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeParamAttribute([In, MarshalAs(UnmanagedType.IDispatch)] object pAttributeItf, [In, MarshalAs(UnmanagedType.IDispatch)] object pAttributeValueItf);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        public virtual extern void RemoveParamAttribute([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf, [In, MarshalAs(UnmanagedType.IDispatch)] object pAttributeItf);

        [DispId(121)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveParam([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OutputParameterChanged([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        /// <summary>
        /// UserTransactionStarted, UserTransactionEnded and UserTransactionCancelled each take only
        /// an int id. The class keeps no record of which ids were started, so matching a start with
        /// its end or cancel is up to the caller.
        /// </summary>
        [DispId(63)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UserTransactionStarted([In] int iOperationId);

        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UserTransactionEnded([In] int iOperationId);

        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UserTransactionCancelled([In] int iOperationId);

        /// <summary>
        /// Returns an int that can serve as the iOperationId for the three transaction calls above.
        /// GenerateNewTransferId further down returns a string instead, under DispId 340.
        /// </summary>
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int GenerateNewTransactionId();

        /// <summary>
        /// Two in-only BSTR paths. RunCFXPost2 further down takes the same two paths plus two more
        /// directory strings under DispId 73, so the two are separate calls, not overloads.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(67)]
        public virtual extern void RunCFXPost([In, MarshalAs(UnmanagedType.BStr)] string bsInFile, [In, MarshalAs(UnmanagedType.BStr)] string bsOutFile);


        /// <summary>
        /// Like Solvers, returned as IUnknown, so it must be cast to a COM interface the object
        /// supports before use.
        /// </summary>
        [DispId(68)]
        public virtual extern object SolverManager
        {
            [DispId(68)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }

        /// <summary>
        /// Returns IDispatch like Tree but under DispId 69, so each getter is a separate call into
        /// the COM object and may return a different object.
        /// </summary>
        [DispId(69)]
        public virtual extern object TreeNoCreate
        {
            [DispId(69)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(70)]
        public virtual extern object AlbionSimAddinCaller
        {
            [DispId(70)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(128)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnTemporaryDatabaseSave
        {
            [DispId(128)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Reads a string status. SaveTemporaryDSDB below takes a key string, and this class keeps
        /// no link between the key passed there and what is read here.
        /// </summary>
        [DispId(129)]
        public virtual extern string SaveTemporaryDSDBStatus
        {
            [DispId(129)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(130)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveTemporaryDSDB([In, MarshalAs(UnmanagedType.BStr)] string bsKey);

        [DispId(131)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUserTransactionStarted
        {
            [DispId(131)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(132)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUserTransactionFinished
        {
            [DispId(132)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(133)]
        public virtual extern bool ShowMetricTemperatureInCelsius
        {
            [DispId(133)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(133)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// All six arguments are in-only: five BSTRs and one bool sent as a VARIANT_BOOL. The
        /// result is a typed IAnsVARIANTColl wrapper, a collection of VARIANTs, so its elements
        /// arrive as object and must be type-checked by the caller.
        /// </summary>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl SplitDatabaseIntoModels([In, MarshalAs(UnmanagedType.BStr)] string bsWorkingDirectory, [In, MarshalAs(UnmanagedType.BStr)] string bsFileFolder, [In, MarshalAs(UnmanagedType.BStr)] string bsFilename, [In, MarshalAs(UnmanagedType.BStr)] string bsFullPath, [In] bool vbSetThisAsSource, [In, MarshalAs(UnmanagedType.BStr)] string bsPersistenceId);

        [DispId(135)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAddCADMaterials
        {
            [DispId(135)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddCADMaterials([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

        /// <summary>
        /// bsModelDirectory has MarshalAs but no [In]. A by-value string is still marshaled in
        /// only, so it behaves like the other three arguments. The result is an IAnsVARIANTColl, as
        /// with SplitDatabaseIntoModels.
        /// </summary>
        [DispId(137)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsVARIANTColl GetModelInfo([In] int modelId, [In, MarshalAs(UnmanagedType.BStr)] string fullCopyPath, [In, MarshalAs(UnmanagedType.BStr)] string bsWorkingDirectory, [MarshalAs(UnmanagedType.BStr)] string bsModelDirectory);

        [DispId(138)]
        public virtual extern int ReadOnlyModeForVista
        {
            [DispId(138)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Because of ref, the marshaler passes a pointer to a VARIANT_BOOL and copies the value
        /// back after the call, so the caller's variable can hold a different value on return. C#
        /// requires the variable to be assigned before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(71)]
        public virtual extern void BrowseModeAfterDelete(ref bool vbReadMode);

        [DispId(139)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRefreshAll
        {
            [DispId(139)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(140)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRefreshMaterials
        {
            [DispId(140)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(141)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRefreshGeometry
        {
            [DispId(141)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(142)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRefreshExternalLoad
        {
            [DispId(142)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(143)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCADParameterValueChanged
        {
            [DispId(143)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The IDispatch argument goes in and a BSTR comes back as a new managed string. The result
        /// depends only on what the COM side reads from pVal, not on any state in this class.
        /// </summary>
        [DispId(144)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetUnitString([In, MarshalAs(UnmanagedType.IDispatch)] object pVal);

        [DispId(145)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnRequestACLERelease
        {
            [DispId(145)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. Its effect shows up only through COM-side state
        /// or through the OnRequestACLERelease delegate object above.
        /// </summary>
        [DispId(146)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RequestACLERelease();

        [DispId(147)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnACLECheckedOut
        {
            [DispId(147)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(148)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnACLECheckedIn
        {
            [DispId(148)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// ACLECheckOut and ACLECheckIn take no arguments. The class does not track whether a
        /// check-out is outstanding, so calling them in order is the caller's responsibility.
        /// </summary>
        [DispId(149)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ACLECheckOut();

        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ACLECheckIn();

        [DispId(151)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetBrowseMode([In] bool vbBrowseMode);

        /// <summary>
        /// objectID is an int. The two file lists are separate IAnsBSTRColl collections, one passed
        /// as filesToMove and one as filesToCopy. Both are the same type, so swapping them
        /// compiles.
        /// </summary>
        [DispId(152)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WorkbenchBackupFiles([In] int objectID, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl filesToMove, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl filesToCopy);

        [DispId(153)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void BeforeCleanContactTool([In, MarshalAs(UnmanagedType.BStr)] string ContactToolDirName);

        [DispId(154)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnWorkbenchBackupFiles
        {
            [DispId(154)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(155)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeCleanContactTool
        {
            [DispId(155)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Single in-only BSTR output path. Nothing is returned, so success is indicated only by
        /// the absence of an exception.
        /// </summary>
        [DispId(201)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExtractEkmData([In, MarshalAs(UnmanagedType.BStr)] string outFilePath);

        /// <summary>
        /// bool result converted from VARIANT_BOOL. Each call asks the COM object again, and
        /// nothing is cached here.
        /// </summary>
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool HaveAnyLicense();

        /// <summary>
        /// Keeps one environment, chosen by an int id. ExportDatabaseWithListOfEnvironments further
        /// down takes an IAnsIntColl of ids instead, under DispId 369.
        /// </summary>
        [DispId(301)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportDatabaseWithGivenEnvironment([In, MarshalAs(UnmanagedType.BStr)] string bsFullPath, [In] int envIdToKeep);

        /// <summary>
        /// MarkCADParameterPublished, MarkCADParameterRemoved and IsCADParameterPublished all take
        /// the same IDispatch parameter object, and only the last returns a value. This class
        /// stores no published flags of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(302)]
        public virtual extern void MarkCADParameterPublished([In, MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(303)]
        public virtual extern void MarkCADParameterRemoved([In, MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);

        [DispId(304)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsCADParameterPublished([In, MarshalAs(UnmanagedType.IDispatch)] object pParamDisp);

        /// <summary>
        /// Returns uint, like StartupMode, so values above int.MaxValue are preserved.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(72)]
        public virtual extern uint getProductDSMeshMode();

        [DispId(305)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAfterObjectDeleted
        {
            [DispId(305)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(306)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnShareLicenseUnAvailable
        {
            [DispId(306)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes no arguments, so any data it sends comes from the COM object's own state.
        /// </summary>
        [DispId(307)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FireEventOnShareLicenseUnAvailable();

        /// <summary>
        /// Sends the parameter in as IDispatch and gets a new IDispatch back as object, which needs
        /// a cast or late binding before use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(308)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object CreateParameterEventArgs([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        [DispId(309)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDownloadResultsComplete
        {
            [DispId(309)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// pSender is marshaled as IUnknown, so any RCW or COM-exposable managed object can be
        /// passed; a managed object reaches the COM side through a COM callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(310)]
        public virtual extern void FireOnDownloadResultsComplete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender);

        /// <summary>
        /// The three out arguments start unassigned. After the call, each holds a wrapper around
        /// the interface pointer the COM side returned. pObjects and pCLSIDs are both IAnsUINTColl,
        /// so the compiler cannot catch a swap between them; pNames is an IAnsBSTRColl.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        public virtual extern void ListObjectsInfoStream([In, MarshalAs(UnmanagedType.BStr)] string filename, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pObjects, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsUINTColl pCLSIDs, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pNames);

        /// <summary>
        /// Read-only bool. Each read makes a fresh COM call.
        /// </summary>
        [DispId(311)]
        public virtual extern bool AllObjectsLicensed
        {
            [DispId(311)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(312)]
        public virtual extern void SetBrowseModeForSharedModel([In] bool vbBrowseMode);

        /// <summary>
        /// Returns a double, the only floating-point result in this class.
        /// </summary>
        [DispId(313)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double getTimeToGrabLicense();

        [DispId(314)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void UpdatePrototypeGroupOutputParameters();

        /// <summary>
        /// Read-write bool. The setter passes the flag to the COM object, and nothing is remembered
        /// on the managed side.
        /// </summary>
        [DispId(315)]
        public virtual extern bool ShouldContinueDespiteRunningBackgroundJob
        {
            [DispId(315)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(315)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// IDispatch getter separate from ParameterSet, under its own DispId 316.
        /// </summary>
        [DispId(316)]
        public virtual extern object ParameterSetHolder
        {
            [DispId(316)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(317)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ACLERequestOpenDSDB();

        [DispId(318)]
        public virtual extern bool WorksheetWindowVisibility
        {
            [DispId(318)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(318)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Same first two arguments as RunCFXPost, plus bsInsDir and bsRootDir. All four are
        /// in-only BSTRs of the same type, so their order is checked only by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(73)]
        public virtual extern void RunCFXPost2([In, MarshalAs(UnmanagedType.BStr)] string bsInFile, [In, MarshalAs(UnmanagedType.BStr)] string bsOutFile, [In, MarshalAs(UnmanagedType.BStr)] string bsInsDir, [In, MarshalAs(UnmanagedType.BStr)] string bsRootDir);

        [DispId(319)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSolveHandlersChanged
        {
            [DispId(319)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(320)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSelectiveGeometryUpdate
        {
            [DispId(320)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The journal is passed as one in-only BSTR. The OnWorkbenchJournalExecute getter below is
        /// a separate member and is not called by this method in managed code.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(321)]
        public virtual extern void ExecuteWorkbenchJournal([In, MarshalAs(UnmanagedType.BStr)] string bsJournal);

        [DispId(322)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnWorkbenchJournalExecute
        {
            [DispId(322)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(323)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDirty
        {
            [DispId(323)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// GrabDefaultLicense and ReleaseLicense take no arguments and return nothing.
        /// LicenseReleased and HaveAnyLicense are the members here that read state back.
        /// </summary>
        [DispId(324)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GrabDefaultLicense();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(325)]
        public virtual extern void ReleaseLicense();

        /// <summary>
        /// Another parameterized getter in get_ form: a BSTR name in and a VARIANT_BOOL converted
        /// to bool out.
        /// </summary>
        [DispId(328)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsRegKeySet([In, MarshalAs(UnmanagedType.BStr)] string bsName);

        /// <summary>
        /// Read-write bool under DispId 329. It is not related to ParameterSet or
        /// ParameterSetHolder in this class.
        /// </summary>
        [DispId(329)]
        public virtual extern bool ParameterVisibility
        {
            [DispId(329)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(329)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(330)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUnitsChanged
        {
            [DispId(330)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes no arguments. Like the other Fire_ methods without parameters, it depends only on
        /// state inside the COM object.
        /// </summary>
        [DispId(333)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Fire_OnExternalLayeredSectionTypeChanged();


        [DispId(335)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnLightGeometryRetrievalComplete
        {
            [DispId(335)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes only an int model id. The OnLightGeometryRetrievalComplete getter above returns a
        /// delegate object, and this class does not connect the two.
        /// </summary>
        [DispId(336)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LightGeometryRetrievalComplete([In] int modelID);


        /// <summary>
        /// Same IUnknown sender marshaling as FireOnDownloadResultsComplete, under DispId 337.
        /// </summary>
        [DispId(337)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FireOnSolveComplete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender);

        [DispId(338)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSolveComplete
        {
            [DispId(338)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-write bool. A value assigned here lasts only as long as the COM object keeps it.
        /// </summary>
        [DispId(339)]
        public virtual extern bool SolveInvokedFromAddin
        {
            [DispId(339)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;

            [DispId(339)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Returns a BSTR copied into a new managed string, unlike GenerateNewTransactionId, which
        /// returns an int.
        /// </summary>
        [DispId(340)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GenerateNewTransferId();

        /// <summary>
        /// Takes three typed interfaces, all in-only and marshaled as UnmanagedType.Interface. The
        /// first is IModelAssemblyFileOption, a single option, while Fire_OnOnModelAssemblyFinished
        /// further down takes the collection type IModelAssemblyFileOptionColl.
        /// </summary>
        [DispId(341)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FileAppend([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ModelAssembly.IModelAssemblyFileOption pFileOptionColl, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ModelAssembly.IModelAssemblyOptions pAssemblyOptions, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgress);

        /// <summary>
        /// GetPartManagerFromFile and GetAssemblyMeshFromFile each take a database path as an
        /// in-only BSTR and return IUnknown, so each result must be cast to a supported COM
        /// interface before use.
        /// </summary>
        [DispId(342)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetPartManagerFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(343)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetAssemblyMeshFromFile([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);


        /// <summary>
        /// Carries no DispId attribute, so only the MarshalAs settings shown govern its call: a
        /// BSTR path in and a bool result out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsScanResumeEnabled([In, MarshalAs(UnmanagedType.BStr)] string bsDatabaseFile);

        [DispId(344)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnHandleCustomParameter
        {
            [DispId(344)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(345)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnUseCustomParameterInput
        {
            [DispId(345)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Five collections and an enum go straight through without checks in this class. The enum
        /// ModelAssemblyAlignmentAction crosses as its underlying integer value. piTranslations and
        /// piRotations are both IAnsIDispColl, and piTransformOriginals and piTransformTypes are
        /// both IAnsIntColl, so swaps within each pair compile.
        /// </summary>
        [DispId(346)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetModelAssemblyRigidTransforms([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl piSources, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl piTranslations, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl piRotations, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piTransformOriginals, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl piTransformTypes, [In] Melmedex.Common.Interop.ModelAssembly.ModelAssemblyAlignmentAction alignmentAction);

        [DispId(347)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnSetModelAssemblyRigidTransforms
        {
            [DispId(347)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(348)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnJobAdded
        {
            [DispId(348)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// FireOnJobAdded and FireOnJobRemoved take the same five arguments: an int id and four
        /// in-only BSTRs. Because the four strings share a type, transposing them gives no compile
        /// error.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(349)]
        public virtual extern void FireOnJobAdded([In] int iDSId, [In, MarshalAs(UnmanagedType.BStr)] string bsSolveManager, [In, MarshalAs(UnmanagedType.BStr)] string bsJobId, [In, MarshalAs(UnmanagedType.BStr)] string bsJobType, [In, MarshalAs(UnmanagedType.BStr)] string bsDescriptor);

        [DispId(350)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnJobRemoved
        {
            [DispId(350)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FireOnJobRemoved([In] int iDSId, [In, MarshalAs(UnmanagedType.BStr)] string bsSolveManager, [In, MarshalAs(UnmanagedType.BStr)] string bsJobId, [In, MarshalAs(UnmanagedType.BStr)] string bsJobType, [In, MarshalAs(UnmanagedType.BStr)] string bsDescriptor);

        /// <summary>
        /// Returns a bool converted from VARIANT_BOOL and takes no arguments, so the decision rests
        /// entirely with the COM object.
        /// </summary>
        [DispId(352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CheckForPendingRemoteJobsAndStopShutdown();

        [DispId(355)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnCondensedGeometryEmptyPath
        {
            [DispId(355)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// FireCondensedGeometryEmptyPath and FireMeshFileEmptyPath each take only an int model id,
        /// under DispIds 356 and 358.
        /// </summary>
        [DispId(356)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FireCondensedGeometryEmptyPath([In] int iModelId);

        [DispId(357)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMeshFileEmptyPath
        {
            [DispId(357)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(358)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FireMeshFileEmptyPath([In] int iModelId);

        /// <summary>
        /// Takes two uints and a bool. The bool crosses as VARIANT_BOOL, and the uints keep values
        /// above int.MaxValue.
        /// </summary>
        [DispId(359)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Fire_OnExternalLoadGroupDelete([In] uint dsType, [In] uint dsId, [In] bool vbOnAfterDelete);

        [DispId(360)]
        public virtual extern bool RSMInNewArchitectureMode
        {
            [DispId(360)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(361)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnPhysicsTypeModified
        {
            [DispId(361)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The environment id is an int and the physics types come as an IAnsBSTRColl, passed in
        /// only.
        /// </summary>
        [DispId(362)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FirePhysicsTypeModified([In] int iEnvId, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl pPhysicsTypeColl);

        [DispId(363)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnModelAssemblyFinished
        {
            [DispId(363)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes the collection type IModelAssemblyFileOptionColl, not the single
        /// IModelAssemblyFileOption used by FileAppend, so the two cannot be passed
        /// interchangeably.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(364)]
        public virtual extern void Fire_OnOnModelAssemblyFinished([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.ModelAssembly.IModelAssemblyFileOptionColl pFileOptionColl);

        /// <summary>
        /// Returns IUnknown and takes no arguments. Each call may return a new wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(365)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object GetACTApplication();

        [DispId(366)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAngleUnitsChanged
        {
            [DispId(366)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(367)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnAngularVelocityUnitsChanged
        {
            [DispId(367)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(368)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnMetricTemperatureUnitsChanged
        {
            [DispId(368)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Keeps several environments, given as an IAnsIntColl of ids, where
        /// ExportDatabaseWithGivenEnvironment takes one int. The path is an in-only BSTR.
        /// </summary>
        [DispId(369)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ExportDatabaseWithListOfEnvironments([In, MarshalAs(UnmanagedType.BStr)] string bsFullPath, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsIntColl envIdsToKeep);

        /// <summary>
        /// hWndParent is an IntPtr, so the window handle is passed as a pointer-sized value without
        /// conversion. pSimulationUiMgrUnk goes across as IUnknown. This class keeps no flag
        /// showing that the host was created, so pairing this with DestroyJournalingUiHost is left
        /// to the caller.
        /// </summary>
        [DispId(370)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void InitializeJournalingUiHost([MarshalAs(UnmanagedType.IUnknown)] object pSimulationUiMgrUnk, IntPtr hWndParent);

        [DispId(371)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DestroyJournalingUiHost();

        [DispId(372)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Fire_OnModelCreated();

        [DispId(373)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnModelCreated
        {
            [DispId(373)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only bool under DispId 374, reached separately from the IsModified method.
        /// </summary>
        [DispId(374)]
        public virtual extern bool IsDirty
        {
            [DispId(374)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(375)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnProjectMaterialsChanged
        {
            [DispId(375)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// FillInsertContextMenuEntries and FillActionContextMenuEntries each pass one IDispatch
        /// object in. Neither returns a value, so any entries produced must show up through that
        /// object or through COM-side state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(376)]
        public virtual extern void FillInsertContextMenuEntries([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);


        [DispId(377)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void FillActionContextMenuEntries([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Takes one in-only BSTR and returns nothing. Its name resembles the On getters, but it is
        /// a method, not a delegate property.
        /// </summary>
        [DispId(378)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void OnClickMenuEntry([In, MarshalAs(UnmanagedType.BStr)] string arg);

        [DispId(379)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnWorkbenchRegisterFiles
        {
            [DispId(379)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Passes two ints and an IAnsBSTRColl. WorkbenchUnregisterFiles below has the same three
        /// argument types under DispId 382.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(380)]
        public virtual extern void WorkbenchRegisterFiles([In] int objectID, [In] int dispID, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl filesToRegister);

        [DispId(381)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnWorkbenchUnregisterFiles
        {
            [DispId(381)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(382)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WorkbenchUnregisterFiles([In] int objectID, [In] int dispID, [In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl filesToRegister);

        [DispId(383)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnImportMaterials
        {
            [DispId(383)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Single in-only BSTR file name. The OnImportMaterials getter above is separate, and this
        /// class does not connect the two.
        /// </summary>
        [DispId(384)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ImportMaterials([In, MarshalAs(UnmanagedType.BStr)] string bsFileName);

        [DispId(385)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnNewExtensionLoaded
        {
            [DispId(385)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The loaded extensions are passed as an IAnsBSTRColl. The method returns nothing.
        /// </summary>
        [DispId(386)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Fire_OnExtensionLoaded([In, MarshalAs(UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl extensionsLoaded);

        [DispId(389)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnTreeGroupAction
        {
            [DispId(389)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Sends one parameter object in as IDispatch, with the same marshaling as CreateParameter.
        /// </summary>
        [DispId(392)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeParameterOptions([In, MarshalAs(UnmanagedType.IDispatch)] object pParameterItf);

        [DispId(393)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnChangeParameterOptions
        {
            [DispId(393)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(394)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Fire_OnStandaloneMechanicalActivated();

        [DispId(395)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStandaloneMechanicalActivated
        {
            [DispId(395)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// IsMeshingMode, IsResultsMode and IsStandalone each make their own COM call and return a
        /// bool converted from VARIANT_BOOL. This class does not cache or combine them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(396)]
        public virtual extern bool IsMeshingMode();

        [DispId(397)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsResultsMode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(398)]
        public virtual extern bool IsStandalone();

        /// <summary>
        /// Takes no arguments, like Fire_OnStandaloneMechanicalActivated above, under its own
        /// DispId 399.
        /// </summary>
        [DispId(399)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Fire_OnStandaloneMechanicalNewProject();

        [DispId(400)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnStandaloneMechanicalNewProject
        {
            [DispId(400)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(401)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnPythonScriptEngineReady
        {
            [DispId(401)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes no arguments. The OnPythonScriptEngineReady getter above is a separate call.
        /// </summary>
        [DispId(402)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Fire_OnPythonScriptEngineReady();

        [DispId(403)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnTreeUnGroup
        {
            [DispId(403)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(404)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnScriptEditorRun
        {
            [DispId(404)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing, so its effect is visible only through COM-side
        /// state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(405)]
        public virtual extern void SetUsedInModelAssembly();

        /// <summary>
        /// Because ppDCSJobInfoDisp is ref object marshaled as IDispatch, its current value goes in
        /// as a pointer, with null as a null pointer, and whatever the COM side stores comes back
        /// wrapped in an RCW. The other three arguments are by-value and marshaled in only, even
        /// without [In].
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(406)]
        public virtual extern void FillDCSJobInformation(int iDSId, [MarshalAs(UnmanagedType.BStr)] string bsSolveManager, [MarshalAs(UnmanagedType.BStr)] string bsDescriptor, [MarshalAs(UnmanagedType.IDispatch)] ref object ppDCSJobInfoDisp);
    }
}
