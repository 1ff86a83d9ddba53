/*
 * Declares the creatable COM class for a native manager that holds a set of configure controls
 * tied to one configuration. Constructing it activates the native object by the class's CLSID, and
 * every extern member forwards through IWBConfigureControlMgr with no managed state. Controls can
 * be reached by position (GetControlByIndex with ControlCount) or by int identifier
 * (GetControlByID, ActivateControlByID, RemoveControlByID). Failing HRESULTs surface as
 * exceptions.
 */
namespace Melmedex.Common.Interop.WBConfigMgr
{
    /// <summary>
    /// CLSID used for COM activation when this class is constructed; an unregistered class makes
    /// construction throw a COMException.
    /// </summary>
    [global::System.Runtime.InteropServices.Guid("4eae30a7-267d-4afe-9970-b200953c9cc6")]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImport]
    public class _WBConfigureControlMgrClass : IWBConfigureControlMgr
    {
        /// <summary>
        /// Getter only, so the configuration cannot be replaced from managed code through this
        /// property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern IWBConfiguration Configuration
        {
            [global::System.Runtime.InteropServices.DispId(1)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Read-only enum, marshaled as its underlying integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern cm_ControlState ExecutionState
        {
            [global::System.Runtime.InteropServices.DispId(2)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Read-only int count, the natural bound when iterating with GetControlByIndex.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern int ControlCount
        {
            [global::System.Runtime.InteropServices.DispId(3)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Looks up a control by position; the valid range and the behaviour outside it are decided
        /// natively.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(4)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfigureControl GetControlByIndex([global::System.Runtime.InteropServices.In] int index);

        /// <summary>
        /// Looks up a control by identifier rather than position, so results do not depend on
        /// ordering.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(5)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfigureControl GetControlByID([global::System.Runtime.InteropServices.In] int id);

        /// <summary>
        /// Read-write interface property; the setter takes a control interface, while
        /// ActivateControlByID selects one by identifier instead.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(6)]
        public virtual extern IWBConfigureControl ActiveControl
        {
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [global::System.Runtime.InteropServices.DispId(6)]
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Parameterless and void, so failure shows only as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(7)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResetActiveControl();

        /// <summary>
        /// Identifier-based counterpart of assigning ActiveControl.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(8)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ActivateControlByID([global::System.Runtime.InteropServices.In] int id);

        /// <summary>
        /// Takes no arguments and returns nothing; any effect is visible only through later reads
        /// of the native state.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(9)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Update();

        /// <summary>
        /// The enum argument is marshaled as its underlying integer, and a control interface is
        /// returned.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(10)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern IWBConfigureControl CreateControl([global::System.Runtime.InteropServices.In] cm_ControlType controlType);

        /// <summary>
        /// Removes a control given its interface; RemoveControlByID does the same given an int
        /// identifier.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(11)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveControl([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IWBConfigureControl piControl);

        /// <summary>
        /// Identifier-based counterpart of RemoveControl.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(12)]
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void RemoveControlByID([global::System.Runtime.InteropServices.In] int id);
    }
}
