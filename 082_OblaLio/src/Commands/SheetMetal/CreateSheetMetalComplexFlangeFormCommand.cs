using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Makes a complex flange form on a folded sheet metal part: each connected run of the chosen
    /// end edges (the tool's primary selection) gets a bent-face form made from the sheet faces at
    /// the edges, bent toward the chosen surface faces (the secondary selection; their first face's
    /// normal gives the form's direction). The form holds the height (H), the inner radius (R1),
    /// the outer radius (R2: inner radius plus the sheet thickness), a 90 degree bend (Alpha) and
    /// the flat length: height plus the bend allowance when one is given, else worked out from
    /// the part's k factor (FlangeFormHelper.ResetFlatLengthParameter). The unfold reads them back
    /// (FlangeFormHelper.GetFlangeFormParams).
    /// </summary>
    public sealed class CreateSheetMetalComplexFlangeFormCommand : WindowCommand, ICommand
    {
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<INominalFace> faces;
        private readonly double radius;
        private readonly double height;
        private readonly double? bendAllowance;

        /// <summary>bendAllowance null leaves the flat length to the part's k factor.</summary>
        public CreateSheetMetalComplexFlangeFormCommand(IInteractionWindow window, ICollection<IEvaluation> edges, ICollection<IEvaluation> faces,
            double radius, double height, double? bendAllowance)
            : base(window)
        {
            this.edges = (edges ?? new List<IEvaluation>()).OfType<INominalEdge>().ToList();
            this.faces = (faces ?? new List<IEvaluation>()).OfType<INominalFace>().ToList();
            this.radius = radius;
            this.height = height;
            this.bendAllowance = bendAllowance;
        }

        /// <summary>The forms made, one a connected run of edges, once the command has run.</summary>
        public ICollection<ISheetMetalForm> CreatedForms { get; private set; }

        public string Name
        {
            get { return "Complex Flange Form"; }
        }

        public void Prepare()
        {
            if (edges.Count == 0 || faces.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            CreatedForms = new List<ISheetMetalForm>();
            List<INominalEdge> liveEdges = edges.Where(e => !e.IsDeleted && e.IsEndEdge() && e.GetSheetFace() != null).ToList();
            INominalFace directionFace = faces.FirstOrDefault(f => !f.IsDeleted);
            if (liveEdges.Count == 0 || directionFace == null)
                throw CommandException.Create(Name);

            ICollection<IList<INominalEdge>> groups;
            if (!FlangeFormHelper.SortEdgeByGroup(liveEdges, out groups))
                throw CommandException.Create(Name);

            Direction normal = directionFace.GetTransformFromMaster() * FaceGeometry.Normal(Occurrence.GetMaster(directionFace).ModelerFace);
            foreach (IList<INominalEdge> group in groups)
            {
                IPart part = group[0].GetParent<IPart>();
                ISheetMetalBehavior behavior = part == null ? null : SheetMetalBehavior.GetBehavior(part);
                if (behavior == null)
                    throw CommandException.Create(Name, group[0]);

                ICollection<INominalFace> formFaces = group.Select(e => e.GetSheetFace()).Where(f => f != null).Distinct().ToList();
                INominalEdge first = group[0];
                Point3D origin = first.GetTransformFromMaster() * Occurrence.GetMaster(first).ModelerEdge.EvalProportion(0.5).Point;

                ISheetMetalForm form = SheetMetalForm.Create(part, SheetMetalFormType.BentFace, SheetMetalFormShape.UserDefined, new Frame(origin, normal),
                    formFaces, GetParameters(behavior.Thickness));
                if (form == null)
                    throw CommandException.Create(Name, first);
                if (!bendAllowance.HasValue && !FlangeFormHelper.ResetFlatLengthParameter(form))
                    throw CommandException.Create(Name, first);
                CreatedForms.Add(form);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private IDictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue> GetParameters(double thickness)
        {
            var parameters = new Dictionary<SheetMetalFormParameterType, ISheetMetalObjectParameterValue>();
            parameters[SheetMetalFormParameterType.H] = new SheetMetalObjectLengthParameterValue(height);
            parameters[SheetMetalFormParameterType.R1] = new SheetMetalObjectLengthParameterValue(radius);
            parameters[SheetMetalFormParameterType.R2] = new SheetMetalObjectLengthParameterValue(radius + thickness);
            parameters[SheetMetalFormParameterType.Alpha] = new SheetMetalObjectAngleParameterValue(Math.PI / 2.0);
            if (bendAllowance.HasValue)
                parameters[SheetMetalFormParameterType.FlatLength] = new SheetMetalObjectLengthParameterValue(height + bendAllowance.Value);
            return parameters;
        }
    }
}
