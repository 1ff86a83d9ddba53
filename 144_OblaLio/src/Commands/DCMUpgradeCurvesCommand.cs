using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Brings sketch curves of a datum into the constraint solver so the sketch can be resumed with
    /// constraints: each curve gets its solver proxy on the datum (made when missing), the reference
    /// curves as reference geometry.
    /// </summary>
    public sealed class DCMUpgradeCurvesCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IHasCurveProxy> curves;
        private readonly ICollection<IHasCurveProxy> referenceCurves;
        private readonly IDatum datum;

        /// <summary>referenceCurves may be null (no reference geometry).</summary>
        public DCMUpgradeCurvesCommand(IInteractionWindow window, ICollection<IHasCurveProxy> curves, ICollection<IHasCurveProxy> referenceCurves, IDatum datum)
            : base(window)
        {
            Argument.IsNotNull("datum", datum);
            this.curves = curves ?? new List<IHasCurveProxy>();
            this.referenceCurves = referenceCurves ?? new List<IHasCurveProxy>();
            this.datum = datum;
        }

        public string Name
        {
            get { return "Upgrade Sketch Curves"; }
        }

        public void Prepare()
        {
            if (datum.IsDeleted)
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            foreach (IHasCurveProxy curve in curves.Where(c => !c.IsDeleted))
                DCMSketchCurveProxyHelper.InitializeDCMGeometry(datum, curve);
            foreach (IHasCurveProxy curve in referenceCurves.Where(c => !c.IsDeleted))
                DCMSketchCurveProxyHelper.InitializeDCMReferenceGeometry(datum, curve);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
