/*
 * Declares a dual COM interface whose read-only properties give a frame's parent cell, its bound
 * use, its classification and ID, and the next frame. NextFrame returns the same interface, so
 * frames can be followed one after another. Bound leads to IABrTopoUse, whose Frame property
 * points back to a frame.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Melmedex.Common.Interop.MelmedexBRepTypes;
  
  
  [ComImport()]
  [Guid("eeb20909-572b-4aa4-9c24-2b61c8d334a2")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrTopoFrame
  {
    
    /// <summary>
    ///The parent object
    ///</summary>
    [DispId(1)]
    IABrTopoCell Parent
    {
      [DispId(1)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    /// <summary>
    ///The bounded max boundary
    ///</summary>
    [DispId(2)]
    IABrTopoUse Bound
    {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(3)]
    IABrTopoFrame NextFrame
    {
      // The accessor carries the same DispId as its property, so late-bound clients reach this
      // getter by dispatch ID 3.
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    /// <summary>
    ///Classification (outer boundary or inner boundary)
    ///</summary>
    [DispId(4)]
    eABrFrameClass Classification
    {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    /// <summary>
    ///ID (mostly used by VBScript testers)
    ///</summary>
    [DispId(5)]
    uint Id
    {
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }
}
