/*
 * Finds overlapping faces on nominal bodies and returns one FaceProblemArea per face found,
 * stopping early at the problem-area limit. Before the search, each body gets a weight from its
 * face count. The cubed weights plus one unit per body make up the progress tracker's total.
 * During the search, each body's cubed weight and the tracker are passed to
 * FindFixHelper.FindOverlapFaces, so that helper can report progress for its body.
 */
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Modeler;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal class FixOverlapFacesHandler : BaseFixHandler
    {
        #region Constructor
        public FixOverlapFacesHandler(IInteractionWindow window)
            : base(window)
        {
        }
        #endregion

        #region Find Implementation

        protected override ICollection<IProblemArea> FindProblemAreas(
            ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor interruptor = new FindInterruptor(this);

            // Face-count bands map to weights 1, 3, 5 and 8, which are then cubed; a body with 500
            // faces gets weight 3 and adds 27, and one with 20000 faces adds 512. The queue keeps
            // these cubes in body order for the second loop.
            int weightTotal = 0;
            Queue<int> bodyWeights = new Queue<int>();
            foreach (INominalBody nomBody in nomBodies)
            {
                int numFaces = nomBody.Faces.Count;
                int weight = -1;
                if (numFaces < 100) weight = 1;
                else if (numFaces < 1000) weight = 3;
                else if (numFaces < 10000) weight = 5;
                else weight = 8;
                weightTotal += weight * weight * weight;
                bodyWeights.Enqueue(weight * weight * weight);
            }

            // One extra unit per body covers the Step call made before each body's search; with
            // bodies of 50 and 500 faces the total is 1 + 27 + 2 = 30.
            int processed = weightTotal;
            processed += nomBodies.Count;
            int numProcessed = 0;
            // Set per body below to that body's weight, so the helper's reporting covers
            // weightTotal across all bodies.
            int weightPerFace = 0;

            int numIterations = 0;

            List<IProblemArea> result = new List<IProblemArea>();
            using (ProgressTrackerTask progressTask = new ProgressTrackerTask(processed, true))
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    progressTask.Step(string.Format(Properties.Resources.ProcessingBody, CaptionHelper.GetName(nomBody)));
                    ICollection<INominalFace> nomFaces = null;
                    // Dequeue relies on nomBodies being walked in the same order as in the
                    // weighting loop, so each body receives its own cube.
                    weightPerFace = bodyWeights.Dequeue();
                    FindFixHelper.FindOverlapFaces(nomBody, interruptor, progressTask, weightPerFace, out numProcessed, out numIterations, out nomFaces);
                    if (nomFaces != null)
                    {
                        foreach (INominalFace nomFace in nomFaces)
                        {
                            result.Add(new FaceProblemArea(RootProblemArea, CollectionHelper.Collection(nomFace), this));
                            // Reaching the limit returns at once, skipping the remaining faces and
                            // bodies as well as the interrupted check.
                            if (CheckLimitAndRefreshDisplay(result, out truncated))
                            {
                                return result;
                            }
                        }
                    }
                }
            }

            // Sets the out flag when the interruptor shared with FindOverlapFaces reports an
            // interruption; the partial result is still returned.
            if (interruptor.Interrupted)
            {
                interrupted = true;
                return result;
            }

            return result;
        }

        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            return null;
        }

        /// <summary>
        /// Only nominal faces count as valid selections.
        /// </summary>
        protected override bool IsValidSelection(IEvaluation selection)
        {
            INominalFace nomFace = selection as INominalFace;
            if (nomFace == null)
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Static properties and methods

        public override PickBoxFilter PickBoxFilter
        {
            get { return PickBoxFilter.Face; }
        }

        protected override string PostHint()
        {
            return string.Empty;
        }


        protected override string PreHint()
        {
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Adds nothing to the tool-guide dialog.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
        }
    }
}
