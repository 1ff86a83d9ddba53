/*
 * Moves assembly components so that their mating constraints hold, by solving per-group constraint
 * sets built from a ComponentConstraintInfo. Construction turns each constraint group into a pair
 * of sets. One holds springs that pull selected components toward target transforms. The other
 * holds those targets as fixed values, or as a weak pull toward recorded origins, depending on the
 * springs flag. Solving updates each UpdateableTransform target, runs the groups in order (trying
 * the fixed set before the spring set), and reads back matrices with a residual accuracy per
 * component. The static helpers apply a mate edit and try a plain re-solve; on failure they rotate
 * one component of the mate and solve again with the other held.
 */
using System;
using System.Collections.Generic;
using OblaLio.ConstraintSolver;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.ComponentConstraintSolver
{
    /// <summary>
    /// Pairs the two solver sets for one constraint group with that group's components; Solve(int,
    /// ...) tries ConstantConstraintSets first and uses SpringConstraintSets only if that fails.
    /// </summary>
    internal struct ComponentConstraintSets
    {
        public ConstraintSet SpringConstraintSets;
        public ConstraintSet ConstantConstraintSets;
        public Set<Component> Components;
        public ComponentConstraintSets(ConstraintSet springConstraintSets,
            ConstraintSet constantConstraintSets, Set<Component> components)
        {
            SpringConstraintSets = springConstraintSets;
            ConstantConstraintSets = constantConstraintSets;
            Components = components;
        }
    }
    public class ComponentConstraintSolver
    {
        /// <summary>
        /// One entry per constraint group, in the order ConstraintGroups yields them; Solve() walks
        /// them in this same order.
        /// </summary>
        private List<ComponentConstraintSets> constraintSetss;

        private ComponentConstraintInfo componentConstraintInfo;

        /// <summary>
        /// When true, the spring set gets all springs plus weak center springs and the second set
        /// gets weak center springs over fixed strong components; when false, strong components are
        /// held fixed with their springs as fallback.
        /// </summary>
        private bool springs;
        /// <summary>
        /// Keyed by every component of every group; a component listed in two groups would make
        /// Dictionary.Add throw during construction.
        /// </summary>
        private Dictionary<Component, UpdateableTransform> updateableTransforms;
        /// <summary>
        /// Components whose transforms are driven toward targets; a non-empty set also forces
        /// Solve(int, ...) to run even when every accuracy already matches its stored value.
        /// </summary>
        private ICollection<Component> strongs;
        /// <summary>
        /// Returns null when no constraint info can be built for the part; otherwise a solver with
        /// no strong components and springs off.
        /// </summary>
        public static ComponentConstraintSolver TryCreate(IPart part, Component component)
        {
            var info = ComponentConstraintInfo.TryCreate(part, component);

            if (info == null)
                return null;

            return new ComponentConstraintSolver(info, null);
        }
        /// <summary>
        /// Sets a target for every known component: those in change get that matrix as the full
        /// desired change from their last evaluated transform, the rest get identity so their
        /// target is where they are now. Then refreshes set data and solves all groups.
        /// </summary>
        public Dictionary<Component, Solution> Solve(Dictionary<Component, Matrix> change)
        {
            foreach (var component in updateableTransforms.Keys)
            {
                if (change.ContainsKey(component))
                {
                    updateableTransforms[component].Update(Matrix.Identity, change[component], (component as Component).LastEvaluatedTransform);
                }
                else
                {
                    updateableTransforms[component].Update(Matrix.Identity, Matrix.Identity, (component as Component).LastEvaluatedTransform);
                }
            }
            UpdateIterationData();
            return Solve();
        }

        /// <summary>
        /// Writes each array entry into the Parameter mapped to that index by ParameterIndices, so
        /// the array needs at least that many entries, then retargets strong components and solves.
        /// On failure every parameter gets its prior value back and set data is refreshed; on
        /// success the new values stay.
        /// </summary>
        public Dictionary<Component, Solution> Solve(double[] parameters, Matrix currentChange, Matrix desiredChange, ICollection<Component> frozen)
        {
            var old = new double[parameters.Length];
            foreach (var key in ParameterIndices)
            {
                old[key.Value] = key.Key.Value;
                key.Key.Value = parameters[key.Value];
            }
            UpdateIterationData();
            UpdateConstraints(currentChange, desiredChange, frozen);
            var solutions = Solve();
            if (solutions == null)
            {
                foreach (var key in ParameterIndices)
                {
                    key.Key.Value = old[key.Value];
                }
                UpdateIterationData();
            }
            return solutions;
        }

        /// <summary>
        /// Solves groups in order and returns null at the first failing group; groups solved before
        /// it keep their new parameter values.
        /// </summary>
        public Dictionary<Component, Solution> Solve()
        {
            foreach (var constraintSets in constraintSetss)
            {
                if (!Solve(0, constraintSets, null))
                    return null;
            }
            return Matrices;
        }

        /// <summary>
        /// Root of the sum of squares of the component's constraint values, so residuals 3 and 4
        /// give an accuracy of 5.
        /// </summary>
        private double ComponentAccuracy(Component component)
        {
            double accuracySquared = 0;
            foreach (var constraint in componentConstraintInfo.ComponentConstraintMap.GetValues(component))
            {
                accuracySquared += constraint.Value * constraint.Value;
            }
            return Math.Sqrt(accuracySquared);
        }

        /// <summary>
        /// Reads each component's transform as a matrix, writes it back as a fresh Transform,
        /// refreshes set data and pairs each matrix with its recomputed accuracy. Returns null if
        /// any transform yields no matrix; components read before that one were already rewritten.
        /// </summary>
        public Dictionary<Component, Solution> Matrices
        {
            get
            {
                var matrices = new Dictionary<Component, Matrix>();
                foreach (var component in ComponentInfos.Keys)
                {
                    var matrix = ComponentInfos[component].Transform.ToMatrix();
                    if (matrix == null)
                        return null;
                    matrices[component] = matrix;

                    var transform = new TransformConstraintSolver.Transform(matrix);
                    ComponentInfos[component].Transform.Set(transform);
                }
                // Refreshes the sets after the transforms were rewritten, so the accuracies below
                // are measured on the new values.
                UpdateIterationData();
                var solutions = new Dictionary<Component, Solution>();
                foreach (var component in ComponentInfos.Keys)
                {
                    var accuracy = ComponentAccuracy(component);
                    solutions.Add(component, new Solution(matrices[component], accuracy));
                }
                return solutions;
            }
        }

        /// <summary>
        /// Skips the group when there are no strong components and every component's accuracy
        /// equals its stored ComponentInfo.Accuracy within a relative 1e-12; for a stored 2.0,
        /// anything within about 2e-12 of it counts as equal. Otherwise tries
        /// ConstantConstraintSets, then SpringConstraintSets.
        /// </summary>
        private bool Solve(int n, ComponentConstraintSets constraintSets, ProgressTracker progressTracker)
        {
            bool solved = false;
            bool allGood =  strongs.Count > 0;

            foreach(var component in constraintSets.Components)
            {
                var accuracy = ComponentAccuracy(component);
                var exact = componentConstraintInfo.ComponentInfos[component].Accuracy;
                if (accuracy > exact * (1 + 1e-12) || accuracy < exact * (1 - 1e-12))
                {
                    allGood = true;
                    break;
                }
            }
            if (!allGood)
                return true;
            
            solved = Solve(constraintSets.ConstantConstraintSets, n, progressTracker);
            if (solved && progressTracker != null)
                progressTracker.Step(string.Empty);

            // The spring set is a fallback, reached only when the first set fails to solve.
            if (!solved)
            {
                solved = Solve(constraintSets.SpringConstraintSets, n, progressTracker);
                if (solved && progressTracker != null)
                    progressTracker.Step(string.Empty);
            }

            return solved;
        }

        /// <summary>
        /// Steps t from 0 to 1 in n equal parts, retargeting every UpdateableTransform and solving
        /// at each step; n=4 gives t = 0, 0.25, 0.5, 0.75, 1, and n=0 gives a single step at t=1.
        /// The first failed step returns false.
        /// </summary>
        private bool Solve(ConstraintSet constraintSets, int n, ProgressTracker progressTracker)
        {
            for (int i = 0; i <= n; ++i)
            {
                double t = 1.0;
                if (n > 0)
                    t = i / (double)n;

                // Retargets the transforms of all groups, not only the components of this set.
                foreach (var updateableTransform in updateableTransforms.Values)
                {
                    updateableTransform.Update(t);
                }

                if (progressTracker != null)
                    progressTracker.Step(string.Empty);

                if (!constraintSets.SolveAndSetParameterValues())
                    return false;
            }
            
            return true;
        }

        /// <summary>
        /// Refreshes both sets of every group; called after parameter values or transforms have
        /// been written from outside the sets.
        /// </summary>
        private void UpdateIterationData()
        {
            foreach (var constraintSets in constraintSetss)
            {
                constraintSets.SpringConstraintSets.Update();
                constraintSets.ConstantConstraintSets.Update();
            }
        }

        public Dictionary<Component, ComponentInfo> ComponentInfos { get { return componentConstraintInfo.ComponentInfos; } }

        ICollection<Constraint> Constraints
        {
            get
            {
                return componentConstraintInfo.Constraints;
            }
        }

        /// <summary>
        /// Index of each parameter in the array taken by Solve(double[], ...), assigned in the
        /// enumeration order of Parameters.
        /// </summary>
        public Dictionary<Parameter, int> ParameterIndices;
        public Set<Parameter> Parameters;

        /// <summary>
        /// Retargets only strong components that have an UpdateableTransform. Frozen ones get
        /// identity changes, so they aim at their last evaluated transform, and the others get the
        /// given current and desired changes. Returns false on every path.
        /// </summary>
        public bool UpdateConstraints(Matrix currentChange, Matrix desiredChange, ICollection<Component> frozen)
        {
            foreach (var component in Components)
            {
                UpdateableTransform updatableTransform = null;
                if (updateableTransforms.TryGetValue(component, out updatableTransform) && strongs.Contains(component))
                {
                    if (frozen.Contains(component))
                    {
                        updatableTransform.Update(Matrix.Identity, Matrix.Identity, (component as Component).LastEvaluatedTransform);
                    }
                    else
                    {
                        updatableTransform.Update(currentChange, desiredChange, (component as Component).LastEvaluatedTransform);
                    }
                }
            }
            return false;
        }

        public ICollection<Component> Components { get { return ComponentInfos.Keys; } }

        /// <summary>
        /// No strong components and springs off, so each group's second set holds only the group
        /// constraints.
        /// </summary>
        public ComponentConstraintSolver(ComponentConstraintInfo componentConstraintInfo)
        {
            strongs = new Set<Component>();
            springs = false;
            InitializeConstraintSets(componentConstraintInfo);
        }

        /// <summary>
        /// A null strongs collection is treated as having no strong components.
        /// </summary>
        public ComponentConstraintSolver(ComponentConstraintInfo componentConstraintInfo, ICollection<Component> strongs, bool springs)
        {
            this.strongs = strongs != null ? new Set<Component>(strongs) : new Set<Component>();
            this.springs = springs;
            InitializeConstraintSets(componentConstraintInfo);
        }

        public ComponentConstraintSolver(ComponentConstraintInfo componentConstraintInfo, ICollection<Component> strongs)
        {
            this.strongs = strongs != null ? new Set<Component>(strongs) : new Set<Component>();
            springs = false;
            InitializeConstraintSets(componentConstraintInfo);
        }

        /// <summary>
        /// Builds one ComponentConstraintSets per group, filling updateableTransforms as it goes.
        /// It then gathers the plain and state parameters of both sets into Parameters and numbers
        /// them 0, 1, 2, ... in that set's enumeration order.
        /// </summary>
        private void InitializeConstraintSets(ComponentConstraintInfo componentConstraintInfo)
        {
            constraintSetss = new List<ComponentConstraintSets>();

            this.componentConstraintInfo = componentConstraintInfo;

            updateableTransforms = new Dictionary<Component, UpdateableTransform>();

            foreach (var constraintGroup in componentConstraintInfo.ConstraintGroups)
            {
                constraintSetss.Add(InitializeConstraintSets(componentConstraintInfo, constraintGroup));
            }

            Parameters = new Set<Parameter>();
            foreach (var constraintSets in constraintSetss)
            {
                Parameters.AddRange(constraintSets.SpringConstraintSets.Parameters);
                Parameters.AddRange(constraintSets.ConstantConstraintSets.Parameters);
                Parameters.AddRange(constraintSets.SpringConstraintSets.StateParameters);
                Parameters.AddRange(constraintSets.ConstantConstraintSets.StateParameters);
            }

            ParameterIndices = new Dictionary<Parameter, int>();
            int pIndex = 0;
            foreach (var parameter in Parameters)
            {
                ParameterIndices[parameter] = pIndex++;
            }
        }

        /// <summary>
        /// Asks for a transform for each strong component the info does not yet list; this check
        /// repeats for every group.
        /// </summary>
        private ComponentConstraintSets InitializeConstraintSets(ComponentConstraintInfo componentConstraintInfo, ConstraintGroup group)
        {
            foreach (var component in strongs)
            {
                if (!componentConstraintInfo.Components.Contains(component))
                    componentConstraintInfo.DemandTransform(component);
            }

            // constraintsc collects fixed-value constraints of strong components, constraintss
            // their springs, weakCenterConstraintss the weak center springs, and allConstraintss
            // both kinds of springs.
            var constraintsc = new List<Constraint>();
            var constraintss = new List<Constraint>();
            var weakCenterConstraintss = new List<Constraint>();
            var allConstraintss = new List<Constraint>();

            foreach (var component in group.Components)
            {
                var updateableTransform = new UpdateableTransform(ComponentInfos[component], strongs.Contains(component));
                updateableTransforms.Add(component, updateableTransform);

                if (strongs.Contains(component))
                {
                    foreach (var constraint in updateableTransform.ConstantConstraints)
                    {
                        if (constraint != null)
                            constraintsc.Add(constraint);
                    }
                }
                // Springs are kept only for strong components.
                foreach (var constraint in updateableTransform.Springs)
                {
                    if (constraint != null && strongs.Contains(component))
                    {
                        constraintss.Add(constraint);
                        allConstraintss.Add(constraint);
                    }
                }
                // Only non-strong components with a local origin have a weak center spring.
                if (updateableTransform.WeakCenterSpring != null)
                {
                    weakCenterConstraintss.Add(updateableTransform.WeakCenterSpring);
                    allConstraintss.Add(updateableTransform.WeakCenterSpring);
                }
            }

            // Four candidate sets: strong springs over the group constraints; those plus weak
            // center springs; group constraints with strong components held at fixed values; and
            // weak center springs over those fixed constraints.
            var springConstraintSets = LagrangianSolver.TryCreate(constraintss, group.Constraints);
            var allSpringConstraintSets = LagrangianSolver.TryCreate(allConstraintss, group.Constraints);

            var allStaticConstraints = new List<Constraint>(group.Constraints);
            allStaticConstraints.AddRange(constraintsc);
            var allConstraints = new ConstraintSet(allStaticConstraints);

            var weakCenterConstraintSets = LagrangianSolver.TryCreate(weakCenterConstraintss, allStaticConstraints);

            // With springs on, Solve first tries fixed strong components with weak center pulls
            // and falls back to all springs; with it off, it first tries strong components held
            // fixed and falls back to strong springs alone.
            if (springs)
                return new ComponentConstraintSets(allSpringConstraintSets, weakCenterConstraintSets, group.Components);
            else
                return new ComponentConstraintSets(springConstraintSets, allConstraints, group.Components);
        }

        /// <summary>
        /// Either out value is null when that side's geometry is not an occurrence moniker or does
        /// not resolve to a Component.
        /// </summary>
        private static void GetComponents(IMatingCondition mate, out Component componentA, out Component componentB)
        {
            componentA = GetComponent(mate.Definition.GeometricA, mate.Context) as Component;
            componentB = GetComponent(mate.Definition.GeometricB, mate.Context) as Component;
        }

        private static IComponent GetComponent(IMoniker<IGeometric> geom, IEvalContext context)
        {
            var instance = geom as IOccurrenceMoniker<IGeometric>;
            if (instance == null)
                return null;
            return instance.InstanceMoniker.Resolve(context) as IComponent;
        }

        /// <summary>
        /// Captures the current flag once, so the modification sets the same value each time
        /// SetMatePropertyAndSolve runs it.
        /// </summary>
        public static void ReverseMate(IMatingCondition mate, IComponent moveComponent)
        {
            var reversed = mate.IsReversed;
            SetMatePropertyAndSolve(mate, moveComponent, () => mate.IsReversed = !reversed, false);
        }

        /// <summary>
        /// Works on the master mate. If the part cannot be re-solved as it is, the end of the mate
        /// that is the master of preferredMoveComponent is perturbed and the other end held; in any
        /// other case componentB is the one moved.
        /// </summary>
        public static void SetMateEnabled(IMatingCondition mate, IComponent preferredMoveComponent, bool enabled)
        {
            if (mate == null || mate.IsDeleted)
                return;

            mate = Occurrence.GetMaster(mate);

            Part part = mate.GetParent<Part>();
            if (part == null)
                return;

            mate.IsEnabled = enabled;

            if (!SolveNoPerturb(part))
            {
                Component componentA;
                Component componentB;
                GetComponents(mate, out componentA, out componentB);
                if (componentA == Occurrence.GetMaster(preferredMoveComponent))
                {
                    PerturbOneAndSolve(part, componentA, componentB);
                }
                else
                {
                    PerturbOneAndSolve(part, componentB, componentA);
                }
            }

            mate.IsEnabled = enabled;
        }

        /// <summary>
        /// For an enabled master mate, runs modification, re-solves and re-enables the mate. The
        /// modification then runs once more whether or not the mate was enabled, so it must give
        /// the same result when repeated. With tryNoPerturb false, the plain re-solve is skipped
        /// and a perturbed solve is always done.
        /// </summary>
        public static void SetMatePropertyAndSolve(IMatingCondition mate, IComponent preferredMoveComponent, Action modification, bool tryNoPerturb)
        {
            if (mate == null || mate.IsDeleted)
                return;

            mate = Occurrence.GetMaster(mate);
            if (mate.IsEnabled)
            {
                Part part = mate.GetParent<Part>();
                if (part == null)
                    return;

                modification();

                if (!tryNoPerturb || !SolveNoPerturb(part))
                {
                    Component componentA;
                    Component componentB;
                    GetComponents(mate, out componentA, out componentB);
                    if (componentA == Occurrence.GetMaster(preferredMoveComponent))
                    {
                        PerturbOneAndSolve(part, componentA, componentB);
                    }
                    else
                    {
                        PerturbOneAndSolve(part, componentB, componentA);
                    }
                }

                mate.IsEnabled = true;
            }
            modification();
        }

        /// <summary>
        /// Solves the whole part with nothing frozen or strong and springs on, applying the
        /// transforms only on success; the callback passed to SetComponentTransforms does nothing.
        /// </summary>
        private static bool SolveNoPerturb(IPart part)
        {
            var info = ComponentConstraintInfo.TryCreate(part, Collections.EmptyCollection<Component>.Default, null, true);
            if (info == null)
                return false;

            var solver = new ComponentConstraintSolver(info, Collections.EmptyCollection<Component>.Default, true);

            var solution = solver.Solve();
            if (solution == null)
                return false;

            Component.SetComponentTransforms(solution, (component, matrix) => { });

            return true;
        }

        /// <summary>
        /// Rotation by a fixed angle of 1.13 about a fixed axis through the component's bounding
        /// box center, or through the origin when the box is empty; null for a null component.
        /// </summary>
        private static Matrix GetPerturbationMatrix(Component component)
        {
            if (component == null)
                return null;
            var bounds = component.GetBoundingBox(Matrix.Identity);
            var pt = !bounds.IsEmpty ? bounds.Center : Point3D.Origin;
            var axis = new Direction(0.0077926679802912124, 0.5184654348216777, 0.6200350665682108);

            var matrix = Matrix.CreateRotationAboutAxis(new Line(pt, axis), 1.13);

            return matrix;
        }

        /// <summary>
        /// Chooses what to freeze, rotates componentA away from its last evaluated transform, and
        /// solves with componentB strong and springs on. Returns false when info cannot be built,
        /// componentA is null, its transform is missing, or the solve fails.
        /// </summary>
        private static bool PerturbOneAndSolve(IPart part, Component componentA, Component componentB)
        {
            // We prefer to freeze the component we aren't moving, but may not be able to in some cases.
            ICollection<Component> frozen = Collections.EmptyCollection<Component>.Default;
            ComponentConstraintInfo info;

            if (componentB != null)
            {
                // Matches mates joining componentA and componentB in either order.
                Predicate<IMatingCondition> predicate = ((m) => 
                    {
                        GetComponents(m, out var mateA, out var mateB);
                        return mateA == componentA && mateB == componentB || mateB == componentA && mateA == componentB;
                    });
                info = ComponentConstraintInfo.TryCreate(part, frozen, predicate, true);

                if (info == null)
                    return false;

                bool bAppeared = false;
                // If componentB's group lacks componentA, that whole group is frozen; if
                // componentB is in no group, only it is frozen; if its group holds both, nothing
                // is frozen.
                foreach (var conGroup in info.ConstraintGroups)
                {
                    if (conGroup.Components.Contains(componentB))
                    {
                        bAppeared = true;
                        if (componentA != null && !conGroup.Components.Contains(componentA))
                        {
                            frozen = conGroup.Components;
                            break;
                        }
                    }
                }
                if (!bAppeared)
                {
                    frozen = CollectionHelper.Collection(componentB);
                }
            }

            // Info is rebuilt with the chosen frozen set and no predicate; the predicate only
            // guided the choice of what to freeze.
            info = ComponentConstraintInfo.TryCreate(part, frozen, null, true);
            if (info == null)
                return false;

            if (componentA == null)
                return false;

            var perturbationMatrix = GetPerturbationMatrix(componentA);

            var previousTransform = componentA.LastEvaluatedTransform;
            var info2 = info.DemandInfo(componentA, false);
            if ((info2 == null) || (info2.Transform == null))
                return false;

            // Seeds componentA's transform with the rotated placement before solving.
            info2.Transform.Set(new TransformConstraintSolver.Transform(perturbationMatrix * previousTransform));

            Set<Component> strongComponents = new Set<Component>();
            if (componentB != null)
            {
                strongComponents.Add(componentB);
            }
            var solver = new ComponentConstraintSolver(info, strongComponents, true);

            var solution = solver.Solve();
            if (solution == null)
                return false;

			Component.SetComponentTransforms(solution, (component, matrix) => { });

            return true;
        }

        /// <summary>
        /// Solved matrix of one component with its residual accuracy from ComponentAccuracy.
        /// </summary>
        public struct Solution
        {
            public Matrix Matrix;
            public double Accuracy;
            public Solution(Matrix matrix, double accuracy)
            {
                Matrix = matrix;
                Accuracy = accuracy;
            }
        }
    }

}
