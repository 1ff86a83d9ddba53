using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts a mesh size control on edges (AnalysisMeshEdgeControl) or on beams
    /// (AnalysisMeshBeamSizeControl): one control a part, holding the size mode, the element size
    /// or division count, the behaviour and the bias of the inputs.
    /// </summary>
    public class AmiCreateEdgeSizeControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<IBeam> beams;
        private readonly SizeControlInputs inputs;

        public AmiCreateEdgeSizeControlCommand(IInteractionWindow window, ICollection<INominalEdge> edges, SizeControlInputs inputs)
            : base(window)
        {
            Argument.IsNotNull("edges", edges);
            this.edges = edges;
            this.beams = new List<IBeam>();
            this.inputs = inputs;
        }

        public AmiCreateEdgeSizeControlCommand(IInteractionWindow window, ICollection<IBeam> beams, SizeControlInputs inputs)
            : base(window)
        {
            Argument.IsNotNull("beams", beams);
            this.edges = new List<INominalEdge>();
            this.beams = beams;
            this.inputs = inputs;
        }

        /// <summary>The size controls made, once the command has run.</summary>
        public ICollection<IEvaluation> CreatedControls { get; private set; }

        public string Name
        {
            get { return "Create Edge Size Control"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var created = new List<IEvaluation>();
            foreach (IGrouping<IPart, INominalEdge> partEdges in edges.Where(e => e != null && !e.IsDeleted).GroupBy(e => e.Parent.Parent))
                created.Add(AnalysisMeshEdgeControl.Create(partEdges.Key, partEdges.ToList(), GetParameters(inputs)));
            foreach (IGrouping<IPart, IBeam> partBeams in beams.Where(b => b != null && !b.IsDeleted).GroupBy(b => b.Parent))
                created.Add(AnalysisMeshBeamSizeControl.Create(partBeams.Key, partBeams.ToList(), GetParameters(inputs)));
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
        /// The control parameters of the inputs: the size mode, behaviour, bias type and bias
        /// option always; the element size, division count, bias factor and growth rate when set.
        /// </summary>
        public static IDictionary<AnalysisMeshEdgeControlParameterType, IFlexibleParameterValue> GetParameters(SizeControlInputs inputs)
        {
            var parameters = new Dictionary<AnalysisMeshEdgeControlParameterType, IFlexibleParameterValue>
            {
                { AnalysisMeshEdgeControlParameterType.SizeMode, new FlexibleIntegerParameterValue((int)inputs.SizeMode) },
                { AnalysisMeshEdgeControlParameterType.Behavior, new FlexibleIntegerParameterValue((int)inputs.Behavior) },
                { AnalysisMeshEdgeControlParameterType.BiasType, new FlexibleIntegerParameterValue((int)inputs.Bias) },
                { AnalysisMeshEdgeControlParameterType.BiasOption, new FlexibleIntegerParameterValue((int)inputs.BiasOption) },
            };
            if (inputs.ElementSize.HasValue)
                parameters[AnalysisMeshEdgeControlParameterType.ElementSize] = new FlexibleLengthParameterValue(inputs.ElementSize.Value);
            if (inputs.NumberDivision > 0)
                parameters[AnalysisMeshEdgeControlParameterType.EdgeDivision] = new FlexibleIntegerParameterValue(inputs.NumberDivision);
            if (inputs.BiasFactor > 0)
                parameters[AnalysisMeshEdgeControlParameterType.BiasFactor] = new FlexibleDoubleParameterValue(inputs.BiasFactor);
            if (inputs.BiasGrowthRate > 0)
                parameters[AnalysisMeshEdgeControlParameterType.BiasGrowthRate] = new FlexibleDoubleParameterValue(inputs.BiasGrowthRate);
            return parameters;
        }
    }
}
