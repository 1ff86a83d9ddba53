using System.Collections.Generic;
using System.Globalization;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets how bodies are meshed: the blocking decomposition and the solid element shape chosen
    /// (each only when given) go into the bodies' mesh settings, with the sweep faces the blocking
    /// sweeps them from, as AmiMeshBodiesSettingsCommand sets them; then the blockings that hold
    /// the bodies are rebuilt.
    /// </summary>
    public class AmiSetBodyMeshTypeCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalBody> bodies;
        private readonly BlockingDecompositionType? decomposition;
        private readonly ElementShapeType? elementShape;
        private readonly ICollection<IEvaluation> sweepFaces;

        public AmiSetBodyMeshTypeCommand(IInteractionWindow window, ICollection<INominalBody> bodies, BlockingDecompositionType? decomposition,
            ElementShapeType? elementShape, ICollection<IEvaluation> sweepFaces)
            : base(window)
        {
            Argument.IsNotNull("bodies", bodies);
            this.bodies = bodies;
            this.decomposition = decomposition;
            this.elementShape = elementShape;
            this.sweepFaces = sweepFaces;
        }

        public string Name
        {
            get { return "Set Body Mesh Type"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var settings = new Dictionary<string, string>();
            if (decomposition.HasValue)
                settings[AnalysisMeshSettingsParameterType.BlockingDecomposition.ToString()] = ((int)decomposition.Value).ToString(CultureInfo.InvariantCulture);
            if (elementShape.HasValue)
                settings[AnalysisMeshSettingsParameterType.SolidElementShape.ToString()] = ((int)elementShape.Value).ToString(CultureInfo.InvariantCulture);
            new AmiMeshBodiesSettingsCommand(Window, bodies, settings, sweepFaces).Apply();
            BlockingHelper.UpdateBlocking(Window, bodies, null, elementShape);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
