/*
 * Wraps a native brep loop as an IForeignLoop whose setters throw, reading its face, fins and
 * edges through the brep's index arrays on each call. GetLoop keeps a single wrapper per native
 * address in a locked table, so Equals can compare references, and fins asking for their loop
 * share it. Edges are gathered from the fins, so their order follows the loop.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;

internal class RhinoLoop : IForeignLoop
{
   private unsafe ON_BrepLoop* m_loop;

   /// <summary>
   /// Null gives null. Otherwise the check-then-insert under the table lock means concurrent
   /// callers for the same loop receive the same wrapper.
   /// </summary>
   public static unsafe RhinoLoop GetLoop(ON_BrepLoop* loop)
   {
      RhinoLoop retVal = null;
      if (loop == null)
      {
         return null;
      }

      var key = new IntPtr(loop);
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
      get => GetFace();
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual ICollection<IForeignFin> Fins
   {
      get => GetFins();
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

   public virtual bool Equals(IForeignLoop other)
   {
      return this == other;
   }

   private unsafe RhinoLoop(ON_BrepLoop* loop)
   {
      m_loop = loop;
   }

   private static readonly WeakDictionary<nint, RhinoLoop> m_loopTable = new WeakDictionary<nint, RhinoLoop>(CompactionPolicy.Periodic, 100);

   public virtual unsafe IForeignBody Body => RhinoBody.GetBody(m_loop->m_brep);

   // The loop's face, fins and edges, read from the native loop (openNURBS's ON_BrepLoop; the toolkit is a
   // stand-in here).
   private unsafe IForeignFace GetFace()
   {
      ON_Brep* brep = m_loop->m_brep;
      return brep == null ? null : RhinoFace.GetFace(brep->m_F.At(m_loop->m_fi));
   }

   /// <summary>
   /// The loop's fins in loop order.
   /// </summary>
   private unsafe ICollection<IForeignFin> GetFins()
   {
      var fins = new List<IForeignFin>();
      ON_Brep* brep = m_loop->m_brep;
      // A loop without a brep gives an empty list rather than null.
      if (brep == null) return fins;
      // Trim indices from m_ti are resolved against the brep's trim array, and any that resolve to
      // null are left out.
      for (int i = 0; i < m_loop->m_ti.Count(); ++i)
      {
         RhinoFin fin = RhinoFin.GetFin(brep->m_T.At(m_loop->m_ti.m_a[i]));
         if (fin != null) fins.Add(fin);
      }
      return fins;
   }

   /// <summary>
   /// The edges of the loop's fins, each once; a fin without an edge (a singular trim) adds none.
   /// </summary>
   private ICollection<IForeignEdge> GetEdges()
   {
      var edges = new List<IForeignEdge>();
      foreach (IForeignFin fin in GetFins())
      {
         IForeignEdge edge = fin.Edge;
         // Contains scans the list once per fin, so the cost grows with the square of the fin
         // count.
         if (edge != null && !edges.Contains(edge)) edges.Add(edge);
      }
      return edges;
   }
}
