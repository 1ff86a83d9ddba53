using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Merges bodies into one: each body is united with the first, closed bodies into a closed
    /// body, open ones (sewn where they meet) into an open body. A body of another part is merged
    /// only when it may be made independent: then it is taken out of its part and merged, placed
    /// where it stands, into the first body's part. A body that can't be merged stops the command
    /// (nothing changes) when it aborts on error; otherwise it is left as it was.
    /// </summary>
    public sealed class MergeBodiesCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly ICollection<INominalBody> bodies;
        private readonly CommandResults results;
        private readonly bool abortOnError;
        private readonly bool canMakeIndependent;

        public MergeBodiesCommand(IRootContext rootContext, ICollection<INominalBody> bodies, CommandResults results, bool abortOnError)
            : this(rootContext, bodies, results, abortOnError, true)
        {
        }

        public MergeBodiesCommand(IRootContext rootContext, ICollection<INominalBody> bodies, CommandResults results, bool abortOnError, bool canMakeIndependent)
        {
            Argument.IsNotNull("bodies", bodies);
            this.rootContext = rootContext;
            this.bodies = bodies;
            this.results = results;
            this.abortOnError = abortOnError;
            this.canMakeIndependent = canMakeIndependent;
            FailedBodies = new List<INominalBody>();
        }

        /// <summary>The body the others were merged into, once the command has run.</summary>
        public INominalBody MergedBody { get; private set; }

        /// <summary>The bodies that could not be merged, once the command has run.</summary>
        public ICollection<INominalBody> FailedBodies { get; private set; }

        public string Name
        {
            get { return "Merge Bodies"; }
        }

        /// <summary>True when fewer than two bodies were left to merge: nothing changed.</summary>
        public bool IsAborted { get; private set; }

        public void Prepare()
        {
        }

        public void Apply()
        {
            List<INominalBody> live = bodies.Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            IsAborted = live.Count < 2;
            if (IsAborted)
                return;

            INominalBody target = live[0];
            INominalBody targetMaster = Occurrence.GetMaster(target);
            Matrix fromTarget = target.GetTransformFromMaster();
            Matrix toTarget = fromTarget.Inverse;

            foreach (INominalBody body in live.Skip(1))
            {
                if (body.IsDeleted || targetMaster.IsDeleted)
                    continue;
                INominalBody tool = Occurrence.GetMaster(body);
                if (tool.Parent != targetMaster.Parent || body.GetTransformFromMaster() != fromTarget)
                {
                    if (!canMakeIndependent)
                    {
                        Fail(body);
                        continue;
                    }
                    ISolidBody copy = tool.Form.Body.Copy();
                    copy.Transform(toTarget * body.GetTransformFromMaster());
                    tool.Delete();
                    tool = NominalBody.Create(targetMaster.Parent, copy);
                }

                bool merged = targetMaster.Form.Body.IsClosedBody && tool.Form.Body.IsClosedBody
                    ? PullHelper.UniteTwoBodiesToClosedBody(targetMaster, tool, true, null, null)
                    : PullHelper.UniteTwoOpenBodiesToOpenBody(targetMaster, tool);
                if (!merged)
                    Fail(body);
            }

            MergedBody = targetMaster;
            if (results != null && !targetMaster.IsDeleted)
                results.AddBody(targetMaster);
        }

        private void Fail(INominalBody body)
        {
            if (abortOnError)
                throw CommandException.Create(Name, body);
            FailedBodies.Add(body);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
