#pragma warning disable 1591

namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// Dynamic interface used for accessing DesignSpace Results Frequency Group
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("f95f24fe-a50f-442b-94c3-3ffe33b69385")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsDual)]
    public interface IDSFrequencyGroupAuto
    {
        /// <summary>
        /// Name
        /// </summary>
        /// <value>BSTR</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name
        {
            // InternalCall marks the getter as carried out by the runtime's COM call path rather
            // than by managed code; the returned BSTR becomes a managed string, and the marshaller
            // frees the native copy.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The setter shares DispId 1 with the getter; the managed string is copied into a new
            // BSTR for the call, and a null reference is sent as a null BSTR.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Internal ID
        /// </summary>
        /// <value>long</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        int ID
        {
            // A COM long is 32 bits, hence int; DispIds 1 to 5 match the fracture tool interface,
            // so late-bound code can read these common members by the same numbers on both types.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }

        /// <summary>
        /// COM class of the object.
        /// </summary>
        /// <value>long</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        int Class
        {
            // Read-only integer class code; this interface declares no mapping of its values.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }

        /// <summary>
        /// Pointer to Parent
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        object Parent
        {
            // The parent comes back as an IDispatch-wrapped object, so callers must cast it or
            // bind late to use it.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Pointer to Children Nodes
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        object Children
        {
            // Returns the children as an IDispatch object, whose own interface is not declared in
            // this file.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// The Number Requested
        /// </summary>
        /// <value>long</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        int NumberRequested
        {
            // Signed 32-bit value with no range in the declaration, so a negative count read from
            // the native side arrives unchanged.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
            // The setter sends the int unchanged, so this declaration does not reject values such
            // as 0 or -1; any range check is left to the COM object.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The Range Limit state
        /// </summary>
        /// <value>VARIANT_BOOL</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        bool RangeLimitOn
        {
            // A plain bool marshalled as VARIANT_BOOL by default, so zero reads as false and any
            // other value as true.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            get;
            // A managed true is sent as VARIANT_TRUE, which is -1; the setter shares DispId 11
            // with the getter.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The minimum frequency
        /// </summary>
        /// <value>double</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        double MinFrequency
        {
            // An 8-byte double passed by value, so no conversion is applied between the managed
            // and native values.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            get;
            // The declaration enforces no order between MinFrequency and MaxFrequency; writing a
            // minimum of 100.0 while the maximum is 50.0 is passed to the COM object as is, so
            // callers that change both must choose the order themselves.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// The maximum Frequency
        /// </summary>
        /// <value>double</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        double MaxFrequency
        {
            // Double read at DispId 13, next to MinFrequency at 12.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            get;
            // The value is sent unchanged as a double. When moving a range from 100-200 up to
            // 300-400, setting the maximum first passes through 100-400, while setting the minimum
            // first passes through an inverted 300-200.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(13)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Get Alert object
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(20)]
        object AddAlert();

        /// <summary>
        /// Get Comment object
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(21)]
        object AddComment();

        /// <summary>
        /// Get Figure object
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(22)]
        object AddFigure();

        /// <summary>
        /// Pointer to the Comments object
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        object Comments
        {
            // The Comments object is at DispId 14 here but at 10 on the fracture tool, so a DispId
            // cached from one type must not be used on the other.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(14)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Pointer to the Figures object
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        object Figures
        {
            // IDispatch object at DispId 15; AddFigure, at DispId 22, appears before this property
            // in the vtable.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(15)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Pointer to the Results object
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        object Results
        {
            // Results at DispId 16 returns a pointer object; AddResult, later in this interface,
            // takes a selection argument and returns IDispatch, whereas the fracture tool's
            // AddResult takes only a type and returns IUnknown.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(16)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Pointer to the Alerts object
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        object Alerts
        {
            // Alerts is the last of the four collection getters; AddAlert, at DispId 20, is
            // declared earlier, right after MaxFrequency.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(17)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Pointer to Parameters
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        object Parameters
        {
            // Parameters at DispId 6 sits after Alerts in declaration order, so vtable slot order
            // is not DispId order; early-bound calls depend on this placement and late-bound calls
            // on the number.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// State
        /// </summary>
        /// <value>DSObjectStates</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            // The state enumeration arrives as its underlying integer, so an unlisted value from
            // the native side still reaches the caller as an unnamed enum value.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }

        /// <summary>
        /// The Analysis type
        /// </summary>
        /// <value>DSAnalysisType</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        Melmedex.Common.Interop.DSObjectTypes.DSAnalysisType AnalysisType
        {
            // Read-only and typed with the analysis enumeration, whereas ScopeType on the fracture
            // tool, which carries the same summary, is a raw uint.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(18)]
            get;
        }

        /// <summary>
        /// Add Result
        /// </summary>
        /// <param name="piSelectMgr"/>
        /// <param name="resType"/>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(23)]
        object AddResult([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object piSelectMgr, [System.Runtime.InteropServices.InAttribute()] uint resType);

        /// <summary>
        /// Pointer to the LoadCaseParameterSet
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        object ParameterSet
        {
            // DispId 8 here, as on the fracture tool, returned as IDispatch; it is separate from
            // Parameters at DispId 6.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Create PSD files option
        /// </summary>
        /// <value>VARIANT_BOOL</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        bool SaveFilesForPSD
        {
            // A VARIANT_BOOL option read as a managed bool, where 0 is false and any other value
            // is true.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            get;
            // The setter shares DispId 19 with the getter, and a managed true goes out as -1.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }

        /// <summary>
        /// Pointer to the Images object
        /// </summary>
        /// <value>IDispatch*</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(24)]
        object Images
        {
            // Images and AddImage, at DispIds 24 and 25, are declared after SaveFilesForPSD, which
            // places them well after the other collection getters in the vtable.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

        /// <summary>
        /// Get Image object
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [global::System.Runtime.InteropServices.DispIdAttribute(25)]
        object AddImage();

        /// <summary>
        /// Gets the DSObject tag based on its index.
        /// </summary>
        /// <param name="index"/>
        /// <returns>BSTR</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        string get_Tag([System.Runtime.InteropServices.InAttribute()] uint index);

        /// <summary>
        /// Sets the DSObject tag based on its index.
        /// </summary>
        /// <param name="index"/>
        /// <param name="newVal"/>
        /// <returns>void</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10006)]
        void set_Tag([System.Runtime.InteropServices.InAttribute()] uint index, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Adds a DSObject tag to the DSObject tag list.
        /// </summary>
        /// <param name="newVal"/>
        /// <returns>void</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10003)]
        void AddTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Removes a specified DSObject tag from the DSObject tag list.
        /// </summary>
        /// <param name="tagToRemove"/>
        /// <returns>void</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10004)]
        void RemoveTag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Gets whether or not the specified DSObject tag is in the DSObject tag list.
        /// </summary>
        /// <param name="tagToCheck"/>
        /// <returns>VARIANT_BOOL</returns>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(10005)]
        bool get_IsTagInUse([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Gets the number of DSObject tags.
        /// </summary>
        /// <value>unsigned long</value>
        [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
        uint TagCount
        {
            // TagCount is unsigned, so with 0 tags, TagCount - 1 wraps to 4294967295 in uint
            // arithmetic; loops over get_Tag should test index < TagCount instead.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(10002)]
            get;
        }
    }
}

#pragma warning restore 1591
