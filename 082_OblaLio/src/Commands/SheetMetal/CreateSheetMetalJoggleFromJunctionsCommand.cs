using System.Collections.Generic;
using System.Linq;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes a joggle of two bends: the joggle takes the faces of both junctions, which it
    /// replaces (the reverse of exploding a joggle into its two bends).
    /// </summary>
    public class CreateSheetMetalJoggleFromJunctionsCommand : WindowCommand, ICommand
    {
        private readonly ISheetMetalJunction fromJunction;
        private readonly ISheetMetalJunction toJunction;

        /// <summary>
        /// Joins the two junctions into a joggle when the command runs.
        /// </summary>
        public CreateSheetMetalJoggleFromJunctionsCommand(IInteractionWindow window, ISheetMetalJunction fromJunction, ISheetMetalJunction toJunction)
            : base(window)
        {
            this.fromJunction = fromJunction;
            this.toJunction = toJunction;
        }

        /// <summary>
        /// The joggle the command made; null until it has run, or when no joggle could be made.
        /// </summary>
        public ISheetMetalJoggle CreatedJoggle { get; private set; }

        /// <summary>
        /// The two junctions of the context's selection, when it holds exactly two junctions of one part.
        /// </summary>
        public static bool TryGetArguments(IInteractionContext context, out ISheetMetalJunction fromJunction, out ISheetMetalJunction toJunction)
        {
            fromJunction = toJunction = null;
            if (context == null || context.Selection == null)
                return false;
            return TryGetArguments(context.Selection.OfType<ISheetMetalJunction>().Distinct().ToList(), out fromJunction, out toJunction);
        }

        /// <summary>
        /// The two junctions, when there are exactly two live junctions of one part; the first is the
        /// junction the joggle goes from.
        /// </summary>
        public static bool TryGetArguments(ICollection<ISheetMetalJunction> junctions, out ISheetMetalJunction fromJunction, out ISheetMetalJunction toJunction)
        {
            fromJunction = toJunction = null;
            if (junctions == null || junctions.Count != 2)
                return false;
            ISheetMetalJunction first = junctions.First();
            ISheetMetalJunction second = junctions.Last();
            if (first == null || second == null || first == second || first.IsDeleted || second.IsDeleted || first.Parent == null || first.Parent != second.Parent)
                return false;
            fromJunction = first;
            toJunction = second;
            return true;
        }

        public string Name
        {
            get { return Properties.NameResources.SheetMetalJoggle; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedJoggle = CreateJoggle(fromJunction, toJunction);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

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
