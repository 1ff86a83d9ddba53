using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes a layout from sketch curves: for each part the curves belong to, a reference datum on
    /// the sketching plane is made with a layout sketch on it, and the curves are moved into that
    /// sketch (new curves of the same shape, layer and appearance; the old ones are removed).
    /// </summary>
    public sealed class CreateLayoutFromSketchCurvesCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly ICollection<ISketchCurve> curves;
        private readonly List<IDatum> createdDatums = new List<IDatum>();
        private readonly List<ISketchCurve> createdCurves = new List<ISketchCurve>();

        public CreateLayoutFromSketchCurvesCommand(IRootContext rootContext, ICollection<ISketchCurve> curves)
        {
            Argument.IsNotNull("rootContext", rootContext);
            Argument.IsNotNull("curves", curves);
            this.rootContext = rootContext;
            this.curves = curves;
        }

        /// <summary>Makes a layout from the curves on the context's sketching plane.</summary>
        public static bool Execute(IRootContext rootContext, ICollection<ISketchCurve> curves)
        {
            return Session.Current.ExecuteCommand(new CreateLayoutFromSketchCurvesCommand(rootContext, curves));
        }

        /// <summary>The datums the layouts were made on, once the command has run.</summary>
        public ICollection<IDatum> CreatedDatums
        {
            get { return createdDatums; }
        }

        /// <summary>The curves of the layouts, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves
        {
            get { return createdCurves; }
        }

        public string Name
        {
            get { return "Create Layout"; }
        }

        public void Prepare()
        {
            if (rootContext.SketchingPlane == null)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            createdDatums.Clear();
            createdCurves.Clear();
            IPlane plane = rootContext.SketchingPlane;
            foreach (IGrouping<IPart, ISketchCurve> group in curves.Where(c => c != null && !c.IsDeleted && c.Parent != null && c.Parent.Parent is IPart)
                                                                    .GroupBy(c => (IPart)c.Parent.Parent))
            {
                IDatum datum = Datum.Create(group.Key, plane, DatumType.Reference);
                IDCMSketchCurveContainer layout = DCMSketchCurveContainer.Create(datum, null, true, false);
                createdDatums.Add(datum);
                foreach (ISketchCurve curve in group.ToList())
                {
                    ISketchCurve moved = SketchCurve.CreateComplete(new SketchCurveCreationInfo(curve, layout), curve.TrimmedCurve);
                    if (moved == null)
                        throw CommandException.Create(Name);
                    createdCurves.Add(moved);
                    curve.Delete();
                }
            }
            if (createdDatums.Count == 0)
                throw CommandException.Create(Name);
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
    }
}
