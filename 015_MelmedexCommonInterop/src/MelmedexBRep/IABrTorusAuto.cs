/*
 * Declares a dual, read-only COM interface that exposes a torus's axis and center as IAnsXYZ
 * objects and its two radii as doubles. This is the same kind of data that IABrTorus returns
 * through arrays and out parameters.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Melmedex.Common.Interop.GarveVan;
  
  
  [ComImport()]
  [Guid("6b07041c-4390-418b-884c-7e4e017a59e3")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrTorusAuto
  {
    
    /// <summary>
    /// Dispatch IDs 1 to 4 let late-bound clients read these values without the array buffers that
    /// IABrTorus requires.
    /// </summary>
    [DispId(1)]
    IAnsXYZ Axis
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(2)]
    IAnsXYZ Center
    {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(3)]
    double MajorRadius
    {
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    [DispId(4)]
    double MinorRadius
    {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }
}
