/*
 * Declares a dual COM interface for driving a comment editor: one call opens it for a given
 * object, and three parameterless calls act on the editor the native handler treats as active.
 */
namespace Melmedex.Common.Interop.SimulationUIHandlers
{
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;


    // Summary:
    //     Handler for Text Simulation editors   
    [ComImport()]
    [Guid("45df5bc1-d3c7-4d78-92fb-0dbae22f4dec")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISimulationEditorsHandler
    {
        /// <summary>
        /// The comment object is passed as IDispatch. The other three methods take no arguments, so
        /// they depend on an editor having been opened here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenCommentEditor([MarshalAs(UnmanagedType.IDispatch)] object pIDSCommentObject);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActiveCommentEditorText();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SaveActiveCommentEditorText();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseActiveCommentEditor();
    }
}
