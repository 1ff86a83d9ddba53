using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a full round: of three adjacent faces of a body, the middle one (the face that
    /// meets both others) is replaced by a round tangent to the two side faces, of half the
    /// distance between them at the middle face.
    /// </summary>
    public sealed class FullFilletCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> faces;

        public FullFilletCommand(IInteractionWindow window, ICollection<IEvaluation> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
        }

        /// <summary>The round faces made, once the command has run.</summary>
        public ICollection<INominalFace> CreatedFaces { get; private set; }

        public string Name
        {
            get { return "Full Round"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> nomFaces = faces.OfType<INominalFace>().Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct().ToList();
            if (nomFaces.Count != 3 || nomFaces.Any(f => f.Parent != nomFaces[0].Parent))
                throw CommandException.Create(Name);

            INominalFace middle = nomFaces.FirstOrDefault(f => nomFaces.Where(o => o != f).All(o => f.ModelerFace.GetCommonEdges(o.ModelerFace).Count > 0));
            if (middle == null)
                throw CommandException.Create(Name);
            List<INominalFace> sides = nomFaces.Where(f => f != middle).ToList();

            Point3D helpPoint = FaceGeometry.Point(middle.ModelerFace, 0.5, 0.5);
            Point3D onFirst = sides[0].ModelerFace.Surface.ProjectPoint(helpPoint).Point;
            Point3D onSecond = sides[1].ModelerFace.Surface.ProjectPoint(helpPoint).Point;
            double radius = (onFirst - onSecond).Magnitude / 2;
            if (!Accuracy.LengthIsPositive(radius))
                throw CommandException.Create(Name);

            INominalBody body = middle.Parent;
            ICollection<IFace> created = body.Form.Body.ApplyEntityEntityBlend(sides[0].ModelerFace, sides[1].ModelerFace, radius, helpPoint, new BodyTracker(body));
            if (created == null || created.Count == 0)
                throw CommandException.Create(Name, body);
            CreatedFaces = created.Select(f => body.Form.GetDesignFace(f)).Where(f => f != null).ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
