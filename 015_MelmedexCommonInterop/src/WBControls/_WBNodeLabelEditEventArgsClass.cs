/*
 * Wraps the native label-edit event argument coclass, and each extern member forwards its call to
 * the COM object. The class implements two interfaces over the same DispIds 1 to 4. The public
 * members read TreeNode, Label, CancelEdit and TreeHelper, while the explicit
 * IWBNodeLabelEditEventArgsIUO members only write them. Code that fills in the arguments must
 * therefore cast to the IUO interface, and code that reads them uses the public members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>The Melmedex.Common.Interop.WBControls namespace contains the classes required for WorkBench control COM libraries.</summary>
namespace Melmedex.Common.Interop.WBControls
{
    /// <summary>WorkBench estimator navigator label edit event parameters.</summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7f9db2d6-8061-43cf-9644-da65f1cb9715")]
    public class _WBNodeLabelEditEventArgsClass : IWBNodeLabelEditEventArgs, IWBNodeLabelEditEventArgsIUO
    {
        [DispId(1)]
        public virtual extern IWBTreeNode TreeNode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Label is returned as a BSTR, which the runtime converts to a managed string and then
        /// frees on the native side.
        /// </summary>
        [DispId(2)]
        public virtual extern string Label
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// CancelEdit is the only member with a public setter as well as the IUO one. Both write
        /// through DispId 3.
        /// </summary>
        [DispId(3)]
        public virtual extern bool CancelEdit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        public virtual extern IWBTreeHelper TreeHelper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// These explicit setters share DispIds 1 to 4 with the public getters, so late-bound
        /// callers reach them as the put sides of the same dispatch members. They can only be
        /// called through an IWBNodeLabelEditEventArgsIUO reference.
        /// </summary>
        [DispId(1)]
        extern IWBTreeNode IWBNodeLabelEditEventArgsIUO.TreeNode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [DispId(2)]
        extern string IWBNodeLabelEditEventArgsIUO.Label
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(3)]
        extern bool IWBNodeLabelEditEventArgsIUO.CancelEdit
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        [DispId(4)]
        extern IWBTreeHelper IWBNodeLabelEditEventArgsIUO.TreeHelper
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
    }
}
