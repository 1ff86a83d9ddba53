/*
 * Declares a message-kind enumeration and a COM interface through which messages from a native
 * component are read. Each IAMKMessage getter is an InternalCall that the runtime forwards through
 * the interface's vtable, and Type reports one of the AMKMessageType values. Because the interface
 * derives only from IUnknown, members are bound by their position and not by name or dispatch id.
 */
namespace Melmedex.Common.Interop.DSAMKSAL {
    using Melmedex.Common.Interop;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Enumeration AMKMessageType.
    /// </summary>
    public enum AMKMessageType {
        
        /// <summary>
        /// Each value crosses COM as a 32-bit integer, so the numbers must stay fixed for both
        /// sides to agree; a Type of 2, for example, reads as AMKMessage_PivotError.
        /// </summary>
        AMKMessage_Generic = 0,
        
        AMKMessage_DOFLimit = 1,
        
        AMKMessage_PivotError = 2,
        
        AMKMessage_DistortionError = 3,
        
        AMKMessage_WorkloadImbalanceWarning = 4,
        
        AMKMessage_CustomError = 5,
    }
    
    /// <summary>
    /// Interface IAMKMessage.
    /// </summary>
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("c053753d-812b-41c4-8523-bfa9721f88c9")]
    public interface IAMKMessage {
        
        /// <summary>
        /// Property ObjectID.
        /// </summary>
        int ObjectID {
            // The order of these getters is the vtable order, so moving or inserting a member
            // shifts every later slot and calls would reach the wrong native method.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Property Severity.
        /// </summary>
        Melmedex.Common.Interop.DSObjectTypes.DSFeedBackCodeSeverity Severity {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Property StringID.
        /// </summary>
        string StringID {
            // StringID is returned as a BSTR, which the marshaler converts to a managed string and
            // then frees.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Property Type.
        /// </summary>
        AMKMessageType Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Property RelatedObjectIDs.
        /// </summary>
        System.IntPtr RelatedObjectIDs {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// Property NodeID.
        /// </summary>
        int NodeID {
            // NodeID, ElementID, DofFlag and BodyID are plain ints read from the native object on
            // each access, and nothing in the interface caches them.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Property ElementID.
        /// </summary>
        int ElementID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Property DofFlag.
        /// </summary>
        int DofFlag {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Property BodyID.
        /// </summary>
        int BodyID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Property GeometryList.
        /// </summary>
        System.IntPtr GeometryList {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
        
        /// <summary>
        /// Property FillStrings.
        /// </summary>
        System.IntPtr FillStrings {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
