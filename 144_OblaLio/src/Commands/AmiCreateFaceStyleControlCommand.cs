using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts a mapped mesh (face style) control on faces (AnalysisMeshFaceStyleControl), one control a part,
    /// holding the corner, end and side points picked and the size, divisions, method, boundary constraint and
    /// mesh type of the inputs. The faces first leave the face style controls that held them. With autoMesh the
    /// faces are marked out of date, so that the next mesh update remeshes them.
    /// </summary>
    public class AmiCreateFaceStyleControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly ICollection<IEdgePoint> cornerPoints;
        private readonly ICollection<IEdgePoint> endPoints;
        private readonly ICollection<IEdgePoint> sidePoints;
        private readonly FaceStyleInputs inputs;
        private readonly bool autoMesh;

        public AmiCreateFaceStyleControlCommand(IInteractionWindow window, ICollection<INominalFace> faces, ICollection<IEdgePoint> cornerPoints, ICollection<IEdgePoint> endPoints,
            ICollection<IEdgePoint> sidePoints, FaceStyleInputs inputs, bool autoMesh)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
            this.cornerPoints = cornerPoints != null ? cornerPoints.ToList() : new List<IEdgePoint>();
            this.endPoints = endPoints != null ? endPoints.ToList() : new List<IEdgePoint>();
            this.sidePoints = sidePoints != null ? sidePoints.ToList() : new List<IEdgePoint>();
            this.inputs = inputs;
            this.autoMesh = autoMesh;
        }

        /// <summary>The face style controls made, once the command has run.</summary>
        public ICollection<IAnalysisMeshFaceStyleControl> CreatedControls { get; private set; }

        public string Name
        {
            get { return "Create Map Mesh Control"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> live = faces.Where(f => f != null && !f.IsDeleted).Distinct().ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            AmiRemoveMapMeshControlCommand.RemoveFaces(live);

            var created = new List<IAnalysisMeshFaceStyleControl>();
            foreach (IGrouping<IPart, INominalFace> partFaces in live.GroupBy(f => f.Parent.Parent))
            {
                List<INominalFace> groupFaces = partFaces.ToList();
                created.Add(AnalysisMeshFaceStyleControl.Create(partFaces.Key, groupFaces, OnFaces(sidePoints, groupFaces), OnFaces(cornerPoints, groupFaces), OnFaces(endPoints, groupFaces), GetParameters(inputs)));
            }
            CreatedControls = created;

            if (autoMesh)
                AmiMeshFaceSettingsCommand.MarkMeshDirty(live.Cast<IEvaluation>());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>The control parameters of the inputs; the element size only when one is given.</summary>
        public static IDictionary<AnalysisMeshFaceStyleControlParameterType, IFlexibleParameterValue> GetParameters(FaceStyleInputs inputs)
        {
            var parameters = new Dictionary<AnalysisMeshFaceStyleControlParameterType, IFlexibleParameterValue>
            {
                { AnalysisMeshFaceStyleControlParameterType.SizeActive, new FlexibleIntegerParameterValue((int)inputs.ActiveSize) },
                { AnalysisMeshFaceStyleControlParameterType.NumberDivision, new FlexibleIntegerParameterValue(inputs.NumberDivision) },
                { AnalysisMeshFaceStyleControlParameterType.Method, new FlexibleIntegerParameterValue((int)inputs.Method) },
                { AnalysisMeshFaceStyleControlParameterType.ConstrainBoundary, new FlexibleIntegerParameterValue((int)inputs.ConstrainBoundary) },
                { AnalysisMeshFaceStyleControlParameterType.MeshType, new FlexibleIntegerParameterValue((int)inputs.MeshType) },
            };
            if (inputs.ElementSize > 0)
                parameters[AnalysisMeshFaceStyleControlParameterType.ElementSize] = new FlexibleLengthParameterValue(inputs.ElementSize);
            return parameters;
        }

        /// <summary>The points that lie on one of the faces.</summary>
        private static ICollection<IEdgePoint> OnFaces(IEnumerable<IEdgePoint> points, ICollection<INominalFace> groupFaces)
        {
            return points.Where(p => p != null && !p.IsDeleted && p.AdjacentFaces.Any(af => groupFaces.Any(f => Equals(f, af)))).ToList();
        }
    }
}
