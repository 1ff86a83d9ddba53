/*
 * Declares the managed view of an unmanaged project object that is reached through COM. Most of
 * its data is text held as getter and setter pairs, with each string crossing the boundary as a
 * BSTR that the marshaler converts to and from a .NET string. The setters for creation, modified
 * and accessed date and time take a raw IntPtr instead, so the caller must build and free that
 * unmanaged value itself. The read-only flag travels as an int, the engineering data library comes
 * back as an untyped IUnknown object, and materials come back as an IAnsIDispColl collection.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    /// <summary>
    /// The Guid must equal the unmanaged interface's IID, because the runtime asks for the
    /// interface by that value and the cast fails if they differ. InterfaceIsIUnknown means calls
    /// go straight through the vtable, with these methods taking the slots after IUnknown's three,
    /// in declaration order. Reordering, inserting or removing a method therefore shifts every
    /// later slot and makes calls reach the wrong native method. The ref bool out-parameter of
    /// modelHasFeaturesNotSupportedForModelAssembly is marshaled by default as a 4-byte Win32 BOOL,
    /// and the object returned by getEngrDataLibrary must be cast to a concrete interface before
    /// use.
    /// </summary>
    [System.Runtime.InteropServices.ComImport(), System.Runtime.InteropServices.Guid("FF620BE4-5BE2-44EA-A9E9-4478495C27C2"), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDSProject
    {
        // METHOD: getOwner

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getOwner();

        // METHOD: setOwner

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setOwner([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string s);

        // METHOD: getDepartment

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getDepartment();

        // METHOD: setDepartment

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setDepartment([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string s);

        // METHOD: getManager

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getManager();

        // METHOD: setManager

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setManager([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string s);

        // METHOD: getComments

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getComments();

        // METHOD: setComments

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setComments([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string s);

        // METHOD: getCreationDate

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getCreationDate();

        // METHOD: setCreationDate

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setCreationDate([System.Runtime.InteropServices.In()] System.IntPtr s);

        // METHOD: getCreationTime

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getCreationTime();

        // METHOD: setCreationTime

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setCreationTime([System.Runtime.InteropServices.In()] System.IntPtr s);

        // METHOD: getModifiedDate

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getModifiedDate();

        // METHOD: setModifiedDate

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setModifiedDate([System.Runtime.InteropServices.In()] System.IntPtr s);

        // METHOD: getModifiedTime

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getModifiedTime();

        // METHOD: setModifiedTime

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setModifiedTime([System.Runtime.InteropServices.In()] System.IntPtr s);

        // METHOD: getAccessedDate

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getAccessedDate();

        // METHOD: setAccessedDate

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setAccessedDate([System.Runtime.InteropServices.In()] System.IntPtr s);

        // METHOD: getAccessedTime

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getAccessedTime();

        // METHOD: setAccessedTime

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setAccessedTime([System.Runtime.InteropServices.In()] System.IntPtr s);

        // METHOD: getOwnerDrawing

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getOwnerDrawing();

        // METHOD: setOwnerDrawing

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setOwnerDrawing([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string s);

        // METHOD: isReadOnly

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int isReadOnly();

        // METHOD: setReadOnly

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setReadOnly([System.Runtime.InteropServices.In()] int flag);

        // METHOD: setName

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setName([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string s);

        // METHOD: getName

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getName();

        // METHOD: getLastSaved

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string getLastSaved();

        // METHOD: getEngrDataLibrary

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object getEngrDataLibrary();

        // METHOD: clearObsoleteData

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void clearObsoleteData();

        // METHOD: setImportedFileSource

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void setImportedFileSource([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFile);

        // METHOD: modelHasFeaturesNotSupportedForModelAssembly

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void modelHasFeaturesNotSupportedForModelAssembly(ref bool pvbUnsupported);

        // METHOD: getDefaultMaterialId

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void getDefaultMaterialId(ref uint iVal);

        // METHOD: addMeshAction

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void addMeshAction(Melmedex.Common.Interop.DSObjectTypes.DSMeshActionType actionType);

        // METHOD: clearMeshActions

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void clearMeshActions();

        // METHOD: getMaterials

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsIDispColl getMaterials();
    }
}
