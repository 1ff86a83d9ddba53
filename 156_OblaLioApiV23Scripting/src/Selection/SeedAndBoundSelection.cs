/*
 * Builds face selections by walking outward from a seed face across shared edges, stopping at
 * boundary edges and boundary faces. The public Create overloads check and unwrap their inputs,
 * then call GetBoundedFaces and wrap the resulting faces into a Selection. TryGetBoundarySelection
 * works in reverse: it writes script text for a seed-and-bound selection that the session helper
 * recorded, but only when the given evaluations match what GetBoundedFaces would produce from that
 * seed and boundary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Api.V23.Scripting.Internal;
using OblaLio.Api.V23.Unsupported;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Scripting.Selection
{
    using Session = OblaLio.UserInterface.Session;
    public class SeedAndBoundSelection
    {
        internal static bool TryGetBoundarySelection(IEnumerable<IEvaluation> evals, out string selectionString)
        {
            // Every false return leaves this empty string, so callers get a defined value on
            // failure.
            selectionString = string.Empty;

            if (Session.Current.ScriptingContext.ScriptSeedAndBoundSelectionHelper == null)
            {
                return false;
            }

            IScriptSeedAndBoundSelectionHelper selectionHelper = Session.Current.ScriptingContext.ScriptSeedAndBoundSelectionHelper;
            HashSet<INominalFace> residualSelection = new HashSet<INominalFace>();
            // Script text is produced only when the helper recorded a seed-and-bound operation and
            // the given evaluations match the faces that operation gives.
            if (selectionHelper.SeedAndBoundSelectionPerformed && CompareSelection(evals, selectionHelper.Seed, selectionHelper.SelectedFaces, selectionHelper.SecondarySelection, selectionHelper.OnlyExpand, out residualSelection))
            {
                StringBuilder sb = new StringBuilder();
                string seedSelectionString = ScriptingHelper.GenerateSelection(new List<IEvaluation> {selectionHelper.Seed});
                string boundSelectionString = "[";
                int index = 0;
                // The index counter puts a separator between bounds but not after the last, so
                // three bounds A, B and C give "[A, B, C]".
                foreach (var bound in selectionHelper.SecondarySelection)
                {
                    index++;
                    boundSelectionString += ScriptingHelper.GenerateSelection(new List<IEvaluation> {bound});
                    if (index < selectionHelper.SecondarySelection.Count)
                    {
                        boundSelectionString += ", ";
                    }
                }

                boundSelectionString += "]";
                // The text is a call spread over three lines with named seed and boundary
                // arguments.
                sb.AppendLine("SeedAndBoundSelection.Create(");
                sb.AppendLine("   seed = " + seedSelectionString + ",");
                sb.Append("   boundary = " + boundSelectionString + ")");
                selectionString = sb.ToString();
                return true;
            }

            return false;
        }

        public static ISelection Create(ISelection seed, ISelection boundary)
        {
            // Only the first face of the seed is used, and any other seed items are ignored.
            INominalFace seedFace = seed.GetEvaluations().OfType<INominalFace>().FirstOrDefault();
            // Boundary items that are neither faces nor edges are dropped before the count check,
            // so a boundary made only of bodies is rejected.
            List<IEvaluation> evals = boundary.GetEvaluations().Where(e => (e is INominalFace || e is INominalEdge)).ToList();

            if (seedFace == null)
            {
                throw new System.ArgumentException($"seed selection must contain a single face");
            }

            if (evals.Count < 1)
            {
                throw new System.ArgumentException($"bound selection must contain edges or faces");
            }

            return Selection.Create(GetBoundedFaces(seedFace, evals).Select(DocObjectGeneral.Wrap));
        }

        /// <summary>
        /// Creates a selection of the faces that can be reached from the seed face without crossing
        /// a boundary edge or entering a boundary face.
        /// </summary>
        /// <param name="seed">The face selection representing the starting point of the selection</param>
        /// <param name="boundary">The edges and faces that limit the walk.</param>
        /// <returns>A selection of faces</returns>
        private static ISelection Create(ISelection seed, System.Collections.Generic.IList<IDocObject> boundary)
        {
            // An empty seed gives null here, which the overload below turns into an
            // ArgumentException; a seed that is not an IScriptSelection makes this cast throw.
            return Create(((IScriptSelection) seed).Items.FirstOrDefault(), boundary);
        }

        public static ISelection Create(ISelection seed, System.Collections.Generic.IList<IScriptSelection> boundary)
        {
            // The items of all boundary selections are flattened into one list before checking.
            return Create(((IScriptSelection) seed).Items.FirstOrDefault(), boundary.SelectMany(e => e.Items).ToList());
        }

        private static ISelection Create(IDocObject seed, System.Collections.Generic.IList<IDocObject> boundary)
        {
            IDesignFace seedFace = seed as IDesignFace;
            if (seedFace == null)
            {
                throw new System.ArgumentException($"seed selection must contain a single face");
            }

            // The boundary is replaced by its faces and edges only, so the count check counts just
            // those.
            boundary = boundary.Where(e => (e is IDesignFace || e is IDesignEdge)).ToList();
            if (boundary.Count() < 1)
            {
                throw new System.ArgumentException($"bound selection must contain edges or faces");
            }

            // Both seed and bounds are unwrapped to the internal face and edge types that
            // GetBoundedFaces compares by set membership.
            OblaLio.INominalFace face = DesignFaceGeneral.Unwrap("face", seedFace);
            IEnumerable<IEvaluation> bounds = boundary.Select(e => DocObjectGeneral.Unwrap("e", e));
            return Selection.Create(GetBoundedFaces(face, bounds).Select(DocObjectGeneral.Wrap));
        }

        /// <summary>
        /// Checks whether the selected items are exactly the faces that a seed and bound selection
        /// from the given seed and boundary gives.
        /// </summary>
        private static bool CompareSelection(IEnumerable<IEvaluation> selectedEvals, INominalFace seed, HashSet<INominalFace> faces, ICollection<IEvaluation> secondarySelection, bool onlyExpand, out HashSet<INominalFace> residualSelection)
        {
            residualSelection = new HashSet<INominalFace>();
            // A selection holding anything other than faces can never match a face-only walk
            // result.
            if (selectedEvals.Any(e => !(e is INominalFace)))
            {
                return false;
            }
            List <INominalFace> currentSelection = selectedEvals.Select(e => e as INominalFace).ToList();
            // The walk is rerun from the recorded seed and bounds so it can be compared with the
            // current selection.
            HashSet<INominalFace> boundedFaces = GetBoundedFaces(seed, secondarySelection);

            if (boundedFaces == null || boundedFaces.Count() < 1)
            {
                return false;
            }

            // With onlyExpand, faces that were already selected stay in the expected set. For
            // example, selected faces {A, B} and a walk giving {B, C, D} yield residual {A} and
            // expected {A, B, C, D}.
            if (onlyExpand && faces != null)
            {
                residualSelection.UnionWith(faces.Except(boundedFaces));
                boundedFaces.UnionWith(faces);
            }

            if (currentSelection != null)
            {
                // SetEquals compares content only, so the same faces in another order give true.
                return boundedFaces.SetEquals(currentSelection);
            }

            return false;
        }

        /// <summary>
        /// Each face's neighbours are the faces that share an edge with it that is not a boundary
        /// edge, excluding the face itself and any boundary face. For example, with a box's top
        /// face as seed and its four edges as boundary, the top face has no neighbours, so only it
        /// is returned.
        /// </summary>
        private static HashSet<INominalFace> GetBoundedFaces(INominalFace seed, IEnumerable<IEvaluation> bounds)
        {
            // Hash sets keep the membership tests cheap, since the neighbour function runs once
            // for each face the walk reaches.
            var faceBorders = new HashSet<INominalFace>(bounds.OfType<INominalFace>());
            var edgeBorders = new HashSet<INominalEdge>(bounds.OfType<INominalEdge>());

            var boundedFaces = 
            (
                OblaLio.Collections.Walk.Over(seed)
                    .GroupItemsIntoConnectedComponents
                    (
                        f => f.Edges.Where(e => !edgeBorders.Contains(e))
                            .SelectMany(e => e.Faces)
                            .Where(face => f != face && !faceBorders.Contains(face))
                    ).First()
            );
            return boundedFaces;
        }
    }
}
