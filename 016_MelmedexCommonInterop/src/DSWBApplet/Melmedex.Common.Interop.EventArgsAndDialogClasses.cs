/*
 * Declares managed wrapper classes for COM classes that carry event data, drive a progress dialog,
 * hold a script result, lock project files and store session settings. Each wrapper implements one
 * interface, and every member is extern with InternalCall, so the runtime forwards each call to
 * the wrapped COM object. Managed code either receives instances from COM or creates them with
 * new, which activates the COM class whose CLSID is the class's Guid. The classes declare no
 * fields, so every value a getter returns comes from the COM object. Two plain enums, numbered
 * from zero, close the namespace.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    /// <summary>
    /// ComImport marks the class as a COM class whose members have no managed bodies, and the Guid
    /// is the CLSID used when new is called on it. TypeLibType 2 is TypeLibTypeFlags.FCanCreate.
    /// ClassInterface 0 is ClassInterfaceType.None, so no class interface is generated and callers
    /// reach the object only through the interface listed after the colon. Every class in the
    /// namespace repeats this same attribute block.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("7f37dfa7-1273-468e-a677-e8ca91167fb3")]
    public class _DSImportExternalModelEventArgsClass : IDSImportExternalModelEventArgs
    {
        /// <summary>
        /// The same DispId is placed on the property and on each of its accessors. Keep them equal
        /// when editing, because late-bound IDispatch callers pick a member by this number rather
        /// than by its name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string FilePath
        {
            // MarshalAs BStr makes the COM side hand back a BSTR, which the marshaler turns into a
            // managed string.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The In attribute marks the value as flowing only into the COM object. The managed
            // string crosses as a BSTR.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Has the same shape as the wrapper above: one read/write string property under DispId 1,
    /// under its own CLSID and interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("30b4b5ba-e130-4eff-b83e-fe055f860df0")]
    public class _DSMechGeometryAttachEventArgsClass : IDSMechGeometryAttachEventArgs
    {
        /// <summary>
        /// The path string crosses in both directions as a BSTR, so callers read and set it as an
        /// ordinary managed string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string GeometryPath
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// Wraps the argument object for updating rigid transforms. It is keyed by a source name, with
    /// Initialize and AddTransform writing into it and GetTransform, Sources and AlignmentAction
    /// reading from it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("62a01784-08f3-4180-9cc7-f6be8276f946")]
    public class _DSModelAssemblyUpdateRigidTransformsEventArgsClass : IDSModelAssemblyUpdateRigidTransformsEventArgs
    {
        /// <summary>
        /// The property has no setter, so managed code can only read the collection of source
        /// strings. It arrives as an interface pointer typed as IAnsBSTRColl, not as a managed
        /// array.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl Sources
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Initialize is the only member of this class that takes a ModelAssemblyAlignmentAction as
        /// input. AlignmentAction under DispId 5 is read-only, so this call is the one place in
        /// this wrapper where managed code can supply that value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void Initialize([System.Runtime.InteropServices.In] Melmedex.Common.Interop.ModelAssembly.ModelAssemblyAlignmentAction alignmentAction);

        /// <summary>
        /// Takes one transform for the source named by bsSource. Translation and rotation are
        /// passed as IAnsDoubleColl interface pointers, so callers must build those COM collections
        /// first. The flag and the ModelAssemblerTransformType enum cross as plain values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void AddTransform(
[System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string bsSource, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piTranslation, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piRotation, [System.Runtime.InteropServices.In] bool vbTransformOriginal, [System.Runtime.InteropServices.In] Melmedex.Common.Interop.ModelAssembly.ModelAssemblerTransformType transformType);

        /// <summary>
        /// The out parameters mirror the inputs of AddTransform one for one, after the same
        /// bsSource key: translation, rotation, the original-transform flag and the transform type.
        /// The COM side fills them, and the two collections come back as new interface references.
        /// Because the method is not PreserveSig, a failure HRESULT from the COM call surfaces as a
        /// managed exception, not as unset outs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void GetTransform(
[System.Runtime.InteropServices.In]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            string bsSource, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl ppiTranslation, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl piRotation, out bool pvbTransformOriginal, out Melmedex.Common.Interop.ModelAssembly.ModelAssemblerTransformType pTransformType);

        /// <summary>
        /// This property is read-only; the class takes the alignment action as input only through
        /// Initialize.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern Melmedex.Common.Interop.ModelAssembly.ModelAssemblyAlignmentAction AlignmentAction
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            get;
        }
    }

    /// <summary>
    /// Both members of this event-args wrapper are read-only, so a handler can inspect the
    /// environment id and the collection of physics type names but cannot change them through this
    /// class.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("7d1eaa83-6836-4509-8c1e-0c49443abe63")]
    public class _DSPhysicsTypeModifiedEventArgsClass : IDSPhysicsTypeModifiedEventArgs
    {
        /// <summary>
        /// A plain int read through DispId 1, with no marshaling attribute because int crosses COM
        /// unchanged as a 32-bit value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int EnvironmentId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
        }

        /// <summary>
        /// Returned as an IAnsBSTRColl interface pointer, so callers walk it through that interface
        /// rather than as a managed collection.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsBSTRColl PhysicsTypeColl
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Wraps a progress dialog object configured through read/write properties, with Start under
    /// DispId 11 and Finish under DispId 12. Those two calls sit between AppDataKey (10) and
    /// ShowDlgByDefault (13) in the dispatch numbering, so adding members means picking ids that do
    /// not collide with this sequence.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("40601239-9e79-4442-885a-64a988914051")]
    public class _DSProgressDialogClass : IDSProgressDialog
    {
        /// <summary>
        /// A read/write title string, marshaled as BSTR both ways.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Title
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Holds an IAnsProgress interface pointer. Assigning it hands the COM object a reference
        /// to the progress object, and reading it returns an interface reference, not a copy of any
        /// progress data.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress ProgressObj
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// bool members of COM interfaces default to VARIANT_BOOL, so true crosses as -1 and false
        /// as 0. The same mapping applies to every bool property and return in this file.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern bool ShouldShowInterruptButton
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Another VARIANT_BOOL flag under DispId 4, settable and readable like the flag above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern bool IsSolutionDlg
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(4)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A BSTR property under DispId 5. The value is only passed through as text; nothing in
        /// this wrapper opens or checks the file it names.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern string HTMLFilename
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Width and Height are plain 32-bit ints with no range stated here. For example, setting
        /// Width to 640 passes the integer 640 straight to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern int Width
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(6)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Paired with Width: the same int marshaling, under DispId 7.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern int Height
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(7)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A VARIANT_BOOL flag under DispId 8, readable and settable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern bool AllowResize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(8)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Typed as object but marshaled as IDispatch in both directions. Any value assigned must
        /// therefore be exposable through IDispatch, and a read returns a late-bound COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern object WB
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(9)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }

        /// <summary>
        /// A BSTR string property under DispId 10.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern string AppDataKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(10)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Start and Finish take no arguments, so everything they rely on must already be set
        /// through the properties above before they are called.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern void Start();

        /// <summary>
        /// Takes no arguments and returns nothing. A failure HRESULT from the COM object is raised
        /// as a managed exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern void Finish();

        /// <summary>
        /// A VARIANT_BOOL flag under DispId 13. Its dispatch id follows Finish, not the other
        /// properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern bool ShowDlgByDefault
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(13)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }

    /// <summary>
    /// Wraps a result object with an error flag, a VARIANT value and an error message. Callers read
    /// HasError to decide whether Value or ErrorMessage is the part that applies.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("784e8e7d-9380-44b6-aaaa-0ab69c189ee7")]
    public class _DSPythonExecutionResultClass : IDSPythonExecutionResult
    {
        /// <summary>
        /// A VARIANT_BOOL flag under DispId 1 that can be both read and written.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern bool HasError
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object marshals it as a VARIANT. A managed int, for example,
        /// is sent as VT_I4 and a string as VT_BSTR, and on read the VARIANT type decides which
        /// managed type comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern object Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// A BSTR message string, settable and readable like HasError and Value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern string ErrorMessage
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }

    /// <summary>
    /// An event-args wrapper whose three members are all get-only, so handlers receive the job id,
    /// an integer id and a string but cannot change them through this class.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("4c973ca6-b034-4e02-a85d-2b476678d1b0")]
    public class _DSRemoteJobInformationEventArgsClass : IDSRemoteJobInformationEventArgs
    {
        /// <summary>
        /// Read as a BSTR string under DispId 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string JobId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// A 32-bit int read under DispId 2.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int DSId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }

        /// <summary>
        /// A BSTR string read under DispId 3.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern string SolveManager
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }

    /// <summary>
    /// Wraps a COM object whose methods all take either a project file path as a BSTR or, for
    /// Initialize, an IDSAppObject interface pointer. Boolean answers come back as the COM retval
    /// and are mapped to the managed return value.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("8b0487eb-3396-46ae-ab15-29f58ec1eb35")]
    public class _DSStandaloneProjectHandlerClass : IDSStandaloneProjectHandler
    {
        /// <summary>
        /// Passes an IDSAppObject interface pointer to the COM object. This is the only member of
        /// the class that takes something other than a path or filename string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void Initialize(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    [System.Runtime.InteropServices.In]
    IDSAppObject pAppObj);

        /// <summary>
        /// Takes an explicit project path, while UnlockCurrentProject takes none. Which project
        /// that call acts on is therefore decided inside the COM object, not by its arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void LockProject(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.InteropServices.In]
    string projectFilePath);

        /// <summary>
        /// No parameters and no return value. A failure HRESULT from the COM call is thrown as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void UnlockCurrentProject();

        /// <summary>
        /// Has the same signature as LockProject, a single BSTR path, but a different DispId (4),
        /// so late-bound callers must not mix up the two ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void ForceUnlockProject(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.InteropServices.In]
    string projectFilePath);

        /// <summary>
        /// Returns a bool and also fills bsLockInfo through an out BSTR. The managed return value
        /// maps to the COM retval, which comes after the out string in the unmanaged signature.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern bool IsProjectExternallyLocked(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.InteropServices.In]
    string projectFilePath,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bsLockInfo);

        /// <summary>
        /// Takes only the path and returns a VARIANT_BOOL mapped to bool.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern bool CheckForProjectLockWithUserPrompt(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.InteropServices.In]
    string projectFilePath);

        /// <summary>
        /// The parameter is named bsFilename rather than projectFilePath but is marshaled the same
        /// way, as an input BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern void PopupLockFailedDialog(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.InteropServices.In]
    string bsFilename);

        /// <summary>
        /// Returns a bool for the given path. Compare with IsProjectExternallyLocked, which also
        /// returns extra text through an out string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern bool IsProjectLockedByCurrentSession(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.InteropServices.In]
    string projectFilePath);
    }

    /// <summary>
    /// Wraps the argument object for an import: a filename and an environment id are set on it, a
    /// progress object and a callback are attached, and UpdateProgress reports a percentage with a
    /// message.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("18a37b88-22cd-4b30-94d4-dc890fc119ed")]
    public class _DSTraceMappingImportArgsClass : IDSTraceMappingImportArgs
    {
        /// <summary>
        /// A BSTR filename under DispId 1, readable and writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Filename
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A plain int under DispId 2, readable and writable.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int EnvironmentId
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Takes two interface pointers at once, an IAnsProgress and an
        /// IDSTraceMappingImportProgressCallback. The COM object receives references to both
        /// objects, so the caller's objects must stay usable for as long as the COM side may call
        /// them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern void SetProgressCallback([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] Melmedex.Common.Interop.AnsCoreObjects.IAnsProgress piProgess, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In] IDSTraceMappingImportProgressCallback pCallback);

        /// <summary>
        /// Passes a percentage as a plain int and a message as a BSTR. Nothing here limits the int,
        /// so a value such as 150 is passed through unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern void UpdateProgress([System.Runtime.InteropServices.In] int iPercent, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.In] string bsMessage);
    }

    /// <summary>
    /// Wraps a settings store whose session variables are written by string key and read back by
    /// integer index.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("a93d7f6e-139f-4041-90e2-730342a5a962")]
    public class _DSUserSettingsClass : IDSUserSettings
    {
        /// <summary>
        /// Both key and value cross as input BSTRs. The value parameter is named _value, and that
        /// name is what callers using named arguments must write.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern void AddSessionVariable(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.InteropServices.In]
    string key,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.InteropServices.In]
    string _value);

        /// <summary>
        /// Removes by string key, while the three getters below address entries by int index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern void DeleteSessionVariable(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    [System.Runtime.InteropServices.In]
    string key);

        /// <summary>
        /// GetSessionVariableKey, GetSessionVariableValue and GetSessionVariableType share an int
        /// index parameter. To read one variable's key, value and type, pass the same index to
        /// each.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetSessionVariableKey([System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Returns the value at the given index as a BSTR mapped to string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetSessionVariableValue([System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Returns a plain int. Its meaning is defined by the COM object, not by any enum in this
        /// namespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern int GetSessionVariableType([System.Runtime.InteropServices.In] int index);
    }

    /// <summary>
    /// Wraps a single read/write VARIANT_BOOL flag under DispId 1.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("d259437c-36d7-4898-8479-f62a8afc04f8")]
    public class _OnScriptEditorRunEventArgsClass : IOnScriptEditorRunEventArgs
    {
        /// <summary>
        /// Reading and writing both go through DispId 1, and the value crosses as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern bool IsStarting
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }

    /// <summary>
    /// Wraps three read/write values: two ints under DispIds 1 and 2, and a VARIANT_BOOL flag under
    /// DispId 3.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)2)]
    [System.Runtime.InteropServices.ClassInterface((short)0)]
    [System.Runtime.InteropServices.Guid("a2c968d2-7e69-48f7-a3e4-76b15c2b3cda")]
    public class _RefreshEventArgsClass : IRefreshEventArgs
    {
        /// <summary>
        /// A 32-bit int under DispId 1, with no marshaling attribute needed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(1)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A second int under DispId 2. It is independent of the one above as far as this wrapper
        /// shows.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int FolderID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// A VARIANT_BOOL flag under DispId 3.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern bool IsInternalGeometryChange
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(3)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }

    /// <summary>
    /// A plain enum with implicit values counted from 0, so each member's number depends on its
    /// position.
    /// </summary>
    public enum eGridOperation
    {
        /// <summary>
        /// Value 0.
        /// </summary>
        kGridFill,
        /// <summary>
        /// Value 1.
        /// </summary>
        kGridCheckout,
        /// <summary>
        /// Value 2. Inserting a member above this one would shift it to 3.
        /// </summary>
        kGridCancel,
        /// <summary>
        /// Value 3.
        /// </summary>
        kGridPreferences,
        /// <summary>
        /// Value 4.
        /// </summary>
        kGridCachePrefs,
        /// <summary>
        /// Value 5, the last. The trailing comma adds no member.
        /// </summary>
        kGridSavePrefCache,
    }

    /// <summary>
    /// A two-member enum, also numbered implicitly from 0. Reordering the members swaps their
    /// numbers.
    /// </summary>
    public enum eCommandNamespaceType
    {
        /// <summary>
        /// Value 0.
        /// </summary>
        kDataModelObject,
        /// <summary>
        /// Value 1.
        /// </summary>
        kUserObject,
    }
}
