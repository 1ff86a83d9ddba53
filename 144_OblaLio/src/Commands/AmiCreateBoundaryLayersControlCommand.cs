using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts a boundary layers (inflation) control on faces or edges (AnalysisMeshBoundaryLayersControl), one
    /// control a part for the faces and one for the edges, grown into the target picked (the secondary selection),
    /// with the inflation option, layer counts, heights, ratios and thickness of the inputs. The faces and edges
    /// first leave the boundary layers controls that held them.
    /// </summary>
    public class AmiCreateBoundaryLayersControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> items;
        private readonly BoundaryLayersControlInputs inputs;
        private readonly ICollection<IEvaluation> target;

        public AmiCreateBoundaryLayersControlCommand(IInteractionWindow window, ICollection<IEvaluation> items, BoundaryLayersControlInputs inputs, ICollection<IEvaluation> target)
            : base(window)
        {
            Argument.IsNotNull("items", items);
            this.items = items.ToList();
            this.inputs = inputs;
            this.target = target != null ? target.ToList() : new List<IEvaluation>();
        }

        /// <summary>The boundary layers controls made, once the command has run.</summary>
        public ICollection<IAnalysisMeshBoundaryLayersControl> CreatedControls { get; private set; }

        public string Name
        {
            get { return "Create Boundary Layers"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> faces = items.OfType<INominalFace>().Where(f => !f.IsDeleted).Distinct().ToList();
            List<INominalEdge> edges = items.OfType<INominalEdge>().Where(e => !e.IsDeleted).Distinct().ToList();
            if (faces.Count == 0 && edges.Count == 0)
                throw CommandException.Create(Name);
            AmiRemoveBoundaryLayersControlCommand.Remove(faces, edges);

            List<IEvaluation> liveTarget = target.Where(e => e != null && !e.IsDeleted).ToList();
            var created = new List<IAnalysisMeshBoundaryLayersControl>();
            foreach (IGrouping<IPart, INominalFace> partFaces in faces.GroupBy(f => f.Parent.Parent))
                created.Add(AnalysisMeshBoundaryLayersControl.Create(partFaces.Key, partFaces.ToList(), liveTarget, GetParameters(inputs)));
            foreach (IGrouping<IPart, INominalEdge> partEdges in edges.GroupBy(e => e.Parent.Parent))
                created.Add(AnalysisMeshBoundaryLayersControl.Create(partEdges.Key, partEdges.ToList(), liveTarget, GetParameters(inputs)));
            CreatedControls = created;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The control parameters of the inputs, each in the kind the control reads it in (the counts and the
        /// option as integers, the maximum thickness as a length, the rest as numbers).
        /// </summary>
        public static IDictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue> GetParameters(BoundaryLayersControlInputs inputs)
        {
            return new Dictionary<AnalysisMeshBoundaryLayersControlParameterType, IFlexibleParameterValue>
            {
                { AnalysisMeshBoundaryLayersControlParameterType.InflationOptions, new FlexibleIntegerParameterValue((int)inputs.InflationOptions) },
                { AnalysisMeshBoundaryLayersControlParameterType.NumLayers, new FlexibleIntegerParameterValue(inputs.NumLayers) },
                { AnalysisMeshBoundaryLayersControlParameterType.MaxLayers, new FlexibleIntegerParameterValue(inputs.MaxLayers) },
                { AnalysisMeshBoundaryLayersControlParameterType.FirstLayerHeight, new FlexibleDoubleParameterValue(inputs.FirstLayerHeight) },
                { AnalysisMeshBoundaryLayersControlParameterType.FirstAspectRatio, new FlexibleDoubleParameterValue(inputs.FirstAspectRatio) },
                { AnalysisMeshBoundaryLayersControlParameterType.AspectRatio, new FlexibleDoubleParameterValue(inputs.AspectRatio) },
                { AnalysisMeshBoundaryLayersControlParameterType.GrowthRate, new FlexibleDoubleParameterValue(inputs.InflationGrowthRate) },
                { AnalysisMeshBoundaryLayersControlParameterType.TransitionRatio, new FlexibleDoubleParameterValue(inputs.TransitionRatio) },
                { AnalysisMeshBoundaryLayersControlParameterType.MaxThickness, new FlexibleLengthParameterValue(inputs.MaxThickness) },
            };
        }
    }
}
