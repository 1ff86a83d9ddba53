/*
 * Wraps a creatable COM class behind IWBGSequencer, and every member forwards to the COM object.
 * No selection data is cached on the managed side, so SelectedCount and get_SelectedStep return
 * values as they stand at the moment of the call.
 */
namespace Melmedex.Common.Interop.WBGraphUtility
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("B61E61E5-A0A3-437F-9248-6359247BF19B")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBGSequencerClass : IWBGSequencer
    {
        [DispId(0x00000001)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Title([In(), MarshalAs(UnmanagedType.BStr)] string str);
        
        [DispId(0x00000002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SelectStep([In()] int stepIdx, [In()] bool sel);
        
        [DispId(0x00000003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearSelections();
        
        /// <summary>
        /// get_SelectedStep is a method rather than an indexed property because C# has no named
        /// indexers; index is passed to the COM object unchecked.
        /// </summary>
        [DispId(0x00000004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_SelectedStep([In()] int index);
        
        [DispId(0x00000005)]
        public virtual extern int SelectedCount
        {
            [DispId(0x00000005)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(0x00000006)]
        public virtual extern bool MultiSelect
        {
            [DispId(0x00000006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x00000006)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
    }
}
