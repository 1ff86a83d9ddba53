/*
 * Declares a managed view of a COM object reached through a dual interface, so the same members
 * can be called through the vtable or late-bound through IDispatch by their DispId numbers. The
 * properties carry an identity, parent and child links, and a list of string tags that can be
 * reached by index, by count or by value. Other properties hold settings such as a scoping method,
 * a scale factor, a displacement file name and a suppressed flag. Three methods take an int dispid
 * and return unit or name information. No member has a managed body, so every call goes to the COM
 * object the interface was obtained from.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto {
    /// <summary>
    /// ComImport with this Guid makes the runtime use the GUID as the interface ID when it asks a
    /// COM object for this interface. InterfaceIsDual means the order in which members are declared
    /// fixes their vtable slots, so inserting or reordering members breaks vtable calls even when
    /// the DispIds stay the same.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1aef4230-f147-42fa-940c-ecfa01238b9b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSDirectMorphAuto {
        
        /// <summary>
        /// BStr marshaling on both accessors converts between .NET strings and COM BSTRs. The
        /// getter and setter share DispId 1, and IDispatch tells them apart by property-get versus
        /// property-put invocation.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so code that assigns ID does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Class comes back as a plain int, and this interface attaches no enum to it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// The value is marshaled as an IDispatch pointer and surfaced as object. Its static type
        /// gives no members, so callers must cast it or use late binding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Children is returned the same way as Parent, so a caller that needs a collection
        /// interface has to cast the object itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// State is typed by the eObjectState enum and crosses the boundary as that enum's
        /// underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// get_Tag and set_Tag together form one indexed Tag property. They share DispId 10006, and
        /// IDispatch chooses reading or writing by invoke kind, while on the vtable they are two
        /// separate slots in this order. The index is a uint, so an int cast in unchecked code
        /// wraps: (uint)-1 becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// Writes the tag at the given index, with newVal passed in only, as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag, RemoveTag and get_IsTagInUse work with tags by value rather than by index, and
        /// the COM object decides how duplicate or absent tags are handled. No member uses
        /// PreserveSig, so a failing HRESULT from any call is thrown as a COMException instead of
        /// being returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// In a COM interface signature, bool marshals by default as VARIANT_BOOL, where true is -1
        /// and false is 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount has the same uint type as the get_Tag index, so loops over the tags can compare
        /// the two without casts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
        
        /// <summary>
        /// ScopingMethod is read-write, typed by the DSGeometryDefineByType enum and passed as its
        /// integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType ScopingMethod {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Only a setter is declared, so the selection can be assigned as an IDispatch object but
        /// cannot be read back through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        object GeometrySelection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// ComponentSelection is a read-write int with no enum attached here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        int ComponentSelection {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Suppressed marshals as VARIANT_BOOL in both directions, like get_IsTagInUse.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool Suppressed {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DisplacementFile is a read-write BSTR string. The interface has no code of its own, so
        /// any checking of the path text is up to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        string DisplacementFile {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// ScaleFactor is an 8-byte double and crosses the boundary with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        double ScaleFactor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// get_UnitTypeByDispid, get_UnitStringByDispid and get_ParamNameByDispid each take an int
        /// of the same type as the DispId numbers in this interface, such as 15 on ScaleFactor or
        /// 14 on DisplacementFile. The COM object decides the result for a number that no member
        /// declares.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int get_UnitTypeByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        /// <summary>
        /// Returns a BSTR converted to a .NET string, while get_UnitTypeByDispid returns an int for
        /// the same dispid.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_UnitStringByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
        
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string get_ParamNameByDispid([System.Runtime.InteropServices.InAttribute()] int dispid);
    }
}
