/*
 * Wraps a COM class for .NET callers: each member is an extern stub with no managed body, and the
 * runtime forwards each call through the IAAOAppletLayer interface to the COM object this class
 * stands for. Because of ComImport and the Guid, creating this class with new asks COM to make the
 * object by that class ID. The members take no arguments beyond the property setters, and each
 * returns or sets a bool.
 */
namespace Melmedex.Common.Interop.DSGUIState
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the COM class ID used to create the object, and TypeLibType 2 is the FCanCreate
    /// flag; ClassInterfaceType.None means no class interface is generated, so the members are
    /// reached only through the implemented interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("5BA9529A-535A-423B-BF23-5DCD95BB4A55"), ComImport, TypeLibType((short) 2)]
    public class _AAOAppletLayerClass : IAAOAppletLayer
    {
        /// <summary>
        /// The getter and setter share DispId 1 because COM dispatch tells them apart by invoke
        /// kind, not by number; [param: In] marshals the value from caller to callee only.
        /// </summary>
        [DispId(1)]
        public virtual extern bool AllowAAOApplet { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }

        [DispId(2)]
        public virtual extern bool AllowAAOAppletLoad { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [param: In] [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// InternalCall leaves the body to the runtime's COM bridge, and changing a DispId would
        /// break late-bound callers that invoke by that number.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanDoToMELMEDEX();
        [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertConnectionCommandEditor();
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertCondenseCommandEditor();
        [DispId(0x31), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertEnvironmentCommandEditor();
        [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertFractureCommandEditor();
        [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertPrototypeCommandEditor();
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertRemotePointCommandEditor();
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanInsertSolutionCommandEditor();
        [DispId(0x2d), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool CanSeeToMELMEDEX();
        [DispId(0x30), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsActiveAAOTreeItemSuppressed();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)]
        public virtual extern bool IsActiveCommandEditorTreeItemSuppressed();
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsCommandEditorItem();
        [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsSolutionCommandEditorItem();
        [DispId(0x2f), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsSuppressableAAOTreeItemActive();
        [DispId(0x32), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsSuppressableCommandEditorTreeItemActive();
    }
}
