/*
 * Builds solver constraints for a part's assembly mates and sorts them into independent groups.
 * Each enabled mate passes through CreateConstraints, which looks up or creates a ComponentInfo
 * for every component it touches through DemandInfo and appends constraints to the one shared
 * Constraints list. The main TryCreate records which constraints belong to which component and
 * which components are linked by a mate. It then adds constant-transform constraints for anchored
 * or fixed components and splits the result into connected ConstraintGroups. Upgrade runs first,
 * so older mates are converted before any constraints are read from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.ConstraintSolver;

namespace OblaLio.ComponentConstraintSolver
{
    using static TransformConstraintSolver;

    /// <summary>
    /// Holds the per-component transforms, the flat constraint list and the derived groupings.
    /// Instances come only from the static factories, because the constructor is private.
    /// </summary>
    public class ComponentConstraintInfo
    {
        /// <summary>
        /// Both collections start empty and are filled as mates are processed; later steps index
        /// into Constraints by position.
        /// </summary>
        private ComponentConstraintInfo()
        {
            ComponentInfos = new Dictionary<Component, ComponentInfo>();
            Constraints = new List<Constraint>();
        }

        /// <summary>
        /// Anchors automatically and treats no component as being moved, so the first component
        /// found can be frozen in legacy mode.
        /// </summary>
        public static ComponentConstraintInfo TryCreate(IPart part, ICollection<Component> fixComponents, Predicate<IMatingCondition> skipMate, bool forceEitherLineDirection)
        {
            return TryCreate(part, true, EmptyCollection<IComponent>.Default, fixComponents, skipMate, forceEitherLineDirection);
        }

        /// <summary>
        /// Builds info for every enabled mate, then rejects the result when a given component takes
        /// part in no mate.
        /// </summary>
        public static ComponentConstraintInfo TryCreate(IPart part, Component component)
        {
            var info = TryCreate(part, true, EmptyCollection<IComponent>.Default, EmptyCollection<Component>.Default, null, false);
            // ComponentInfos only gains a component through DemandInfo, so a component that no
            // mate touched is missing here and yields null. A null component skips the check.
            if (component != null && !info.ComponentInfos.ContainsKey(component))
                return null;
            return info;
        }

        /// <summary>
        /// Forwards with no fixed components, no skip filter and line direction left unforced.
        /// </summary>
        public static ComponentConstraintInfo TryCreate(IPart part, bool autoAnchor, ICollection<IComponent> beingMoveds)
        {
            return TryCreate(part, autoAnchor, beingMoveds, EmptyCollection<Component>.Default, null, false);
        }

        /// <summary>
        /// Converts mates whose definition is older than the 280 threshold. It decides per mate
        /// whether the mate stays enabled after conversion.
        /// </summary>
        private static void Upgrade(IPart part)
        {
            var upgraded = false;
            var enabledMates = new Set<IMatingCondition>();
            foreach (var mate in part.MatingConditions)
            {
                // Only old definitions trigger the upgrade, but once any old mate is seen, every
                // mate is upgraded in the second loop.
                if ((int)mate.Definition.CreatedInVersion < 280)
                {
                    upgraded = true;
                    if (mate.IsEnabled)
                    {
                        var constraintSet = CreateConstraints(mate, part.Context);
                        // An enabled old mate is listed as kept when its constraints cannot be
                        // built (null) or any constraint value lies more than 1E-6 from zero.
                        if (constraintSet == null || constraintSet.Constraints.Any(constraint => Math.Abs(constraint.Value) > 1E-6))
                            enabledMates.Add(mate);
                    }
                }
            }

            if (upgraded)
            {
                foreach (var mate in part.MatingConditions)
                {
                    // keepEnabled is true for disabled mates and for listed old mates. An enabled
                    // mate whose constraints all lie within 1E-6, or an enabled mate of a newer
                    // version, gets false.
                    var keepEnabled = enabledMates.Contains(mate) || !mate.IsEnabled;
                    mate.UpgradeNoBackup(keepEnabled);
                }
            }
        }

        /// <summary>
        /// Main builder. It processes mates in part order, then adds anchor and fixed-component
        /// constraints, then builds the component-to-constraint map and the connected groups. The
        /// forceEitherLineDirection option also records box-centre origins at the end.
        /// </summary>
        public static ComponentConstraintInfo TryCreate(IPart part, bool autoAnchor, ICollection<IComponent> beingMoveds, ICollection<Component> fixComponents, Predicate<IMatingCondition> skipMate, bool forceEitherLineDirection)
        {
            // Shared across all mates by ref, so at most one world-frame transform and one set of
            // its constant constraints is created, however many mates refer to world geometry.
            Transform worldTransform = null;
            var info = new ComponentConstraintInfo();
            // The key may be null: a mate against world geometry or a single-component anchor
            // reports null as its second component. Its constraints are then filed under a null
            // ground key.
            var affectedComponentMap = new NullableKeyMultiValueDictionary<Component, Constraint>();
            // Edges are stored in both directions so the later walk finds every neighbour from
            // either end.
            var partnerMap = new NullableKeyMultiValueDictionary<Component, Component>();
            // Must run before the loop so that the mates read below are already in their upgraded
            // state.
            Upgrade(part);
            foreach (IMatingCondition matingCondition in part.MatingConditions)
            {
                if (matingCondition.IsEnabled)
                {
                    if (skipMate == null || !skipMate(matingCondition))
                    {
                        // Everything appended from this index on belongs to this mate. That
                        // includes transform constraints that DemandInfo adds the first time it
                        // sees a component.
                        var firstAdded = info.Constraints.Count;
                        Pair<Component, Component> mateAffectedComponents;
                        info.CreateConstraints(matingCondition, part.Context, ref worldTransform, forceEitherLineDirection, out mateAffectedComponents);
                        partnerMap.Add(mateAffectedComponents.First, mateAffectedComponents.Second);
                        partnerMap.Add(mateAffectedComponents.Second, mateAffectedComponents.First);
                        // Each new constraint is filed under both components. A constraint
                        // therefore appears twice when both are real components; the Set in the
                        // grouping step removes the duplicates.
                        for (var j = firstAdded; j < info.Constraints.Count; j++)
                        {
                            affectedComponentMap.Add(mateAffectedComponents.First, info.Constraints[j]);
                            affectedComponentMap.Add(mateAffectedComponents.Second, info.Constraints[j]);
                        }
                    }
                }
            }
            // Only create anchor constraints (an extra constant transform constraint) if not  
            // using a constant transform.
            if (LegacyBehavior.IsLegacy(1.251))
            {
                // Only when no mate used world geometry: the first component that is not being
                // moved is frozen in place so the system has a fixed reference. With every
                // component being moved, nothing is anchored.
                if (autoAnchor && worldTransform == null)
                {
                    var component = info.Components.FirstOrDefault(candidate => !beingMoveds.Contains(candidate));
                    if (component != null)
                    {
                        // The component is already in ComponentInfos because it came from
                        // Components, so no new transform is created here.
                        var componentInfo = info.DemandInfo(component, false);
                        var firstAdded = info.Constraints.Count;
                        TransformConstraintSolver.CreateConstantTransformConstraints(info.Constraints, componentInfo.Transform);
                        for (var i = firstAdded; i < info.Constraints.Count; i++)
                        {
                            affectedComponentMap.Add(component, info.Constraints[i]);
                        }
                    }
                }
            }
            // Each fixed component gets seven constant constraints on its transform, filed under
            // the component. It is not added to partnerMap, so it joins others only through mates.
            foreach (var component in fixComponents)
            {
                // For a component no mate touched, the false flag still makes DemandInfo load its
                // last evaluated matrix, because an unseen component always gets one.
                var componentInfo = info.DemandInfo(component, false);
                var firstAdded = info.Constraints.Count;
                TransformConstraintSolver.CreateConstantTransformConstraints(info.Constraints, componentInfo.Transform);
                for (var i = firstAdded; i < info.Constraints.Count; i++)
                {
                    affectedComponentMap.Add(component, info.Constraints[i]);
                }
            }

            info.ComponentConstraintMap = new MultiValueDictionary<Component, Constraint>();
            // The null ground key is left out, so this map lists only real components.
            info.ComponentConstraintMap.AddRange(affectedComponentMap.Where(pair => pair.Key != null));
            info.ConstraintGroups = new List<ConstraintGroup>();
            // Components linked through mates form one group. Every component mated to world
            // geometry is linked to the shared null node, so all grounded components end up in the
            // same group.
            foreach (var component2s in Walk.GroupItemsIntoConnectedComponents(affectedComponentMap.Keys, partnerMap.GetValues))
            {
                // A Set removes the duplicate entries that arise because each two-component
                // constraint was filed under both ends.
                var constraintIds = new Set<Constraint>(component2s.SelectMany(c => affectedComponentMap.GetValues(c)));
                // The null ground node is removed from the member list, but its constraints (such
                // as the world-transform constants) stay in the group.
                info.ConstraintGroups.Add(new ConstraintGroup(constraintIds.ToArray(), new Set<Component>(component2s.Where(c => c != null))));
            }

            // Only with forceEitherLineDirection: each component with a non-empty box and a
            // transform gets OriginWorld set to the box centre. OriginLocal is set to that centre
            // mapped through the inverse of the transform's matrix.
            if (forceEitherLineDirection)
            {
                foreach (var component in info.ComponentInfos.Keys)
                {
                    var componentInfo = info.ComponentInfos[component];
                    // The box is taken with the identity matrix. Components with an empty box, or
                    // without a transform or matrix, keep their existing origins.
                    var box = component.GetBoundingBox(Matrix.Identity);
                    if (!box.IsEmpty && componentInfo.Transform != null)
                    {
                        var matrix = componentInfo.Transform.ToMatrix();
                        if (matrix != null)
                        {
                            componentInfo.OriginWorld = box.Center;
                            componentInfo.OriginLocal = matrix.Inverse * box.Center;
                        }
                    }
                }
            }
            return info;
        }

        /// <summary>
        /// Builds one mate's constraints on a throwaway instance. Upgrade uses it to test old
        /// mates. allowDisabled lets a disabled mate be built too.
        /// </summary>
        public static ConstraintSet CreateConstraints(IMatingCondition mate, IEvalContext context, bool allowDisabled = false)
        {
            Transform worldTransform = null;
            var info = new ComponentConstraintInfo();
            info.CreateConstraints(mate, context, ref worldTransform, allowDisabled);
            // Returns null rather than an empty set, for example when a moniker does not resolve
            // to a Component or the geometry pair is unsupported.
            if (info.Constraints.Count == 0) return null;
            return new ConstraintSet(info.Constraints);
        }

        /// <summary>
        /// Handles a mate that names only one component: it freezes that component's transform. The
        /// pair's Second stays null, which ties the component to the ground node in TryCreate.
        /// </summary>
        public void CreateAnchorConstraints(IMoniker<IComponent> componentMonikerA, IEvalContext context, ref Transform worldTransform, out Pair<Component, Component> affectedComponents)
        {
            var component = componentMonikerA.Resolve(context) as Component;
            affectedComponents = new Pair<Component, Component>();
            // A moniker that resolves to something other than a Component leaves the pair empty
            // and adds nothing.
            if (component == null)
                return;
            // Only in legacy mode is the shared world transform created and frozen here as well;
            // it is still created at most once because of the ref parameter.
            if (worldTransform == null && LegacyBehavior.IsLegacy(1.251))
            {
                worldTransform = new Transform(Matrix.Identity);
                TransformConstraintSolver.CreateConstantTransformConstraints(Constraints, worldTransform);
            }
            affectedComponents.First = component;
            var info = DemandInfo(component);
            TransformConstraintSolver.CreateConstantTransformConstraints(Constraints, info.Transform);
        }

        public void CreateConstraints(IMatingCondition mate, IEvalContext context, ref Transform worldTransform, bool allowDisabled = false)
        {
            Pair<Component, Component> dummyVar;
            CreateConstraints(mate, context, ref worldTransform, false, out dummyVar, allowDisabled);
        }

        /// <summary>
        /// Chooses among three mate shapes: one component only (anchor), two components (rigid
        /// link), or two geometric references. affectedComponents stays an empty pair whenever the
        /// mate is skipped or cannot be resolved.
        /// </summary>
        public void CreateConstraints(IMatingCondition mate, IEvalContext context, ref Transform worldTransform, bool forceEitherLineDirection, out Pair<Component, Component> affectedComponents, bool allowDisabled = false)
        {
            var mateDef = mate.Definition;
            affectedComponents = new Pair<Component, Component>();
            if (!allowDisabled && !mate.IsEnabled)
                return;
            var monikerA = mateDef.ComponentA;
            var monikerB = mateDef.ComponentB;
            // A component A without a component B is treated as an anchor of A.
            if (monikerA != null && monikerB == null)
            {
                CreateAnchorConstraints(monikerA, context, ref worldTransform, out affectedComponents);
                return;
            }
            if (monikerA != null && monikerB != null)
            {
                var component1 = monikerA.Resolve(context) as Component;
                var component2 = monikerB.Resolve(context) as Component;
                if (component1 == null || component2 == null)
                    return;
                affectedComponents = new Pair<Component, Component>(component1, component2);
                var info1 = DemandInfo(component1);
                var info2 = DemandInfo(component2);
                // Two whole components are joined rigidly; no geometry is involved.
                TransformConstraintSolver.CreateRigidConstraints(info1.Transform, info2.Transform, Constraints);
                return;
            }

            var monikerG0 = mateDef.GeometricA;
            var monikerG1 = mateDef.GeometricB;
            // monikerG is the reference that is later resolved directly in the world frame when
            // only one side belongs to a component instance.
            var monikerG = monikerG0;
            var monikerG0_Occ = monikerG0 as IOccurrenceMoniker<IGeometric>;
            var monikerG1_Occ = monikerG1 as IOccurrenceMoniker<IGeometric>;
            // When the second reference is not an occurrence, the sides are swapped so
            // monikerG1_Occ always holds the occurrence. monikerG then holds the plain reference.
            // For example, with A an occurrence and B plain, monikerG1_Occ becomes A's moniker,
            // monikerG0_Occ becomes null and monikerG becomes B.
            if (monikerG1_Occ == null)
            {
                monikerG1_Occ = monikerG0_Occ;
                monikerG0_Occ = null;
                monikerG = monikerG1;
            }

            // Still non-null only when both references were occurrences, so each side belongs to
            // its own component instance.
            if (monikerG0_Occ != null)
            {
                var moniker = monikerG0_Occ;
                var occurrence1 = moniker.Resolve(context);
                var occurrence2 = monikerG1_Occ.Resolve(context);
                var instance1 = monikerG0_Occ.InstanceMoniker.Resolve(context) as Component;
                var instance2 = monikerG1_Occ.InstanceMoniker.Resolve(context) as Component;
                if (instance1 == null || instance2 == null || occurrence1 == null || occurrence2 == null)
                    return;
                affectedComponents = new Pair<Component, Component>(instance1, instance2);
                // DemandInfo may append transform constraints, so this order fixes where those
                // constraints sit in the list relative to the mate's own constraints.
                var info2 = DemandInfo(instance2);
                var info1 = DemandInfo(instance1);
                var mateType = mate.Type;
                AddConstraintsTwoGeometric(mateType.Value, mate.Offset, mate.IsReversed, mate.IsRotationDirectionReversed, forceEitherLineDirection, occurrence1.Original, occurrence2.Original, Constraints, info1.Transform, info2.Transform);
            }
            else
            {
                // One side is world geometry, so its transform is the shared identity world
                // transform instead of a component transform.
                var geometric = monikerG.Resolve(context);
                var occurrence = monikerG1_Occ.Resolve(context);
                var instance2 = monikerG1_Occ.InstanceMoniker.Resolve(context) as Component;
                if (instance2 == null || geometric == null || occurrence == null)
                    return;
                // The first world-referencing mate creates the identity transform and its constant
                // constraints; later mates reuse it through the ref parameter.
                if (worldTransform == null)
                {
                    worldTransform = new Transform(Matrix.Identity);
                    TransformConstraintSolver.CreateConstantTransformConstraints(Constraints, worldTransform);
                }
                // A null partner links this component to the ground node when groups are formed.
                affectedComponents = new Pair<Component, Component>(instance2, null);
                var transform1 = worldTransform;
                var info2 = DemandInfo(instance2);
                var mateType = mate.Type;
                AddConstraintsTwoGeometric(mateType.Value, mate.Offset, mate.IsReversed, mate.IsRotationDirectionReversed, forceEitherLineDirection, geometric, occurrence.Original, Constraints, transform1, info2.Transform);
            }
        }

        /// <summary>
        /// Turns a mate type plus two pieces of geometry into constraints between two transforms.
        /// It returns true when constraints were added, and false when a transform is null or the
        /// geometry pair does not fit the mate type.
        /// </summary>
        public static bool AddConstraintsTwoGeometric(MatingConditionType mateType, double mateOffset, bool mateIsReversed, bool mateIsRotationDirectionReversed, bool forceEitherLineDirection, IGeometric geom1, IGeometric geom2, ICollection<Constraint> constraints, Transform transform1, Transform transform2)
        {
            if (transform1 == null || transform2 == null)
                return false;
            var line1 = MatingCondition.GetNaturalAxis(geom1);
            var line2 = MatingCondition.GetNaturalAxis(geom2);
            var cone1 = geom1.GetGeometry<ICone>();
            var cone2 = geom2.GetGeometry<ICone>();
            var cylinder1 = geom1.GetGeometry<ICylinder>();
            var cylinder2 = geom2.GetGeometry<ICylinder>();
            var sphere1 = geom1.GetGeometry<ISphere>();
            var sphere2 = geom2.GetGeometry<ISphere>();
            var circle1 = geom1.GetGeometry<ICircle>();
            var circle2 = geom2.GetGeometry<ICircle>();
            var plane1 = MatingCondition.TryGetNaturalPlane(geom1);
            var plane2 = MatingCondition.TryGetNaturalPlane(geom2);
            var point1 = MatingCondition.TryGetPoint(geom1);
            var point2 = MatingCondition.TryGetPoint(geom2);
            var coordinateSystem1 = geom1 as ICoordinateSystem;
            var coordinateSystem2 = geom2 as ICoordinateSystem;
            // A circle is handled as a cylinder with the circle's origin, direction and radius,
            // and its plane is dropped. Plane-based branches therefore no longer match a circle,
            // and it is treated like a cylinder instead.
            if (circle1 != null)
            {
                cylinder1 = new Cylinder(circle1.Origin, circle1.Direction, circle1.Radius);
                plane1 = null;
            }
            if (circle2 != null)
            {
                cylinder2 = new Cylinder(circle2.Origin, circle2.Direction, circle2.Radius);
                plane2 = null;

            }
            switch (mateType)
            {
                case MatingConditionType.Coaxial:
                case MatingConditionType.Alignment:
                    {
                        var separation = 0.0;
                        // For Alignment between rounded shapes, reverse is set to null. Here the
                        // reversed flag is used to choose or sign the separation instead of being
                        // passed on.
                        var reverse = (bool?)mateIsReversed;
                        if (mateType == MatingConditionType.Alignment)
                        {
                            // Plane against cylinder: separation is the radius plus offset. For
                            // example, radius 5 and offset 2 give 7, or -7 when reversed.
                            if ((plane1 != null && cylinder2 != null) || (plane2 != null && cylinder1 != null))
                            {
                                if (cylinder1 != null)
                                    separation = cylinder1.Radius;
                                else if (cylinder2 != null)
                                    separation = cylinder2.Radius;
                                separation += mateOffset;
                                if (mateIsReversed)
                                    separation = -separation;
                                reverse = null;
                            }
                            else if ((plane1 != null && sphere2 != null) || (plane2 != null && sphere1 != null))
                            {
                                if (sphere1 != null)
                                    separation = sphere1.Radius;
                                else if (sphere2 != null)
                                    separation = sphere2.Radius;
                                separation += mateOffset;
                                if (mateIsReversed)
                                    separation = -separation;
                                reverse = null;
                            }
                            else if (cylinder1 != null && cylinder2 != null)
                            {
                                // Two cylinders normally sit at the sum of their radii and, when
                                // reversed, at the difference. For example, radii 10 and 4 give
                                // 14, or 6 reversed, and the offset is added afterwards.
                                separation = cylinder1.Radius + cylinder2.Radius;
                                var minSeparation = Math.Abs(cylinder1.Radius - cylinder2.Radius);
                                if (mateIsReversed)
                                    separation = minSeparation;
                                separation += mateOffset;
                                reverse = null;
                            }
                            else if ((cylinder1 != null && sphere2 != null) || (cylinder2 != null && sphere1 != null))
                            {
                                var minSeparation = 0.0;
                                if (cylinder1 != null)
                                {
                                    separation = cylinder1.Radius + sphere2.Radius;
                                    minSeparation = Math.Abs(cylinder1.Radius - sphere2.Radius);
                                }
                                else if (cylinder2 != null)
                                {
                                    separation = cylinder2.Radius + sphere1.Radius;
                                    minSeparation = Math.Abs(cylinder2.Radius - sphere1.Radius);
                                }
                                // With equal radii the difference is within accuracy, so a
                                // reversed mate keeps the sum instead of a zero separation.
                                if (mateIsReversed && minSeparation > Accuracy.DoubleAccuracy)
                                    separation = minSeparation;
                                separation += mateOffset;
                                reverse = null;
                            }
                            else if (sphere1 != null && sphere2 != null)
                            {
                                // Same rule as two cylinders, without the equal-radius guard, so
                                // equal spheres reversed give separation 0 plus offset.
                                separation = sphere1.Radius + sphere2.Radius;
                                var minSeparation = Math.Abs(sphere1.Radius - sphere2.Radius);
                                if (mateIsReversed)
                                    separation = minSeparation;
                                separation += mateOffset;
                                reverse = null;
                            }
                            else if (cylinder1 != null)
                            {
                                // A lone cylinder or sphere paired with geometry not matched above
                                // uses its radius plus offset, negated when reversed.
                                separation = cylinder1.Radius + mateOffset;
                                if (mateIsReversed)
                                    separation = -separation;
                                reverse = null;
                            }
                            else if (cylinder2 != null)
                            {
                                separation = cylinder2.Radius + mateOffset;
                                if (mateIsReversed)
                                    separation = -separation;
                                reverse = null;
                            }
                            else if (sphere1 != null)
                            {
                                separation = sphere1.Radius + mateOffset;
                                if (mateIsReversed)
                                    separation = -separation;
                                reverse = null;
                            }
                            else if (sphere2 != null)
                            {
                                separation = sphere2.Radius + mateOffset;
                                if (mateIsReversed)
                                    separation = -separation;
                                reverse = null;
                            }
                        }
                        else
                        {
                            // Coaxial uses the plain offset and keeps the reversed flag in
                            // reverse.
                            separation = mateOffset;
                        }
                        // The pairs are tried in a fixed order (plane-plane, line-plane,
                        // line-line, point-plane, point-line, point-point). Geometry that yields
                        // several kinds is handled by the first pair that matches.
                        if (plane1 != null && plane2 != null)
                        {
                            // Mirror plane2 here to save us a bunch of checks on reversed later.
                            var reverseValue = reverse.GetValueOrDefault();
                            // A null reverse becomes false here. The offset applied to the plane
                            // is mateOffset, not the separation computed above.
                            plane2 = MatingCondition.ApplyTargetProperties(plane2, reverseValue, mateOffset);
                            CreateEqualPlanesConstraints(constraints, transform1, plane1, transform2, plane2, false);
                            return true;
                        }
                        else if ((line1 != null && plane2 != null) || (line2 != null && plane1 != null))
                        {
                            // The operands are normalised so the line is on side 1 and the plane
                            // on side 2. The transforms are swapped with them so each still
                            // matches its geometry.
                            if (line1 == null || plane2 == null)
                            {
                                line1 = line2;
                                plane2 = plane1;
                                Variables.Swap(ref transform1, ref transform2);
                            }
                            // The separation is passed negated to the plane-line constraint.
                            CreatePlaneLineParallelConstraints(constraints, line1, transform1, plane2, transform2, -separation);
                            return true;
                        }
                        else if (line1 != null && line2 != null)
                        {
                            // reverse may be null here after a rounded-shape Alignment.
                            // forceEitherLineDirection is passed through unchanged.
                            CreateOffsetLinesConstraints(constraints, transform1, line1, transform2, line2, separation, reverse, forceEitherLineDirection);
                            return true;
                        }
                        else if ((point1 != null && plane2 != null) || (point2 != null && plane1 != null))
                        {
                            // The operands are normalised so the point is on side 1 and the plane
                            // on side 2, swapping transforms to match.
                            if (point1 == null || plane2 == null)
                            {
                                point1 = point2;
                                plane2 = plane1;
                                Variables.Swap(ref transform1, ref transform2);
                            }
                            // The plane and its transform are passed first, then the point and its
                            // transform.
                            CratePointOnPlaneConstraints(constraints, plane2, transform2, point1.Value, transform1, separation);
                            return true;
                        }
                        else if ((point1 != null && line2 != null) || (point2 != null && line1 != null))
                        {
                            if (point1 == null || line2 == null)
                            {
                                point1 = point2;
                                line2 = line1;
                                Variables.Swap(ref transform1, ref transform2);
                            }
                            // After normalising, the line comes first and the point second, each
                            // with its own transform.
                            CreatePointLineOffsetConstraints(constraints, line2, transform2, point1.Value, transform1, separation);
                            return true;
                        }
                        else if (point1 != null && point2 != null)
                        {
                            CreatePointDistanceConstraints(constraints, point1.Value, transform1, point2.Value, transform2, separation);
                            return true;
                        }
                    }
                    // Reached when no supported pair matched, which leads to the false result
                    // below.
                    break;

                case MatingConditionType.FrameAlignment:
                    if (coordinateSystem1 != null && coordinateSystem2 != null)
                    {
                        // Both references must be coordinate systems. Each is cast to
                        // IFramedEvaluation to read its frame.
                        CreateAlignedFramesConstraints(constraints, ((IFramedEvaluation)coordinateSystem1).Frame, transform1, ((IFramedEvaluation)coordinateSystem2).Frame, transform2, mateIsReversed);
                        return true;
                    }
                    break;

                case MatingConditionType.Orientation:
                    // Needs a natural direction on both sides. The offset and reversed flag are
                    // passed to the direction constraint unchanged.
                    if (MatingCondition.TryGetNaturalDirection(geom1, out var direction1) && MatingCondition.TryGetNaturalDirection(geom2, out var direction2))
                    {
                        CreateEqualDirectionsConstraints(constraints, transform1, direction1, transform2, direction2, mateOffset, mateIsReversed);
                        return true;
                    }
                    break;

                case MatingConditionType.Gear:
                    if (cone1 != null && cone2 != null)
                    {
                        // Each cone is mirrored about its apex so that its axis points away from
                        // the face's bounding box centre. This keeps the two gear cones facing a
                        // consistent way. The subtraction is made only after the null checks,
                        // so a non-face cone is left as it is.
                        var nominalFace1 = geom1 as INominalFace;
                        var nominalFace2 = geom2 as INominalFace;
                        if (nominalFace1 != null && Vector.Dot(nominalFace1.GetBoundingBox(Matrix.Identity).Center - cone1.Apex, cone1.Direction) > -Accuracy.DoubleAccuracy)
                            cone1 = cone1.Mirror(new Plane(cone1.Apex, cone1.Direction));
                        if (nominalFace2 != null && Vector.Dot(nominalFace2.GetBoundingBox(Matrix.Identity).Center - cone2.Apex, cone2.Direction) > -Accuracy.DoubleAccuracy)
                            cone2 = cone2.Mirror(new Plane(cone2.Apex, cone2.Direction));
                        CreateGearedConesConstraints(constraints, transform1, cone1, transform2, cone2, mateIsReversed, mateIsRotationDirectionReversed);
                        return true;
                    }
                    // Rack and pinion: the operands are normalised so the plane is on side 1 and
                    // the cylinder on side 2. Because circles became cylinders above, a circle
                    // also qualifies.
                    if ((plane1 != null && cylinder2 != null) || (plane2 != null && cylinder1 != null))
                    {
                        if (plane1 == null || cylinder2 == null)
                        {
                            plane1 = plane2;
                            cylinder2 = cylinder1;
                            Variables.Swap(ref transform1, ref transform2);
                        }
                        var plane = plane1;
                        // A reversed mate flips the plane normal instead of passing the flag on.
                        // The cylinder's transform is given first, then the plane's.
                        if (mateIsReversed)
                            plane = new Plane(plane1.Origin, -plane1.Direction);
                        CreateRackAndPinionConstraints(constraints, transform2, cylinder2.Axis, cylinder2.Radius, transform1, plane, mateIsRotationDirectionReversed);
                        return true;
                    }
                    // The cone-plane gear is normalised the same way, with the plane on side 1 and
                    // the cone on side 2.
                    if ((plane1 != null && cone2 != null) || (plane2 != null && cone1 != null))
                    {
                        if (plane1 == null || cone2 == null)
                        {
                            plane1 = plane2;
                            cone2 = cone1;
                            Variables.Swap(ref transform1, ref transform2);
                        }
                        CreateConePlaneGearConstraints(constraints, transform2, cone2, transform1, plane1, mateIsReversed, mateIsRotationDirectionReversed);
                        return true;
                    }
                    // Two cylinders, or circles turned into cylinders, form parallel gears.
                    if (cylinder1 != null && cylinder2 != null)
                    {
                        CreateParallelGearsConstraints(constraints, transform1, cylinder1, transform2, cylinder2, mateIsReversed, mateIsRotationDirectionReversed);
                        return true;
                    }
                    break;
            }
            // Unsupported mate type or geometry combination: no constraints were added.
            return false; ;
        }


        /// <summary>
        /// Freezes a component's current transform with seven constant constraints: four quaternion
        /// components and three translation coordinates.
        /// </summary>
        public void CreateConstantTransformConstraints(Component component)
        {
            var transform = DemandTransform(component);
            Constraints.Add(new ConstantConstraint(transform.Rotation.Qw));
            Constraints.Add(new ConstantConstraint(transform.Rotation.Qx));
            Constraints.Add(new ConstantConstraint(transform.Rotation.Qy));
            Constraints.Add(new ConstantConstraint(transform.Rotation.Qz));
            Constraints.Add(new ConstantConstraint(transform.Translation.X));
            Constraints.Add(new ConstantConstraint(transform.Translation.Y));
            Constraints.Add(new ConstantConstraint(transform.Translation.Z));
        }
       
        /// <summary>
        /// One entry per component that any mate, anchor or fixed list has touched. Components
        /// reads its keys.
        /// </summary>
        public Dictionary<Component, ComponentInfo> ComponentInfos;
        public ICollection<Component> Components
        {
            get { return ComponentInfos.Keys; }
        }

        /// <summary>
        /// Returns null when no transform could be built, because the component's last evaluated
        /// matrix was null.
        /// </summary>
        public Transform DemandTransform(Component component)
        {
            var componentInfo = DemandInfo(component);
            if (componentInfo == null)
                return null;
            return componentInfo.Transform;
        }

        public ComponentInfo DemandInfo(Component component)
        {
            return DemandInfo(component, true);
        }
        /// <summary>
        /// Looks up a component's info, creating it on first use. When it creates a transform, it
        /// appends that transform's constraints to the shared Constraints list.
        /// </summary>
        public ComponentInfo DemandInfo(Component component, bool useDefMatrix)
        {
            Matrix matrix = null;
            var accuracy = 0.0;
            // With useDefMatrix true, the last evaluated matrix is read even for a known
            // component. Accuracy stays 0 unless the definition is a ComponentDef.
            if (useDefMatrix)
            {
                matrix = component.LastEvaluatedTransform;
                if (component.Definition is ComponentDef def)
                {
                    accuracy = def.LastAccuracy;
                }
            }
            // An unseen component always loads its matrix, whatever the flag. The flag therefore
            // only matters for a component already present without a transform.
            if (!ComponentInfos.TryGetValue(component, out var info))
            {
                matrix = component.LastEvaluatedTransform;
                if (component.Definition is ComponentDef def)
                {
                    accuracy = def.LastAccuracy;
                }
                info = new ComponentInfo();
                ComponentInfos.Add(component, info);
            }
            // A transform is added at most once per component; an existing transform is never
            // replaced.
            if (matrix != null && info.Transform == null)
                info.AddTransform(matrix, accuracy, Constraints);
            return info;
        }

        /// <summary>
        /// Holds mate constraints, constant anchor constraints and constraints appended by
        /// AddTransform together. Callers track their own constraints by index ranges.
        /// </summary>
        public List<Constraint> Constraints;
        /// <summary>
        /// Each group holds the constraints and non-null components of one connected set of mated
        /// components.
        /// </summary>
        public List<ConstraintGroup> ConstraintGroups;
        /// <summary>
        /// Maps each real component to every constraint filed under it. The null ground key is left
        /// out.
        /// </summary>
        public MultiValueDictionary<Component, Constraint> ComponentConstraintMap;
    }
}
