using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Detaches faces from their body into a new body (DetachFacesHelper.DetachFaces; when
    /// tryMakeSolid is set the new body is closed where the faces allow), or detaches every face of
    /// whole bodies into bodies of their own (DetachFacesHelper.DetachEachFace).
    /// </summary>
    public class DetachFacesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<INominalBody> bodies;
        private readonly bool tryMakeSolid;
        private bool aborted;

        public DetachFacesCommand(IInteractionWindow window, ICollection<INominalFace> faces, bool tryMakeSolid)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
            this.tryMakeSolid = tryMakeSolid;
        }

        public DetachFacesCommand(IInteractionWindow window, ICollection<INominalBody> bodies, bool tryMakeSolid)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            this.tryMakeSolid = tryMakeSolid;
        }

        /// <summary>
        /// The selected faces; false when none is selected.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<INominalFace> faces)
        {
            faces = selection == null ? new List<INominalFace>() : selection.OfType<INominalFace>().Where(f => !f.IsDeleted).Distinct().ToList();
            return faces.Count > 0;
        }

        /// <summary>
        /// The selected bodies; false when none is selected.
        /// </summary>
        public static bool TryGetArguments(IEnumerable<IEvaluation> selection, out ICollection<INominalBody> bodies)
        {
            bodies = selection == null ? new List<INominalBody>() : selection.OfType<INominalBody>().Where(b => !b.IsDeleted).Distinct().ToList();
            return bodies.Count > 0;
        }

        public string Name
        {
            get { return "Detach Faces"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (faces != null)
            {
                INominalBody detached;
                aborted = !DetachFacesHelper.DetachFaces(faces, tryMakeSolid, null, out detached);
                return;
            }

            bool detachedAny = false;
            foreach (INominalBody body in bodies)
            {
                if (body.IsDeleted)
                    continue;
                var newBodies = new List<INominalBody>();
                if (DetachFacesHelper.DetachEachFace(body, newBodies, null))
                    detachedAny = true;
            }
            aborted = !detachedAny;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public override bool IsAborted
        {
            get { return aborted; }
        }
    }
}
