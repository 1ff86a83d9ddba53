/*
 * Wraps a creatable COM class that exposes nine read-only values through
 * IWBQuickLaunchSearchResult: two enum-typed properties, five int properties and two string
 * properties. Each getter forwards to the COM object, and the managed side stores nothing. Objects
 * of this interface come back from _WBQuickLaunchSearchResultsClass.get_Item. The int ActionId and
 * DisplayId values have the type that _WBRibbonDriverObjectClass takes in ExecuteAction,
 * DoesActionExist and GetDisplayCaption.
 */
#pragma warning disable 108, 114
namespace Melmedex.Common.Interop.WBRibbonDriver
{
    #pragma warning disable 108, 114
    /// <summary>
    /// The coclass WBQuickLaunchSearchResult.
    /// </summary>
    /// <remarks>
    /// COM Component.  User should query for <see cref="IWBQuickLaunchSearchResult"/> for operations.
    /// </remarks>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((global::System.Int16)(2)))]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("e585d669-f9fe-4623-8881-d57c12cb3687")]
    public class _WBQuickLaunchSearchResultClass : global::Melmedex.Common.Interop.WBRibbonDriver.IWBQuickLaunchSearchResult
    {
        
        /// <summary>
        /// From needs no MarshalAs because an enum crosses as its underlying integer. A returned
        /// value that matches no named member of QuickLaunchSearchResultFrom still arrives, so
        /// switch statements over it need a default case.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual extern global::Melmedex.Common.Interop.WBRibbonDriver.QuickLaunchSearchResultFrom From
        {
            // Only a getter is declared, so the interop layer offers no way to change the value.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
        }
        
        /// <summary>
        /// Inside this class the property name Type hides System.Type. Any code added here that
        /// needs the framework type must write it fully qualified.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        public virtual extern global::Melmedex.Common.Interop.WBRibbonDriver.QuickLaunchSearchResultType Type
        {
            // The accessor carries dispatch ID 2 to match the property, so late-bound and
            // early-bound calls reach the same member.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
        }
        
        /// <summary>
        /// TabId, GroupId and ControlId are 32-bit ints returned by value with no conversion. The
        /// managed side enforces no range on them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        public virtual extern int TabId
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
        }
        
        /// <summary>
        /// GroupId is read the same way as TabId, through dispatch ID 4.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        public virtual extern int GroupId
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }
        
        /// <summary>
        /// ControlId is read through dispatch ID 5 and returned as a plain int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        public virtual extern int ControlId
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
        }
        
        /// <summary>
        /// Path's BSTR is converted into a managed string on return, and a null BSTR arrives as
        /// null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        public virtual extern string Path
        {
            // The return MarshalAs sits on the get accessor because the marshaler converts that
            // method's return value.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// ActionId is a plain int whose meaning and range come only from the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        public virtual extern int ActionId
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// DisplayId is returned as an int, the type GetDisplayCaption on the ribbon driver object
        /// accepts.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        public virtual extern int DisplayId
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }
        
        /// <summary>
        /// TranslatedPaneName uses the same BSTR return marshaling as Path, so callers must allow
        /// for null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern string TranslatedPaneName
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
    }
}
