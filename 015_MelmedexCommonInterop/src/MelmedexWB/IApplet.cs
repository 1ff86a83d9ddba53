/*
 * Declares a COM dual interface that gives access to an applet's frames, status bar, info, save
 * interface, command bars and descriptive strings. Callers read these properties from a COM object
 * obtained elsewhere. Because the interface is dual, each property can be reached early-bound
 * through the vtable or late-bound through IDispatch by its DispId from 1 to 16. The vtable slot
 * of each accessor follows its position in the declaration.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.MelmedexWB
{
    [ComImport()]
    [Guid("d2087e09-f13d-4be8-9128-fbab99308229")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IApplet
    {
        [DispId(1)]
        IWBAppletFrame Frame { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)] get; }
        
        [DispId(2)]
        IWBCommandFrame CommandFrame { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }
        
        [DispId(3)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] get; }
        
        [DispId(4)]
        string Type { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] get; }
        
        [DispId(5)]
        string Location { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] get; }
        
        /// <summary>
        /// Typed as object because it is marshalled as a bare IDispatch, so callers use late
        /// binding or cast it to an interface the native object supports.
        /// </summary>
        [DispId(6)]
        object StringTable { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }
        
        [DispId(7)]
        IStatusBarPane StatusBar { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(7)] get; }
        
        /// <summary>
        /// An int rather than a bool, so callers compare it against the native values and not
        /// against true or false.
        /// </summary>
        [DispId(8)]
        int InMemory { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(8)] get; }
        
        [DispId(9)]
        string AppImage { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] get; }
        
        [DispId(10)]
        IWBAppletInfo AppletInfo { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] get; }
        
        /// <summary>
        /// The only property here with a setter; get and set each take a vtable slot in that order,
        /// so adding a setter elsewhere shifts every later slot.
        /// </summary>
        [DispId(11)]
        bool UsesSDK { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] [param: In()] set; }
        
        [DispId(12)]
        IWBApplet Applet { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; }
        
        [DispId(13)]
        IWBSaveItf WBSaveItf { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(13)] get; }
        
        [DispId(14)]
        bool UsesRibbon { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] get; }
        
        /// <summary>
        /// This and CommandBars come back as plain IDispatch objects with no typed interface, so
        /// their members are reached only by late binding.
        /// </summary>
        [DispId(15)]
        object CommandBarsGlobalSetttings { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; }
        
        [DispId(16)]
        object CommandBars { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall)] [DispId(16)] get; }
    }
}
