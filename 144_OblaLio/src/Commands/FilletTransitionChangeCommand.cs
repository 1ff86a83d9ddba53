using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Changes how rounds turn the corners where they meet: the rounds of the chosen round faces
    /// (with the rounds joined to them) are taken off and put back, as one round swept around the
    /// corners (SweepAround: their edges rounded together, at the radius of the first), each round
    /// on its own so they meet on a miter (SweepOnMiter), or on a miter whose corner patches are
    /// then replaced with one blended face each, tangent to the rounds around (MiterBlended).
    /// </summary>
    public sealed class FilletTransitionChangeCommand : ICommand
    {
        private readonly IRootContext rootContext;
        private readonly ICollection<INominalFace> faces;
        private readonly FilletTransitionType transitionType;
        private readonly CommandResults results;

        public FilletTransitionChangeCommand(IRootContext rootContext, ICollection<INominalFace> faces, FilletTransitionType transitionType, CommandResults results)
        {
            Argument.IsNotNull("rootContext", rootContext);
            Argument.IsNotNull("faces", faces);
            this.rootContext = rootContext;
            this.faces = faces;
            this.transitionType = transitionType;
            this.results = results;
        }

        /// <summary>The round faces of the selection, on unlocked bodies; false when there are none.</summary>
        public static bool TryGetArguments(ICollection<IEvaluation> selection, out ICollection<INominalFace> faces)
        {
            faces = null;
            if (selection == null)
                return false;
            List<INominalFace> rounds = selection.OfType<INominalFace>()
                .Where(f => !f.IsDeleted && !f.Parent.IsLocked && f.IsFilletFace()).ToList();
            if (rounds.Count == 0)
                return false;
            faces = rounds;
            return true;
        }

        /// <summary>Whether the selection holds round faces whose transition can be changed.</summary>
        public static bool IsValidArguments(ICollection<IEvaluation> selection)
        {
            ICollection<INominalFace> faces;
            return TryGetArguments(selection, out faces);
        }

        public string Name
        {
            get { return "Round Transition"; }
        }

        public void Prepare()
        {
            if (faces.Count == 0 || faces.Any(f => f.IsDeleted))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            foreach (IGrouping<INominalBody, INominalFace> group in faces.Select(f => Occurrence.GetMaster(f)).Distinct().GroupBy(f => f.Parent).ToList())
            {
                INominalBody body = group.Key;
                var tracker = new ReusableLabelTracker(body);
                IList<NominalFilletChain> chains = Fillet3DHelper.RemoveAdjacentFillets(group.ToList(), FilletSearchHelper.DefaultAll, tracker);
                if (chains.Count == 0)
                    throw CommandException.Create(Name);

                var roundFaces = new List<INominalFace>();
                if (transitionType == FilletTransitionType.SweepAround)
                {
                    List<INominalEdge> edges = chains.SelectMany(c => c.NominalEdges).Where(e => !e.IsDeleted).Distinct().ToList();
                    var chain = new NominalFilletChain(edges, Math.Abs(chains[0].SignedRadius));
                    if (!chain.Apply(body.Form, tracker))
                        throw CommandException.Create(Name);
                    roundFaces.AddRange(chain.AllFaces);
                }
                else
                {
                    if (!Fillet3DHelper.ReapplyFillets(chains, body, tracker))
                        throw CommandException.Create(Name);
                    roundFaces.AddRange(chains.SelectMany(c => c.AllFaces));
                }
                roundFaces.RemoveAll(f => f.IsDeleted);

                if (transitionType == FilletTransitionType.MiterBlended)
                {
                    var corners = new List<INominalFace>(Fillet3DHelper.FindTriangularTransitions(roundFaces.SelectMany(f => f.AdjacentFaces).Distinct().ToList()));
                    corners.AddRange(Fillet3DHelper.FindQuadrilateralTransitions(roundFaces.SelectMany(f => f.AdjacentFaces).Distinct().ToList()));
                    foreach (INominalFace corner in corners.Distinct().ToList())
                        BlendCorner(corner);
                }

                if (results != null && !body.IsDeleted)
                    results.AddBodies(new List<INominalBody> { body });
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// Replaces a corner patch and the rounds meeting at it with one face, tangent to the faces
        /// around them; a patch that cannot be replaced stays.
        /// </summary>
        private void BlendCorner(INominalFace corner)
        {
            if (corner.IsDeleted)
                return;
            List<IEvaluation> patch = new List<IEvaluation> { corner };
            patch.AddRange(corner.AdjacentFaces.Where(f => f.IsFilletFace()));
            List<IEvaluation> around = patch.Cast<INominalFace>().SelectMany(f => f.AdjacentFaces)
                .Where(f => !patch.Contains(f)).Distinct().Cast<IEvaluation>().ToList();
            ReplaceWithSingleFaceCommand command = ReplaceWithSingleFaceCommand.TryCreate(rootContext, patch, around, tangencyType: TangencyType.All);
            if (command == null)
                return;
            command.IgnoreRecord = true;
            Session.Current.ExecuteCommand(command);
        }
    }
}
