using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;

internal class RhinoLoop : IForeignLoop
{
   private unsafe ON_BrepLoop* m_loop;

   /// <summary>
   /// Caches one adapter per native loop pointer so Equals can compare references; null pointer
   /// gives null.
   /// </summary>
   public static unsafe RhinoLoop GetLoop(ON_BrepLoop* loop)
   {
      RhinoLoop retVal = null;
      if (loop == null)
      {
         return null;
      }

      var key = new IntPtr(loop);
      // Lookup and insert must be atomic, or two threads could create different adapters for the
      // same loop.
      lock (m_loopTable)
      {
         retVal = null;
         if (!m_loopTable.TryGetValue(key, out retVal))
         {
            retVal = new RhinoLoop(loop);
            m_loopTable[key] = retVal;
         }

         return retVal;
      }
   }

   public virtual IForeignFace Face
   {
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual ICollection<IForeignFin> Fins
   {
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual ICollection<IForeignEdge> Edges
   {
      set
      {
         throw new NotImplementedException("Not implemented.");
      }
   }

   public virtual bool Equals(IForeignLoop other)
   {
      return this == other;
   }

   private unsafe RhinoLoop(ON_BrepLoop* loop)
   {
      m_loop = loop;
   }

   /// <summary>
   /// Weakly held, so an adapter can be recreated after collection.
   /// </summary>
   private static readonly WeakDictionary<nint, RhinoLoop> m_loopTable = new WeakDictionary<nint, RhinoLoop>(CompactionPolicy.Periodic, 100);
}
