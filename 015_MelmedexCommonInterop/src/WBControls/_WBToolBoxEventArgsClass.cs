/*
 * Wraps a COM event-arguments object with six values: group, item, control, name, ID and code. The
 * values can be read through IWBToolBoxEventArgs and written through IWBToolBoxEventArgsIUO. Each
 * getter and setter pair shares one DispId from 1 to 6, so both interfaces address the same
 * dispatch member for each value. Nothing is stored in managed code, and both interfaces forward
 * to the same COM object.
 */
namespace Melmedex.Common.Interop.WBControls
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The Guid selects the COM class that new creates. Implementing two interfaces lets one object
    /// answer calls made through either of them.
    /// </summary>
    [Guid("2fe45be9-7037-4ecf-afb7-64639b67cae6")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _WBToolBoxEventArgsClass : IWBToolBoxEventArgs, IWBToolBoxEventArgsIUO
    {
        
        [DispId(1)]
        public virtual extern IWBTBGroup Group
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        public virtual extern IWBTBItem Item
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        public virtual extern object Control
        {
            // Control is marshaled as IDispatch and typed as object, so the caller gets a
            // late-bound COM object whose members are reached through dispatch or a cast.
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        public virtual extern string Name
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ID and Code are plain 32-bit integers with no marshaling attributes, so they cross
        /// without conversion.
        /// </summary>
        [DispId(5)]
        public virtual extern int ID
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        public virtual extern int Code
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The setters are explicit interface implementations, so they can be reached only after
        /// casting to IWBToolBoxEventArgsIUO. The public surface of the class stays read-only.
        /// </summary>
        [DispId(1)]
        extern IWBTBGroup IWBToolBoxEventArgsIUO.Group
        {
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(2)]
        extern IWBTBItem IWBToolBoxEventArgsIUO.Item
        {
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(3)]
        extern object IWBToolBoxEventArgsIUO.Control
        {
            // The Control setter also marshals as IDispatch, matching the getter, so the same kind
            // of object crosses in both directions.
            [DispId(3)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(4)]
        extern string IWBToolBoxEventArgsIUO.Name
        {
            [DispId(4)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(5)]
        extern int IWBToolBoxEventArgsIUO.ID
        {
            [DispId(5)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Code is the last of the six setters and reuses DispId 6 from the public getter above.
        /// </summary>
        [DispId(6)]
        extern int IWBToolBoxEventArgsIUO.Code
        {
            [DispId(6)]
            [param: In()]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
    }
}
