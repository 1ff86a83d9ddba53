using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes interference between bodies: of each two interfering bodies one is cut by the other,
    /// so they no longer share volume. With cutSmallerBody the smaller body (by volume) is cut,
    /// otherwise the larger one; the cutting body is left as it is.
    /// </summary>
    public sealed class FixInterferenceCommand : FixCommand
    {
        private readonly ICollection<INominalBody> bodies;

        /// <summary>The command for the bodies the selection points name (a face or edge names its body).</summary>
        public FixInterferenceCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, bool cutSmallerBody)
            : base(window)
        {
            bodies = (selectionPoints == null ? new List<IEvaluation>() : SelectionPoint.Evaluations(selectionPoints))
                .Select(BodyCombineHelper.GetNominalBody).Where(b => b != null).Distinct().ToList();
            CutSmallerBody = cutSmallerBody;
        }

        /// <summary>Whether the smaller of two bodies is cut (else the larger).</summary>
        public bool CutSmallerBody { get; private set; }

        public override string NameSingular
        {
            get { return "Fix Interference"; }
        }

        public override string NamePlural
        {
            get { return "Fix Interferences"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing interferences..."; }
        }

        public override void Apply()
        {
            List<INominalBody> live = bodies.ToList();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    INominalBody first = live[i];
                    INominalBody second = live[j];
                    if (first.IsDeleted || second.IsDeleted)
                        continue;
                    bool firstSmaller = Volume(first) < Volume(second);
                    if (CutSmallerBody == firstSmaller)
                        Cut(first, second);
                    else
                        Cut(second, first);
                }
            }
        }

        private static double Volume(INominalBody body)
        {
            double volume;
            return body.TryGetVolume(out volume) ? volume : 0;
        }

        /// <summary>Takes a copy of the tool, placed where it stands, out of the target.</summary>
        private static void Cut(INominalBody target, INominalBody tool)
        {
            INominalBody targetMaster = Occurrence.GetMaster(target);
            ISolidBody toolBody = Occurrence.GetMaster(tool).Form.Body.Copy();
            toolBody.Transform(target.GetTransformFromMaster().Inverse * tool.GetTransformFromMaster());
            using (Transaction trans = new Transaction())
            {
                var tracker = new BodyTracker(targetMaster);
                if (targetMaster.Form.Body.Boolean(toolBody, BooleanOperation.Subtract, new BooleanOptions(), tracker, null))
                {
                    trans.Commit();
                    tracker.SeparateBodies();
                }
            }
        }
    }
}
