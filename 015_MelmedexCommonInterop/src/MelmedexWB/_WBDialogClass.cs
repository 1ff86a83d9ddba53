/*
 * Wraps a COM dialog window that is built around a named control. Create sets up the control,
 * size, position, style and whether the dialog is modeless. Show, ShowDialog, Hide, Focus and Quit
 * then drive the window, while write-only properties set its result, minimum size, resizing and
 * location. The four On… properties hand back delegate objects from the COM side for the dialog's
 * close, activate, deactivate and before-close moments. Every member is extern with InternalCall
 * and is carried out by the COM object through IWBDialog.
 */
namespace Melmedex.Common.Interop.MelmedexWB
{
    /// <summary>
    /// Constructing the wrapper asks COM to create the class registered under this GUID, so the
    /// dialog object exists before Create is called.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("991023eb-b99a-491f-bf23-da43b983ceb2")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public class _WBDialogClass : IWBDialog
    {
        
        /// <summary>
        /// The control name goes in as a BSTR, and the width, height, left and top values are plain
        /// ints that this wrapper does not check. The result is marshalled as an IUnknown pointer
        /// and typed as object, so callers must cast it to the interface they expect.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern object Create(
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsControl, 
            [System.Runtime.InteropServices.InAttribute()] bool vbIsModeless, 
            [System.Runtime.InteropServices.InAttribute()] int width, 
            [System.Runtime.InteropServices.InAttribute()] int height, 
            [System.Runtime.InteropServices.InAttribute()] int left, 
            [System.Runtime.InteropServices.InAttribute()] int top, 
            [System.Runtime.InteropServices.InAttribute()] WBDialogStyle style);

        /// <summary>
        /// hWndParent is passed as a raw window handle, and IntPtr.Zero sends a null handle. The
        /// caption goes in as a BSTR. The int result is whatever the COM object returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int Show(
            [System.Runtime.InteropServices.InAttribute()] System.IntPtr hWndParent, 
            [System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsCaption);

        /// <summary>
        /// Quit is a plain call with no arguments, and its effect on the window is decided by the
        /// COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Quit();

        /// <summary>
        /// Result has only a setter, so managed code can assign the dialog's result here but cannot
        /// read it back through this property.
        /// </summary>
        public virtual extern int Result
        {
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// MinimumWidth and MinimumHeight are write-only ints, and the COM object decides how they
        /// relate to the size given to Create.
        /// </summary>
        public virtual extern int MinimumWidth
        {
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public virtual extern int MinimumHeight
        {
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// AllowResize is a write-only bool and is marshalled with the default COM bool conversion.
        /// </summary>
        public virtual extern bool AllowResize
        {
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// OnClosed has only a getter, so callers use the IAnsDelegate object that the dialog
        /// returns and cannot replace it. The value is marshalled as a COM interface pointer.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnClosed
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// OnActivate returns an IAnsDelegate interface pointer in the same way as OnClosed.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnActivate
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// OnDeactivate is a get-only IAnsDelegate, marshalled as an interface pointer.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnDeactivate
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// OnBeforeClose is a get-only IAnsDelegate, marshalled as an interface pointer like the
        /// other three.
        /// </summary>
        public virtual extern Melmedex.Common.Interop.AnsCoreObjects.IAnsDelegate OnBeforeClose
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Hide();

        /// <summary>
        /// Unlike Show, ShowDialog takes no parent handle or caption and returns nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ShowDialog();

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Focus();

        /// <summary>
        /// LocationX and LocationY are write-only ints, so the dialog's position can be set after
        /// Create but not read back through this wrapper.
        /// </summary>
        public virtual extern int LocationX
        {
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        public virtual extern int LocationY
        {
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
