/*
 * Declares a creatable COM class whose fourteen extern members all return bool. Each call goes
 * through the runtime to the native object. Nothing is stored on the managed side, and each member
 * passes its result straight back from the COM object.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// The Guid here serves as the CLSID: constructing this class with new makes the runtime create
    /// the object through CoCreateInstance, which throws a COMException if the class is not
    /// registered. ClassInterfaceType.None means no automatic class interface is generated, so
    /// calls run through the implemented IAAOAppletLayer interface.
    /// </summary>
    [Guid("5ba9529a-535a-423b-bf23-5dcd95bb4a55"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _AAOAppletLayerClass : IAAOAppletLayer
    {
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertEnvironmentCommandEditor();
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsSuppressableCommandEditorTreeItemActive();
        [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsActiveCommandEditorTreeItemSuppressed();
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsCommandEditorItem();
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertSolutionCommandEditor();
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertConnectionCommandEditor();
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertPrototypeCommandEditor();
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertRemotePointCommandEditor();
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertFractureCommandEditor();
        /// <summary>
        /// The order of attributes within the brackets has no effect, so listing MethodImpl before
        /// DispId here behaves the same as the other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        public virtual extern bool CanInsertCondenseCommandEditor();
        [DispId(60), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertAMSupportCommandEditor();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        public virtual extern bool CanInsertMaterialAssignmentCommandEditor();
        [DispId(0x3e), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertPointMassCommandEditor();
        /// <summary>
        /// DispId 0x3f is 63, the highest number used in this class.
        /// </summary>
        [DispId(0x3f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanExecutePostCommands();
    }
}
