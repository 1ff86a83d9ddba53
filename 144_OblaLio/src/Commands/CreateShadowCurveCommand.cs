using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the shadow (draft parting) curves the draft analysis found into sketch curves: each
    /// curve, given in world space, goes into the part of the body it was found on (the host at
    /// the same place in the host list), in that body's master space, on the window's creation
    /// layer.
    /// </summary>
    public sealed class CreateShadowCurveCommand : WindowCommand, ICommand
    {
        private readonly IList<IEvaluation> hosts;
        private readonly IList<ITrimmedCurve> curves;
        private readonly List<ISketchCurve> createdCurves = new List<ISketchCurve>();

        public CreateShadowCurveCommand(IInteractionWindow window, IList<IEvaluation> hosts, IList<ITrimmedCurve> curves)
            : base(window)
        {
            Argument.IsNotNull("hosts", hosts);
            Argument.IsNotNull("curves", curves);
            this.hosts = hosts;
            this.curves = curves;
        }

        /// <summary>The sketch curves made, once the command has run.</summary>
        public ICollection<ISketchCurve> Curves
        {
            get { return createdCurves; }
        }

        public string Name
        {
            get { return "Create Shadow Curve"; }
        }

        public void Prepare()
        {
            if (hosts.Count != curves.Count)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            createdCurves.Clear();
            ILayer layer = Window.RootContext.CreationLayer;
            for (int i = 0; i < curves.Count; i++)
            {
                IEvaluation host = hosts[i];
                ITrimmedCurve curve = curves[i];
                if (host == null || host.IsDeleted || curve == null)
                    continue;
                IPart part = host.GetParentOrSelf<IPart>();
                if (part == null)
                    continue;
                IPart masterPart = Occurrence.GetMaster(part);
                Matrix fromMaster = TransformOcc.GetTransformFromMaster(part);
                ITrimmedCurve masterCurve = fromMaster == Matrix.Identity ? curve : TrimmedCurve.Create(curve, fromMaster.Inverse);
                ISketchCurveContainer sketch = SketchHelper.DemandSketch(masterPart, null, SketchCurveContainerType.Generic);
                ISketchCurve created = SketchCurve.CreateComplete(new SketchCurveCreationInfo(sketch, layer), masterCurve);
                if (created != null)
                    createdCurves.Add(created);
            }
            if (createdCurves.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
