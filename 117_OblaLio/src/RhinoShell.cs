/*
 * A shell tied to one lump that reports all of the faces of that lump's body, so the single shell
 * carries every face.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;

internal class RhinoShell : IForeignShell
{
   private RhinoLump m_lump;

   public RhinoShell(RhinoLump lump)
   {
      m_lump = lump;
   }

   public virtual ICollection<IForeignFace> Faces
   {
      // Each read goes through the lump to the body.
      get => m_lump.Body.Faces;
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual IForeignLump Lump
   {
      get => m_lump;
      set => throw new NotImplementedException("Not implemented");
   }

   public virtual bool Equals(IForeignShell other)
   {
      return this == other;
   }
}
