using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Copies the edges of the selected bodies (and of the bodies of the selected parts and
    /// components) as curves of the active context's sketch, where the edges stand in the world.
    /// </summary>
    public sealed class CopyEdgesCommand : WindowCommand, ICommand
    {
        public CopyEdgesCommand(IInteractionWindow window)
            : base(window)
        {
            SketchCurves = new List<ISketchCurve>();
        }

        /// <summary>The curves made, once the command has run.</summary>
        public ICollection<ISketchCurve> SketchCurves { get; private set; }

        public string Name
        {
            get { return "Copy Edges"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDesignContext context = Window.GetActiveContext<IDesignContext>();
            if (context == null)
                throw CommandException.Create(Name);
            var curves = new List<ISketchCurve>();
            foreach (INominalBody body in SelectionHelper.GetAllBodies(context.Selection).Where(b => !b.IsDeleted))
            {
                INominalBody master = Occurrence.GetMaster(body);
                List<ITrimmedCurve> edgeCurves = master.Edges.Where(e => !e.IsDeleted)
                    .Select(e => (ITrimmedCurve)TrimmedCurve.Create(e.ModelerEdge.Curve.Clone(), e.ModelerEdge.Interval)).ToList();
                if (edgeCurves.Count > 0)
                    curves.AddRange(IntersectHelper.CreateCurves(context, edgeCurves, TransformOcc.GetTransformFromMaster(body)));
            }
            SketchCurves = curves;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
