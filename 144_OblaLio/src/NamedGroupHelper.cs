/*
 * Reads, writes and restores stored named selections (groups) against an interaction window. The
 * two SelectStoredEntities overloads rebuild a context's per-bucket selection points from a group:
 * they show or clear the group's section plane, then re-run its tool proxy so the active tool
 * picks up the group's state. TryGetNamedSelectionValue and SetNamedSelectionValue build on that
 * replay to read or drive the group's dimension value, and convert between diameter and stored
 * value. Other members highlight groups and face groups, look for an existing driving-dimension
 * group that matches a tool and selection, and manage flag groups on annotation dimension notes.
 * The one piece of shared state is the static validation-skip flag, which is combined with a fixed
 * set of command types.
 */
namespace OblaLio
{
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.Properties;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public static class NamedGroupHelper
    {
        /// <summary>
        /// Fills the command-type set that always skips group validation, and starts the explicit
        /// flag as off.
        /// </summary>
        static NamedGroupHelper()
        {
            // While one of these four command types is the session's current command,
            // SkipGroupValidation reports true even when the flag is false.
            skipCommands = new HashSet<Type> { typeof(SetViewProjectionCommand), typeof(SetToolCommand), typeof(CreateFlagGroupCommand), typeof(ActivatePartCommand) };
            skipFlagGroupValidation = false;
        }

        private static readonly HashSet<Type> skipCommands;
        /// <summary>
        /// Keeps its value until a caller sets it again; DeleteLockedAnnotationDimensionGroups sets
        /// it to true.
        /// </summary>
        private static bool skipFlagGroupValidation;

        public static bool SkipGroupValidation
        {
            // True if the flag is set, or if the current command's exact runtime type is in
            // skipCommands. HashSet lookup on Type is exact equality, so a subclass of a listed
            // command does not match. With no current command only the flag counts.
            get => Session.Current.CurrentCommand != null ? skipFlagGroupValidation || skipCommands.Contains(Session.Current.CurrentCommand.GetType()) : skipFlagGroupValidation;
            // Writes only the explicit flag; it cannot turn off the skipping that comes from the
            // command types.
            set => skipFlagGroupValidation = value;
        }

        /// <summary>
        /// Gets the group's numeric dimension value in one of three ways: straight from a derived
        /// double value, by replaying the selection in a throwaway dummy window, or by replaying it
        /// in the given window, which changes that window's selection and tool state. Every failure
        /// returns false through TryGetHelper.Failed, which fills all three out parameters.
        /// </summary>
        public static bool TryGetNamedSelectionValue(
            IInteractionWindow window, 
            IInteractionContext context, 
            INamedSelection namedSelection, 
            out double value, 
            out DimensionType dimensionType, 
            out DimensionValueType valueType, 
            bool useDummyWindow = false,
            bool useDimensionValueInfo = false)
        {
            // A group without a tool proxy has no value to read.
            if (namedSelection.ToolProxy == null)
                return TryGetHelper.Failed<double, DimensionType, DimensionValueType>(out value, out dimensionType, out valueType);
            ValueInfo valueInfo;
            // The derived-value path never touches any window's selection.
            if (namedSelection.ToolProxy.DerivedValue is IDerivedValue<double> derivedValue)
            {
                if (!derivedValue.IsValid(window.Document))
                    return TryGetHelper.Failed<double, DimensionType, DimensionValueType>(out value, out dimensionType, out valueType);
                // The value info is fetched first so that the dimension and value types can be
                // worked out from it at the end.
                valueInfo = derivedValue.GetValueInfo(namedSelection.Context);
                double? derivedResult = derivedValue.GetValue(namedSelection.Context);
                if (!derivedResult.HasValue)
                    return TryGetHelper.Failed<double, DimensionType, DimensionValueType>(out value, out dimensionType, out valueType);
                // When useDimensionValueInfo is set and the value is a diameter, the stored value
                // is doubled; for example, a derived 5.0 is reported as 10.0.
                // SetNamedSelectionValue applies the reverse factor of 0.5, so setting 10.0 stores
                // 5.0.
                double factor = useDimensionValueInfo && valueInfo is DiameterValueInfo ? 2.0 : 1.0;
                value = derivedResult.Value * factor;
            }
            else if (useDummyWindow)
            {
                // The dummy path works only through GraphicsWindow members: CreateDummyWindow and
                // RestorePreDummyWindowActiveView.
                GraphicsWindow graphicsWindow = window as GraphicsWindow;
                try
                {
                    // The selection is replayed in a disposable copy of the window, so the real
                    // window's selection is left alone.
                    using (GraphicsWindow dummyWindow = graphicsWindow.CreateDummyWindow())
                    {
                        IInteractionContext dummyContext = dummyWindow.RootContext.GetNativeContext(namedSelection);
                        // Selection validation is suspended only while the group's entities are
                        // replayed into the dummy context; add is false, so the replay replaces
                        // that context's selection.
                        using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                            SelectStoredEntities(dummyWindow, dummyContext, namedSelection, false);
                        // Only an active tool that implements IHasToolProxy can report a dimension
                        // value.
                        if (!(dummyWindow.ActiveTool is IHasToolProxy activeTool))
                            return TryGetHelper.Failed<double, DimensionType, DimensionValueType>(out value, out dimensionType, out valueType);
                        if (!activeTool.TryGetDimensionValue(out value, out valueInfo))
                            return TryGetHelper.Failed<double, DimensionType, DimensionValueType>(out value, out dimensionType, out valueType);
                    }
                }
                finally
                {
                    // This sits in finally, so the active view is restored both on the early
                    // returns inside the using block and on exceptions.
                    graphicsWindow.RestorePreDummyWindowActiveView();
                }
            }
            else
            {
                // Fallback path: the group replaces the given context's selection and may change
                // the window's active tool. This remains a side effect after the method returns.
                SelectStoredEntities(window, context, namedSelection, false);
                if (!(window.ActiveTool is IHasToolProxy activeTool))
                    return TryGetHelper.Failed<double, DimensionType, DimensionValueType>(out value, out dimensionType, out valueType);
                if (!activeTool.TryGetDimensionValue(out value, out valueInfo))
                    return TryGetHelper.Failed<double, DimensionType, DimensionValueType>(out value, out dimensionType, out valueType);
            }
            // Both out types come from the value info of whichever branch succeeded.
            dimensionType = ValueInfo.GetDimensionType(valueInfo);
            valueType = ValueInfo.GetDimensionValueType(valueInfo);
            return true;
        }

        /// <summary>
        /// Drives the group's value. A script tool proxy just runs its script with the value and
        /// reports success. Any other group is replayed into the window, and the active tool is set
        /// to the value. With validate, the value is read back and compared through the value
        /// info's own Compare.
        /// </summary>
        public static bool SetNamedSelectionValue(
          IInteractionWindow window,
          IInteractionContext context,
          INamedSelection namedSelection,
          double value,
          bool validate = false,
          bool useDimensionValueInfo = false)
        {
            if (!(namedSelection.ToolProxy is IScriptToolProxy scriptToolProxy))
            {
                // The value is halved only for a diameter derived value, and only when the group
                // has a context; for example, a requested 10.0 becomes 5.0.
                if (useDimensionValueInfo && namedSelection.ToolProxy?.DerivedValue is IDerivedValue<double> derivedValue && namedSelection.Context != null)
                {
                    ValueInfo valueInfo = derivedValue.GetValueInfo(namedSelection.Context);
                    double factor = valueInfo is DiameterValueInfo ? 0.5 : 1.0;
                    value *= factor;
                }
                // The group replaces the current selection so that the active tool works on the
                // group's entities.
                SelectStoredEntities(window, context, namedSelection, false);
                if (!(window.ActiveTool is IHasToolProxy activeTool))
                    return false;
                if (!activeTool.SetDimensionValue(value))
                    return false;
                // Without validation, the success of SetDimensionValue is the whole result.
                if (!validate) 
                    return true;
                if (!activeTool.TryGetDimensionValue(out double actualValue, out ValueInfo actualValueInfo))
                    return false;
                // The read-back value is compared with the value after any halving, not with the
                // caller's original argument.
                return actualValueInfo.Compare(actualValue, value) == 0;
            }
            // Script proxies get the caller's value without the diameter factor and without
            // validation.
            scriptToolProxy.ExecuteScript(value);
            return true;
        }

        /// <summary>
        /// Maps each stored evaluation to its equivalent occurrence relative to possibleOcc (the
        /// context's object), so the stored entities line up with what the context shows.
        /// </summary>
        private static IEnumerable<IEvaluation> ConvertSelections<TEvaluation>(
            IEvaluation possibleOcc,
            ICollection<TEvaluation> evals)
            where TEvaluation : class, IEvaluation
        {
            return CollectionHelper.ConvertAll<TEvaluation, IEvaluation>(evals, eval => (IEvaluation)OblaLio.Occurrence.GetEquivalentOccurrence(possibleOcc, eval));
        }
        /// <summary>
        /// Replays a group into a context, either replacing its selection (add false) or adding to
        /// it (add true). After that, unless the license is view-only or the group has no tool
        /// proxy, it executes the proxy and restores the active tool from it.
        /// </summary>
        public static void SelectStoredEntities(IInteractionWindow window, IInteractionContext context, INamedSelection storedSelection, bool add)
        {
            // Working copy of all buckets, written into the context only once every bucket is
            // built.
            Dictionary<SelectionBucket, SelectionPointSet> dictionary = new Dictionary<SelectionBucket, SelectionPointSet>();
            // A group with a section plane is shown sectioned, with its plane moved into window
            // space by the context's transform. Otherwise, a DitchPlane section left on by an
            // earlier group is turned off.
            if (storedSelection.SectionPlane != null)
            {
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                    ShowSectionCommand.Execute(window, true, SectionPlane.Create(window.RootContext.GetNativeEvalSpace(context.Object), storedSelection.SectionPlane.CreateTransformedCopy(context.TransformToWindow)));
                // The mode is set after the section command, so that a later replay of a group
                // without a plane finds DitchPlane and clears the section.
                window.SectionMode = SectionMode.DitchPlane;
            }
            else if (window.SectionMode == SectionMode.DitchPlane)
                ShowSectionCommand.Execute(window, false);
            // With add, each bucket's current points are copied into a new set and the group's
            // points are appended to it. Without add, every bucket starts empty, which replaces
            // the selection.
            if (add)
            {
                foreach (KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> selectionPoint in context.BucketSelectionPoints)
                    dictionary.Add(selectionPoint.Key, new SelectionPointSet(selectionPoint.Value));
            }
            // Every bucket is visited, so a bucket where the group has no entries is still written
            // back, empty when replacing, and the old selection there is cleared.
            foreach (SelectionBucket selectionBucket in SelectionBucket.SelectionBuckets)
            {
                IEnumerable<IEvaluation> source = ConvertSelections(context.Object, storedSelection.GetSelection(selectionBucket));
                if (!dictionary.TryGetValue(selectionBucket, out SelectionPointSet selectionPointSet))
                {
                    selectionPointSet = new SelectionPointSet();
                    dictionary[selectionBucket] = selectionPointSet;
                }
                // Each point carries a SelectionInfo with the group name, the whole converted
                // source and the bucket name. The second argument is true only for groups without
                // a tool proxy.
                foreach (IEvaluation evaluation in source)
                    selectionPointSet.AddToSelectionPoints(new SelectionPoint(evaluation, new SelectionInfo(storedSelection.Name, source, selectionBucket.Name)), storedSelection.ToolProxy == null);
            }
            // The selection goes into the context before the tool proxy runs, so the proxy sees
            // the group's entities.
            foreach (KeyValuePair<SelectionBucket, SelectionPointSet> keyValuePair in dictionary)
                context.BucketSelectionPoints[keyValuePair.Key] = keyValuePair.Value;
            // A view-only license or a group without a proxy stops here, with only the selection
            // restored.
            if (License.Instance.IsViewOnly || storedSelection.ToolProxy == null)
                return;
            IToolProxy toolProxy = storedSelection.ToolProxy;
            // The proxy's execution may change the active tool; selection validation is suspended
            // while it runs.
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                toolProxy.Execute(window);
            // Script derived values are never installed as the context's current derived value.
            if (!(toolProxy.DerivedValue is ScriptToolProxyDerivedValue))
                context.CurrentDerivedValue = toolProxy.DerivedValue;
            // Written again after the proxy ran, so the context ends up holding the group's points
            // whatever the execution did to the selection.
            foreach (KeyValuePair<SelectionBucket, SelectionPointSet> keyValuePair in dictionary)
                context.BucketSelectionPoints[keyValuePair.Key] = keyValuePair.Value;
            if (!(window.ActiveTool is IHasToolProxy activeTool))
                return;
            // The tool restores its state from the proxy while the group's selection is in place.
            activeTool.RestoreFromToolProxy(context, toolProxy);
        }
        /// <summary>
        /// Mode-based replay. Replace starts empty, Add appends, Toggle removes entries already
        /// selected and adds the rest, and Remove only removes. The section handling and the
        /// tool-proxy tail are the same as in the add overload.
        /// </summary>
        public static void SelectStoredEntities(
            IInteractionWindow window,
            IInteractionContext context,
            INamedSelection storedSelection,
            GroupEntitySelectMode mode)
        {
            Dictionary<SelectionBucket, SelectionPointSet> dictionary = new Dictionary<SelectionBucket, SelectionPointSet>();
            if (storedSelection.SectionPlane != null)
            {
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                    ShowSectionCommand.Execute(window, true, SectionPlane.Create(window.RootContext.GetNativeEvalSpace(context.Object), storedSelection.SectionPlane.CreateTransformedCopy(context.TransformToWindow)));
                window.SectionMode = SectionMode.DitchPlane;
            }
            else if (window.SectionMode == SectionMode.DitchPlane)
                ShowSectionCommand.Execute(window, false);
            // For these boundary-condition tools, the primary bucket receives the group itself
            // instead of its member entities (see the bucket loop below).
            bool isBoundaryConditionTool = window.ActiveTool is SpecialResultsBCTool || window.ActiveTool is SpecialResultsSupportBcTool || window.ActiveTool is SpecialResultsEditBcLocationTool;
            // Every mode except Replace starts from a copy of the current per-bucket selection.
            if (mode != GroupEntitySelectMode.Replace)
            {
                foreach (KeyValuePair<SelectionBucket, ICollection<SelectionPoint>> selectionPoint in context.BucketSelectionPoints)
                    dictionary.Add(selectionPoint.Key, new SelectionPointSet(selectionPoint.Value));
            }
            // For the boundary layers tool, in any mode but Remove, only the group's primary
            // entries are used. They go to the Secondary bucket while the tool's target selection
            // mode is active, and to Primary otherwise. Only that one bucket is written back;
            // Remove falls through to the general loop below.
            if (window.ActiveTool is AmiBoundaryLayersControlTool boundaryLayersTool && mode != GroupEntitySelectMode.Remove)
            {
                IEnumerable<IEvaluation> source = ConvertSelections(context.Object, storedSelection.GetSelection(SelectionBucket.Primary));
                SelectionBucket b = boundaryLayersTool.IsTargetSelectionModeActive() ? SelectionBucket.Secondary : SelectionBucket.Primary;
                if (!dictionary.TryGetValue(b, out SelectionPointSet selectionPointSet))
                {
                    selectionPointSet = new SelectionPointSet();
                    dictionary[b] = selectionPointSet;
                }
                foreach (IEvaluation evaluation in source)
                {
                    // For example, with current {A,B} and group {B,C}, Toggle gives {A,C} and
                    // Remove gives {A}. Under Replace the set starts empty, so the Contains test
                    // never matters.
                    if ((mode == GroupEntitySelectMode.Toggle || mode == GroupEntitySelectMode.Remove) && dictionary[b].Evaluations.Contains(evaluation))
                    {
                        dictionary[b].Evaluations.Remove(evaluation);
                    }
                    else if (mode != GroupEntitySelectMode.Remove)
                    {
                        selectionPointSet.AddToSelectionPoints(new SelectionPoint(evaluation, new SelectionInfo(storedSelection.Name, source, b.Name)), storedSelection.ToolProxy == null);
                    }
                }
                // Only bucket b is assigned, so the context's other buckets keep what they held.
                context.BucketSelectionPoints[b] = selectionPointSet;
            }
            else
            {
                foreach (SelectionBucket selectionBucket in SelectionBucket.SelectionBuckets)
                {
                    // A boundary-condition tool gets a one-element list holding the group for the
                    // Primary bucket; every other bucket, and every other tool, uses the group's
                    // stored entries for that bucket.
                    ICollection<IEvaluation> evals = !isBoundaryConditionTool || selectionBucket != SelectionBucket.Primary ? storedSelection.GetSelection(selectionBucket) : new List<IEvaluation>() { storedSelection };
                    IEnumerable<IEvaluation> source = ConvertSelections(context.Object, evals);
                    if (!dictionary.TryGetValue(selectionBucket, out SelectionPointSet selectionPointSet))
                    {
                        selectionPointSet = new SelectionPointSet();
                        dictionary[selectionBucket] = selectionPointSet;
                    }
                    foreach (IEvaluation evaluation in source)
                    {
                        if ((mode == GroupEntitySelectMode.Toggle || mode == GroupEntitySelectMode.Remove) && dictionary[selectionBucket].Evaluations.Contains(evaluation))
                        {
                            dictionary[selectionBucket].Evaluations.Remove(evaluation);
                        }
                        else if (mode != GroupEntitySelectMode.Remove)
                        {
                            selectionPointSet.AddToSelectionPoints(new SelectionPoint(evaluation, new SelectionInfo(storedSelection.Name, source, selectionBucket.Name)), storedSelection.ToolProxy == null);
                        }
                    }
                }
                // Every bucket in the working copy is assigned, including those copied unchanged
                // from the current selection.
                foreach (KeyValuePair<SelectionBucket, SelectionPointSet> keyValuePair in dictionary)
                    context.BucketSelectionPoints[keyValuePair.Key] = keyValuePair.Value;
            }
            if (License.Instance.IsViewOnly || storedSelection.ToolProxy == null)
                return;
            IToolProxy toolProxy = storedSelection.ToolProxy;
            using (new SetFlag(SetSelectionCommand.SuspendValidation, true))
                toolProxy.Execute(window);
            if (!(toolProxy.DerivedValue is ScriptToolProxyDerivedValue))
                context.CurrentDerivedValue = toolProxy.DerivedValue;
            // Written again after the proxy ran, as in the add overload, so the group's points
            // survive the execution.
            foreach (KeyValuePair<SelectionBucket, SelectionPointSet> keyValuePair in dictionary)
                context.BucketSelectionPoints[keyValuePair.Key] = keyValuePair.Value;
            if (!(window.ActiveTool is IHasToolProxy activeTool))
                return;
            activeTool.RestoreFromToolProxy(context, toolProxy);
        }

        /// <summary>
        /// Maps modifier keys to a mode. When adding, Shift (alone or with Control) gives Add and
        /// Control alone gives Toggle. When not adding, Control gives Remove. With no modifier,
        /// either case gives Replace.
        /// </summary>
        public static GroupEntitySelectMode EntitySelectMode(bool add)
        {
            GroupEntitySelectMode selectMode = GroupEntitySelectMode.Replace;
            if (add)
            {
                if (ModifierKeyHelper.IsPressed(Keys.Control | Keys.Shift))
                    selectMode = GroupEntitySelectMode.Add;
                else if (ModifierKeyHelper.IsPressed(Keys.Shift))
                    selectMode = GroupEntitySelectMode.Add;
                else if (ModifierKeyHelper.IsPressed(Keys.Control))
                    selectMode = GroupEntitySelectMode.Toggle;
            }
            else if (ModifierKeyHelper.IsPressed(Keys.Control))
                selectMode = GroupEntitySelectMode.Remove;
            return selectMode;
        }

        /// <summary>
        /// Puts a face group's faces into the primary selection. With add, the existing primary and
        /// secondary selections are kept; without add, both are reset, so the secondary selection
        /// ends up empty.
        /// </summary>
        public static void SelectFaceGroup(IInteractionContext context, IFaceGroup faceGroup, bool add)
        {
            SelectionPointSet primaryPoints = new SelectionPointSet();
            SelectionPointSet secondaryPoints = new SelectionPointSet();
            if (add)
            {
                primaryPoints.AddRange((IEnumerable<IEvaluation>)context.Selection);
                secondaryPoints.AddRange((IEnumerable<IEvaluation>)context.SecondarySelection);
            }
            // Faces are converted to their equivalents under the context's object before they are
            // added.
            foreach (IEvaluation eval in NamedGroupHelper.ConvertSelections(context.Object, (ICollection<INominalFace>)faceGroup.Faces))
                SelectionHelper.AddToSelection((ICollection<IEvaluation>)primaryPoints, eval, true);
            // Both selections are assigned, so the secondary one is cleared even though the face
            // group only adds primary points.
            context.SelectionPoints = (ICollection<SelectionPoint>)primaryPoints;
            context.SecondarySelectionPoints = (ICollection<SelectionPoint>)secondaryPoints;
        }

        /// <summary>
        /// Highlights a live group's surviving primary entries. The first entry becomes the
        /// preselection, and the whole list is set as the highlight only when there are at least
        /// two.
        /// </summary>
        public static void Highlight(IInteractionContext context, INamedSelection storedSelection)
        {
            if (!storedSelection.IsAlive())
                return;
            List<IEvaluation> evaluationList = new List<IEvaluation>();
            foreach (IEvaluation eval in NamedGroupHelper.ConvertSelections(context.Object, (ICollection<IEvaluation>)storedSelection.PrimarySelectionSurvivors))
                SelectionHelper.AddToSelection((ICollection<IEvaluation>)evaluationList, eval, true);
            // With no survivors, the context's preselection and highlight are left as they were.
            if (evaluationList.Count == 0)
                return;
            context.Preselection = evaluationList.GetFirstMember<IEvaluation>();
            // A single survivor is shown as the preselection alone; the existing highlight is not
            // changed.
            if (evaluationList.Count <= 1)
                return;
            context.Highlight = (ICollection<IEvaluation>)evaluationList;
        }

        /// <summary>
        /// Same as the group overload, but uses the face group's faces, converted under the
        /// context's object.
        /// </summary>
        public static void Highlight(IInteractionContext context, IFaceGroup faceGroup)
        {
            if (!faceGroup.IsAlive())
                return;
            List<IEvaluation> evaluationList = new List<IEvaluation>();
            foreach (IEvaluation eval in NamedGroupHelper.ConvertSelections(context.Object, (ICollection<INominalFace>)faceGroup.Faces))
                SelectionHelper.AddToSelection((ICollection<IEvaluation>)evaluationList, eval, true);
            if (evaluationList.Count == 0)
                return;
            context.Preselection = evaluationList.GetFirstMember<IEvaluation>();
            if (evaluationList.Count <= 1)
                return;
            context.Highlight = (ICollection<IEvaluation>)evaluationList;
        }

        /// <summary>
        /// Returns true when the root part's single stored selection table already holds a
        /// selection or script group for this tool that matches the given end evaluation, end
        /// point, anchor, handle frame and current selection. Returns false for a null window, a
        /// missing root part, or zero or several tables.
        /// </summary>
        internal static bool HasExistingDrivingDimGroupMatch(IInteractionWindow window, IInteractionContext context, IHasToolProxy tool, IEvaluation endEval, Point3D? endPoint, AnchorPoint anchorPoint, IFrame handleFrame = null)
        {
            if (window == null)
                return false;
            IPart rootPart = window.GetRootPartMaster();
            IStoredSelectionTable table;
            if (rootPart == null || !((IEvaluation)rootPart).GetChildren<IStoredSelectionTable>().TryGetSingleMember<IStoredSelectionTable>(out table))
                return false;
            // The resolved selection is used only for the script-proxy check; the count and
            // membership checks use the raw selection.
            ICollection<IEvaluation> selection = AmiToolHelper.ResolveControlSelectionForMeshSizingGroups(((IHasSelection)context).Selection);
            using (IEnumerator<INamedSelection> enumerator = ((IEvaluation)table).GetChildren<INamedSelection>().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    INamedSelection current = enumerator.Current;
                    // Candidate filter: the tool must be an instance of the proxy's tool type (a
                    // subclass also matches), and the proxy must be a selection or script proxy.
                    // End evaluations are compared only when both are present.
                    if (current.ToolProxy != null && current.ToolProxy.ToolType.IsInstanceOfType((object)tool) && (current.ToolProxy.ToolProxyType == ToolProxyType.SelectionToolProxy || current.ToolProxy.ToolProxyType == ToolProxyType.ScriptToolProxy) && (endEval == null || current.ToolProxy.EndEvaluation == null || ((IEvaluation)current.ToolProxy.EndEvaluation).Equals((object)endEval)))
                    {
                        // End points and anchors are compared only when both sides have one; a
                        // difference skips the group.
                        if (endPoint.HasValue && current.ToolProxy.EndPoint.HasValue && !current.ToolProxy.EndPoint.Equals((object)endPoint))
                            continue;
                        if (anchorPoint != null && current.ToolProxy.Anchor != null && !((IEvaluation)current.ToolProxy.Anchor).Equals((object)anchorPoint.SelectionPoint.Target))
                            continue;
                        // Selection proxies need the same primary and secondary counts as the
                        // context; script proxies skip the count check.
                        if (current.ToolProxy.ToolProxyType != ToolProxyType.SelectionToolProxy || current.PrimarySelection.Count == context.Selection.Count && current.SecondarySelection.Count == context.SecondarySelection.Count)
                        {
                            // A script proxy matches as soon as any resolved entity is in its
                            // primary selection. If none is, it still goes on to the frame and
                            // membership checks.
                            if (current.ToolProxy.ToolProxyType == ToolProxyType.ScriptToolProxy && selection.Any<IEvaluation>(eval => current.PrimarySelection.Contains(eval)))
                                return true;
                            // Handle frames are compared only when a frame was passed and the
                            // proxy is a transform proxy that has one; otherwise this test passes.
                            if (handleFrame == null || !(current.ToolProxy is TransformToolProxy toolProxy) || toolProxy.HandleFrame == null || FrameBase.CompareFrames((IHasFrame)handleFrame, (IHasFrame)toolProxy.HandleFrame) == GeometryComparison.Same)
                            {
                                if (current.ToolProxy is SelectionToolProxy selectionToolProxy)
                                {
                                    // When the selection belongs to exactly one pattern and the
                                    // tool yields a proxy action for it, a stored selection proxy
                                    // with a different action is skipped.
                                    IPatternBase pattern = GetPattern(context.Selection);
                                    if (pattern != null && (tool as SelectionTool).TryGetPatternSelectionToolProxyAction(pattern, out PatternDimensioningScheme scheme, out SelectionToolProxyAction action) && selectionToolProxy.Action != action)
                                        continue;
                                }
                                // Every primary entry of the group must be in the context's
                                // selection, and every secondary entry in its secondary selection.
                                // Together with the equal counts, a group {A,B} matches the
                                // selection {B,A} but not {A,C}.
                                bool mismatch = false;
                                foreach (IEvaluation primary in (IEnumerable<IEvaluation>)current.PrimarySelection)
                                {
                                    if (!((ICollection<IEvaluation>)context.Selection).Contains(primary))
                                    {
                                        mismatch = true;
                                        break;
                                    }
                                }
                                if (!mismatch)
                                {
                                    foreach (IEvaluation secondary in (IEnumerable<IEvaluation>)current.SecondarySelection)
                                    {
                                        if (!((ICollection<IEvaluation>)context.SecondarySelection).Contains(secondary))
                                        {
                                            mismatch = true;
                                            break;
                                        }
                                    }
                                    if (!mismatch)
                                        return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the single pattern behind a selection. Directly selected patterns are tried first.
        /// If there are not exactly one, the patterns owning pattern members selected through faces
        /// are tried, with repeats merged by GroupBy. Zero or several patterns give null.
        /// </summary>
        private static IPatternBase GetPattern(ICollection<IEvaluation> selection)
        {
            ICollection<IPatternBase> selectedPatterns = PatternCommandHelper.GetSelectedPatterns(selection);
            if (selectedPatterns.Count == 1)
                return selectedPatterns.First<IPatternBase>();
            selectedPatterns = ((IEnumerable<IPatternMemberBase>)PatternBaseHelper.GetSelectedPatternMembersFromFaces(selection)).GroupBy<IPatternMemberBase, IPatternBase>(m => m.Pattern).Select<IGrouping<IPatternBase, IPatternMemberBase>, IPatternBase>(g => g.Key).ToArray<IPatternBase>();
            return selectedPatterns.Count == 1 ? selectedPatterns.First<IPatternBase>() : null;
        }

        /// <summary>
        /// For each stored selection table of the active window's current part, collects the notes
        /// of flagged groups, split by whether the flag's value is locked. The first table where a
        /// selected dimension note is in an unlocked group sets the button up as delete-flag;
        /// otherwise, if it is in a locked group, the button is set up as unlock. Unlocked is
        /// checked before locked within each table.
        /// </summary>
        public static bool ShowDimensionUnlockMinitoolbarButton(ICollection<INote> selectedNotes)
        {
            IEnumerable<IStoredSelectionTable> storedSelectionTables = NamedGroupHelper.GetAllStoredSelectionTables(InteractionWindow.ActiveWindow.GetCurrentPart());
            // Only selected notes that are dimension text notes take part in the intersections.
            List<INote> selectedDimensionNotes = selectedNotes.Where<INote>(n => OblaLio.Annotations.DimensionTextHelper.IsDimensionTextNote(n)).ToList<INote>();
            // If the command cannot be found, only the return value reflects the result.
            UICommand uiCommand = UICommandManager.Instance.GetUICommand("DeleteFlagGroupFromAnnotationDim");
            foreach (IStoredSelectionTable storedSelectionTable in storedSelectionTables)
            {
                HashSet<INote> lockedNotes = new HashSet<INote>();
                HashSet<INote> unlockedNotes = new HashSet<INote>();
                foreach (INamedSelection namedSelection in storedSelectionTable.GetChildren<INamedSelection>().Where<INamedSelection>(g => g.NamedSelectionFlag != null))
                {
                    List<INote> list = namedSelection.PrimarySelection.OfType<INote>().ToList<INote>();
                    list.AddRange(namedSelection.PrimarySelection.OfType<INote>().Where<INote>(n => OblaLio.Annotations.DimensionTextHelper.IsDimensionTextNote(n)));
                    // Groups without any note in their primary selection add nothing to either
                    // set.
                    if (list.Count != 0)
                    {
                        if (namedSelection.NamedSelectionFlag.IsValueLocked)
                            CollectionHelper.AddRange<INote>(lockedNotes, (IEnumerable<INote>)list);
                        else
                            CollectionHelper.AddRange<INote>(unlockedNotes, (IEnumerable<INote>)list);
                    }
                }
                if (unlockedNotes.Intersect<INote>((IEnumerable<INote>)selectedDimensionNotes).Any<INote>())
                {
                    if (uiCommand != null)
                    {
                        uiCommand.Image = (Image)ImageResources.DeleteFlag;
                        uiCommand.Text = Resources.AnnotationDimensionFlagGroupDeleteFlagText;
                        uiCommand.Hint = Resources.AnnotationDimensionFlagGroupDeleteFlagHint;
                    }
                    return true;
                }
                if (lockedNotes.Intersect<INote>((IEnumerable<INote>)selectedDimensionNotes).Any<INote>())
                {
                    if (uiCommand != null)
                    {
                        uiCommand.Image = (Image)ImageResources.LockOff;
                        uiCommand.Text = Resources.AnnotationDimensionFlagGroupUnlockText;
                        uiCommand.Hint = Resources.AnnotationDimensionFlagGroupUnlockHint;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Deletes every flagged group whose primary selection contains a selected note. The
        /// deletion runs as a DeleteObjectsCommand, with group validation skipped.
        /// </summary>
        public static void DeleteLockedAnnotationDimensionGroups()
        {
            // A HashSet, so a group matched by several selected notes is deleted once.
            HashSet<IEvaluation> groupsToDelete = new HashSet<IEvaluation>();
            // Each selected entity is mapped to itself, if it is a note, or to its parent note.
            List<INote> selectedNotes = MainForm.ActiveRootContext.Selection.Select<IEvaluation, INote>(n => n.GetParentOrSelf<INote>()).ToList<INote>();
            foreach (IStoredSelectionTable selectionTable in NamedGroupHelper.GetAllStoredSelectionTables(InteractionWindow.ActiveWindow.GetCurrentPart()))
            {
                foreach (INamedSelection namedSelection in selectionTable.GetChildren<INamedSelection>())
                {
                    if (namedSelection.NamedSelectionFlag != null)
                    {
                        foreach (INote note in namedSelection.PrimarySelection.OfType<INote>())
                        {
                            if (selectedNotes.Contains(note))
                                groupsToDelete.Add((IEvaluation)namedSelection);
                        }
                    }
                }
            }
            // Set before the command runs so that validation is skipped during the delete; the
            // flag stays true afterwards.
            NamedGroupHelper.SkipGroupValidation = true;
            Session.Current.ExecuteCommand(DeleteObjectsCommand.CommandName, new Task(() => DeleteSelectedHelper.DeleteSelection(InteractionWindow.ActiveWindow, (ICollection<IEvaluation>)groupsToDelete)));
        }

        /// <summary>
        /// Collects the stored selection table of each live part's master under rootPart. The
        /// HashSet keeps one copy of a table reached through several occurrences of the same
        /// master. A dead root gives an empty result, and a master with zero or several tables
        /// contributes none.
        /// </summary>
        public static IEnumerable<IStoredSelectionTable> GetAllStoredSelectionTables(
          IPart rootPart)
        {
            HashSet<IStoredSelectionTable> selectionTableSet = new HashSet<IStoredSelectionTable>();
            if (!rootPart.IsAlive())
                return (IEnumerable<IStoredSelectionTable>)selectionTableSet;
            foreach (IPart part in rootPart.WalkParts)
            {
                if (part.IsAlive() && ((IEvaluation)Occurrence.GetMaster(part)).GetChildren<IStoredSelectionTable>().TryGetSingleMember<IStoredSelectionTable>(out IStoredSelectionTable selectionTable))
                    selectionTableSet.Add(selectionTable);
            }
            return (IEnumerable<IStoredSelectionTable>)selectionTableSet;
        }
    }
}
