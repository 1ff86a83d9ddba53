using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts a mesh size control on faces (AnalysisMeshFaceControl), one control a part, holding the
    /// element size, behaviour and the size-function settings of the inputs that are set.
    /// </summary>
    public class AmiCreateFaceSizeControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> faces;
        private readonly SizeControlInputs inputs;

        public AmiCreateFaceSizeControlCommand(IInteractionWindow window, ICollection<INominalFace> faces, SizeControlInputs inputs)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
            this.inputs = inputs;
        }

        /// <summary>The size controls made, once the command has run.</summary>
        public ICollection<IAnalysisMeshFaceControl> CreatedControls { get; private set; }

        public string Name
        {
            get { return "Create Face Size Control"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var created = new List<IAnalysisMeshFaceControl>();
            foreach (IGrouping<IPart, INominalFace> partFaces in faces.Where(f => f != null && !f.IsDeleted).GroupBy(f => f.Parent.Parent))
                created.Add(AnalysisMeshFaceControl.Create(partFaces.Key, partFaces.ToList(), GetParameters(inputs)));
            if (created.Count == 0)
                throw CommandException.Create(Name);
            CreatedControls = created;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The control parameters of the inputs: the behaviour and priority 0 always (as controls
        /// made from a face are); every size setting that is set.
        /// </summary>
        public static IDictionary<AnalysisMeshFaceControlParameterType, IFlexibleParameterValue> GetParameters(SizeControlInputs inputs)
        {
            var parameters = new Dictionary<AnalysisMeshFaceControlParameterType, IFlexibleParameterValue>
            {
                { AnalysisMeshFaceControlParameterType.Behavior, new FlexibleIntegerParameterValue((int)inputs.Behavior) },
                { AnalysisMeshFaceControlParameterType.PriorityParameter, new FlexibleIntegerParameterValue(0) },
            };
            if (inputs.ElementSize.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.ElementSize] = new FlexibleLengthParameterValue(inputs.ElementSize.Value);
            if (inputs.DefeatureSize.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.DefeatureSize] = new FlexibleLengthParameterValue(inputs.DefeatureSize.Value);
            if (inputs.GrowthRate.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.GrowthRate] = new FlexibleDoubleParameterValue(inputs.GrowthRate.Value);
            if (inputs.GrowthHeight.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.GrowthHeight] = new FlexibleLengthParameterValue(inputs.GrowthHeight.Value);
            if (inputs.SizeFunction.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.SizeFunction] = new FlexibleIntegerParameterValue((int)inputs.SizeFunction.Value);
            if (inputs.CurvatureMinSize.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.CurvatureMinimumSize] = new FlexibleLengthParameterValue(inputs.CurvatureMinSize.Value);
            if (inputs.CurvatureNormalAngle.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.CurvatureNormalAngle] = new FlexibleAngleParameterValue(inputs.CurvatureNormalAngle.Value);
            if (inputs.ProximityMinSize.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.ProximityMinimumSize] = new FlexibleLengthParameterValue(inputs.ProximityMinSize.Value);
            if (inputs.NumCellsAcrossGap.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.NumCellsAcrossGaps] = new FlexibleIntegerParameterValue(inputs.NumCellsAcrossGap.Value);
            if (inputs.ProximityDirection.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.ProximityDirection] = new FlexibleIntegerParameterValue((int)inputs.ProximityDirection.Value);
            if (inputs.ProximitySizeFunctionSource.HasValue)
                parameters[AnalysisMeshFaceControlParameterType.ProximitySizeFunctionSource] = new FlexibleIntegerParameterValue((int)inputs.ProximitySizeFunctionSource.Value);
            return parameters;
        }
    }
}
