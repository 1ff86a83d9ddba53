/*
 * Builds and applies commands that add mating conditions between assembly components. TryCreate
 * checks a selection and hands it to one of three factories: anchor on one component, rigid among
 * two or more sibling components, or a mate between two geometries; each returns null when the
 * selection doesn't fit. For two-geometry mates, GetCommonPart walks occurrence chains until the
 * geometries lie in different components of one part, and CreateConditionOrReverse decides whether
 * the reversed form fits better. Apply then creates the conditions, may reorder components and run
 * a trial solve, marks touched components modified, and deletes the new conditions again unless
 * KeepConditions is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.ConstraintSolver;
using OblaLio.ComponentConstraintSolver;

namespace OblaLio.Commands
{
    public sealed class MateCommand
    {
        /// <summary>
        /// Conditions created by Apply; emptied again at the end of Apply when keepConditions is
        /// false, so it only holds them when the command keeps its result.
        /// </summary>
        private readonly List<IMatingCondition> newMatingConditions = new List<IMatingCondition>();
        private readonly IPart part;
        private readonly MatingConditionType type;
        private readonly IGeometric geomA;
        private readonly IGeometric geomB;
        private readonly ICollection<IComponent> components;
        private readonly bool isReversed;
        private readonly bool enabled;
        /// <summary>
        /// Filled by Apply with every component the command touches, so each can be marked modified
        /// afterwards.
        /// </summary>
        private List<IComponent> modifiedComponents = null;
        private bool keepConditions = false;
        /// <summary>
        /// Set during Apply's trial solve: true once an anchor is put on compB, cleared again if
        /// the new condition is still unsatisfied after that anchor is removed and the masters are
        /// updated.
        /// </summary>
        private bool usedAnchor = false;

        /// <summary>
        /// Used for anchor and rigid commands, which act on components; geomA and geomB stay null
        /// here.
        /// </summary>
        private MateCommand(IPart part, MatingConditionType type, ICollection<IComponent> components, bool keepConditions, bool enabled = true)
        {
            this.part = part;
            this.type = type;
            this.components = components;
            this.keepConditions = keepConditions;
            this.enabled = enabled;
        }

        /// <summary>
        /// Used for two-geometry mates; components stays null, so Apply gathers the components from
        /// the geometries.
        /// </summary>
        private MateCommand(IPart part, MatingConditionType type, IGeometric geomA, IGeometric geomB, bool isReversed, bool keepConditions, bool enabled = true)
        {
            this.part = part;
            this.type = type;
            this.geomA = geomA;
            this.geomB = geomB;
            this.isReversed = isReversed;
            this.keepConditions = keepConditions;
            this.enabled = enabled;
        }

        /// <summary>
        /// Conditions whose type still has an unknown value are skipped rather than compared; an
        /// empty collection gives false.
        /// </summary>
        public static bool MatingConditionExists(ICollection<IMatingCondition> mates, MatingConditionType type)
        {
            foreach (IMatingCondition mate in mates)
            {
                if (mate.Type.HasUnknownValue)
                    continue;

                if (mate.Type == type)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Any type other than Anchor and Rigid, Unknown included, takes the two-geometry path.
        /// </summary>
        public static MateCommand TryCreate(ICollection<IEvaluation> selection, MatingConditionType type, bool keepConditions, bool enabled = true)
        {
            if (type == MatingConditionType.Anchor)
                return TryCreateAnchorCommand(selection, keepConditions, enabled);
            else if (type == MatingConditionType.Rigid)
                return TryCreateRigidCommands(selection, keepConditions, enabled);
            else
                return TryCreateTwoGeometricCommand(selection, type, keepConditions, enabled);
        }

        /// <summary>
        /// For callers that only need the verdict and the reverse flag; the transforms and
        /// constraints are discarded.
        /// </summary>
        public static bool CreateConditionOrReverse(MatingConditionType type, IGeometric geometric1, IGeometric geometric2, out bool reverse)
        {
            TransformConstraintSolver.Transform transform1;
            TransformConstraintSolver.Transform transform2;
            System.Collections.Generic.ICollection<Constraint> constraints;
            return CreateConditionOrReverse(type, geometric1, geometric2, out transform1, out transform2, out constraints, out reverse);
        }

        /// <summary>
        /// Builds the mate's constraints twice against identity transforms, unreversed (A) and
        /// reversed (B), and scores each by the sum of squared constraint values. Returns false
        /// only when neither form can be built. Reversal is chosen if only B can be built, or if
        /// both can and errorB beats errorA by more than the squared accuracy; for example errorA 4
        /// and errorB 1 gives reverse. FrameAlignment is never reversed.
        /// </summary>
        public static bool CreateConditionOrReverse(MatingConditionType type, IGeometric geometric1, IGeometric geometric2, out TransformConstraintSolver.Transform transform1, out TransformConstraintSolver.Transform transform2, out ICollection<Constraint> constraints, out bool reverse)
        {
            constraints = null;
            transform1 = new TransformConstraintSolver.Transform(Matrix.Identity);
            transform2 = new TransformConstraintSolver.Transform(Matrix.Identity);
            reverse = false;

            // Each list starts with normalization constraints on both rotation quaternions, so
            // these are part of the score as well.
            List<Constraint> constraintsA = new List<Constraint>();
            constraintsA.Add(new TransformConstraintSolver.QuaternionNormalizationConstraint(transform1.Rotation));
            constraintsA.Add(new TransformConstraintSolver.QuaternionNormalizationConstraint(transform2.Rotation));
            // The two calls differ only in the third argument, false here and true below; their
            // return value says whether that form could be built.
            bool canReverseA = ComponentConstraintInfo.AddConstraintsTwoGeometric(type, 0, false, false, false, geometric1, geometric2, constraintsA, transform1, transform2);
            double errorA = 0;
            // A form that cannot be built keeps error 0, but the checks below never compare such
            // an error.
            if (canReverseA)
            {
                foreach (Constraint constraint in constraintsA)
                    errorA += constraint.Value * constraint.Value;
            }

            List<Constraint> constraintsB = new List<Constraint>();
            constraintsB.Add(new TransformConstraintSolver.QuaternionNormalizationConstraint(transform1.Rotation));
            constraintsB.Add(new TransformConstraintSolver.QuaternionNormalizationConstraint(transform2.Rotation));
            bool canReverseB = ComponentConstraintInfo.AddConstraintsTwoGeometric(type, 0, true, false, false, geometric1, geometric2, constraintsB, transform1, transform2);
            double errorB = 0;
            if (canReverseB)
            {
                foreach (Constraint constraint in constraintsB)
                    errorB += constraint.Value * constraint.Value;
            }

            if (!canReverseA && !canReverseB)
                return false;

            if (canReverseB && !canReverseA)
                reverse = true;
            else if (canReverseA && canReverseB)
                reverse = errorB < (errorA - (Accuracy.DoubleAccuracy * Accuracy.DoubleAccuracy));

            // For FrameAlignment, or when A wins, reverse is forced back to false and A's
            // constraints are returned.
            if (reverse && type != MatingConditionType.FrameAlignment)
                constraints = constraintsB;
            else
            {
                reverse = false;
                constraints = constraintsA;
            }

            return true;
        }

        /// <summary>
        /// A body or hole with exactly one face yields that face; anything else is used as-is if it
        /// is geometry, otherwise null.
        /// </summary>
        private static IGeometric GetGeometric(IEvaluation evaluation)
        {
            // hack for edge-case of single face body with a geometry instance applied
            if (evaluation is INominalBody && ((INominalBody)evaluation).Faces.Count == 1)
                return ((INominalBody)evaluation).Faces.First();
            if (evaluation is INominalHole && ((INominalHole)evaluation).Faces.Count == 1)
                return ((INominalHole)evaluation).Faces.First();

            return evaluation as IGeometric;
        }

        /// <summary>
        /// Every failed check returns null: the selection must give two items, both must resolve to
        /// geometry in one common part, no condition of this type may already join them, and a
        /// constraint set must be buildable.
        /// </summary>
        private static MateCommand TryCreateTwoGeometricCommand(ICollection<IEvaluation> selection, MatingConditionType type, bool keepConditions, bool enabled = true)
        {
            IEvaluation geometric1;
            IEvaluation geometric2;

            if (!CollectionHelper.TryGetMembers(selection, out geometric1, out geometric2))
                return null;

            IGeometric geomA = GetGeometric(geometric1);
            IGeometric geomB = GetGeometric(geometric2);
            if (geomA == null || geomB == null)
                return null;

            // Should we change the type to frame alignment if we're matching on coordinate systems instead of coordinate system geometries
            if (type == MatingConditionType.Unknown && geomA is ICoordinateSystem && geomB is ICoordinateSystem)
                type = MatingConditionType.FrameAlignment;

            IComponent compA;
            IComponent compB;
            // May replace geomA and geomB with their originals when both sit in the same
            // component; the later checks and the command use the replaced values.
            IPart part = GetCommonPart(ref geomA, ref geomB, out compA, out compB);
            if (part == null)
                return null;

            // An existing condition of the same type on this pair blocks the command, so no
            // duplicate is created.
            if (MatingConditionExists(OblaLio.Part.GetMatingConditions(part, geomA, geomB), type))
                return null;

            bool reverse;
            if (!CreateConditionOrReverse(type, geomA, geomB, out reverse))
                return null;

            return new MateCommand(part, type, geomA, geomB, reverse, keepConditions, enabled);
        }

        /// <summary>
        /// Needs exactly one selected item that resolves to a component whose parent is a part.
        /// </summary>
        private static MateCommand TryCreateAnchorCommand(ICollection<IEvaluation> selection, bool keepConditions, bool enabled = true)
        {
            IEvaluation single;
            if (!CollectionHelper.TryGetSingleMember(selection, out single))
                return null;

            IComponent component = GetComponent(single);
            if (component == null)
                return null;

            IPart part = component.Parent as IPart;
            if (part == null)
                return null;

            return new MateCommand(part, MatingConditionType.Anchor, CollectionHelper.Collection(component), keepConditions, enabled);
        }

        /// <summary>
        /// Every selected item must resolve to a component, the set must hold at least two distinct
        /// components, and all must share the first one's parent part. Selecting one component
        /// twice counts once and so returns null.
        /// </summary>
        private static MateCommand TryCreateRigidCommands(ICollection<IEvaluation> selection, bool keepConditions, bool enabled = true)
        {
            Set<IComponent> components = new Set<IComponent>();
            foreach (IEvaluation evaluation in selection)
            {
                IComponent component = GetComponent(evaluation);
                if (component == null)
                    return null;
                components.Add(component);
            }

            if (components.Count < 2)
                return null;

            IPart part = CollectionHelper.GetFirstMember(components).Parent as IPart;
            if (part == null)
                return null;

            foreach (IComponent component in components)
            {
                if (component.Parent != part)
                    return null;
            }

            return new MateCommand(part, MatingConditionType.Rigid, components, keepConditions, enabled);
        }

        public static IPart GetCommonPart(ref IGeometric geomA, ref IGeometric geomB)
        {
            IComponent compA;
            IComponent compB;
            return GetCommonPart(ref geomA, ref geomB, out compA, out compB);
        }

        /// <summary>
        /// While both geometries resolve to the same component, each is replaced by its Original
        /// and the lookup repeats, walking down the occurrence chain. Returns null if neither
        /// geometry has a component or no owning part is found; the part comes from compA, or from
        /// geomA's parent part when compA is null.
        /// </summary>
        public static IPart GetCommonPart(ref IGeometric geomA, ref IGeometric geomB, out IComponent compA, out IComponent compB)
        {
            IPart part = null;
            while (true)
            {
                compA = GetComponent(geomA);
                compB = GetComponent(geomB);
                if (compA == null && compB == null)
                    return null;

                part = GetOwningPart(compA, geomA);
                if (part == null)
                    return null;

                if (compA != compB)
                    break;

                geomA = ((IOccurrence<IGeometric>)geomA).Original;
                geomB = ((IOccurrence<IGeometric>)geomB).Original;
            }
            return part;
        }

        private static IPart GetOwningPart(IComponent comp, IGeometric geom)
        {
            return comp != null ? comp.Parent as IPart : geom.GetParent<IPart>();
        }

        /// <summary>
        /// A component is returned as-is; an occurrence yields its root instance if that is a
        /// component; anything else gives null.
        /// </summary>
        public static IComponent GetComponent(IEvaluation obj)
        {
            IComponent comp = obj as IComponent;
            if (comp != null)
                return comp;

            IOccurrence occ = obj as IOccurrence;
            if (occ == null)
                return null;

            return occ.RootInstance as IComponent;
        }

        /// <summary>
        /// Types not listed here, Unknown among them, give an empty string.
        /// </summary>
        public static string GetName(MatingConditionType type)
        {
            switch (type)
            {
                case MatingConditionType.Coaxial:
                    return Properties.Resources.Align;
                case MatingConditionType.Orientation:
                    return Properties.Resources.OrientDirectionsMate;
                case MatingConditionType.Alignment:
                    return Properties.Resources.Tangent;
                case MatingConditionType.FrameAlignment:
                    return Properties.Resources.AlignFramesMate;
                case MatingConditionType.Anchor:
                    return Properties.Resources.AnchorMate;
                case MatingConditionType.Gear:
                    return Properties.Resources.Gear;
                case MatingConditionType.Rigid:
                    return Properties.Resources.Rigid;
                default:
                    return System.String.Empty;
            }
        }

        public IPart Part
        {
            get { return part; }
        }
        public IGeometric GeomA
        {
            get { return geomA; }
        }
        public IGeometric GeomB
        {
            get { return geomB; }
        }
        public MatingConditionType Type
        {
            get { return type; }
        }
        public string Name
        {
            get { return GetName(type); }
        }
        public ICollection<IComponent> Components
        {
            get { return components; }
        }
        /// <summary>
        /// Settable after creation so a caller can decide before Apply whether the new conditions
        /// survive.
        /// </summary>
        public bool KeepConditions
        {
            get { return keepConditions; }
            set { keepConditions = value; }
        }

        public void Apply()
        {
            modifiedComponents = new List<IComponent>();
            // An ordered set keeps the command's components first, then compA and compB, without
            // duplicates; the order decides which component is first for Rigid.
            OrderedSet<IComponent> comps = components == null ? new OrderedSet<IComponent>() : new OrderedSet<IComponent>(components);

            IComponent compA = GetComponent(geomA);
            if (compA != null)
                comps.Add(compA);

            IComponent compB = GetComponent(geomB);
            if (compB != null)
                comps.Add(compB);

            modifiedComponents.AddRange(comps);

            if (type == MatingConditionType.Rigid)
            {
                // Rigid links each later component to the first, so n components give n-1
                // conditions; with fewer than two, Apply returns here and also skips marking
                // components modified.
                if (comps.Count < 2)
                    return;

                IComponent first = comps.First();
                foreach (IComponent comp in comps.Skip(1))
                    newMatingConditions.Add(MatingCondition.CreateRigid(part, first, comp, enabled));
            }
            else if (type == MatingConditionType.Anchor)
            {
                // One anchor is created per gathered component.
                foreach (IComponent comp in comps)
                    newMatingConditions.Add(MatingCondition.CreateAnchor(part, comp, enabled));
            }
            else
            {
                // When compA precedes compB in the part's child order, compA moves to just after
                // compB. Inserting at indexB + 1 before removing at indexA keeps both indices
                // valid: [x,A,y,B,z] with A at 1 and B at 3 becomes [x,A,y,B,A,z], then
                // [x,y,B,A,z].
                if (compA != null && compB != null)
                {
                    IList<IComponent> comps2 = part.Components;
                    int indexA = comps2.IndexOf(compA);
                    int indexB = comps2.IndexOf(compB);
                    if (indexA < indexB)
                    {
                        //reorder (so that when compA jumps onto compB, compA won't go in front of compB)
                        List<IComponent> comps3 = new List<IComponent>(comps2);
                        comps3.Insert(indexB + 1, compA);
                        comps3.RemoveAt(indexA);
                        part.ReorderChildren(comps3);
                    }
                }

                IMatingCondition matingCondition = MatingCondition.Create(part, type, geomA, geomB, enabled);
                newMatingConditions.Add(matingCondition);
                // The reverse flag chosen by CreateConditionOrReverse when the command was made is
                // applied here.
                matingCondition.IsReversed = isReversed;

                //run a test - we want to be able to create any new mating condition without producing gross errors
                if (compA != null && !LegacyBehavior.IsLegacy(1.251))
                {
                    // Trial solve: the part and compB masters are updated while compB is held by a
                    // temporary anchor.
                    IPart partMasterBody = Occurrence.GetMaster<IPart>(part);
                    IComponent compMaster = Occurrence.GetMaster<IComponent>(compB);

                    // Damping is a static setting on ConstraintBlock, so the old value is restored
                    // in finally even if an update throws.
                    double oldDamping = ConstraintSolver.ConstraintBlock.Damping;
                    try
                    {
                        //forcing it to be a somewhat heavy body so that it won't flop around
                        ConstraintSolver.ConstraintBlock.Damping = 0.1;

                        IMatingCondition anchor = null;
                        if (compB != null)
                        {
                            usedAnchor = true;
                            anchor = MatingCondition.CreateAnchor(part, compB, enabled);
                        }

                        if (partMasterBody != null)
                            partMasterBody.Update();
                        if (compMaster != null)
                            compMaster.Update();

                        // The anchor is deleted right after the first update; if the new condition
                        // is then unsatisfied, the masters are updated again without it and
                        // usedAnchor is cleared.
                        if (anchor != null)
                        {
                            Matrix keep = compB.Transform;
                            anchor.Delete();

                            if (!matingCondition.IsSatisfied)
                            {
                                if (partMasterBody != null)
                                    partMasterBody.Update();
                                if (compMaster != null)
                                    compMaster.Update();

                                Matrix keep2 = compB.Transform;

                                usedAnchor = false;
                            }
                        }
                    }
                    finally
                    {
                        ConstraintSolver.ConstraintBlock.Damping = oldDamping;
                    }
                }
            }

            // Each touched component's master is flagged modified, even when the new conditions
            // are deleted below.
            foreach (IComponent component in modifiedComponents)
                Occurrence.GetMaster<IComponent>(component).SetModified();

            // With keepConditions false the conditions created above are deleted and the list
            // cleared; the reordering and modified flags remain.
            if (!keepConditions)
            {
                foreach (IMatingCondition mateCondition in newMatingConditions)
                    mateCondition.Delete();

                newMatingConditions.Clear();
            }
        }

        public List<IMatingCondition> NewMatingConditions
        {
            get { return newMatingConditions; }
        }
        public bool UsedAnchor
        {
            get { return usedAnchor; }
        }
    }
}
