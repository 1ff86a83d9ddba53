using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands
{
    /// <summary>
    /// Slices bodies by the planes of datums, one datum after another; the pieces an earlier
    /// datum made are sliced by the later ones too. The pieces and the sources are the results.
    /// </summary>
    public sealed class SliceBodyByDatumCommand : ICommand
    {
        private readonly ICollection<INominalBody> targetBodies;
        private readonly ICollection<IDatum> datums;
        private readonly CommandResults results;

        public SliceBodyByDatumCommand(ICollection<INominalBody> targetBodies, ICollection<IDatum> datums, CommandResults results)
        {
            Argument.IsNotNull("targetBodies", targetBodies);
            Argument.IsNotNull("datums", datums);
            this.targetBodies = targetBodies;
            this.datums = datums;
            this.results = results ?? new CommandResults();
        }

        public string Name
        {
            get { return "Split Body"; }
        }

        /// <summary>
        /// The datums of the pattern from the member holding first to the member holding last, both
        /// included, in the pattern's order. False when either is not in the pattern.
        /// </summary>
        public static bool CollectDatums(IEvaluationPattern pattern, IDatum first, IDatum last, out ICollection<IDatum> datums)
        {
            datums = new List<IDatum>();
            if (pattern == null || first == null || last == null)
                return false;
            IList<IEvaluationPatternMember> members = pattern.Members;
            int firstIndex = IndexOfMember(members, first);
            int lastIndex = IndexOfMember(members, last);
            if (firstIndex < 0 || lastIndex < 0)
                return false;
            int from = System.Math.Min(firstIndex, lastIndex);
            int to = System.Math.Max(firstIndex, lastIndex);
            for (int i = from; i <= to; i++)
            {
                foreach (IDatum datum in members[i].Evaluations.OfType<IDatum>())
                    datums.Add(datum);
            }
            return datums.Count > 0;
        }

        /// <summary>Every datum of the pattern, in the pattern's order.</summary>
        public static ICollection<IDatum> CollectDatums(IEvaluationPattern pattern)
        {
            if (pattern == null)
                return new List<IDatum>();
            return pattern.Members.SelectMany(m => m.Evaluations).OfType<IDatum>().ToList();
        }

        /// <summary>A pattern can split when each of its members is datums only.</summary>
        public static bool IsSelectableSplitterPattern(IEvaluationPattern pattern)
        {
            return pattern != null && pattern.Members.Count > 0
                && pattern.Members.All(m => m.Evaluations.Count > 0 && m.Evaluations.All(e => e is IDatum));
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var bodies = this.targetBodies.Select(b => Occurrence.GetMaster(b)).Distinct().ToList();
            bool sliced = false;
            foreach (IDatum datum in this.datums)
            {
                foreach (INominalBody nomBody in bodies.ToList())
                {
                    if (nomBody.IsDeleted)
                        continue;
                    ICollection<INominalBody> pieces = SliceBodyByPlaneCommand.SliceBody(nomBody, datum.Plane, this.results);
                    if (pieces == null)
                        continue;
                    sliced = true;
                    bodies.AddRange(pieces);
                }
            }
            if (!sliced)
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

        private static int IndexOfMember(IList<IEvaluationPatternMember> members, IDatum datum)
        {
            for (int i = 0; i < members.Count; i++)
            {
                if (members[i].Evaluations.Contains(datum))
                    return i;
            }
            return -1;
        }
    }
}
