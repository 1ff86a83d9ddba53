using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a tube: a circle of the radius, at the start of the path and square to it, swept
    /// along the path curves. The tube body is made in the design context's current part and
    /// merged with the bodies there as the extrude type says (added, cut, new surface...).
    /// </summary>
    public sealed class CreateTubeCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly IDesignContext designContext;
        private readonly ICollection<ITrimmedCurve> curves;
        private readonly ExtrudeType extrudeType;
        private readonly double radius;

        public CreateTubeCommand(IRootContext rootContext, IDesignContext designContext, ICollection<ITrimmedCurve> curves, ExtrudeType extrudeType, double radius)
        {
            Argument.IsNotNull("rootContext", rootContext);
            Argument.IsNotNull("designContext", designContext);
            Argument.IsNotNull("curves", curves);
            this.rootContext = rootContext;
            this.designContext = designContext;
            this.curves = curves;
            this.extrudeType = extrudeType;
            this.radius = radius;
        }

        /// <summary>The sketch segments the path curves were drawn as, when the tube was drawn.</summary>
        public ICollection<ISegment> SegPaths { get; set; }

        /// <summary>The tube body made, once the command has run.</summary>
        public INominalBody CreatedBody { get; private set; }

        #region ICommand Members

        public string Name
        {
            get { return "Tube"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<ITrimmedCurve> path = curves.Where(c => c != null).ToList();
            if (path.Count == 0 || radius <= 0)
                throw CommandException.Create(Name);

            ICurveEvaluation start = path[0].EvalProportion(0);
            var profile = new List<ITrimmedCurve> { new TrimmedCurve(new Circle(start.Point, start.Tangent, radius), new Interval(0, 2 * System.Math.PI)) };

            IModel model = DefaultModeler.Modeler.CreateModel();
            ISolidBody tube = model.ExtrudeSketch(path, profile, null, false);
            if (tube == null)
                throw CommandException.Create(Name);

            IPart part = designContext.CurrentPart ?? designContext.RootPart;
            INominalBody body = NominalBody.CreateComplete(part, tube, null, rootContext.CreationLayer, rootContext.CreationColor);
            PullHelper.MergeNomBody(rootContext, body, extrudeType, null);
            CreatedBody = body.IsDeleted ? null : body;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        #endregion
    }
}
