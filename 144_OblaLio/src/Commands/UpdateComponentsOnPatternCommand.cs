/*
 * Rebuilds the copies of a component that is mated to patterned geometry, so that one copy of the
 * component, with its mates, sits at each member of every pattern involved. TryCreate takes one
 * selected mating condition, finds the side that resolves to a pattern member, and picks the
 * component on the other side. Apply collects pattern/mate pairs for that component and keeps one
 * leader member per pattern. It deletes sibling copies of the same source that also mate to those
 * patterns, then creates a transformed copy with duplicated mates for each non-leader member. A
 * per-part cache of geometry-to-pattern-member maps is shared across these lookups, so each part's
 * map is built once per call chain.
 */
namespace OblaLio.Commands
{
    using OblaLio.Collections;
    using OblaLio.Properties;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using IComponent = OblaLio.IComponent;

    public sealed class UpdateComponentsOnPatternCommand : WindowCommand, ICommand
    {
        /// <summary>
        /// Pairs a pattern member with the mating dependency that led to it; Apply groups these by
        /// the member's pattern.
        /// </summary>
        struct PatternMatingInfo
        {
            public IPatternMemberBase PatternMember;
            public MatingDependency MatingDependency;

            public PatternMatingInfo(IPatternMemberBase patternMember, MatingDependency matingDependency)
            {
                PatternMember = patternMember;
                MatingDependency = matingDependency;
            }
        }

        /// <summary>
        /// The component that gets copied; TryCreate sets it to the component on the side of the
        /// mate opposite the patterned geometry.
        /// </summary>
        private readonly IComponent component;
        private readonly IMatingCondition mate;

        /// <summary>
        /// Returns null unless the window is non-null and the selection holds exactly one mating
        /// condition. It first tries the dependency built with true, and if that finds any pattern
        /// match it copies the component owning GeometricB. Otherwise it retries with false and
        /// copies GeometricA's component. Each attempt uses a new, discarded cache, and Any() stops
        /// the lazy search at its first match.
        /// </summary>
        public static UpdateComponentsOnPatternCommand TryCreate(IInteractionWindow window, ICollection<IEvaluation> selection)
        {
            if (selection == null || selection.Count != 1)
                return null;

            IMatingCondition mate = selection.First() as IMatingCondition;
            if (window == null || mate == null)
                return null;

            MatingDependency matingDependency = new MatingDependency(mate, true);
            IEnumerable<PatternMatingInfo> matingInfos = GetPatternMatingInfos(new Dictionary<IPart, IMultiValueDictionary<IGeometric, IPatternMemberBase>>(), matingDependency);
            if (matingInfos.Any())
                return new UpdateComponentsOnPatternCommand(window, mate, MateCommand.GetComponent(mate.GeometricB));
            matingDependency = new MatingDependency(mate, false);
            matingInfos = GetPatternMatingInfos(new Dictionary<IPart, IMultiValueDictionary<IGeometric, IPatternMemberBase>>(), matingDependency);
            if (matingInfos.Any())
                return new UpdateComponentsOnPatternCommand(window, mate, MateCommand.GetComponent(mate.GeometricA));
            return null;
        }

        public string Name => Resources.UpdateComponentsOnPatternCommandName;

        public UpdateComponentsOnPatternCommand(IInteractionWindow window, IMatingCondition mate, IComponent component)
            : base(window)
        {
            this.component = component;
            this.mate = mate;
        }

        public void Prepare()
        {
        }       

        private void Failure()
        {
            throw CommandException.Create(Resources.CouldNotUpdateComponentsOnPattern);
        }

        /// <summary>
        /// Collects pairs for every mating dependency of the component in its parent part. A
        /// non-null mate keeps only that condition's dependencies, while null keeps all of them, as
        /// the sibling scan in Apply needs. The cache is passed by ref, so a null one is created
        /// here and the caller keeps it for later calls. The cast throws if the parent is not a
        /// part.
        /// </summary>
        private static List<PatternMatingInfo> GetPatternMatingInfos(IComponent component,
            IMatingCondition mate,
            ref Dictionary<IPart, IMultiValueDictionary<IGeometric, IPatternMemberBase>> geometricToMemberTables)
        {
            IPart part = (IPart)component.Parent;
            if (geometricToMemberTables == null)
                geometricToMemberTables = new Dictionary<IPart, IMultiValueDictionary<IGeometric, IPatternMemberBase>>();
            List<PatternMatingInfo> matingInfos = new List<PatternMatingInfo>();
            foreach (var dependency in part.GetMatingDependencies(component, MatingDependencyFilter.All, true))
            {
                if (mate == null || dependency.MatingCondition == mate)
                    matingInfos.AddRange(GetPatternMatingInfos(geometricToMemberTables, dependency));
            }
            return matingInfos;
        }

        /// <summary>
        /// An iterator, so nothing runs, including the cache insert, until it is enumerated.
        /// AIsTarget picks which side's geometry is examined, and a null geometry yields nothing.
        /// Matches come from two places, and both can yield for the same geometry: the geometry
        /// being an occurrence inside a component pattern member, and entries in the part's pattern
        /// map.
        /// </summary>
        private static IEnumerable<PatternMatingInfo> GetPatternMatingInfos(Dictionary<IPart, IMultiValueDictionary<IGeometric, IPatternMemberBase>> geometricToMemberTables,
            MatingDependency matingDependency)
        {
            IGeometric geometric;
            if (matingDependency.AIsTarget)
                geometric = matingDependency.MatingCondition.GeometricA;
            else
                geometric = matingDependency.MatingCondition.GeometricB;
            if (geometric == null)
                yield break;

            if (geometric is IOccurrence<IGeometric> occurrence &&
                occurrence.ImmediateInstance is IComponentPatternMember componentMember)
            {
                yield return new PatternMatingInfo(componentMember, matingDependency);
            }

            IPart part = geometric.GetParent<IPart>();
            IMultiValueDictionary<IGeometric, IPatternMemberBase> geometricToMemberMap;
            // The part's map is computed by PatternBaseHelper only on the first lookup for that
            // part and reused afterwards.
            if (geometricToMemberTables.ContainsKey(part))
            {
                geometricToMemberMap = geometricToMemberTables[part];
            }
            else
            {
                geometricToMemberMap = PatternBaseHelper.GetPatternMap(part);
                geometricToMemberTables.Add(part, geometricToMemberMap);
            }

            if (geometricToMemberMap.ContainsKey(geometric))
            {
                foreach (IPatternMemberBase patternMember in geometricToMemberMap.GetValues(geometric))
                {
                    yield return new PatternMatingInfo(patternMember, matingDependency);
                }
            }
        }

        public void Apply()
        {
            Dictionary<IPart, IMultiValueDictionary<IGeometric, IPatternMemberBase>> geometricToMemberTables = null;

            List<PatternMatingInfo> matingInfos = GetPatternMatingInfos(component, mate, ref geometricToMemberTables);

            //User may select more than one leader face on the same pattern, this is to
            //make sure we only lay patterns once, since we always want to make all the members
            //match the same one by the end of the command.
            MultiValueDictionary<IPatternBase, PatternMatingInfo> validMatingInfos = new MultiValueDictionary<IPatternBase, PatternMatingInfo>();
            // The first info seen for a pattern fixes its leader member. Later infos for that
            // pattern are kept only if they name the same member, so several mates to the leader
            // all survive and mates to other members are dropped. Example: (P,m1), (P,m2), (P,m1)
            // keeps the first and third.
            foreach (PatternMatingInfo patternMatingInfo in matingInfos)
            {
                var patternBase = patternMatingInfo.PatternMember.Pattern;
                if (validMatingInfos.ContainsKey(patternBase))
                {
                    var patternMemberBase = validMatingInfos.GetValues(patternBase).GetFirstMember().PatternMember;
                    if (patternMatingInfo.PatternMember != patternMemberBase)
                        continue;
                }

                validMatingInfos.Add(patternBase, patternMatingInfo);
            }

            // The component's parent must be a part; a null here would throw at the loop below.
            IPart part = component.Parent as IPart;

            //delete any non-leader sibling components 
            Set<IComponent> duplicateSiblings = new Set<IComponent>();
            // Candidates are the other components in the same part with the same Source as the
            // copied component.
            foreach (IComponent currentSibling in part.Components)
            {
                if (currentSibling.Source == component.Source && currentSibling != component)
                {
                    duplicateSiblings.Add(currentSibling);
                }
            }

            List<IEvaluation> deleters = new List<IEvaluation>(duplicateSiblings.Count);
            // A sibling is queued for deletion only if one of its mates reaches a pattern being
            // rebuilt; siblings mated elsewhere are kept. The break adds each sibling at most
            // once.
            foreach (IComponent currentSibling in duplicateSiblings)
            {
                var patternMatingInfos = GetPatternMatingInfos(currentSibling, null, ref geometricToMemberTables);
                foreach(PatternMatingInfo info in patternMatingInfos)
                {
                    if (validMatingInfos.ContainsKey(info.PatternMember.Pattern))
                    {
                        deleters.Add(currentSibling);
                        break;
                    }
                }

            }
            // Old copies are removed before any new ones are created, so each member ends up with
            // only the copy made below.
            DeleteHelper.DeleteObjects(deleters);
                
            // Every member of each pattern except its leader gets a new component of the same
            // source.
            foreach (IPatternBase pattern in validMatingInfos.Keys)
            {
                var patternMatingInfos = validMatingInfos.GetValues(pattern);
                var leaderMember = patternMatingInfos.GetFirstMember().PatternMember;
                foreach (IPatternMemberBase member in pattern.Members)
                {
                    if (leaderMember != member)
                    {
                        IComponent newMember = Component.Create(part, component.Source);
                        // The leader's inverse times the component transform gives the component's
                        // placement relative to the leader, and the member's transform carries
                        // that onto the member. With an identity leader this reduces to
                        // member.Transform * component.Transform.
                        newMember.Transform = member.Transform * leaderMember.Transform.Inverse * component.Transform;
                        foreach (PatternMatingInfo info in patternMatingInfos)
                        {
                            IOccurrence<IGeometric> occurrence;
                            IGeometric target;
                            // The occurrence's master is looked up later on the new copy; the
                            // target is mapped onto this member's matching geometry.
                            info.MatingDependency.GetGeometries(out occurrence, out target);
                            IGeometric source = null;
                            // Body pattern members map the target by face index and evaluation
                            // members by evaluation index; an index of -1 skips this mate.
                            // Component members use the target master's equivalent occurrence. If
                            // no branch applies or the lookup gives null, no mate is made.
                            if (member is IPatternMember bodyMember && leaderMember is IPatternMember leaderBodyMember)
                            {
                                var index = leaderBodyMember.Faces.IndexOf(target as INominalFace);
                                if (index == -1)
                                    continue;  //something's not right...
                                source = bodyMember.Faces[index];
                            }
                            else if (member is IEvaluationPatternMember evaluationMember1 && leaderMember is IEvaluationPatternMember evaluationMember2)
                            {
                                var index = evaluationMember2.Evaluations.IndexOf(target);
                                if (index == -1)
                                    continue;  //something's not right...
                                source = evaluationMember1.Evaluations[index] as IGeometric;
                            }
                            else if (member is IComponentPatternMember componentMember)
                            {
                                source = ((IOccurrence)componentMember.SourceOccurrence).GetEquivalentOccurrence<IGeometric>(Occurrence.GetMaster(target));
                            }
                            if (source != null)
                            {
                                // Finds the same master geometry on the new copy, so the new mate
                                // binds the copy and not the original.
                                IGeometric matedGeometric = ((IInstance)newMember).GetOccurrence<IGeometric>(occurrence.Master);
                                //make source struck
                                {
                                    var mc = info.MatingDependency.MatingCondition;
                                    // The new mate copies the original's type, reversal, enabled
                                    // state and offset, with the member's geometry as the second
                                    // geometry.
                                    var newMC = MatingCondition.Create(part, mc.Type, matedGeometric, source, true);
                                    newMC.IsReversed = mc.IsReversed;
                                    newMC.IsEnabled = mc.IsEnabled;
                                    newMC.Offset = mc.Offset;
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
