using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Turns holes found in bodies (<see cref="StandardHoleIdentifyHelper.IdentifyHoles"/>) into
    /// hole objects of their parts.
    /// </summary>
    public sealed class IdentifyStandardHolesCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// A hole found in a body: its faces (masters), the face it enters through with the point
        /// of the axis there, and what a hole object of it is made with.
        /// </summary>
        public class IdentifiedHole
        {
            /// <summary>
            /// The face the hole enters through.
            /// </summary>
            public INominalFace ReferenceFace { get; set; }

            /// <summary>
            /// The faces of the hole.
            /// </summary>
            public IList<INominalFace> Faces { get; set; }

            /// <summary>
            /// Where the hole's axis meets the reference face.
            /// </summary>
            public ParamUV Location { get; set; }

            /// <summary>
            /// The sizes and standard of the hole.
            /// </summary>
            public NominalHoleCreationInfo CreationInfo { get; set; }
        }

        private readonly ICollection<IdentifiedHole> holes;

        public IdentifyStandardHolesCommand(IInteractionWindow window, ICollection<IdentifiedHole> holes)
            : base(window)
        {
            Argument.IsNotNull("holes", holes);
            this.holes = holes;
        }

        /// <summary>
        /// The hole objects the command made, once it has run.
        /// </summary>
        public ICollection<INominalHole> CreatedHoles { get; private set; }

        /// <summary>
        /// Makes a hole object of each identified hole whose faces are still there, in the part of
        /// its faces (else the context's current part). Returns the holes made.
        /// </summary>
        public static ICollection<INominalHole> CreateHoles(ICollection<IdentifiedHole> holes, IInteractionWindow window, IDesignContext context)
        {
            Argument.IsNotNull("holes", holes);
            var result = new List<INominalHole>();
            foreach (IdentifiedHole hole in holes)
            {
                if (hole.ReferenceFace == null || hole.ReferenceFace.IsDeleted || hole.Faces == null || hole.Faces.Count == 0 ||
                    hole.Faces.Any(f => f.IsDeleted))
                    continue;

                IPart part = hole.ReferenceFace.Parent.Parent as IPart;
                if (part == null && context != null)
                    part = context.CurrentPart;
                if (part == null)
                    continue;

                INominalHole nomHole = NominalHole.Create(part, hole.ReferenceFace, hole.Location, hole.Faces, hole.CreationInfo);
                if (nomHole != null)
                    result.Add(nomHole);
            }
            return result;
        }

        #region ICommand Members

        public string Name
        {
            get { return Properties.NameResources.Holes; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedHoles = CreateHoles(holes, Window, GetActiveContext<IDesignContext>());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion
    }
}
