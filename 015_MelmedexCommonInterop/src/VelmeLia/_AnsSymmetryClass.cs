/*
 * Gives .NET code a COM-created symmetry object whose state lives entirely on the COM side, since
 * every member is an extern InternalCall. Values go in through AddType, AddOffset and the MaxPair
 * setter. GetTopoPairs returns the topology pairs as an IAnsTopoListPairCollection, GetCoordSys
 * returns an ICoordinateSystem, and GetOffset, GetType and the MaxPair getter return plain values.
 * Save and Resume take no arguments and are hidden from IntelliSense by EditorBrowsable Never,
 * though they can still be called.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.VelmeLia
{
    
    
    /// <summary>
    /// The coclass _AnsSymmetryClass.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("270ED310-4A89-4586-A988-19E7B9F9731B")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    public class _AnsSymmetryClass : IAnsSymmetry
    {
        
        /// <summary>
        /// Save this object to auto-save file
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Save();
        
        /// <summary>
        /// Resume this object from auto-save file
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual extern void Resume();
        
        /// <summary>
        /// Get symmetry topology pairs
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.IAnsTopoListPairCollection GetTopoPairs();
        
        /// <summary>
        /// Get cylindrical symmetry topology coordinate system
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Melmedex.Common.Interop.VelmeLia.ICoordinateSystem GetCoordSys();
        
        /// <summary>
        /// Add cylindrical symmetry offset
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddOffset([System.Runtime.InteropServices.InAttribute()] double dOffset);
        
        /// <summary>
        /// Get the cylindrical offset value from topology pairs
        /// </summary>
        /// <returns>Cylindrical offset value from topology pairs</returns>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double GetOffset();
        
        /// <summary>
        /// Add a symmetry type
        /// </summary>
        /// <param name="iType">Symmetry type to add</param>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void AddType([System.Runtime.InteropServices.InAttribute()] Melmedex.Common.Interop.VelmeLia._eSymmetryType iType);

        /// <summary>
        /// This method hides System.Object.GetType with a different return type. A call through a
        /// variable typed as this class reaches the COM method and returns an _eSymmetryType. The
        /// same call through an object-typed or interface-typed reference resolves by that type
        /// instead, so an object reference returns System.Type. Code that switches variable types
        /// must keep this in mind.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern Melmedex.Common.Interop.VelmeLia._eSymmetryType GetType();
        
        /// <summary>
        ///  Get/Set - The maximum number of point pairs allowed for a symmetry topology
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        public virtual extern int MaxPair
        {
            // The getter reads the pair limit from the COM object as a signed int.
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter passes the new limit in only. The managed side checks no range, so bounds
            // such as zero or negative values are left to the COM object.
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
