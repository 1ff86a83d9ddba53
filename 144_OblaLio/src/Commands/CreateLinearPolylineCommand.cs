using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches a polyline of straight lines through points, in their order: one CreateLineCommand
    /// for each pair of consecutive points (points that coincide with the one before are skipped),
    /// each line starting where the one before ends.
    /// </summary>
    public class CreateLinearPolylineCommand : ICommand, IHasCreatedOrModifiedCurves
    {
        private readonly IRootContext rootContext;
        private readonly IInteractionContext context;
        private readonly IList<Point3D> points;
        private readonly bool centerLine;
        private readonly bool isConstruction;
        private readonly List<CreateLineCommand> lineCommands = new List<CreateLineCommand>();

        public CreateLinearPolylineCommand(IRootContext rootContext, IInteractionContext context, IList<Point3D> points, bool centerLine, bool isConstruction)
        {
            Argument.IsNotNull("points", points);
            this.rootContext = rootContext;
            this.context = context;
            this.points = points;
            this.centerLine = centerLine;
            this.isConstruction = isConstruction;
        }

        /// <summary>The sketch curves the lines made.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return lineCommands.Where(c => c.CreatedOrModifiedCurves != null).SelectMany(c => c.CreatedOrModifiedCurves).Distinct().ToList(); }
        }

        public string Name
        {
            get { return "Create Polyline"; }
        }

        public bool IsAborted
        {
            get { return lineCommands.Count > 0 && lineCommands.All(c => c.IsAborted); }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var vertices = new List<Point3D>();
            foreach (Point3D point in points)
            {
                if (vertices.Count == 0 || !Accuracy.LengthIsZero((point - vertices[vertices.Count - 1]).Magnitude))
                    vertices.Add(point);
            }
            if (vertices.Count < 2)
                throw CommandException.Create(Name);

            for (int i = 1; i < vertices.Count; i++)
            {
                var line = new CreateLineCommand(rootContext, context, vertices[i - 1], vertices[i], centerLine, isConstruction);
                lineCommands.Add(line);
                line.Prepare();
                line.Apply();
            }
        }

        public void Complete()
        {
            foreach (CreateLineCommand line in lineCommands)
                line.Complete();
        }

        public void Finally(bool succeeded)
        {
            foreach (CreateLineCommand line in lineCommands)
                line.Finally(succeeded);
        }
    }
}
