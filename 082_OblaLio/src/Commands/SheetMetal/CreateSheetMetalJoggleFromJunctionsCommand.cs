using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes a joggle of two bends: the joggle takes the faces of both junctions, which it
    /// replaces (the reverse of exploding a joggle into its two bends).
    /// </summary>
    public class CreateSheetMetalJoggleFromJunctionsCommand
    {
        /// <summary>
        /// The joggle of the two junctions' faces, in their part; the junctions are deleted. Null,
        /// with nothing changed, when a junction is missing or deleted, both are the same, or they
        /// lie in different parts.
        /// </summary>
        public static ISheetMetalJoggle CreateJoggle(ISheetMetalJunction junctionA, ISheetMetalJunction junctionB)
        {
            if (junctionA == null || junctionB == null || junctionA == junctionB || junctionA.IsDeleted || junctionB.IsDeleted)
                return null;
            IPart part = junctionA.Parent;
            if (part == null || part != junctionB.Parent)
                return null;
            var faces = new List<INominalFace>(junctionA.Faces);
            foreach (INominalFace face in junctionB.Faces)
            {
                if (!faces.Contains(face))
                    faces.Add(face);
            }
            ISheetMetalJoggle joggle = SheetMetalJoggle.Create(part, faces, null);
            if (joggle == null)
                return null;
            junctionA.Delete();
            junctionB.Delete();
            return joggle;
        }
    }
}
