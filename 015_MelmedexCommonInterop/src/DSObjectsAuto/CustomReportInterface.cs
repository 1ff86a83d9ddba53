#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto {
    
    
    /// <summary>
    /// The GUID is the interface ID that the runtime passes to QueryInterface when a COM object is
    /// cast to this type; if the native object does not answer to it, the cast throws
    /// InvalidCastException. Early-bound calls use vtable slots taken in declaration order, so
    /// members must not be reordered, inserted or removed unless the native interface changes in
    /// the same way.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("c8c14127-fea5-4220-ad2f-ae52b2b371c0")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSRemotePointGroupAuto {
        
        /// <summary>
        /// DispIds 1 to 3 (Name, ID, Class) appear again on the settings interface below, so
        /// late-bound code can reach these three values by the same IDs on either object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            // The BStr return marshalling turns the native BSTR into a managed string and frees
            // the native copy, so callers get an ordinary string and have nothing to release.
            // InternalCall, together with ComImport, marks the accessor as having no managed body;
            // the call goes to the COM object.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter sends the string as an in-only BSTR: the marshaller allocates it for the
            // call and frees it afterwards, and nothing the native side does to it is copied back.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so managed code cannot assign ID through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID {
            // The order of attributes on an accessor has no effect; only the DispId value and the
            // accessor's position in the vtable matter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Read-only like ID, and returned as a plain 32-bit integer with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parent comes back typed as object because the native side hands out an IDispatch
        /// pointer. A caller either casts it to a known interface, which performs QueryInterface
        /// and throws InvalidCastException if that interface is not supported, or uses late binding
        /// through dynamic.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent {
            // IDispatch return marshalling wraps the native pointer in a runtime callable wrapper,
            // which keeps the native object alive until the wrapper is released or collected.
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Children uses the same IDispatch marshalling as Parent; the result is typed only as
        /// object, so its members can be reached only by casting or by late binding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// State uses the eObjectState enum from DSObjectTypes, and interop passes it as its
        /// underlying integer. A native value that matches no named member still arrives as an
        /// unnamed enum value rather than raising an error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State {
            // The getter's DispId must equal the property's DispId, 7, so dispatch callers and
            // vtable callers reach the same value.
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Comments, RemotePoints, Figures and Images are all getter-only properties returned as
        /// IDispatch. This interface creates items through the Add methods below; whether a
        /// returned object also accepts additions depends on that object's own members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        object Comments {
            // This getter returns an IDispatch wrapper like Parent, and the same casting rules
            // apply.
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// RemotePoints is read-only; AddRemotePoint further down is the member on this interface
        /// that creates an entry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        object RemotePoints {
            // This getter returns an IDispatch wrapper like Parent, and the same casting rules
            // apply.
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddComment takes no arguments and returns the new object as IDispatch. Under the default
        /// HRESULT translation, a failing native call raises a COMException or a mapped .NET
        /// exception instead of returning normally.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddComment();
        
        /// <summary>
        /// The argument is marshalled as an in-only IDispatch pointer, so the caller must pass a
        /// COM object or a COM-visible managed object. A null reference goes across as a null
        /// interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddRemotePoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr);
        
        /// <summary>
        /// get_Tag and set_Tag share DispId 10006, so IDispatch sees them as the get and put halves
        /// of one indexed property. They are declared as two methods because a C# interface cannot
        /// declare a named property with a parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// Both arguments are in-only, and the index is an unsigned 32-bit value. A negative int
        /// must be cast explicitly, and in an unchecked context (uint)-1 becomes 4294967295.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag takes the tag text as an in-only BSTR. The native object decides how it handles
        /// an empty or duplicate tag, and any failure HRESULT it returns surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// RemoveTag finds the tag by its text, while get_Tag and set_Tag use a numeric index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// get_IsTagInUse is a one-parameter property getter under DispId 10005 with no put
        /// counterpart. Its bool return is marshalled from the COM VARIANT_BOOL type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is unsigned like the tag index, so loop counters of type uint need no casts
        /// against it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount {
            // The getter's DispId matches the property's DispId, 10002.
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AddFigure and AddImage are declared after the tag members, so their vtable slots come
        /// after those members. Their DispIds, 64 and 65, have no effect on slot order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddFigure();
        
        /// <summary>
        /// AddImage has the same shape as AddFigure: no arguments and an IDispatch result that can
        /// be cast or used late-bound.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object AddImage();
        
        /// <summary>
        /// Figures and Images have lower DispIds (12 and 13) than AddFigure (64) but are declared
        /// last. Vtable position follows declaration order, while dispatch uses the DispId, so
        /// moving them up beside Comments would shift every later slot and break early-bound calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        object Figures {
            // This getter returns an IDispatch wrapper like Parent, and the same casting rules
            // apply.
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Images is the last vtable slot of this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        object Images {
            // This getter returns an IDispatch wrapper like Parent, and the same casting rules
            // apply.
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Uses the same dual ComImport pattern as the point group interface but has its own IID. It
    /// holds report-wide options as plain read-write properties, plus the tag members, and has no
    /// Parent, Children, collection or Add members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("a67c18dc-d3cb-49ea-80dc-bfa05239c928")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSReportSettingsAuto {
        
        /// <summary>
        /// DispIds 1 to 3 repeat those of the point group interface. DispIds need to be unique only
        /// within one interface, which is why DispId 10 here is IncludeTitlePage while on the other
        /// interface it is Comments.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            // The BSTR result is converted to a managed string and the native copy is freed, as on
            // the other interface.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter follows the same in-only BSTR path as the point group's Name setter.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ID and Class are read-only integers here too.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// Class uses DispId 3, matching the point group interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IncludeTitlePage through InsertPageBreak (DispIds 10 to 18) are read-write bool flags.
        /// Interop marshals bool as VARIANT_BOOL, so managed true goes across as -1 and false as 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool IncludeTitlePage {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The flag is sent in-only; reading it back after a set calls the native getter again
            // rather than a managed cache.
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeCustomLogo is an independent bool flag; this interface does not tie it to
        /// CustomLogoURL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        bool IncludeCustomLogo {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeDSLogo is marshalled the same way as the other flags.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool IncludeDSLogo {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeSummary uses DispId 13, and the getter and setter must both keep that ID.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        bool IncludeSummary {
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(13)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeIntro is a read-write flag at DispId 14.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool IncludeIntro {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeGlossary is a read-write flag at DispId 15.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        bool IncludeGlossary {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludePackingList is a read-write flag at DispId 16.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        bool IncludePackingList {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IncludeFigures is a read-write flag at DispId 17.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        bool IncludeFigures {
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// InsertPageBreak is the last bool flag in this run, at DispId 18.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        bool InsertPageBreak {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ImageType, ImageHeight, ImageWidth and ImageSize are plain 32-bit ints with no range
        /// checks in this declaration. Any limits on units or allowed values are applied, if at
        /// all, by the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        int ImageType {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ImageHeight is a read-write int at DispId 20.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        int ImageHeight {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ImageWidth is a read-write int at DispId 21.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        int ImageWidth {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ImageSize is a separate value from ImageHeight and ImageWidth; nothing here derives one
        /// from the others.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        int ImageSize {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// CustomLogoURL is a read-write string sent through the same in-only BSTR path as Name.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        string CustomLogoURL {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// IDsInUse, ModelIds and AllEnvIdsForLastReport are single strings rather than arrays. Any
        /// list structure inside them is a text format that this interface does not describe, so
        /// callers must build and parse them the same way the native side does.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        string IDsInUse {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ReportViewed is a read-write bool flag at DispId 25.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        bool ReportViewed {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ModelIds is a read-write string at DispId 26.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        string ModelIds {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// AllEnvIdsForLastReport is a read-write string at DispId 27, the highest DispId among
        /// this interface's plain properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        string AllEnvIdsForLastReport {
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(27)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The tag members reuse DispIds 10002 to 10006 from the point group interface. They are
        /// declared after AllEnvIdsForLastReport here, so their vtable slots differ from the other
        /// interface even though the DispIds match, and code cannot use one interface's slots for
        /// the other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);
        
        /// <summary>
        /// As on the point group interface, set_Tag pairs with get_Tag under DispId 10006 to form
        /// one indexed property for dispatch callers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10006)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// AddTag takes the tag text in-only; a failure HRESULT from the native side surfaces as an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10003)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);
        
        /// <summary>
        /// RemoveTag finds the tag by its text, not by index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10004)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);
        
        /// <summary>
        /// get_IsTagInUse returns a VARIANT_BOOL, marshalled to a managed bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10005)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);
        
        /// <summary>
        /// TagCount is read-only and unsigned, matching the type of the get_Tag and set_Tag index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount {
            // This getter is the last vtable slot of the settings interface.
            [System.Runtime.InteropServices.DispIdAttribute(10002)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}
#pragma warning restore 1591
