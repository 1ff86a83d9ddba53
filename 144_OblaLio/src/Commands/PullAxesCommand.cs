using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pulls axes (of holes, cylinders, cones): the faces of each axis move by the distance along
    /// the direction, the faces around following as the window's modification options say. With
    /// allFaces the axis moves every face that shares it, else only the face it was made from.
    /// With copy the faces are copied there instead (both ways when symmetric). The extrude type
    /// is the pull tool's, kept for the record.
    /// </summary>
    public class PullAxesCommand : WindowCommand, ICommand
    {
        private readonly double distance;
        private readonly Direction direction;
        private readonly ICollection<IDatumAxis> axes;
        private readonly bool allFaces;
        private readonly bool copy;
        private readonly bool symmetric;
        private readonly ExtrudeType extrudeType;
        private readonly PullResults pullResults = new PullResults();

        public PullAxesCommand(IInteractionWindow window, double distance, Direction direction, ICollection<IDatumAxis> axes, bool allFaces, bool copy,
            bool symmetric, ExtrudeType extrudeType)
            : base(window)
        {
            this.distance = distance;
            this.direction = direction;
            this.axes = axes == null ? new List<IDatumAxis>() : axes.ToList();
            this.allFaces = allFaces;
            this.copy = copy;
            this.symmetric = symmetric;
            this.extrudeType = extrudeType;
        }

        /// <summary>The pull's extrude type.</summary>
        public ExtrudeType ExtrudeType
        {
            get { return extrudeType; }
        }

        /// <summary>The faces moved and bodies made, once the command has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Pull Axes"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (Accuracy.LengthIsZero(distance))
                return;
            List<INominalFace> faces = GetFaces(axes, allFaces);
            if (faces.Count == 0)
                throw CommandException.Create(Name);

            Move(faces, distance);
            if (copy && symmetric)
                Move(faces, -distance);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>The master faces of the axes: all that share each axis, or the one it was made from.</summary>
        internal static List<INominalFace> GetFaces(IEnumerable<IDatumAxis> axes, bool allFaces)
        {
            var faces = new List<INominalFace>();
            foreach (IDatumAxis axis in axes.Where(a => a != null && !a.IsDeleted))
            {
                if (allFaces)
                    faces.AddRange(axis.AllFaces);
                else if (axis.Evaluation is INominalFace)
                    faces.Add((INominalFace)axis.Evaluation);
            }
            return faces.Where(f => !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct().ToList();
        }

        private void Move(IList<INominalFace> faces, double length)
        {
            Matrix translation = Matrix.CreateTranslation(length * direction.UnitVector);
            ModificationOptions modification = Window.RootContext.ModificationOptions;
            foreach (IGrouping<INominalBody, INominalFace> group in faces.Where(f => !f.IsDeleted).GroupBy(f => f.Parent))
            {
                var transforms = group.Select(f => new KeyValuePair<INominalFace, Matrix>(f, translation)).ToList();
                ICollection<INominalBody> additionalBodies;
                ModificationResult result = FaceRelationship.TransformFaces(group.Key, new TransformCommandOptions(copy, false, false, modification),
                    transforms, out additionalBodies);
                Session.Current.StatusQueue.ReportStatus(result);
                if (!result.Success)
                    throw CommandException.Create(Name, group.Key);
                foreach (INominalFace face in group.Where(f => !f.IsDeleted))
                    pullResults.AddFace(group.Key, face.ModelerFace);
                foreach (INominalBody body in additionalBodies)
                    pullResults.AddBody(body);
            }
        }
    }
}
