/*
 * Adds nothing to the base interference problem area: its only constructor passes the parent,
 * solid bodies and nominal bodies straight on.
 */
using System.Collections.Generic;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class ViewEmbeddingInterferenceProblemArea : InterferenceProblemArea
    {
        public ViewEmbeddingInterferenceProblemArea(UIObject parent, ICollection<ISolidBody> bodies, ICollection<INominalBody> evals) : base( parent, bodies, evals )
        {
        }
    }
}
