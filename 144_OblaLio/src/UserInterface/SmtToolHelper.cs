/*
 * Static helpers for sheet metal tools in an interaction window. They check whether the active
 * design has sheet metal parts or bend tables, swap a selection between nominal faces and sheet
 * metal objects, pick a mini toolbar for the current selection, and turn selections into sheet
 * metal commands run through Session.Current. Most public methods read the window's root or active
 * context, filter the evaluations by interface type, then build one or two commands and return
 * either the command's result or a fixed true. The personality helpers create and dispose an
 * SmtToolPersonality that the caller holds through a ref parameter, and choose its type from the
 * selected ribbon tab or from a static force flag.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Ribbon;
using OblaLio.SheetMetal;
using OblaLio.UICommands;

using Session = OblaLio.UserInterface.Session;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds no fields of its own. Members read shared singletons such as Session.Current,
    /// UserSettings.Default, RibbonManager.Instance, UICommandManager.Instance and
    /// UndoManagerBase.Instance, so results depend on their state at call time.
    /// </summary>
    internal static class SmtToolHelper
    {
        /// <summary>
        /// Returns true as soon as any part master walked from the active design context's current
        /// part has type SheetMetal. Returns false when there is no design context, no current
        /// part, or no such master.
        /// </summary>
        public static bool AnySheetMetalParts(IInteractionWindow window)
        {
            IDesignContext c;
            while (true)
            {
                c = window.GetActiveContext<IDesignContext>();
                if (c == null)
                    return false;

                if (c.CurrentPart == null)
                    return false;

                return c.CurrentPart.WalkPartMasters.Any(part => part.Type == PartType.SheetMetal);

            }
        }

        /// <summary>
        /// Same scan as AnySheetMetalParts, but a sheet metal part only counts if its sheet metal
        /// behavior exists and has a bend table. The first qualifying part ends the loop with true.
        /// A sheet metal part with no behavior, or a behavior without a table, is passed over.
        /// </summary>
        public static bool AnySheetMetalBendTables(IInteractionWindow window)
        {
            IDesignContext c;
            while (true)
            {
                c = window.GetActiveContext<IDesignContext>();
                if (c == null)
                    return false;

                if (c.CurrentPart == null)
                    return false;

                foreach (IPart sheetMetalPart in c.CurrentPart.WalkPartMasters.Where(part => part.Type == PartType.SheetMetal))
                {
                    var behavior = SheetMetalBehavior.GetBehavior(sheetMetalPart);
                    if (behavior != null && behavior.BendTable != null)
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Replaces the selection of the given window with one where the evaluations
        /// are converted between sheet metal or nominal evaluations.
        /// </summary>
        public static void ConvertSelection(IInteractionWindow window, bool toSheetMetal)
        {
            // While UndoManagerBase.Instance.IsRolling is set, the selection is left untouched and
            // nothing is converted.
            if (UndoManagerBase.Instance.IsRolling)
                return;
            IInteractionContext context;
            while (true)
            {
                context = window.RootContext;
                // The SuspendValidation flag is set through a SetFlag object disposed at the end
                // of the using statement, so its scope is only this one assignment, including when
                // the conversion throws.
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                    context.SelectionPoints = ConvertSelection(context.SelectionPoints, toSheetMetal);
                return;
            }
        }

        /// <summary>
        /// Builds a fresh collection and never changes the input sequence. In both directions, a
        /// selection point whose target matches none of the cases is added unchanged, so unrelated
        /// selected objects survive the conversion.
        /// </summary>
        private static ICollection<SelectionPoint> ConvertSelection(IEnumerable<SelectionPoint> selectionPoints, bool toSheetMetal)
        {
            OblaLio.Collections.Set<SelectionPoint> points;
            while (true)
            {
                points = new OblaLio.Collections.Set<SelectionPoint>();
                // Toward sheet metal, each nominal face is tried in a fixed order: junction, bend
                // reliefs, corner relief, then generic sheet metal object. The first match wins
                // and the loop continues to the next point. Each new point reuses the original
                // point's RefinedPoint and SelectionInfo.
                if (toSheetMetal)
                {
                    foreach (var sp in selectionPoints)
                    {
                        var nomFace = sp.Target as INominalFace;
                        if (nomFace != null)
                        {
                            ISheetMetalJunction junction;
                            if (SheetMetalHelper.TryGetJunction(nomFace, out junction, true))
                            {
                                points.Add(new SelectionPoint(junction, sp.RefinedPoint, sp.SelectionInfo));
                                continue;
                            }

                            ICollection<ISheetMetalBendRelief> bendReliefs;
                            if (SheetMetalUpselector.TryGetBendReliefs(nomFace, out bendReliefs))
                            {
                                // A single face can yield several bend reliefs; each becomes its
                                // own selection point sharing the same refined point and selection
                                // info.
                                foreach (var bendRelief in bendReliefs)
                                    points.Add(new SelectionPoint(bendRelief, sp.RefinedPoint, sp.SelectionInfo));
                                continue;
                            }

                            ISheetMetalCornerRelief cornerRelief;
                            if (SheetMetalUpselector.TryGetRelief(nomFace, out cornerRelief))
                            {
                                points.Add(new SelectionPoint(cornerRelief, sp.RefinedPoint, sp.SelectionInfo));
                                continue;
                            }
                            ISheetMetalObject ssm;
                            if (SheetMetalObject.TryGetSheetMetalObject(nomFace, out ssm))
                            {
                                points.Add(new SelectionPoint(ssm, sp.RefinedPoint, sp.SelectionInfo));
                                continue;
                            }
                        }

                        points.Add(sp);
                    }
                }
                else
                {
                    // Toward nominal geometry, each sheet metal target expands into one selection
                    // point per face. CreateCollection is given only the faces, so the original
                    // point's RefinedPoint and SelectionInfo are not passed on to the new points.
                    foreach (var sp in selectionPoints)
                    {
                        // Types are tested in this order: junction, bend relief, corner relief,
                        // then ISheetMetalObject. A target implementing more than one of these
                        // interfaces is handled by the first that matches.
                        var junction = sp.Target as ISheetMetalJunction;
                        if (junction != null)
                        {
                            points.AddRange(SelectionPoint.CreateCollection(junction.Faces.Convert(face => (IEvaluation)face)));
                            continue;
                        }

                        var bendRelief = sp.Target as ISheetMetalBendRelief;
                        if (bendRelief != null)
                        {
                            ICollection<INominalFace> bendReliefFaces = new List<INominalFace>(bendRelief.Faces);
                            points.AddRange(SelectionPoint.CreateCollection(bendReliefFaces.Convert(face => (IEvaluation)face)));
                            continue;
                        }

                        var cornerRelief = sp.Target as ISheetMetalCornerRelief;
                        if (cornerRelief != null)
                        {
                            ICollection<INominalFace> cornerReliefFaces = new List<INominalFace>(cornerRelief.Faces);
                            points.AddRange(SelectionPoint.CreateCollection(cornerReliefFaces.Convert(face => (IEvaluation)face)));
                            continue;
                        }
                        var ssm = sp.Target as ISheetMetalObject;
                        if (ssm != null)
                        {
                            points.AddRange(SelectionPoint.CreateCollection(ssm.Faces.Convert((face => (IEvaluation)face))));
                        }
                        else
                        {
                            points.Add(sp);
                        }
                    }
                }
                return points;
            }
        }

        /// <summary>
        /// When enabling, a new personality is made for the window and stored in the caller's
        /// variable. The tool's PersonalityChanged is called only when the chosen type is
        /// SheetMetal; for Default it is not called. When disabling, any held personality is
        /// disposed and the reference is set to null, so disabling with a null reference does
        /// nothing beyond the assignment.
        /// </summary>
        public static void EnablePersonality(IInteractionWindow window, IHasSmtToolPersonality tool,
            ref SmtToolPersonality personality, bool enable)
        {
            while (true)
            {
                if (enable)
                {
                    personality = new SmtToolPersonality(window);

                    SmtToolPersonalityType type;
                    // If LegacyBehavior.IsCurrent(1, 248) holds, the type follows the selected
                    // ribbon tab. Otherwise it depends only on the static
                    // SmtToolPersonality.ForceSheetMetal flag.
                    if (LegacyBehavior.IsCurrent(1, 248))
                    {
                        type = GetPersonalityType();
                    }
                    else
                    {
                        type = SmtToolPersonality.ForceSheetMetal
                        ? SmtToolPersonalityType.SheetMetal
                        : SmtToolPersonalityType.Default;
                    }
                    if (type == SmtToolPersonalityType.SheetMetal)
                        tool.PersonalityChanged(type);
                }
                else
                {
                    if (personality != null)
                        personality.Dispose();
                    personality = null;
                }
                break;
            }
        }
        /// <summary>
        /// Returns the personality for the current ribbon tab
        /// </summary>
        public static SmtToolPersonalityType GetPersonalityType()
        {
            while (true)
            {
                // Gives SheetMetal only when the UI command behind the selected ribbon tab is the
                // same object, by == comparison, as the command registered under
                // "SheetMetalRibbonTab". A missing ribbon control or no selected tab falls through
                // to Default.
                if (RibbonManager.Instance.RibbonControl != null &&
                    RibbonManager.Instance.RibbonControl.SelectedRibbonTabItem != null)
                {
                    var command =
                        UICommandManager.Instance.GetUICommand(RibbonManager.Instance.RibbonControl.SelectedRibbonTabItem);
                    var sheetMetalTabCommand = UICommandManager.Instance.GetUICommand("SheetMetalRibbonTab");

                    if (command == sheetMetalTabCommand)
                        return SmtToolPersonalityType.SheetMetal;
                }
                return SmtToolPersonalityType.Default;
            }
        }
        /// <summary>
        /// A toolbar is picked only when TryGetCommonValue finds one runtime type shared by the
        /// whole selection. A mixed selection, or a shared type matching no case below, returns
        /// null. The checks run in order and the first match returns, so a type satisfying several
        /// IsType tests gets the earliest toolbar.
        /// </summary>
        public static MiniToolbarBase HandleMiniToolbar(IInteractionContext context)
        {
            while (true)
            {
                System.Type type;
                if (OblaLio.Collections.CollectionHelper.TryGetCommonValue(context.Selection, eval => eval.GetType(), out type))
                {
                    if (TypeHelper.IsType<ISheetMetalJunction>(type))
                    {
                        return new SmtJunctionMiniToolbar();
                    }

                    if (TypeHelper.IsType<ISheetMetalBendRelief>(type))
                    {
                        return new SmtBendReliefMiniToolbar();
                    }

                    // Edge points get the corner relief toolbar only if they form a valid corner
                    // relief selection. In that case the SmtCornerRelief2DOnly command is
                    // unchecked before the toolbar is made. For existing corner reliefs below, the
                    // check state is instead copied from the reliefs themselves.
                    if (TypeHelper.IsType<IEdgePoint>(type) && AreValidPointsForCornerRelief(context.Selection))
                    {
                        UICommandManager.Instance.GetUICommand("SmtCornerRelief2DOnly").Checked = false;

                        return new SmtCornerReliefMiniToolbar();
                    }

                    // Existing corner reliefs need HasValidCornerReliefs to accept them. The
                    // 2D-only check state is then set from Is2DCornerRelief over the same filtered
                    // selection. A selection rejected here falls through to the later tests and,
                    // failing those, to null.
                    if (TypeHelper.IsType<ISheetMetalCornerRelief>(type) &&
                        SheetMetalCornerHelper.HasValidCornerReliefs(context.Selection.Filter<ISheetMetalCornerRelief>()))
                    {
                        var is2DCornerRelief =
                            SheetMetalCornerHelper.Is2DCornerRelief(context.Selection.Filter<ISheetMetalCornerRelief>());
                        UICommandManager.Instance.GetUICommand("SmtCornerRelief2DOnly").Checked = is2DCornerRelief;

                        return new SmtCornerReliefMiniToolbar();
                    }

                    if (TypeHelper.IsType<ISheetMetalNotch>(type))
                    {
                        return new SmtNotchMiniToolbar();
                    }

                    if (TypeHelper.IsType<ISheetMetalHem>(type))
                    {
                        return new SmtHemMiniToolbar();
                    }

                    if (TypeHelper.IsType<ISheetMetalMiter>(type))
                    {
                        return new SmtMiterMiniToolbar();
                    }

                    if (TypeHelper.IsType<INominalEdge>(type))
                    {
                        bool isEligible;

                        // The predicate is evaluated per edge: the edge's part is sheet metal,
                        // IsSharpEdge(false, null) holds, and IsValidSharpEdge accepts it. The
                        // junction toolbar appears only when all edges share the result true. If
                        // some edges pass and others fail there is no common value, and null is
                        // returned.
                        if (OblaLio.Collections.CollectionHelper.TryGetCommonValue(context.Selection.Filter<INominalEdge>(),
                            nomEdge => nomEdge.GetParent<IPart>().Type == PartType.SheetMetal
                                       && nomEdge.IsSharpEdge(false, null)
                                       && SmtConvertHelper.IsValidSharpEdge(nomEdge),
                            out isEligible
                            ) && isEligible)
                        {
                            return new SmtJunctionMiniToolbar();
                        }
                    }
                }
                return null;
            }
        }

        public static bool AreValidPointsForCornerRelief(IEnumerable<IEvaluation> selection)
        {
            // Any short-circuits, so a selection with no edge points gives false without calling
            // CreateSheetMetalReliefCommand.IsValidSelection.
            var edgePoints = selection.Filter<IEdgePoint>().ToArray();
            return edgePoints.Any() && CreateSheetMetalReliefCommand.IsValidSelection(edgePoints);
        }

        /// <summary>
        /// Sets the junction type of the junctions or nominal edges contained in evals.
        /// </summary>
        /// <param name="window">The window containing the junctions.</param>
        /// <param name="evals">The collection of selected junctions.</param>
        /// <param name="junctionType">The new junction type.</param>
        /// <param name="fixBendFace">Set to true to iterate through nominal faces in the selection and update them with the new junction type.</param>
        /// <returns>True if a junction has been modified; false if no junctions have been selected.</returns>
        public static bool TrySetJunctionType(IInteractionWindow window, ICollection<IEvaluation> evals,
            SheetMetalJunctionType junctionType, bool fixBendFace = false)
        {
            while (true)
            {
                // A null window or a null root context returns false before any evaluation is
                // filtered or any command is run.
                if (window == null)
                {
                    return false;
                }

                IInteractionContext ctx = window.RootContext;
                if (ctx == null)
                {
                    return false;
                }
                // Three cases are tried in order, and the first that applies runs one command and
                // returns true: selected junctions are modified or removed; else, with
                // fixBendFace, nominal faces get new junctions; else, nominal faces plus the
                // eligible nominal edges get new junctions.
                ICollection<ISheetMetalJunction> junctions = evals.Filter<ISheetMetalJunction>();

                // Attempt to change the junction of a given selection of junctions
                if (junctions.Count > 0)
                {
                    // Remove deletes all selected junctions in one command and skips the bend
                    // geometry filtering below.
                    if (junctionType == SheetMetalJunctionType.Remove)
                    {
                        Session.Current.ExecuteCommand(new RemoveSheetMetalJunctionCommand(window, junctions, true));
                        return true;
                    }
                    IDictionary<ISheetMetalJunction, IEvaluation> junctionMap =
                        new Dictionary<ISheetMetalJunction, IEvaluation>();
                    // Junctions without a sheet metal behavior are left out of the map. For the
                    // rest, bend geometry is looked up at the master's first edge using the
                    // behavior's thickness. A junction is skipped only when that geometry exists,
                    // is not Sharp, and the requested type is BendRadius. For example, a curved
                    // bend asked to become BendRadius is skipped, while a sharp bend asked for
                    // BendRadius, or a curved bend asked for any other type, is mapped.
                    foreach (var junction in junctions)
                    {
                        ISheetMetalBehavior smt = SheetMetalBehavior.GetBehavior(junction);
                        if (smt != null)
                        {
                            INominalEdge opposedEdge = junction.GetMaster().FirstEdge.GetOneNominalEdge();
                            SheetMetalBendGeometry bendGeo = SheetMetalBendGeometry.Find(opposedEdge, smt.Thickness);
                            if (bendGeo == null || bendGeo.BendType == BendGeometryType.Sharp ||
                                junctionType != SheetMetalJunctionType.BendRadius)
                            {
                                // Only modify if this isn't a curved bend being turned into a sharp bend
                                IEvaluation equivalent = junction.GetEquivalentOccurrence(opposedEdge);
                                // Dictionary.Add throws ArgumentException on a repeated key, so
                                // each junction must appear only once in the filtered selection.
                                junctionMap.Add(junction, equivalent);
                            }
                        }
                    }

                    // The modify command still runs, and true is still returned, even when every
                    // junction was skipped and junctionMap is empty.
                    var props = new GeometryCommandOptions(ctx.ModificationOptions.MaintainMirrorRelationships, true, true);
                    var results = new PullResults();
                    Session.Current.ExecuteCommand(new ModifySheetMetalJunctionCommand(window.RootContext, props, junctionMap,
                                                                                   junctionType,
                                                                                   SheetMetalCommandHelper.DefaultBendReliefType,
                                                                                   results));
                    return true;
                }

                // Attempt to create a new junction using a given selection of nominal faces
                ICollection<INominalFace> nomFaces = evals.Filter<INominalFace>();
                // With fixBendFace and at least one face, only the faces are passed and any
                // selected edges are ignored. The final command argument is true here and false in
                // the general case below. The explicit cast to IHasSheetMetalManager throws
                // InvalidCastException if the window doesn't implement it.
                if (fixBendFace && nomFaces.Count > 0)
                {
                    var props = new GeometryCommandOptions(ctx.ModificationOptions.MaintainMirrorRelationships, true, true);
                    SheetMetalSettings sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
                    Session.Current.ExecuteCommand(new CreateSheetMetalJunctionCommand(window.RootContext, props,
                                                                                  nomFaces.Convert(face => (IEvaluation)face),
                                                                                  junctionType,
                                                                                  ((IHasSheetMetalManager)window).SheetMetalManager.CurrentReliefType,
                                                                                  new PullResults(),
                                                                                  sheetMetalSettings.Create2DCorners,
                                                                                  true));
                    return true;
                }

                // Attempt to modify a given nominal edge of a thin face
                ICollection<INominalEdge> nomEdges = evals.Filter<INominalEdge>();
                // The loop walks a copy because removing from nomEdges while enumerating it
                // directly would throw. An edge is dropped only when IsSharpEdge(true, null)
                // reports it sharp and IsValidSharpEdge rejects it; non-sharp edges are kept.
                foreach (INominalEdge nomEdge in nomEdges.Copy())
                {
                    if (nomEdge.IsSharpEdge(true, null) && !SmtConvertHelper.IsValidSharpEdge(nomEdge))
                        nomEdges.Remove(nomEdge);
                }

                // Reached when there are no junctions, and either fixBendFace is false or there
                // are no faces. Faces and remaining edges are merged into one set for a single
                // create command. False is returned only when there are no junctions, no faces and
                // no usable edges.
                if (!nomEdges.IsEmpty() || !nomFaces.IsEmpty())
                {
                    var evalsToUse = new Set<IEvaluation>();
                    evalsToUse.AddRange(nomFaces);
                    evalsToUse.AddRange(nomEdges);
                    var props = new GeometryCommandOptions(ctx.ModificationOptions.MaintainMirrorRelationships, true, true);
                    SheetMetalSettings sheetMetalSettings = UserSettings.Default.SheetMetalSettings;
                    Session.Current.ExecuteCommand(new CreateSheetMetalJunctionCommand(window.RootContext, props,
                                                                                  evalsToUse, junctionType,
                                                                                  ((IHasSheetMetalManager)window).SheetMetalManager.CurrentReliefType,
                                                                                  new PullResults(),
                                                                                  sheetMetalSettings.Create2DCorners,
                                                                                  false));
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Sets the relief type of the reliefs contained in evals.
        /// </summary>
        /// <param name="window">The window containing the reliefs.</param>
        /// <param name="evals">The collection of selected reliefs.</param>
        /// <param name="reliefType">The new relief type.</param>
        /// <returns>True if a relief has been modified; false if no reliefs have been selected.</returns>
        public static bool TrySetBendReliefs(IInteractionWindow window, IEnumerable<IEvaluation> evals, SheetMetalBendReliefType reliefType)
        {
            while (true)
            {
                // One info object built from reliefType is applied to what GetMasters returns for
                // the selected bend reliefs, in a single command. No bend relief in evals gives
                // false without running anything.
                ICollection<ISheetMetalBendRelief> s = evals.Filter<ISheetMetalBendRelief>();
                if (s.Count > 0)
                {
                    SheetMetalBendReliefInfo info = SheetMetalBendReliefInfo.Create(reliefType);
                    Session.Current.ExecuteCommand(new ModifySheetMetalBendReliefCommand(window,
                        s.GetMasters(), info));
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Sets the relief type and its radii values of corner reliefs contained in the evals collection.
        /// </summary>
        /// <param name="window">The window containing the reliefs.</param>
        /// <param name="evals">The evaluations to modify.</param>
        /// <param name="reliefType">The corner relief type of the given corner reliefs.</param>
        /// <returns>True if reliefs have been modified; false if no reliefs have been modified or selected.</returns>
        public static bool TrySetCornerReliefs(IInteractionWindow window, ICollection<IEvaluation> evals,
            SheetMetalCornerReliefType reliefType)
        {
            while (true)
            {
                // Only an empty collection is rejected here. The whole collection, not just corner
                // reliefs, goes to ModifySheetMetalReliefCommand, and ExecuteCommand's result
                // becomes the return value.
                if (!evals.Any())
                    return false;

                // Only the relief type is supplied; the other seven arguments are null.
                var cornerInfo = new SheetMetalCornerReliefInfo(reliefType, null, null, null, null, null, null, null);
                var settings = UserSettings.Default.SheetMetalSettings;

                return Session.Current.ExecuteCommand(new ModifySheetMetalReliefCommand(window, evals,
                    cornerInfo,settings.Create2DCorners));
            }
        }

        /// <summary>
        /// Creates corner reliefs out of corner points of the given evaluations collection.
        /// </summary>
        /// <param name="window">The window containing the reliefs.</param>
        /// <param name="evals">The evaluations containing corner points.</param>
        /// <returns>True if a corner relief has been created; false if no corner reliefs were created.</returns>
        public static bool TryCreateCornerRelief(IInteractionWindow window, ICollection<IEvaluation> evals)
        {
            while (true)
            {
                // Keeps only edge points. With none, false is returned; otherwise the return value
                // is whatever ExecuteCommand reports.
                ICollection<IEvaluation> s = evals.Filter(eval => eval is IEdgePoint);

                if (s.Count > 0)
                {
                    var settings = UserSettings.Default.SheetMetalSettings;
                    return Session.Current.ExecuteCommand(new CreateSheetMetalReliefCommand(window, s,
                        settings.Create2DCorners));
                }
                return false;
            }
        }

        /// <summary>
        /// Will create water tight corner reliefs out of the water tight corner points of the given edge points collection. 
        /// Corner reliefs are created for the remaining points.
        /// </summary>
        /// <param name="window">The window containing the given points.</param>
        /// <param name="edgePoints">The edge points collection containing the points.</param>
        /// <returns>True if the collection held any points; false if it was empty.</returns>
        public static bool TryCreateDefaultCornerReliefFromPoints(IInteractionWindow window, ICollection<IEdgePoint> edgePoints)
        {
            while (true)
            {
                // Splits the points into two groups handled in order: points with a water-tight
                // corner get a modify command with a RemainingMaterial reference, and the rest get
                // a create command. Example: of five points where two are water-tight, the modify
                // command receives two and the create command three.
                if (!edgePoints.Any())
                    return false;

                // The split works on a local list, so the caller's edgePoints collection is not
                // changed when water-tight points are removed.
                var localSet = new List<IEdgePoint>(edgePoints);
                ICollection<IEdgePoint> waterTightPoints = FindWaterTightCornerPoints(localSet);

                foreach (var point in waterTightPoints)
                {
                    localSet.Remove(point);
                }

                if (waterTightPoints.Count > 0)
                {
                    // default(SheetMetalCornerReliefType) leaves the type at the enum's zero
                    // value, and the last six arguments are null; the RemainingMaterial reference
                    // is the only explicit choice.
                    var cornerInfo = new SheetMetalCornerReliefInfo(default(SheetMetalCornerReliefType),
                        SheetMetalReliefReferenceType.RemainingMaterial, null, null, null, null, null,
                        null);
                    var settings = UserSettings.Default.SheetMetalSettings;
                    Session.Current.ExecuteCommand(new ModifySheetMetalReliefCommand(window,
                        waterTightPoints.Convert(evalPoint => (IEvaluation)evalPoint), cornerInfo,
                        settings.Create2DCorners));
                }

                if (localSet.Count > 0)
                {
                    var settings = UserSettings.Default.SheetMetalSettings;
                    Session.Current.ExecuteCommand(new CreateSheetMetalReliefCommand(window,
                        localSet.Convert(evalPoint => (IEvaluation)evalPoint), settings.Create2DCorners));
                }

                // Returns true for any non-empty input, whatever either command returned, even if
                // neither command ran.
                return true;
            }
        }

        /// <summary>
        /// Returns the given edgePoints that are corners with valid water tight geometries.
        /// </summary>
        private static ICollection<IEdgePoint> FindWaterTightCornerPoints(IEnumerable<IEdgePoint> edgePoints)
        {
            // Each point's behavior is looked up separately, so points from different parts are
            // checked against their own behavior. A point is kept only when TryGetWaterTightCorner
            // succeeds, and input order is preserved.
            ICollection<IEdgePoint> waterTightPoints = new List<IEdgePoint>();
            foreach (IEdgePoint point in edgePoints)
            {
                SheetMetalWaterTightCorner waterTightCorner;
                ISheetMetalBehavior behavior = SheetMetalBehavior.GetBehavior(point);

                if (SheetMetalCornerGeometry.TryGetWaterTightCorner(behavior, point, out waterTightCorner))
                    waterTightPoints.Add(point);
            }
            return waterTightPoints;
        }

        public static bool TryCreateNotch(IInteractionWindow window, SheetMetalNotchType type, ICollection<IEvaluation> evals)
        {
            // The && short-circuits, so a selection rejected by IsValidSelection returns false
            // without building or executing the notch command.
            return CreateSheetMetalNotchCommand.IsValidSelection(evals) &&
                   Session.Current.ExecuteCommand(new CreateSheetMetalNotchCommand(window, type, evals, true));
        }

        public static void RenderLogo(IInteractionWindow window, IGraphics render)
        {
            // Nothing is drawn unless IncubatorOptions.ShowValdanoLogo is set.
            if (!IncubatorOptions.ShowValdanoLogo)
                return;

            // The anchor is 110 units in from the right and bottom edges of the active view,
            // converted to a model point. For example, an 800 by 600 view gives the screen point
            // (690, 490). The cast to IHostWindow throws InvalidCastException if the window
            // doesn't implement it.
            Size size = ((IHostWindow)window).ActiveView.Size;
            OblaLio.Geometry.Point3D p = render.GetModelPoint(size.Width - 100 - 10, size.Height - 100 - 10);

            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.ValdanoSprite.png", p);
        }
    }
}
