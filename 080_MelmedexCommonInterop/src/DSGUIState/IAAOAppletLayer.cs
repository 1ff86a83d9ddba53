/*
 * Declares a dual COM interface of argument-free yes-or-no queries about command editors: which
 * kinds can be inserted, whether the active tree item is a suppressable or suppressed command
 * editor item, and whether post commands can run. Each returns a bool that the COM implementation
 * supplies. Because the interface is dual, it can be called through the vtable or through
 * IDispatch using the listed DispIds.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSGUIState
{
    [ComImport]
    [Guid("c8937191-82a0-4989-8759-b4aa4cf3876b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAAOAppletLayer
    {
        /// <summary>
        /// For a dual interface the vtable slots follow declaration order after the IDispatch
        /// methods, so inserting or reordering members here breaks binding to the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(49)]
        bool CanInsertEnvironmentCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(50)]
        bool IsSuppressableCommandEditorTreeItemActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(51)]
        bool IsActiveCommandEditorTreeItemSuppressed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        bool IsCommandEditorItem();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        bool CanInsertSolutionCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(55)]
        bool CanInsertConnectionCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(56)]
        bool CanInsertPrototypeCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(57)]
        bool CanInsertRemotePointCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(58)]
        bool CanInsertFractureCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        bool CanInsertCondenseCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(60)]
        bool CanInsertAMSupportCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(61)]
        bool CanInsertMaterialAssignmentCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(62)]
        bool CanInsertPointMassCommandEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(63)]
        bool CanExecutePostCommands();
    }
}
