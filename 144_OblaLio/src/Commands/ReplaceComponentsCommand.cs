/*
 * Replaces the source part behind selected assembly components with a part loaded from a file,
 * then re-establishes the mates that tied those components into their parent assembly. Apply maps
 * each stored component to its master and runs ReplaceComponents inside one committed transaction.
 * ReplaceComponents loads the file once, swaps each component's source and copies visual overrides
 * onto the new source occurrence. Each source swap then reworks upstream mates by trial and
 * downstream mates by geometric lookup. The command is journaled before it runs, with only the
 * file name as its signature.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public sealed partial class ReplaceComponentsCommand : DesignCommand, ICommand, ICommandBase, IJournalCommand
    {
        /// <summary>
        /// Both arguments are validated before being stored; the collection is kept as given, and
        /// Apply resolves masters later.
        /// </summary>
        public ReplaceComponentsCommand(IInteractionWindow window, ICollection<IComponent> components, string fileName) : base(window)
        {
            Argument.IsNotNull("components", components);
            PathArgument.IsValid("fileName", fileName);
            this.components = components;
            this.fileName = fileName;
        }

        /// <summary>
        /// Exposes the stored components, viewed as evaluations, as the items this command is
        /// defined on.
        /// </summary>
        protected override ICollection<IEvaluation> DefiningEvaluations
        {
            get
            {
                return new CollectionConverter<IComponent, IEvaluation>(components);
            }
        }

        /// <summary>
        /// Builds the component list from the current selection: a selected component is taken
        /// directly, and a selected occurrence contributes its immediate instance when that is a
        /// component. Nulls and anything else are skipped. Succeeds only when at least one
        /// component was found.
        /// </summary>
        public static bool TryGetArguments(IInteractionWindow window, out ICollection<IComponent> components)
        {
            components = new List<IComponent>();

            // With no window or root context, the out value and result come from
            // TryGetHelper.FailedCollection.
            if (window is null)
            {
                return TryGetHelper.FailedCollection<IComponent>(out components);
            }

            IRootContext rootContext = window.RootContext;
            if (rootContext is null)
            {
                return TryGetHelper.FailedCollection<IComponent>(out components);
            }

            foreach (IEvaluation eval in rootContext.Selection)
            {
                if (eval != null)
                {
                    IComponent comp = eval as IComponent;
                    if (comp is null)
                    {
                        IOccurrence occ = eval as IOccurrence;
                        if (occ != null)
                        {
                            comp = occ.ImmediateInstance as IComponent;
                        }
                    }
                    if (comp != null)
                    {
                        components.Add(comp);
                    }
                }
            }
            return components.Count > 0;
        }

        public string Name
        {
            get
            {
                return UICommands.UICommandManager.Instance.GetUICommand("ReplaceComponent").Text;
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            bool success = true;
            // All component swaps share this single transaction, committed only after every
            // replacement has finished.
            using (Transaction transaction = new Transaction())
            {
                try
                {
                    if (IncubatorOptions.MelmedexMeshingIntegration)
                    {
                        MelmedexBlockingsArchiver.RequestRegister();
                    }
                    // Each component is replaced at its master, so an occurrence in the selection
                    // changes the shared definition rather than one placement.
                    List<IComponent> components = new List<IComponent>();
                    foreach (IComponent component in this.components)
                    {
                        components.Add(Occurrence.GetMaster<IComponent>(component));
                    }
                    ReplaceComponents(Window, components, fileName);
                    transaction.Commit();
                }
                catch (Exception error)
                {
                    // The exception is rethrown, so the code after the using block runs only after
                    // a successful commit.
                    success = false;
                    throw error;
                }
            }
            if (success)
            {
                // Here the field is read, not the local list of masters, so the selection is
                // restored to the components exactly as the command received them.
                IPartComponent part = CollectionHelper.GetFirstMember<IComponent>(components) as IPartComponent;
                if (part != null)
                {
                    Window.RootContext.Selection = new CollectionConverter<IComponent, IEvaluation>(components);
                    // The handler is hooked to CommandCompleted, so the transform tool is
                    // activated only once this command has completed.
                    Session.Current.CommandCompleted += new EventHandler<CommandCommittedEventArgs>(SetTransformTool);
                }
            }
        }
        private void SetTransformTool(object sender, EventArgs args)
        {

            // Unsubscribes first so the handler runs only once; removing a new delegate works
            // because delegates compare equal by target and method.
            Session.Current.CommandCompleted -= new EventHandler<CommandCommittedEventArgs>(SetTransformTool);
            SetToolCommand.Execute(Window, new TransformTool(Window, TransformToolMode.Objects), UICommands.UICommandManager.Instance.GetUICommand("Transform").Text, default(SetToolOperation));



        }
        /// <summary>
        /// The file is loaded once and that one part becomes the source of every component. If the
        /// load returns null, nothing is changed.
        /// </summary>
        private static void ReplaceComponents(IInteractionWindow window, ICollection<IComponent> components, string fileName)
        {
            IPart part = FileHelper.LoadPart(window, fileName, false, false, null, null);
            if (part is null)
                return;

            Session.Current.CompleteDocumentTreeInBackground(part.Context.Document);

            // The loaded part is completed before any component points at it, and
            // PartHelper.WaitForCompleted below waits for completion once the whole batch is done.
            PartHelper.CompletePart(part, false);
            foreach (IComponent component in components)
            {
                ReplaceComponent(component, part);

                AppearanceHelper.CopyVisualOverrides(part, component.SourceOccurrence);
            }
            PartHelper.WaitForCompleted();

            // In this mode each component's new source is internalized into the root part's
            // context, in one call for all components.
            if (ApplicationHelper.Instance.IsDisco)
            {
                IPart rootPart = CurrentPartHelper.GetRootPart(window);
                List<Tuple<IEvalContext, IPart>> pairs = new List<Tuple<IEvalContext, IPart>>();
                foreach (IComponent component in components)
                {
                    IPart source = component.Source;
                    if (source != null)
                    {
                        pairs.Add(new Tuple<IEvalContext, IPart>(rootPart.Context, source));
                    }
                }
                if (pairs.Count > 0)
                {
                    SeparatePartHelper.InternalizeParts(pairs, true, TaskTracker.Instance, false);
                }
            }

            // With document-level undo, the window's document and the loaded file's document are
            // related so their undo histories are tied together.
            if (UndoManagerBase.Instance.DocumentLevelUndoRedo)
            {
                IDocument componentDoc = window.Document;
                IDocument fileDoc = part.Definition.Document;
                UndoManagerBase.Relate(new List<IDocument> { componentDoc, fileDoc});
            }
        }

        /// <summary>
        /// Works on the first component whose master is not null: that master's source is emptied,
        /// the file is loaded with the given persistence maps, its children are adopted into the
        /// emptied source, and the loaded part is deleted. The loop then stops, so any later
        /// components are left unchanged.
        /// </summary>
        public static void ReplaceAllComponents(IInteractionWindow window, ICollection<IComponent> components, string fileName, ImportFilePersistenceData maps = null)
        {
            IPart part = null;
            foreach (IComponent comp in components)
            {
                IComponent c = Occurrence.GetMaster<IComponent>(comp);
                if (c != null)
                {
                    if (part is null)
                    {
                        foreach (IEvaluation eval in c.Source.WalkChildren<IEvaluation>(null))
                        {
                            eval.Delete();
                        }

                        part = FileHelper.LoadPart(window, fileName, false, false, maps, null);
                        // Unlike the other loaders here, a failed load throws, after the old
                        // children have already been deleted.
                        if (part is null)
                            throw new ArgumentException("Unable to open part");
                    }

                    Session.Current.CompleteDocumentTreeInBackground(part.Context.Document);

                    PartHelper.CompletePart(part, false);
                    c.Source.AdoptChildren(part.GetChildren<IEvaluation>());
                    part.Delete();
                    break;
                }
            }
        }
        public static void ReplaceComponent(IInteractionWindow window, IComponent component, string fileName)
        {
            // The current source's bodies are deleted before the file is loaded, so a null load
            // returns with the source left without those bodies.
            foreach (INominalBody body in component.Source.Bodies)
            {
                body.Delete();
            }

            IPart part = FileHelper.LoadPart(window, fileName, false, false, null, null);
            if (part is null)
                return;

            Session.Current.CompleteDocumentTreeInBackground(part.Context.Document);

            PartHelper.CompletePart(part, false);
            ReplaceComponent(component, part);

            AppearanceHelper.CopyVisualOverrides(part, component.SourceOccurrence);
        }

        /// <summary>
        /// Points the component at a new source part and, unless the swap is a relink, rebuilds its
        /// mates. Giving the part it already uses is a no-op.
        /// </summary>
        public static void ReplaceComponent(IComponent component, IPart newSourcePart)
        {
            // Captured before the swap because the special-results update below needs both the old
            // and the new source occurrence.
            IPartOcc existingSource = component.SourceOccurrence;
            if (newSourcePart == component.Source)
            {
                return;
            }

            InterDocRelationship idr = component.Definition.Source.InterDocRelationship;
            // A relink is detected when the definition's inter-document relationship already
            // targets the new part's document (compared by Id). In that case mates and special
            // results are left untouched.
            bool relinked = idr != null && idr.TargetDocument.Id == newSourcePart.Context.Document.Id;

            component.Source = newSourcePart;

            if (relinked) return;

            IPart part = component.Parent as IPart;
            if (part != null)
            {
                AdjustUpstreamMates(part, component);
                AdjustDownstreamMates(part, component);
            }

            if (ApplicationHelper.Instance.SpecialResultsActive)
            {
                SrBodyManagerHelper.ReplaceComponent(component, existingSource, component.SourceOccurrence);
            }
        }

        /// <summary>
        /// Rebuilds mates on which this component depends by brute force. Every combination of
        /// candidate geometries from the new source and allowed sense flips is tried, and the
        /// combination that moves the component least is kept. Example: two mates with 3 and 4
        /// candidate faces, where sense matters for the first only, give 3×4 geometry combinations
        /// × 1×2 sense options = 24 trial updates.
        /// </summary>
        private static void AdjustUpstreamMates(IPart part, IComponent component)
        {
            LazyList<IMatingCondition> mates = new LazyList<IMatingCondition>();
            LazyList<MatingGeometry> geoms = new LazyList<MatingGeometry>();
            LazyList<IGeometric> targets = new LazyList<IGeometric>();
            foreach (MatingDependency dependency in part.GetMatingDependencies(component, MatingDependencyFilter.UpstreamDependencies, false))
            {
                IMatingCondition mate = dependency.MatingCondition;
                if (mate.IsEnabled && mate.IsValid)
                {
                    IOccurrence<IGeometric> _;
                    IGeometric geomB;
                    dependency.GetGeometries(out _, out geomB);
                    // The recorded geometry is taken from the side that is not the dependency's
                    // target, which is the side on this component. The target side's live
                    // geometry, in geomB, is kept unchanged for the copies.
                    MatingGeometry geomA = dependency.AIsTarget ? mate.Definition.LastEvaluatedGeometryB : mate.Definition.LastEvaluatedGeometryA;
                    if (!geomA.IsEmpty)
                    {
                        mates.Add(mate);
                        geoms.Add(geomA);
                        targets.Add(geomB);
                    }
                }
            }

            int count = mates.Count;
            if (count == 0)
            {
                return;
            }

            // Candidate lists are lazy, so the new source is searched while combinations are
            // walked.
            IEnumerable<IGeometric>[] geometryOptionsList = new IEnumerable<IGeometric>[count];
            for (int i = 0; i < count; i++)
            {
                geometryOptionsList[i] = WalkGeometrics(component.SourceOccurrence, geoms[i]);
            }

            List<IList<bool>> matingOptionsList = new List<IList<bool>>();
            foreach (IList<bool> option in WalkReversedCombinations(mates.List, geoms.List))
            {
                // The sense options are stored as copies, because the same list is walked again
                // for every geometry combination.
                matingOptionsList.Add(ListHelper.Copy<bool>(option));
            }

            Matrix savedTransform = component.Transform;
            Matrix lastDelta = null;
            IGeometric[] optimalGeometries = new IGeometric[count];
            bool[] optimalOptions = new bool[count];
            foreach (IList<IGeometric> geomCombo in Walk.Combinations<IGeometric>(geometryOptionsList))
            {
                foreach (IList<bool> option in matingOptionsList)
                {
                    // Each trial runs in its own transaction, which is never committed. Only the
                    // measured transform is kept from it.
                    using (new Transaction())
                    {
                        for (int i = 0; i < count; i++)
                        {
                            CopyMatingCondition(mates[i], geomCombo[i], targets[i], option[i]);
                        }
                        component.Update();

                        if (GeometriesMatch(mates.List, geomCombo, geoms.List))
                        {
                            // The delta is the movement this trial caused relative to the
                            // transform before any trial was run.
                            Matrix delta = component.Transform * savedTransform.Inverse;
                            // A trial replaces the best so far only when CompareDeltas ranks the
                            // previous best worse. On a tie the first one found is kept.
                            if (lastDelta == null || CompareDeltas(lastDelta, delta) < 0)
                            {
                                lastDelta = delta;
                                geomCombo.CopyTo(optimalGeometries, 0);
                                option.CopyTo(optimalOptions, 0);
                            }
                        }
                    }
                }
            }
            // When some trial matched, every mate is recreated with the winning geometry and
            // sense. The original mates are deleted in every case, so with no match they are
            // simply removed.
            for (int i = 0; i < count; i++)
            {
                if (lastDelta != null)
                {
                    CopyMatingCondition(mates[i], optimalGeometries[i], targets[i], optimalOptions[i]);
                }
                mates[i].Delete();
            }
            component.Update();
        }
        /// <summary>
        /// Ranks the movements: a negative result means deltaA is worse than deltaB. Any rotation
        /// is worse than none, and between two equal in that respect the longer translation is
        /// worse. Example: translations of 5 and 3 with no rotation give -1, so the 3 is preferred.
        /// </summary>
        private static int CompareDeltas(Matrix deltaA, Matrix deltaB)
        {
            Matrix rotationA = deltaA.RotationElement;
            Matrix rotationB = deltaB.RotationElement;
            bool rotatedA = !rotationA.IsIdentity;
            bool rotatedB = !rotationB.IsIdentity;
            if (rotatedA && !rotatedB)
            {
                return -1;
            }
            if (!rotatedA && rotatedB)
            {
                return 1;
            }
            Vector translationA = deltaA.Translation;
            Vector translationB = deltaB.Translation;
            double magnitudeA = translationA.Magnitude;
            double magnitudeB = translationB.Magnitude;
            if (magnitudeA > magnitudeB)
            {
                return -1;
            }
            if (magnitudeA < magnitudeB)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Gives each mate its allowed reversal flags: only false where sense matters, otherwise
        /// false and then true. Example: three mates with sense mattering on one give 1×2×2 = 4
        /// combinations.
        /// </summary>
        private static IEnumerable<IList<bool>> WalkReversedCombinations(IList<IMatingCondition> mates, IList<MatingGeometry> geoms)
        {
            bool[] false_Only = new bool[1];
            bool[] falsefirst = new bool[]
            {
                false,
                true
            };

            IEnumerable<bool>[] options = new IEnumerable<bool>[mates.Count];
            for (int i = 0; i < mates.Count; i++)
            {
                options[i] = (MatingSenseMatters(mates[i], geoms[i].ReferenceType) ? false_Only : falsefirst);
            }

            return Walk.Combinations<bool>(options);
        }
        /// <summary>
        /// Sense matters only for Align and Offset mates on faces. An unknown type and every other
        /// type return false.
        /// </summary>
        private static bool MatingSenseMatters(IMatingCondition mate, Type referenceType)
        {
            if (mate.Type.HasUnknownValue)
            {
                return false;
            }

            switch (mate.Type.Value)
            {
                default:
                    return false;
                case MatingConditionType.Contact:
                    return false;
                case MatingConditionType.Align:
                case MatingConditionType.Offset:
                    return TypeHelper.IsType<INominalFace>(referenceType);
                case MatingConditionType.Cylindrical:
                case MatingConditionType.Helical:
                case MatingConditionType.Coincident:
                case MatingConditionType.Tangent:
                    return false;
            }
        }
        /// <summary>
        /// The copy is created under the same parent with the same type and offset, on the given
        /// geometries. Its reversal is flipped from the original's when reverse is true: original
        /// reversed plus reverse true gives not reversed.
        /// </summary>
        private static IMatingCondition CopyMatingCondition(IMatingCondition mate, IGeometric geomA, IGeometric geomB, bool reverse)
        {
            IMatingCondition copy = MatingCondition.Create(mate.Parent, (MatingConditionType)mate.Type, geomA, geomB, true);
            copy.IsReversed = (reverse ^ mate.IsReversed);
            copy.Offset = mate.Offset;
            return copy;
        }

        /// <summary>
        /// The mates of other components on this component's geometry: each side that no longer
        /// resolves in the new source is given the geometry of the new source that lies where the
        /// mate's recorded geometry lay (the first such), and the mate is made again on it. A mate
        /// with no recorded geometry on that side is left alone; one with no such geometry in the
        /// new source is deleted, as the upstream mates without a match are.
        /// </summary>
        private static void AdjustDownstreamMates(IPart part, IComponent component)
        {
            // The mates are copied into a list first, because mates are deleted during the loop.
            foreach (IMatingCondition mate in new List<IMatingCondition>(part.MatingConditions))
            {
                if (!mate.IsEnabled)
                {
                    continue;
                }
                IMatingConditionDef def = mate.Definition;
                bool onA = IsOnComponent(def.GeometricA, component);
                bool onB = IsOnComponent(def.GeometricB, component);
                // Only a mate between this component and something else is downstream of it.
                if (onA == onB)
                {
                    continue;
                }
                // If the component-side geometry still resolves in the new source, the mate
                // already works and is kept.
                if ((onA ? mate.GeometricA : mate.GeometricB) != null)
                {
                    continue;
                }
                MatingGeometry recorded = onA ? def.LastEvaluatedGeometryA : def.LastEvaluatedGeometryB;
                if (recorded == null || recorded.IsEmpty)
                {
                    continue;
                }

                IGeometric replacement = null;
                foreach (IGeometric candidate in WalkGeometrics(component.SourceOccurrence, recorded))
                {
                    if (GeometryMatches(mate, candidate, recorded))
                    {
                        replacement = candidate;
                        break;
                    }
                }
                if (replacement != null)
                {
                    // The replacement goes on the component's side and the other side keeps its
                    // live geometry. Reverse is false, so the original sense is kept.
                    CopyMatingCondition(mate, onA ? replacement : mate.GeometricA, onA ? mate.GeometricB : replacement, false);
                }
                mate.Delete();
            }
            component.Update();
        }

        /// <summary>
        /// Only an occurrence moniker whose instance resolves to this component counts. Any other
        /// moniker is treated as not on it.
        /// </summary>
        private static bool IsOnComponent(IMoniker<IGeometric> moniker, IComponent component)
        {
            var occurrenceMoniker = moniker as IOccurrenceMoniker<IGeometric>;
            return occurrenceMoniker != null && occurrenceMoniker.InstanceMoniker.ResolvesTo(component);
        }

        /// <summary>
        /// True when each geometry, where it lies now, is the mate's recorded geometry: the same
        /// shape in the same place, and in the same sense where the mate's sense matters.
        /// </summary>
        private static bool GeometriesMatch(IList<IMatingCondition> mates, IList<IGeometric> geometries, IList<MatingGeometry> recorded)
        {
            for (int i = 0; i < mates.Count; i++)
            {
                if (!GeometryMatches(mates[i], geometries[i], recorded[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// False when the candidate is null or yields no geometry. Equal, same or identical
        /// geometry matches. Opposite geometry matches only when the mate's sense does not matter.
        /// </summary>
        private static bool GeometryMatches(IMatingCondition mate, IGeometric geometric, MatingGeometry recorded)
        {
            IGeometry geometry;
            if (geometric == null || !geometric.TryGetGeometry(out geometry) || geometry == null)
            {
                return false;
            }
            switch (geometry.CompareTo(recorded.Geometry))
            {
                case GeometryComparison.Equal:
                case GeometryComparison.Same:
                case GeometryComparison.Identical:
                    return true;
                case GeometryComparison.EqualOpposite:
                case GeometryComparison.SameOpposite:
                    return !MatingSenseMatters(mate, recorded.ReferenceType);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Lazily lists the new source's geometry that could stand in for a recorded mate geometry.
        /// Open-form bodies are skipped. Faces must have the same loop count and a surface
        /// assignable to the recorded type, and cylinders must also have the same reversal. Edges
        /// are filtered by curve type only. For datums every datum is returned, and any other
        /// reference type yields nothing.
        /// </summary>
        private static IEnumerable<IGeometric> WalkGeometrics(IPart part, MatingGeometry geom)
        {
            if (TypeHelper.IsType<INominalFace>(geom.ReferenceType))
            {
                Type geomType = geom.Geometry.GetType();
                bool isCylinder = geom.Geometry is ICylinder;
                foreach (INominalBody body in part.WalkAllBodies)
                {
                    if (body.Type == DesignBodyType.OpenForm)
                    {
                        continue;
                    }
                    foreach (INominalFace face in body.Faces)
                    {
                        IFace modelerFace = face.ModelerFace;
                        if (modelerFace.Loops.Count != geom.LoopCount || !geomType.IsAssignableFrom(modelerFace.Surface.GetType()))
                        {
                            continue;
                        }
                        if (isCylinder && modelerFace.IsReversed != geom.IsReversed)
                        {
                            continue;
                        }

                        yield return face;
                    }
                }
            }
            else if (TypeHelper.IsType<INominalEdge>(geom.ReferenceType))
            {
                Type geomType = geom.Geometry.GetType();
                foreach (INominalBody body in part.WalkAllBodies)
                {
                    if (body.Type == DesignBodyType.OpenForm)
                    {
                        continue;
                    }
                    foreach (INominalEdge edge in body.Edges)
                    {
                        IEdge modelerEdge = edge.ModelerEdge;
                        if (!geomType.IsAssignableFrom(modelerEdge.Curve.GetType()))
                        {
                            continue;
                        }

                        yield return edge;
                    }
                }
            }
            else if (TypeHelper.IsType<IDatum>(geom.ReferenceType))
            {
                foreach (IDatum datum in part.Datums)
                {
                    yield return datum;
                }
            }
            else
            {
                yield break;
            }
        }
        public void Complete()
        {
        }
        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Only the file name is written to the journal; the components themselves are not part of
        /// the signature.
        /// </summary>
        public string Signature
        {
            get
            {
                return JournalHelper.BuildOptionsString(new object[]
                {
					this.fileName
                });
            }
        }
        public bool IsJournaledBeforeExecuted
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Path validated by the constructor; the same file is loaded for every component.
        /// </summary>
        private readonly string fileName;
        /// <summary>
        /// Components as passed in, possibly occurrences; Apply resolves them to masters and
        /// restores them as the selection.
        /// </summary>
        private readonly ICollection<IComponent> components;
    }
}
