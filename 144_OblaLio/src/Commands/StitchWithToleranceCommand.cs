using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Stitches bodies: open edges lying within the largest gap of one another are sewn together.
    /// With multiple bodies allowed the bodies of one part are sewn into the first of them (bodies
    /// of different parts are never sewn together); otherwise each body is sewn on its own. A sew
    /// handle from the search that found the edges, when given, is applied first.
    /// </summary>
    public sealed class StitchWithToleranceCommand : FixCommand
    {
        private readonly ICollection<INominalBody> bodies;

        /// <summary>
        /// The command for the bodies the selection points name (a face or edge names its body).
        /// findCoincidentSurfaces and stitchWithinComponents are how the edges were searched for.
        /// </summary>
        public StitchWithToleranceCommand(IInteractionWindow window, ICollection<SelectionPoint> bodies, double maxGap, bool allowMultipleBodies,
            bool findCoincidentSurfaces, bool stitchWithinComponents)
            : base(window)
        {
            this.bodies = (bodies == null ? new List<IEvaluation>() : SelectionPoint.Evaluations(bodies))
                .Select(BodyCombineHelper.GetNominalBody).Where(b => b != null).Distinct().ToList();
            MaxGap = maxGap;
            AllowMultipleBodies = allowMultipleBodies;
            FindCoincidentSurfaces = findCoincidentSurfaces;
            StitchWithinComponents = stitchWithinComponents;
        }

        /// <summary>The sew handle of the search that found the edges, or null.</summary>
        public ISewHandle SewHandle { get; set; }

        /// <summary>The largest gap between edges that are sewn.</summary>
        public double MaxGap { get; private set; }

        /// <summary>Whether bodies are sewn to one another, not only each on its own.</summary>
        public bool AllowMultipleBodies { get; private set; }

        /// <summary>Whether coincident surfaces were searched for.</summary>
        public bool FindCoincidentSurfaces { get; private set; }

        /// <summary>Whether the edges were searched for only within components.</summary>
        public bool StitchWithinComponents { get; private set; }

        public override string NameSingular
        {
            get { return "Stitch"; }
        }

        public override string NamePlural
        {
            get { return "Stitch"; }
        }

        public override string ProgressMessage
        {
            get { return "Stitching..."; }
        }

        public override void Apply()
        {
            List<INominalBody> masters = bodies.Where(b => !b.IsDeleted).Select(b => Occurrence.GetMaster(b)).Distinct().ToList();
            if (!AllowMultipleBodies)
            {
                foreach (INominalBody body in masters)
                    Sew(body, new List<INominalBody>());
                return;
            }

            foreach (IGrouping<IPart, INominalBody> group in masters.GroupBy(b => b.Parent).ToList())
            {
                List<INominalBody> partBodies = group.ToList();
                Sew(partBodies[0], partBodies.Skip(1).ToList());
            }
        }

        private void Sew(INominalBody target, List<INominalBody> tools)
        {
            if (target.IsDeleted)
                return;
            ISolidBody targetBody = target.Form.Body;
            var tracker = new BodyTracker(target, tools);
            if (SewHandle != null)
            {
                using (Transaction trans = new Transaction())
                {
                    if (targetBody.SewApply(SewHandle, false, tracker, null))
                    {
                        trans.Commit();
                        SewHandle = null;
                        tracker.SeparateBodies();
                        return;
                    }
                }
            }

            using (Transaction trans = new Transaction())
            {
                if (targetBody.Sew(tools.Select(b => b.Form.Body).ToList(), MaxGap, false, tracker, null))
                {
                    trans.Commit();
                    tracker.SeparateBodies();
                }
            }
        }
    }
}
