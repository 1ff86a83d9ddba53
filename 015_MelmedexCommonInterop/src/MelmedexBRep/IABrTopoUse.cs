/*
 * Declares a dual COM interface for a use object that links a parent cell to a shared child cell
 * and belongs to a frame. NextBound, NextBoundInFrame and NextUse each return another use, so the
 * same objects can be walked along three separate chains. Every property is read-only.
 */
namespace Melmedex.Common.Interop.MelmedexBRep
{
  using System;
  using System.Runtime.InteropServices;
  using System.Runtime.CompilerServices;
  using Melmedex.Common.Interop.MelmedexBRepTypes;
  
  
  [ComImport()]
  [Guid("a772cf29-dd04-42aa-916e-72f9fe148f3d")]
  [InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IABrTopoUse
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
    ///The child (shared)
    ///</summary>
    [DispId(2)]
    IABrTopoCell Child
    {
      [DispId(2)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    /// <summary>
    /// Frame returns an IABrTopoFrame, whose Bound property returns an IABrTopoUse again, so code
    /// can move between the two interfaces in both directions.
    /// </summary>
    [DispId(3)]
    IABrTopoFrame Frame
    {
      [DispId(3)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(4)]
    IABrTopoUse NextBound
    {
      [DispId(4)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(5)]
    IABrTopoUse NextBoundInFrame
    {
      [DispId(5)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    [DispId(6)]
    IABrTopoUse NextUse
    {
      [DispId(6)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      [return: MarshalAs(UnmanagedType.Interface)]
      get;
    }
    
    /// <summary>
    /// Orientation is a plain 32-bit integer, unlike Classification and Type, which are enums
    /// marshalled as their underlying integer values.
    /// </summary>
    [DispId(7)]
    int Orientation
    {
      [DispId(7)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    [DispId(8)]
    eABrUseClass Classification
    {
      [DispId(8)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
    
    [DispId(9)]
    eABrUseType Type
    {
      [DispId(9)]
      [MethodImpl(MethodImplOptions.InternalCall)]
      get;
    }
  }
}
