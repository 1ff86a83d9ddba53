/*
 * Gives .NET code a typed COM dual interface with five methods named for opening, setting, saving,
 * closing and updating comment editor text. Two of them take a comment object passed as an
 * IDispatch pointer; the other three take no arguments. All five return nothing, so they report
 * only through their HRESULT, which becomes an exception on failure.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AQWAObjects
{
    [ComImport]
    [Guid("213478b4-2010-4496-aa3f-d10cc48812c2")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAEditorsHandler
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void OpenCommentEditor([MarshalAs(UnmanagedType.IDispatch)] object pComment);

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetActiveCommentEditorText();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SaveActiveCommentEditorText();

        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CloseActiveCommentEditor();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void UpdateCommentEditorText([MarshalAs(UnmanagedType.IDispatch)] object pComment);
    }
}
