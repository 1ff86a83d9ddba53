/*
 * Exposes a COM dual interface for one body, with scalar properties (Id, Name, Mass, Size,
 * StiffnessType) and Set/Get method pairs that move fixed-length double arrays. PreserveSig is
 * absent, so a failing HRESULT is thrown as an exception.
 */
namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    [Guid("d0539095-014a-4a97-9085-6bca1c60c384")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport()]
    public interface IMBDBody
    {
        [DispId(1)]
        uint Id { get; [param: In()] set; }
        
        /// <summary>
        /// Name crosses as a BSTR, and the marshaler allocates and frees it, so the caller handles
        /// only a managed string.
        /// </summary>
        [DispId(2)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In()] [param: MarshalAs(UnmanagedType.BStr)] set; }
        
        [DispId(3)]
        double Mass { get; [param: In()] set; }
        
        [DispId(4)]
        double Size { get; [param: In()] set; }
        
        [DispId(5)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetCentroid([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] cog);
        
        /// <summary>
        /// The getter is [In, Out], so the caller supplies a 3-element double array for the native
        /// side to fill rather than receiving a new one. The same pattern holds for the 12-element
        /// transform, the 3-element inertia and the 9-element principal axes.
        /// </summary>
        [DispId(6)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetCentroid([In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] cog);
        
        [DispId(7)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetTransform([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=12)] double[] trMat);
        
        [DispId(8)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetTransform([In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=12)] double[] trMat);
        
        [DispId(9)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetInertia([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] inertia);
        
        [DispId(10)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetInertia([In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] inertia);
        
        [DispId(11)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void SetPrincipalAxes([In()] [MarshalAs(UnmanagedType.LPArray, SizeConst=9)] double[] principalAxes);
        
        [DispId(12)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void GetPrincipalAxes([In()] [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=9)] double[] principalAxes);
        
        /// <summary>
        /// The enum crosses the boundary as its underlying integer.
        /// </summary>
        [DispId(13)]
        MBDStiffnessType StiffnessType { get; [param: In()] set; }
    }
}
