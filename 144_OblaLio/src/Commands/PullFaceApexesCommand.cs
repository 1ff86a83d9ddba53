using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Pulls the apexes of faces (face points: cone apexes, face corners and control vertices) by
    /// a transform: each point is moved to where the transform takes it and its body is deformed
    /// to follow (the faces of the body that meet the point). With copyFaces the body is copied
    /// first and the copy's points are moved. The extrude puller keeps one command and drives it
    /// with Reset and Update on each drag step.
    /// </summary>
    public sealed class PullFaceApexesCommand : ICommand
    {
        private IRootContext context;
        private ICollection<IFacePoint> facePoints = new List<IFacePoint>();
        private Matrix transform = Matrix.Identity;
        private bool copyFaces;
        private GeometryCommandOptions options;
        private PullResults pullResults;

        public PullFaceApexesCommand()
        {
        }

        /// <summary>The bodies and faces the pull changed or made, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        /// <summary>Forgets the pull: no points.</summary>
        public void Reset()
        {
            context = null;
            facePoints = new List<IFacePoint>();
            transform = Matrix.Identity;
            copyFaces = false;
            pullResults = null;
        }

        /// <summary>Sets the pull of the next apply.</summary>
        public void Update(IRootContext context, ICollection<IFacePoint> facePoints, Matrix transform, bool copyFaces,
            GeometryCommandOptions options, PullResults pullResults)
        {
            this.context = context;
            this.facePoints = facePoints == null ? new List<IFacePoint>() : facePoints.ToList();
            this.transform = transform ?? Matrix.Identity;
            this.copyFaces = copyFaces;
            this.options = options;
            this.pullResults = pullResults;
        }

        public string Name
        {
            get { return "Pull Apexes"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (pullResults == null)
                pullResults = new PullResults();
            if (context == null || transform.IsIdentity)
                return;

            foreach (IGrouping<INominalBody, IFacePoint> bodyPoints in facePoints
                .Where(p => p != null && !p.IsDeleted && p.Parent is INominalFace)
                .GroupBy(p => Occurrence.GetMaster((INominalFace)p.Parent).Parent))
            {
                INominalBody nomBody = bodyPoints.Key;
                ICopyMappingTable mapTable = null;
                if (copyFaces)
                {
                    mapTable = new CopyMappingTable();
                    nomBody = NominalBody.CopyTransformNominalBody(nomBody, Matrix.Identity, nomBody.Parent, false, false, mapTable);
                }

                var deformable = nomBody.Form.Body as IDeformableBody;
                if (deformable == null)
                    throw CommandException.Create(Name, nomBody);
                foreach (IFacePoint facePoint in bodyPoints)
                {
                    INominalFace face = Occurrence.GetMaster((INominalFace)facePoint.Parent);
                    if (mapTable != null)
                        face = (INominalFace)mapTable[face];
                    // The point is taken into the master's space, as the body is.
                    Matrix toMaster = TransformOcc.GetTransformFromMaster(facePoint).Inverse;
                    Point3D point = toMaster * facePoint.Point;
                    Point3D target = toMaster * (transform * facePoint.Point);
                    ICollection<IFace> affected = nomBody.Form.Body.Faces.Where(f => f.ContainsPoint(point)).ToList();
                    if (!deformable.DeformableMovePoint(affected, face.ModelerFace, point, target, new BodyTracker(nomBody)))
                        throw CommandException.Create(Name, nomBody);
                }
                pullResults.AddBodies(new[] { nomBody });
            }

            ExtrudeFacesCommand.SelectResults(context, options, pullResults);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
