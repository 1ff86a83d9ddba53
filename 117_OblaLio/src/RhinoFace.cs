/*
 * Wraps a native brep face as an IForeignFace whose setters throw, with no shell and an RGB of -1.
 * GetFace returns a single wrapper per native address from a shared table, which is what lets
 * Equals compare references.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

internal partial class RhinoFace : RhinoTopology, IForeignFace
{
   private unsafe ON_BrepFace* m_face;
   private ISurface m_surface;
   public static unsafe RhinoFace GetFace(ON_BrepFace* face)
   {
      RhinoFace ret = null;
      if (face == null)
      {
         return null;
      }

      var key = new IntPtr(face);
      // The lookup and the insert run under one lock, so two threads asking for the same new face
      // get the same wrapper.
      lock (m_faceTable)
      {
         ret = null;
         if (!m_faceTable.TryGetValue(key, out ret))
         {
            ret = new RhinoFace(face);
            m_faceTable[key] = ret;
         }

         return ret;
      }
   }

   public virtual IForeignShell Shell
   {
      get => null;
      set => throw new NotImplementedException("Not implemented");
   }

   public virtual ISurface Surface
   {
      get => GetSurface();
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual ICollection<IForeignLoop> Loops
   {
      get => GetLoops();
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual ICollection<IForeignEdge> Edges
   {
      get => GetEdges();
      set
      {
         throw new NotImplementedException("Not implemented.");
      }
   }

   public virtual bool IsReversed
   {
      get => GetIsReversed();
      set
      {
         throw new NotImplementedException("Not implemented.");
      }
   }

   public virtual int RGB => -1;

   public virtual bool Equals(IForeignFace other)
   {
      return this == other;
   }

   /// <summary>
   /// Keyed by the native face address as an nint, which matches the IntPtr key built in GetFace.
   /// </summary>
   private static readonly WeakDictionary<nint, RhinoFace> m_faceTable = new WeakDictionary<nint, RhinoFace>(CompactionPolicy.Periodic, 100);
}
