using System;
using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the element shape of faces and puts a mapped mesh (face style) control on them in one step: the faces'
    /// mesh settings get the element shape (AmiMeshFaceSettingsCommand, their meshes and bodies marked out of
    /// date), then the control is made as AmiCreateFaceStyleControlCommand makes it.
    /// </summary>
    public class AmiSetFaceMeshTypeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly ElementShapeType elementShape;
        private readonly FaceStyleInputs inputs;
        private readonly ICollection<IEdgePoint> cornerPoints;
        private readonly ICollection<IEdgePoint> endPoints;
        private readonly ICollection<IEdgePoint> sidePoints;
        private readonly bool autoMesh;

        public AmiSetFaceMeshTypeCommand(IInteractionWindow window, ICollection<INominalFace> faces, ElementShapeType elementShape, FaceStyleInputs inputs,
            ICollection<IEdgePoint> cornerPoints, ICollection<IEdgePoint> endPoints, ICollection<IEdgePoint> sidePoints, bool autoMesh)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces.ToList();
            this.elementShape = elementShape;
            this.inputs = inputs;
            this.cornerPoints = cornerPoints;
            this.endPoints = endPoints;
            this.sidePoints = sidePoints;
            this.autoMesh = autoMesh;
        }

        public string Name
        {
            get { return "Set Face Mesh Type"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var settings = new Dictionary<string, string>
            {
                { AnalysisMeshSettingsParameterType.ElementShape.ToString(), Convert.ToString((int)elementShape) }
            };
            new AmiMeshFaceSettingsCommand(Window, faces, settings, false, true).Apply();
            new AmiCreateFaceStyleControlCommand(Window, faces, cornerPoints, endPoints, sidePoints, inputs, autoMesh).Apply();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
