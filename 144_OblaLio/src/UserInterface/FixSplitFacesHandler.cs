using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Finds faces that are split for no reason: faces next to each other that lie on one
    /// surface and could be one face (<see cref="RemoveMergeableEdgesHelper.GetMergeableEdges"/>),
    /// one problem area a group, and merges the selected faces by removing the edges between them
    /// (<see cref="FixMergeableEdgesCommand"/>).
    /// </summary>
    [UsedImplicitly]
    [InteractionHandler(typeof(FixSplitFacesTool))]
    internal class FixSplitFacesHandler : BaseFixHandler
    {
        public FixSplitFacesHandler(IInteractionWindow window)
            : base(window)
        {
        }

        protected override ICollection<IProblemArea> FindProblemAreas(ICollection<INominalBody> nomBodies, out bool interrupted, out bool truncated)
        {
            InitializeCheckInterrupt(out interrupted, out truncated);
            FindInterruptor interruptor = new FindInterruptor(this);

            List<IProblemArea> problemAreas = new List<IProblemArea>();
            using (ProgressTrackerTask find = new ProgressTrackerTask(Resources.ProgressTitleFindingProblemAreas, nomBodies.Count, ProgressTrackerTask.Options.PopupNoDelay))
            {
                foreach (INominalBody nomBody in nomBodies)
                {
                    find.Step(String.Format(Resources.ProcessingBody, CaptionHelper.GetName(nomBody, true)));
                    if (interruptor.Check())
                    {
                        interrupted = true;
                        break;
                    }

                    foreach (ICollection<INominalEdge> edges in RemoveMergeableEdgesHelper.GetMergeableEdges(nomBody))
                    {
                        List<INominalFace> faces = edges.SelectMany(e => e.Faces).Distinct().ToList();
                        if (faces.Count == 0)
                            continue;
                        problemAreas.Add(new FaceProblemArea(RootProblemArea, faces, this));

                        if (CheckLimitAndRefreshDisplay(problemAreas, out truncated))
                            return problemAreas;
                    }
                }
            }
            return problemAreas;
        }

        /// <summary>
        /// The edges of the selected faces that have only selected faces on their sides are
        /// removed, so the faces merge.
        /// </summary>
        protected override IFixCommand Fix(ICollection<SelectionPoint> selectionPoints)
        {
            var faces = new HashSet<INominalFace>(selectionPoints.Select(p => p.Target).OfType<INominalFace>().Where(f => !f.IsDeleted));
            List<INominalEdge> edges = faces.SelectMany(f => f.Edges).Distinct()
                .Where(e => e.Faces.All(f => faces.Contains(f))).ToList();
            if (edges.Count == 0)
                return null;
            return new FixMergeableEdgesCommand(Window, SelectionPoint.CreateCollection(edges.Cast<IEvaluation>()));
        }

        protected override bool IsValidSelection(IEvaluation selection)
        {
            return selection is INominalFace;
        }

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
    }
}
