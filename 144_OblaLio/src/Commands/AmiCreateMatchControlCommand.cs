using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts a mesh match control (AnalysisMeshMatchControl) on high and low faces, in the part of the
    /// first high face: the axis and the vertex pair picked, and the transformation, tolerance and
    /// rotation angle of the inputs.
    /// </summary>
    public class AmiCreateMatchControlCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalFace> highFaces;
        private readonly ICollection<INominalFace> lowFaces;
        private readonly ICollection<IEvaluation> axis;
        private readonly ICollection<IEvaluation> vertices;
        private readonly MatchControlInputs inputs;

        public AmiCreateMatchControlCommand(IInteractionWindow window, ICollection<INominalFace> highFaces, ICollection<INominalFace> lowFaces, ICollection<IEvaluation> axis, ICollection<IEvaluation> vertices, MatchControlInputs inputs)
            : base(window)
        {
            Argument.IsNotNull("highFaces", highFaces);
            Argument.IsNotNull("lowFaces", lowFaces);
            this.highFaces = highFaces.ToList();
            this.lowFaces = lowFaces.ToList();
            this.axis = axis != null ? axis.ToList() : new List<IEvaluation>();
            this.vertices = vertices != null ? vertices.ToList() : new List<IEvaluation>();
            this.inputs = inputs;
        }

        /// <summary>The match control made, once the command has run.</summary>
        public IAnalysisMeshMatchControl CreatedControl { get; private set; }

        public string Name
        {
            get { return "Create Match Control"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalFace> high = highFaces.Where(f => f != null && !f.IsDeleted).ToList();
            List<INominalFace> low = lowFaces.Where(f => f != null && !f.IsDeleted).ToList();
            if (high.Count == 0 || low.Count == 0)
                throw CommandException.Create(Name);
            IPart part = high[0].Parent.Parent;
            CreatedControl = AnalysisMeshMatchControl.Create(part, high, low, axis.Where(e => e != null && !e.IsDeleted).ToList(), vertices.Where(e => e != null && !e.IsDeleted).ToList(), GetParameters(inputs));
            if (CreatedControl == null)
                throw CommandException.Create(Name, high.Cast<IEvaluation>().ToList());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// The control parameters of the inputs: the transformation, the default tolerance and the rotation angle.
        /// The inputs give the angle in degrees; the control holds it in radians (the match tool loads a control's
        /// RotationAngle back into its angle input, which is in radians).
        /// </summary>
        public static IDictionary<AnalysisMeshMatchControlParameterType, IFlexibleParameterValue> GetParameters(MatchControlInputs inputs)
        {
            return new Dictionary<AnalysisMeshMatchControlParameterType, IFlexibleParameterValue>
            {
                { AnalysisMeshMatchControlParameterType.Transformation, new FlexibleIntegerParameterValue((int)inputs.MatchTransformation) },
                { AnalysisMeshMatchControlParameterType.DefaultTolerance, new FlexibleLengthParameterValue(inputs.MatchDefaultTolerance) },
                { AnalysisMeshMatchControlParameterType.RotationAngle, new FlexibleLengthParameterValue(Angle.ToRadians(inputs.RotationAngle)) },
            };
        }
    }
}
