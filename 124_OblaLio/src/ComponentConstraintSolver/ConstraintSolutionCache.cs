using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.ComponentConstraintSolver
{
    /// <summary>
    /// This class represents a cache of solutions.
    /// </summary>
    public class ConstraintSolutionCache
    {
        /// <summary>
        /// Built lazily by CreateSolver; null until the first Solve, and rebuilt on every Solve
        /// while the cache is dependent.
        /// </summary>
        public ComponentConstraintSolver Solver;
        public ComponentConstraintInfo Info;

        private ILine rotationAxis = null;
        private Direction translationDirection;

        private double amount = 0;
        private bool periodic = false;

        /// <summary>
        /// Kept sorted by Amount and capped at 100 entries by AddSolution, so FindSolution can
        /// reuse a nearby earlier result as the starting point.
        /// </summary>
        private List<Solution> solutions;

        private Matrix nextMatrix;

        private Part ownerPart;
        private Set<Component> moving;
        private Set<Component> frozen;
        private bool dependent = false;

        /// <summary>
        /// Per-part bookkeeping filled by GetParts: Moving holds selected components owned by the
        /// part, Frozen holds instances on occurrence paths through it, and Dag links it to child
        /// parts for the topological sort.
        /// </summary>
        private struct PartInfo
        {
            public Set<Component> Moving;
            public Set<Component> Frozen;
            public ICollection<IPart> Dag;
            public bool Dependent;

            public PartInfo(bool dependent)
            {
                Moving = new Set<Component>();
                Frozen = new Set<Component>();
                Dag = new Set<IPart>();
                Dependent = dependent;
            }
        };


        /// <summary>
        /// Returns false as soon as any cache's solve fails; caches already solved before that keep
        /// their result. Components whose part cannot get a cache are moved without constraints and
        /// are not reported back.
        /// </summary>
        public static bool TransformComponents(ICollection<IComponent> icomponents, Matrix matrix, ICollection<ConstraintSolutionCache> transformCommandCaches, IDictionary<IEvaluation, IOccurrence> masterToOcc, bool changeTransforms)
        {
            Dictionary<IPart, PartInfo> partInfos = new Dictionary<IPart, PartInfo>();
            List<IComponent> failed = new List<IComponent>();

			// gather up all blocks that contain the select component(s)
			foreach (IComponent icomponent in icomponents)
            {
                // The indexer throws if a selected component has no entry in masterToOcc, so every
                // component must be a key even when its occurrence is null.
                IOccurrence occ = masterToOcc[icomponent];

                if (!GetParts(icomponent, occ, partInfos))
                    failed.Add(icomponent);
            }

			// mapping from blocks (or parts) to lists/dags of child blocks
			NullableKeyMultiValueDictionary<IPart, IPart> dags = new NullableKeyMultiValueDictionary<IPart, IPart>();
			foreach (IPart part in partInfos.Keys)
                dags.AddRange(part, partInfos[part].Dag);

			// this sorts the "dag" in such a way that we always get the innermost block first and the highest
			// level, eg: top-level part, comes last
			// so, if we have a selection of some comps from the top level part and some from a sub-part/block; the block
			// selection (and therefore solution cache) comes first in the array
			IPart[] sorted = TopologicalSorter.TopologicalSort(dags);
            // A part maps to null here when TryCreate fails, so the null check before adding to
            // transformCommandCaches is needed.
            Dictionary<IPart, ConstraintSolutionCache> newCaches = new Dictionary<IPart, ConstraintSolutionCache>();
            List<ConstraintSolutionCache> caches = new List<ConstraintSolutionCache>();

            //invert from the way it is in the design, to make the children come first (so that when they move, they don't drag their parents)
            foreach (IPart ipart in sorted)
            {
                PartInfo partInfo = partInfos[ipart];

				// if we could not find or create a solution cache for the given block, do an unconstrained move
				// on its comps and put them in the failed list
				if (!GetCache(ipart, partInfo, matrix, newCaches, caches))
                {
                    foreach (IComponent component in partInfo.Moving)
                    {
                        UnconstrainedTransform(component, matrix);
                        failed.Add(component);
                    }
                }
            }

            //store transforms on command caches so that the solves will work properly
            //  but erase existing transforms
            //erase the caches that we used for this
            List<ConstraintSolutionCache> caches2 = new List<ConstraintSolutionCache>();
            // Removal happens in a second pass because changing transformCommandCaches while
            // enumerating it would throw.
            foreach (ConstraintSolutionCache cache in transformCommandCaches)
                if (newCaches.ContainsKey(cache.ownerPart))
                    caches2.Add(cache);
            foreach (ConstraintSolutionCache cache in caches2)
                transformCommandCaches.Remove(cache);

            //add the new/modified caches
            foreach (ConstraintSolutionCache newCache in newCaches.Values)
                if (newCache != null) //it can be null if it will be static part (or child)
                    transformCommandCaches.Add(newCache);

            //solve for all blocks in order
            foreach (ConstraintSolutionCache constraintCache in caches)
            {
				// if the solve with (blocks, matrix transform) fails, abort it
                if (!Component.SolveWithCache(constraintCache, changeTransforms))
                    return false;
            }

            return true;
        }


        //returns true if it will succeed, even if it has to create new solutions
        static bool GetCache(IPart ipart, PartInfo partInfo, Matrix matrix, Dictionary<IPart, ConstraintSolutionCache> newCaches, List<ConstraintSolutionCache> caches)
        {
			// if it is not a part, OR it uses explodable config (is an exploded view)
			if (!(ipart is Part part) || part.HasActiveExplodableConfiguration)
                return false;

            ConstraintSolutionCache cache = part.ConstraintSolutionCache;

            //block/part doesn't have a cache, so create one
            if (cache == null)
            {
                // Recorded as null first so a failed TryCreate still marks this part as handled
                // when old command caches are cleared.
                newCaches[ipart] = null;

				ICollection<IComponent> movingComponents = CollectionHelper.ConvertAll<Component, IComponent>(partInfo.Moving);
                ComponentConstraintInfo info = ComponentConstraintInfo.TryCreate(ipart, false, movingComponents);

                if (info == null)
                    return false;

				// we could not find a solution cache, so create a new one
				cache = new ConstraintSolutionCache(part, info);
                newCaches[ipart] = cache;
            }

			// the moving and frozen lists are populated inside of GetParts ... the difference is if the instance/comp is at the start (moving) or end (frozen)
			// of the occurrence path
			Set<Component> info_moving = new Set<Component>(cache.Info.Components);
            // The ^ operator is used with the cache's component set to keep only the components
            // the cache knows about; if neither result has members there is nothing for this cache
            // to solve.
            Set<Component> moving = partInfo.Moving ^ info_moving;
            Set<Component> frozen = partInfo.Frozen ^ info_moving;

			// if there is nothing moving or frozen that the cache knows about, abort
			if ((moving.Count + frozen.Count) == 0)
                return false;

			// list of caches that we are actively using right now
			if (!caches.Contains(cache))
            {
                // A cache shared by several selected parts is configured only by the first one in
                // sorted order, so the innermost part's matrix and sets win.
                caches.Add(cache);
                cache.nextMatrix = matrix;
                cache.moving = moving;
                cache.frozen = frozen;
                cache.dependent = partInfo.Dependent;
            }

            return true;
        }




        /// <summary>
        /// Returns false only when the component is not a Component or has no parent; walking a
        /// null occurrence path is not a failure.
        /// </summary>
        static bool GetParts(IComponent icomponent, IOccurrence occ, Dictionary<IPart, PartInfo> partInfos)
        {
			// if the top level thing is not a Component/instance, fail
			if (!(icomponent is Component component))
                return false;

            // should be the part that the Component belongs to
            IPart ipart = component.Parent;

			// if component has no parent, fail
			if (ipart == null)
                return false;

            // if the partInfos dictionary doesn't include this part, add it
            if (!partInfos.ContainsKey(ipart))
                partInfos[ipart] = new PartInfo(false);

            // add the instance/component to the "moving" list since it is marked to be moved
            partInfos[ipart].Moving.Add(component);


			// if we didn't specify the occurrence path, we have nothing to look at so just stop checking
			if (occ == null)
                return true;



			List<IInstance> path = new List<IInstance>(occ.PathToMaster);
            // The path is reversed so each step goes from the current part out to its enclosing
            // master part, which lets ipart be reassigned to the parent on each pass.
            path.Reverse();

            foreach (IInstance instance in path)
            {
				// gets the master part that holds the instance
                IPart masterBodyPart = Occurrence.GetMaster<IPart>((instance as IEvaluation)?.Parent as IPart);

                if (masterBodyPart == null)
                    continue;

                if (!partInfos.ContainsKey(masterBodyPart))
                    partInfos[masterBodyPart] = new PartInfo(true);

                if (instance is Component instanceComponent)
                    partInfos[masterBodyPart].Frozen.Add(instanceComponent);

				// add a reference to the child part on the path back to the instance/comp
				partInfos[masterBodyPart].Dag.Add(ipart);
                ipart = masterBodyPart;
            }

            return true;
        }

        static void UnconstrainedTransform(IComponent component, Matrix matrix)
        {
            // Pre-multiplying applies the move in the parent frame, after the component's existing
            // placement.
            component.Transform = matrix * component.Transform;
        }




        public void RemoveFromPart()
        {
            ownerPart.ConstraintSolutionCache = null;
        }

        public ConstraintSolutionCache(Part ownerPart, ComponentConstraintInfo componentConstraintInfo)
        {
            Info = componentConstraintInfo;
            Solver = null;

            this.ownerPart = ownerPart;
            // The constructor registers itself on the part, replacing any cache that part already
            // held.
            this.ownerPart.ConstraintSolutionCache = this;
        }

        void CreateSolver()
        {
            // A dependent cache always rebuilds the solver and clears its solution history,
            // because its constraint info is recreated on every call.
            if (Solver != null && !dependent)
                return;

			if (dependent)
	            Info = ComponentConstraintInfo.TryCreate(ownerPart, EmptyCollection<Component>.Default, null, false);

	        Solver = new ComponentConstraintSolver(Info, moving + frozen);
            
            solutions = new List<Solution>();

            amount = 0;
            // The initial solution is stored as identity at amount 0, the undisturbed starting
            // state, and then the pending move matrix is put back.
            Matrix oldNextMatrix = nextMatrix;
            nextMatrix = Matrix.Identity;

            AddSolution();

            nextMatrix = oldNextMatrix;
        }

        Solution? FindSolution(double closeTo)
        {
            // grab the solution that has an amount closest to the closeTo
            // the result is null if there is nothing in the solutions collection

            double best = 0;
            Solution? bestSolution = null;
            foreach (var solution in solutions)
            {
                double diff = Math.Abs(solution.Amount - closeTo);
                // A later candidate replaces the current best only when it is closer by more than
                // DoubleAccuracy, so ties keep the earlier entry, which has the lower amount.
                if (bestSolution == null || (diff < best - Accuracy.DoubleAccuracy))
                {
                    best = diff;
                    bestSolution = (Solution?)solution;
                }
            }

            return bestSolution;
        }

        /// <summary>
        /// Main body of the algorithm.
        /// </summary>
        public Dictionary<Component, ComponentConstraintSolver.Solution> Solve()
        {
            CreateSolver();

            // Solve order is fixed: build the solver, map the matrix to a scalar amount, then
            // start from the stored solution nearest that amount.
            double oldAmount = amount;
            SetAmount();
            Solution? solution = FindSolution(amount);

			// solve with the proposed new transform
			Dictionary<Component, ComponentConstraintSolver.Solution> answer;
            if (solution != null)
                answer = Solver.Solve(solution.Value.Parameters, solution.Value.Matrix, nextMatrix, frozen);
            else
                answer = Solver.Solve();


            if (answer == null)
                return null;   //solver failed
            
            // The solver leaves its parameter values in place after the solve, and AddSolution
            // reads them back to record this result at the current amount.
            AddSolution();

            return answer;
        }

        int Compare(Solution a, Solution b)
        {
            return a.Amount.CompareTo(b.Amount);
        }

        void AddSolution()
        {
            // Amounts within DoubleAccuracy count as duplicates, so the first solution recorded
            // for an amount is the one kept.
            foreach (var solution in solutions)
                if (Math.Abs(solution.Amount - amount) < Accuracy.DoubleAccuracy)
                    return;

            double[] parameters = new double[Solver.ParameterIndices.Count];
            foreach (var pair in Solver.ParameterIndices)
                parameters[pair.Value] = pair.Key.Value;

            solutions.Add(new Solution(amount, parameters, nextMatrix));
            solutions.Sort(Compare);

            while (solutions.Count > 100)
            {
                //this algorithm deletes the solution whose neighbours are closest to each other
                // ... 0.3 and 0.6 are closer to each other than 0.6 and 0.9
                // this will delete solutions that are very close to one another

                double scoreBest = 0;
                int indexBest = -1;
                // Indices 0 and Count-1 are never removed, so the extreme amounts stay. For
                // example, with amounts 0.3, 0.6, 0.9, 1.0 the span around 0.9 is 0.4 and around
                // 0.6 is 0.6, so 0.9 is removed; ties go to the later index because of the +
                // DoubleAccuracy.
                for (int i = 1; i < solutions.Count - 1; i++)
                {
                    int prev = i - 1;
                    int next = i + 1;
                    double score = Math.Abs(solutions[next].Amount - solutions[prev].Amount);
                    if (indexBest == -1 || score < scoreBest + Accuracy.DoubleAccuracy)
                    {
                        indexBest = i;
                        scoreBest = score;
                    }
                }

                solutions.RemoveAt(indexBest);
            }
        }

        /// <summary>
        /// Turns nextMatrix into one signed scalar: a rotation angle when the matrix has one,
        /// otherwise the translation length. The first axis or direction seen becomes the fixed
        /// reference for later calls.
        /// </summary>
        public void SetAmount()
        {
            //we don't want to change the rotation axis or translation direction once we have them
            ILine newRotationAxis;
            Direction newTranslationDirection = Direction.Zero;

            Matrix m = nextMatrix;
            double oldAmount = amount;

            periodic = m.TryGetRotation(out newRotationAxis, out amount);
            if (!periodic)
            {
                newRotationAxis = null;

                newTranslationDirection = m.Translation.Direction;
                amount = m.Translation.Magnitude;
            }

            if (rotationAxis == null)
            {
                if (translationDirection.IsZero)
                {
                    rotationAxis = newRotationAxis;
                    translationDirection = newTranslationDirection;
                }
                else if (Vector.Dot(newTranslationDirection, translationDirection) < Accuracy.DoubleAccuracy)
                    amount = -amount;
            }
            else
            {
                // Once a rotation axis is set, a pure translation maps to amount 0.
                if (newRotationAxis == null)
                    amount = 0;
                else
                {
                    // A rotation about a non-parallel axis returns early, leaving amount as the
                    // unsigned angle without clamping.
                    if (!CoincidentFormsOrParallelLines(newRotationAxis, rotationAxis))
                        return;

                    if (Vector.Dot(newRotationAxis.Direction, rotationAxis.Direction) < Accuracy.DoubleAccuracy)
                        amount = -amount;
                }

                // The angle is shifted to the value that stays nearest the previous amount, so
                // repeated rotations give a continuous amount.
                amount = AngleHelper.ClampAround(amount, oldAmount);
            }
        }

        static bool CoincidentFormsOrParallelLines(IGeometry geomA, IGeometry geomB)
        {
            IPlane planeA = geomA as IPlane;
            IPlane planeB = geomB as IPlane;
            ILine lineA = geomA as ILine;
            ILine lineB = geomB as ILine;
            // The reference check comes first, so two nulls count as coincident.
            if (geomA == geomB)
                return true;
            if (geomA == null || geomB == null)
                return false;
            if (lineA != null && lineB != null)
            {
                Direction dirA = lineA.Direction;
                Direction dirB = lineB.Direction;
                return dirA.IsParallelTo(dirB);
            }
            else if ((planeA != null || planeB != null))
                return Plane.Coincident(planeA, planeB);
            else
                return GeometryComparisonHelper.CoincidentForms(geomA.CompareTo(geomB));
        }

        private struct Solution
        {
            public double Amount;
            public double[] Parameters;
            public Matrix Matrix;

            public Solution(double amount, double[] parameters, Matrix matrix)
            {
                Amount = amount;
                Parameters = parameters;
                Matrix = matrix;
            }
        }
    }
}
