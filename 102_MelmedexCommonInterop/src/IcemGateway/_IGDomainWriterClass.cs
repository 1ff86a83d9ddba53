/*
 * Declares a creatable COM class whose Guid serves as the CLSID when managed code instantiates it.
 * Its extern members forward through IIGDomainWriter to a native object that takes vertices,
 * element blocks and groups and writes files. Unlike the file names, which go as BSTR, the names
 * in AddGroup and WriteFBCFile go as the address of a byte.
 */
namespace Melmedex.Common.Interop.IcemGateway
{
    using Melmedex.Common.Interop.IcemInputs;  

    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    ///   
    ///        IIGDomainWriter Interface - CoClass definition 
    /// 
    /// </summary>

    [Guid("11377194-a0fe-4ac2-8984-c62f830c3c46")]
    [ClassInterface(ClassInterfaceType.None)]   
    [TypeLibType((short)2)]
    [ComImport()]    
    public class _IGDomainWriterClass : 
        Melmedex.Common.Interop.IcemGateway.IIGDomainWriter 
    {
        #region IIGDomainWriter Members

        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void NewMesh();

        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DeleteMesh();

        /// <summary>
        /// nodes and dims are addresses of single values, so arrays are passed as ref nodes[0] and
        /// ref dims[0] of contiguous arrays, pinned for the call. num travels by value alongside
        /// them.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddVertex(
            ref double nodes,
            int num,
            ref short dims);

        /// <summary>
        /// nodeIds is passed as ref to the first int of a contiguous array. num, the element type
        /// and the uint topoId travel by value.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddElements(
		      [In]
          eIcemElemTypes  type,
          int num,
          ref int nodeIds,
          uint topoId);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Edit();

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Commit();

        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteFile(
            [MarshalAs(UnmanagedType.BStr)] string filename);

        /// <summary>
        /// ref byte passes the address of one byte, so the name must be the first element of a byte
        /// buffer the caller prepares.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddGroup(ref byte name, int famId);

        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ASOElemTypeToIcem(
            int asoType,
            ref eIcemElemTypes icemType);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IcemElemTypeToASO(
            [In]
            eIcemElemTypes icemType,
            ref int asoType);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveUnconnectedVertices();

        /// <summary>
        /// Takes its name as a byte address like AddGroup, not as a BSTR like WriteFile.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteFBCFile(ref byte fbcfilename);

        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetFilterDuplicateFaces(
            int filter_duplicate_faces);
        #endregion        
    }
}
