/*
 * Groups a body into a lump holding exactly one shell, which the constructor builds with a
 * reference back to this lump. Body and Shells expose them, and their setters throw.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.Collections;

internal class RhinoLump : IForeignLump
{
   private RhinoBody m_body;
   private ICollection<RhinoShell> m_shells;

        public RhinoLump(RhinoBody body)
        {
            m_body = body;
        
        RhinoShell r_shell = new RhinoShell(this);

        m_shells = new List<RhinoShell>
        {
            r_shell
        };
    }
   public virtual ICollection<IForeignShell> Shells
   {
      // A converted collection is built on each call from the internal list of RhinoShell.
      get => CollectionHelper.ConvertAll<RhinoShell, IForeignShell>(m_shells);
      set
      {
         throw new NotImplementedException("Not implemented");
      }
   }

   public virtual IForeignBody Body
   {
      get => m_body;
      set => throw new NotImplementedException("Not implemented");
   }

   public virtual bool Equals(IForeignLump other)
   {
      return this == other;
   }
}
