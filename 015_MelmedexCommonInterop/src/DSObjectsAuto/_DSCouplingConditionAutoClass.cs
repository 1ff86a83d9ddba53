/*
 * Exposes a COM coupling-condition object to .NET, covering its name and identity, parent and
 * child links, comments, figures and images, and geometry, component, degree-of-freedom and
 * coordinate settings. It also carries a suppression flag and text tags. Each member is an extern
 * stub that the runtime forwards to the COM object behind IDSCouplingConditionAuto. Reads and
 * writes therefore act only on that object, and nothing is cached here. Strings cross as BSTRs,
 * enums as their underlying integers and object results as untyped IDispatch references. A failing
 * HRESULT surfaces as a .NET exception.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Creating an instance with new asks the runtime to create the COM class registered under this
    /// Guid. With ClassInterfaceType.None, members are reached through the implemented interface
    /// rather than a generated class interface.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("fbc0db86-8086-474f-a8d3-f53a2eb722ed")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _DSCouplingConditionAutoClass : Melmedex.Common.Interop.DSObjectsAuto.IDSCouplingConditionAuto
    {
        
        [DispId(1)]
        public virtual extern string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            get;
            
            // A null string is passed as a null BSTR; how the COM object treats it is decided on
            // its side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(3)]
        public virtual extern int Class
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
        
        [DispId(4)]
        public virtual extern object Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [DispId(4)]
            get;
        }
        
        [DispId(5)]
        public virtual extern object Children
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [DispId(5)]
            get;
        }
        
        [DispId(7)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.eObjectState State
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        [DispId(2)]
        public virtual extern int ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
        }
        
        [DispId(10)]
        public virtual extern object Comments
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [DispId(10)]
            get;
        }
        
        /// <summary>
        /// The enum crosses as its underlying integer, so even a value outside the defined members
        /// is passed through unchanged for the COM object to accept or reject.
        /// </summary>
        [DispId(12)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSGeometryDefineByType GeometryDefineBy
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Write-only: with no getter, the current selection cannot be read back through this
        /// member. The value must be something the runtime can hand over as IDispatch, and null is
        /// sent as a null pointer.
        /// </summary>
        [DispId(13)]
        public virtual extern object GeometrySelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In()]
            [param: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            set;
        }
        
        /// <summary>
        /// ComponentSelection and LocalCoordinates are plain integers whose meaning is set by the
        /// COM object; the wrapper checks no range.
        /// </summary>
        [DispId(14)]
        public virtual extern int ComponentSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [param: In()]
            set;
        }
        
        [DispId(15)]
        public virtual extern Melmedex.Common.Interop.DSObjectTypes.DSCouplingConditionDOFType DOFSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            [param: In()]
            set;
        }
        
        [DispId(16)]
        public virtual extern int LocalCoordinates
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(16)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Suppressed uses DispId 11 although it follows members numbered 12–16; binding goes by
        /// interface and dispatch identifier, not by position here.
        /// </summary>
        [DispId(11)]
        public virtual extern bool Suppressed
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            get;
            
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// These add methods use DispIds 61–65, unlike the 20s in the coordinate-system group
        /// class, so late-bound callers cannot reuse one class's identifiers for the other.
        /// </summary>
        [DispId(61)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddComment();
        
        [DispId(62)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddFigure();
        
        /// <summary>
        /// This is a read-only value supplied by the COM object on each access; the wrapper does
        /// not derive it from what was last written to GeometrySelection.
        /// </summary>
        [DispId(63)]
        public virtual extern bool HasValidGeoSelection
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(63)]
            get;
        }
        
        [DispId(64)]
        public virtual extern object Images
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
            [DispId(64)]
            get;
        }
        
        [DispId(65)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object AddImage();
        
        /// <summary>
        /// The tag members keep the same DispIds 10002–10006 as the coordinate-system group class.
        /// As there, get_Tag and set_Tag share 10006 as the two accessors of one indexed Tag
        /// property.
        /// </summary>
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Tag([In()] uint index);
        
        [DispId(10006)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] uint index, [In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] 
                        string newVal);
        
        [DispId(10003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddTag([In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] 
                        string newVal);
        
        [DispId(10004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveTag([In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] 
                        string tagToRemove);
        
        [DispId(10005)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_IsTagInUse([In()] [System.Runtime.InteropServices.MarshalAs(UnmanagedType.BStr)] 
                        string tagToCheck);
        
        /// <summary>
        /// This value is fetched from the COM object on every access rather than stored in this
        /// wrapper.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10002)]
            get;
        }
    }
}
