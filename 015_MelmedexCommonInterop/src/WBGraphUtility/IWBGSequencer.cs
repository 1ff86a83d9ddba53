/*
 * Declares a dual COM interface for a native step sequencer that has a title, step selection and
 * an optional multi-select mode. Selections are changed one step at a time or cleared together.
 * They are read back through SelectedCount and the indexed get_SelectedStep.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBGraphUtility
{
    [GuidAttribute("b76ff54f-46d2-47ed-ac51-86906f548928")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBGSequencer
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void Title([In, MarshalAs(UnmanagedType.BStr)] string str);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SelectStep([In] int stepIdx, [In] bool sel);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void ClearSelections();

        /// <summary>
        /// Only a getter exists under DispId 4, so the selection list is read-only through this
        /// member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        int get_SelectedStep([In] int index);

        [DispId(5)]
        int SelectedCount
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(6)]
        bool MultiSelect
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [param: In]
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

    }
}
