/*
 * Exposes one COM project object to managed code as a class whose members have no managed bodies.
 * Each property accessor and method is declared extern with InternalCall, so the runtime forwards
 * every call to the underlying COM object. Strings cross as BSTRs, child objects come back as
 * IDispatch or typed interface pointers, and two properties return raw VARIANTs. The members share
 * no managed state; whatever state exists lives in the COM object. Any order the calls need, such
 * as loading a material library before reading its names, is not enforced in managed code.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes the Guid the class identifier, so `new _DSProjectAutoClass()`
    /// asks COM to create the object rather than running a managed constructor. FCanCreate marks
    /// the coclass as creatable, and ClassInterfaceType.None stops the runtime from building a
    /// class interface, so the members are reached through IDSProjectAuto. Because the class is a
    /// COM import, a failing HRESULT from any member is raised as a COMException unless the
    /// interface declares otherwise. Every member is virtual extern, so adding a managed body or
    /// changing a signature breaks the binding to the COM object.
    /// </summary>
    [System.Runtime.InteropServices.ComImport, System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate), System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None), System.Runtime.InteropServices.Guid("c1a7f907-fc93-4bab-b672-43ae4e4e51e6")]
    public class _DSProjectAutoClass : IDSProjectAuto
    {
        /// <summary>
        /// The same DispId sits on the property and on both accessors, so a late-bound caller
        /// reaches the getter and setter through one dispatch member, DispId 1. Changing the number
        /// on only one of the three would split the getter from the setter for such callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            // The BSTR returned by the COM object is converted into a managed string, and the
            // caller receives only that managed copy.
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
            get;
            // The setter marks its value In and BStr, so the managed string is passed into COM and
            // nothing is written back to the caller.
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(1)]
            set;
        }

        /// <summary>
        /// No setter is declared, so assigning ID fails at compile time rather than at the COM
        /// boundary. The int crosses as a plain 32-bit value with no MarshalAs attribute.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        public virtual extern int ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(2)]
            get;
        }

        /// <summary>
        /// Read-only 32-bit integer, marshalled like ID with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        public virtual extern int Class
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(3)]
            get;
        }

        /// <summary>
        /// The IDispatch pointer is wrapped in a runtime callable wrapper typed only as object, so
        /// callers must cast it to a COM interface or use late binding. A null pointer from COM
        /// arrives as null. The wrapper holds a COM reference until it is collected or released
        /// with Marshal.ReleaseComObject.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        public virtual extern object Parent
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(4)]
            get;
        }

        /// <summary>
        /// Returned the same way as Parent, as an untyped wrapper around an IDispatch pointer, with
        /// the same null and reference-lifetime behaviour.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        public virtual extern object Children
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(5)]
            get;
        }

        /// <summary>
        /// The dispatch numbers jump from 5 to 10 here, and 6 to 8 appear further down. Late-bound
        /// callers use these numbers rather than declaration order, so a new member must take an
        /// unused DispId and must not copy a neighbour's.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern string Author
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10)]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(10)]
            set;
        }

        /// <summary>
        /// Read-write string with the same BSTR marshalling on get and set as Author, under DispId
        /// 11.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern string Subject
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(11)]
            set;
        }

        /// <summary>
        /// Read-write string under DispId 12. Both accessors repeat the BSTR marshalling, so the
        /// value crosses as a string in each direction.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern string PreparedFor
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(12)]
            set;
        }

        /// <summary>
        /// Only a getter exists, so callers cannot replace the object this returns. They receive
        /// the IDispatch wrapper and work through it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern object Comments
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(13)]
            get;
        }

        /// <summary>
        /// No MarshalAs is given, so the runtime's default for COM members applies: a 2-byte
        /// VARIANT_BOOL rather than a 4-byte Win32 BOOL. Adding MarshalAs(UnmanagedType.Bool) would
        /// change the wire format.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        public virtual extern bool IsReadOnly
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)]
            get;
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(14)]
            set;
        }

        /// <summary>
        /// The four creation and modification members, DispIds 15 to 18, are strings rather than
        /// DateTime. The wrapper does no parsing or validation, so any text the caller sets is
        /// handed to COM as is, and reads return whatever text COM supplies.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        public virtual extern string CreationDate
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(15)]
            set;
        }

        [System.Runtime.InteropServices.DispId(16)]
        public virtual extern string CreationTime
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(16)]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(16)]
            set;
        }

        [System.Runtime.InteropServices.DispId(17)]
        public virtual extern string ModifiedTime
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(17)]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(17)]
            set;
        }

        [System.Runtime.InteropServices.DispId(18)]
        public virtual extern string ModifiedDate
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(18)]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(18)]
            set;
        }

        /// <summary>
        /// Untyped IDispatch wrapper for the models object. It is read-only, with the same null and
        /// lifetime behaviour as Parent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        public virtual extern object Models
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(19)]
            get;
        }

        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, so the result can be any
        /// VARIANT content: a number, a string, an array, a COM object, or null for an empty
        /// VARIANT. Callers must check the runtime type before casting. Unlike the IDispatch
        /// members, it is not guaranteed to be a COM wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        public virtual extern object Materials
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(20)]
            get;
        }

        /// <summary>
        /// Also returned as a VARIANT, so the same type checks as for Materials are needed before
        /// the value is used.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        public virtual extern object FilmCoeffs
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(21)]
            get;
        }

        /// <summary>
        /// A method rather than a property, returning an IDispatch wrapper as object. Each call
        /// goes to COM under DispId 23.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(23)]
        public virtual extern object AddComment();

        /// <summary>
        /// DispId 6 is declared after members numbered 10 to 23. Dispatch numbers, not source
        /// order, tie this member to the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        public virtual extern object Parameters
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(6)]
            get;
        }

        /// <summary>
        /// The enum crosses as its underlying integer. A value COM returns that matches no named
        /// member of eObjectState still converts without error, so a switch over State needs a
        /// default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(7)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 24, returned as an untyped object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        public virtual extern object ReportSettings
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(24)]
            get;
        }

        /// <summary>
        /// Read-only string under DispId 26. Like LastSaved it has no setter, so these values can
        /// only be read through the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern string FirstSaved
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(26)]
            get;
        }

        /// <summary>
        /// Read-only string under DispId 27, with the same BSTR return marshalling as FirstSaved.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern string LastSaved
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(27)]
            get;
        }

        /// <summary>
        /// DispId 25 comes after 26 and 27 in source. The property is read-only and its text is
        /// returned without interpretation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        public virtual extern string ProductVersion
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(25)]
            get;
        }

        /// <summary>
        /// The string crosses as an In BSTR. The uint is passed by value as an unsigned 32-bit
        /// number, so values above int.MaxValue, such as 0x80000000, are valid to pass; the wrapper
        /// applies no meaning to its bits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(28)]
        public virtual extern void ExportTree([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal, uint exportArgs);

        /// <summary>
        /// DispId 8 completes the 6 to 8 run that is scattered among later numbers. It returns an
        /// IDispatch wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern object ParameterSet
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(8)]
            get;
        }

        /// <summary>
        /// Read-only IDispatch wrapper under DispId 30, with the same null and lifetime behaviour
        /// as the other object properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern object Images
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(30)]
            get;
        }

        /// <summary>
        /// A method returning an IDispatch wrapper under DispId 31. Every call crosses to COM, and
        /// the result is an untyped object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(31)]
        public virtual extern object AddImage();

        /// <summary>
        /// DispId 0x20 is 32, which continues the decimal run that ended at 31. From here most ids
        /// are written in hex, so a new id should be checked in decimal against both forms to avoid
        /// a clash.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x20)]
        public virtual extern string CurrentDateTimeForLocale
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x20)]
            get;
        }

        /// <summary>
        /// Takes no arguments and returns nothing. The only managed signs of its effect are later
        /// reads, such as State, or a COMException if COM reports failure.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x21)]
        public virtual extern void ToggleStateEngine();

        /// <summary>
        /// Parameterless void call under DispId 0x22, which is 34. Failure surfaces only as an
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x22)]
        public virtual extern void ResetTree();

        /// <summary>
        /// Passes a single file name as a BSTR. The FromFiles form below has DispId 0x41, which is
        /// 65, even though it is declared next.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x23)]
        public virtual extern void LoadEngrDataLibraryFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string materialFileName);

        /// <summary>
        /// Takes a collection of file names through an IAnsBSTRColl interface pointer marshalled as
        /// Interface, not IDispatch. The caller must therefore supply an object that exposes that
        /// interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x41)]
        public virtual extern void LoadEngrDataLibraryFromFiles([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl pMaterialFileNamesColl);

        /// <summary>
        /// Passes one file name as an In BSTR under DispId 0x24, which is 36, and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x24)]
        public virtual extern void SaveEngrDataLibraryToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string materialFileName);

        /// <summary>
        /// DispId 0x5b is 91, far outside the run around it. Only the number, not the declaration
        /// position, identifies the member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x5b)]
        public virtual extern void AssignNewTransferIdsToMaterials();

        /// <summary>
        /// Returns a BSTR as a managed string. The bool overwriteExisting crosses as a VARIANT_BOOL
        /// by default, and the wrapper gives no meaning to the returned text.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x27)]
        public virtual extern string LoadMaterialIntoLibraryFromFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string materialFileName, [System.Runtime.InteropServices.In] bool overwriteExisting);

        /// <summary>
        /// Mirrors the single-file overload but takes the IAnsBSTRColl collection and uses DispId
        /// 0x42, which is 66.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x42)]
        public virtual extern string LoadMaterialIntoLibraryFromFiles([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] AnsCoreObjects.IAnsBSTRColl pMaterialFileNamesColl, [System.Runtime.InteropServices.In] bool overwriteExisting);

        /// <summary>
        /// Both parameters are strings, so swapping the file name and the material name still
        /// compiles but sends the wrong values. The file name comes first.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(40)]
        public virtual extern void WriteMaterialFromLibraryToFile([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string materialFileName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string materialName);

        /// <summary>
        /// Unlike the IDispatch members, this returns a typed IAnsBSTRColl interface, so callers
        /// get early-bound access without casting. A null pointer from COM arrives as null.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x25)]
        public virtual extern AnsCoreObjects.IAnsBSTRColl MaterialNames
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x25)]
            get;
        }

        /// <summary>
        /// Read-only BSTR under DispId 0x3a, which is 58. DefaultFluidMaterialName follows as 0x3b,
        /// which is 59.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x3a)]
        public virtual extern string DefaultSolidMaterialName
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x3a)]
            get;
        }

        /// <summary>
        /// Read-only string returned as a BSTR, with no setter declared.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x3b)]
        public virtual extern string DefaultFluidMaterialName
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x3b)]
            get;
        }

        /// <summary>
        /// A method, not a property, because it takes a material name. The result is a typed
        /// IAnsBSTRColl interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x26)]
        public virtual extern AnsCoreObjects.IAnsBSTRColl MaterialPropertyNames([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string materialName);

        /// <summary>
        /// Passes the material name as an In BSTR and returns nothing. A failure reported by COM
        /// surfaces as a COMException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x29)]
        public virtual extern void DeleteMaterial([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string materialName);

        /// <summary>
        /// Passes one file name as an In BSTR under DispId 0x2a, which is 42.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2a)]
        public virtual extern void SaveMaterialSuppression([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string suppressionFileName);

        /// <summary>
        /// This call and ProjectStateEngineAutomaticMode are separate parameterless dispatches,
        /// 0x2b and 0x2c. The wrapper keeps no flag recording which one was called last.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2b)]
        public virtual extern void ProjectStateEngineManualMode();

        /// <summary>
        /// Parameterless void call under DispId 0x2c, which is 44, the counterpart declared beside
        /// ProjectStateEngineManualMode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2c)]
        public virtual extern void ProjectStateEngineAutomaticMode();

        /// <summary>
        /// Returns whatever BSTR the COM object builds, as a managed string. The wrapper does not
        /// inspect or escape the markup.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2d)]
        public virtual extern string BuildHTMLReportSectionForMaterials();

        /// <summary>
        /// Read-only BSTR under DispId 0x2e, which is 46. ImportedVersion follows at 0x2f, which is
        /// 47.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2e)]
        public virtual extern string ImportedFile
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2e)]
            get;
        }

        /// <summary>
        /// Read-only string, with the same marshalling as ImportedFile.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2f)]
        public virtual extern string ImportedVersion
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2f)]
            get;
        }

        /// <summary>
        /// Parameterless void call under DispId 0x30, which is 48.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x30)]
        public virtual extern void DeleteSuppressedMaterialProps();

        /// <summary>
        /// The string is passed in as a BSTR under DispId 0x31, which is 49.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x31)]
        public virtual extern void ImportObjectLinkMap([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// DispId 50 is written in decimal. It equals 0x32, so the sequence 0x31, 50, 0x33 has no
        /// gap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(50)]
        public virtual extern void RepairObjectLinkMap();

        /// <summary>
        /// StartTiming, StopTiming, ClearTiming and ReportTiming are independent dispatches with
        /// DispIds 0x33 to 0x36, which are 51 to 54. The wrapper imposes no order among them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x33)]
        public virtual extern void StartTiming();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x34)]
        public virtual extern void StopTiming();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x35)]
        public virtual extern void ClearTiming();

        /// <summary>
        /// Takes one string as an In BSTR and returns nothing, so any timing output is produced on
        /// the COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x36)]
        public virtual extern void ReportTiming([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Read-write bool marshalled as a VARIANT_BOOL by default, with DispId 0x37, which is 55,
        /// on the property and both accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x37)]
        public virtual extern bool SaveProjectBeforeSolution
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x37)]
            get;
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x37)]
            set;
        }

        /// <summary>
        /// Same shape as SaveProjectBeforeSolution under DispId 0x38, which is 56.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x38)]
        public virtual extern bool SaveProjectAfterSolution
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x38)]
            get;
            [param: System.Runtime.InteropServices.In]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x38)]
            set;
        }

        /// <summary>
        /// The default value is stored at each call site, so a caller that omits the argument
        /// passes false. Changing the default here affects only code recompiled against this class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x39)]
        public virtual extern void RepairAttachedReferences([System.Runtime.InteropServices.In] bool bUsePersistentKeys = false);

        /// <summary>
        /// C# cannot declare a named property with an index, so the getter and setter appear as
        /// get_Tag and set_Tag methods. Both share DispId 0x2716, which is 10006, so late-bound
        /// callers see one indexed property.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2716)]
        public virtual extern string get_Tag([System.Runtime.InteropServices.In] uint index);

        /// <summary>
        /// The index comes first and the new value second. It uses the same DispId as get_Tag, so
        /// the two methods must keep matching numbers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2716)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.In] uint index, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// AddTag, RemoveTag, get_IsTagInUse and TagCount use 0x2713, 0x2714, 0x2715 and 0x2712,
        /// which are 10003, 10004, 10005 and 10002. Together with get_Tag and set_Tag they form the
        /// block from 10002 to 10006.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2713)]
        public virtual extern void AddTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2714)]
        public virtual extern void RemoveTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// The get_ prefix and the string argument mark this as an indexed property getter. The
        /// bool result comes back as a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2715)]
        public virtual extern bool get_IsTagInUse([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// The count is a uint, the same type get_Tag takes as its index, so counts and indices can
        /// be compared without casts. Negative values cannot be expressed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x2712)]
        public virtual extern uint TagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x2712)]
            get;
        }

        /// <summary>
        /// DispId 60 is decimal. RemoveGlobalTag's 0x3d is 61, and 0x3e, 0x3f and 0x40 continue the
        /// run to 64.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(60)]
        public virtual extern void AddGlobalTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x3d)]
        public virtual extern void RemoveGlobalTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Read-only uint count under DispId 0x3e, which is 62, returned without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x3e)]
        public virtual extern uint GlobalTagCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x3e)]
            get;
        }

        /// <summary>
        /// An indexed getter exposed as a method, like get_Tag, taking a uint index. It has no
        /// set_GlobalTag counterpart, so RenameGlobalTag is the declared way to change a global
        /// tag.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x3f)]
        public virtual extern string get_GlobalTag([System.Runtime.InteropServices.In] uint index);

        /// <summary>
        /// Both parameters are strings, so the old tag must be given first and the new value
        /// second. Swapping them still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x40)]
        public virtual extern void RenameGlobalTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string oldTag, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// DispId 0x43, which is 67, follows 0x42, used by LoadMaterialIntoLibraryFromFiles. The
        /// bool result is a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x43)]
        public virtual extern bool get_HasGlobalTag([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// ExportGeometry and ExportMesh each take one BSTR and use 0x44 and 0x45, which are 68 and
        /// 69. ExportASMJournal's decimal 70 equals 0x46 and continues the run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x44)]
        public virtual extern void ExportGeometry([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x45)]
        public virtual extern void ExportMesh([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(70)]
        public virtual extern void ExportASMJournal([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Parameterless void call under DispId 0x47, which is 71.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x47)]
        public virtual extern void InitializeCreep();

        /// <summary>
        /// FirstSavedVersion, FirstSavedDate and NumberOfTimesSaved are read-only and use 0x48 to
        /// 0x4a, which are 72 to 74. The date is a string and is not parsed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x48)]
        public virtual extern string FirstSavedVersion
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x48)]
            get;
        }

        [System.Runtime.InteropServices.DispId(0x49)]
        public virtual extern string FirstSavedDate
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x49)]
            get;
        }

        /// <summary>
        /// The count is an unsigned 32-bit value returned without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x4a)]
        public virtual extern uint NumberOfTimesSaved
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x4a)]
            get;
        }

        /// <summary>
        /// The second argument is marshalled as IDispatch. A null reference passes a null pointer,
        /// and a managed object must be exposable as IDispatch, or the call fails during
        /// marshalling before COM sees it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x4b)]
        public virtual extern void ExportGeometrySelect([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string newVal, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)] object piCollectionDisp);

        /// <summary>
        /// Returns a typed IAnsBSTRColl interface under DispId 0x4c, which is 76.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x4c)]
        public virtual extern AnsCoreObjects.IAnsBSTRColl GetMaterialPropertyNamesForAnalytics();

        /// <summary>
        /// Passes one BSTR and returns a bool marshalled as a VARIANT_BOOL by default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x4d)]
        public virtual extern bool ValidateAndCacheRSMCredentials([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bsHandlerName);

        /// <summary>
        /// Parameterless void call under DispId 0x4e, which is 78.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x4e)]
        public virtual extern void ExportPseudoDensityDataFromTopoResult();

        /// <summary>
        /// Parameterless void call under DispId 0x4f, which is 79.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x4f)]
        public virtual extern void LogInformationForAnalytics();

        /// <summary>
        /// All three parameters are strings passed by position, so their order must match the COM
        /// signature; a swap compiles silently. DispId 80 is decimal and equals 0x50.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(80)]
        public virtual extern string CacheThenValidate([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bsQueueName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bsAccountName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] string bsPass);

        /// <summary>
        /// Read-only BSTR under DispId 90, written in decimal, which is 0x5a. It sits next to 0x5b,
        /// used by AssignNewTransferIdsToMaterials.
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        public virtual extern string SaveHistory
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(90)]
            get;
        }

        /// <summary>
        /// Read-write string under DispId 0x5c, which is 92, with BSTR marshalling in both
        /// directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x5c)]
        public virtual extern string LicenseFeatureName
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x5c)]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x5c)]
            set;
        }

        /// <summary>
        /// Parameterless void call under DispId 0x5d, which is 93.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x5d)]
        public virtual extern void HandleOrphanedDatabaseObjects();

        /// <summary>
        /// Read-write string under DispId 0x5e, which is 94, the highest id outside the tag block.
        /// A new member added after it should take a number not already used in either range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x5e)]
        public virtual extern string WBProjectID
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x5e)]
            get;
            [param: System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall), System.Runtime.InteropServices.DispId(0x5e)]
            set;
        }
    }
}
