using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Takes rounds and chamfers off: each target round or chamfer face, and each round or
    /// chamfer face on a target edge, is removed and the faces around it are extended to meet
    /// again in a sharp edge.
    /// </summary>
    public sealed class RemoveEdgeTreatmentsCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IEvaluation> targets;

        public RemoveEdgeTreatmentsCommand(IInteractionWindow window, ICollection<IEvaluation> targets)
            : base(window)
        {
            Argument.IsNotNull("targets", targets);
            this.targets = targets;
        }

        public string Name
        {
            get { return "Remove Edge Treatments"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var faces = new Set<INominalFace>();
            foreach (IEvaluation target in targets.Where(t => t != null && !t.IsDeleted).Select(t => Occurrence.GetMaster(t)))
            {
                if (target is INominalFace)
                    faces.Add((INominalFace)target);
                else if (target is INominalEdge)
                    faces.AddRange(((INominalEdge)target).Faces);
            }
            if (!RemoveTreatments(Name, faces, true, true))
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>
        /// Removes the round faces (with rounds) and the chamfer faces (with chamfers) among the
        /// faces, body by body. False when there was none to remove.
        /// </summary>
        internal static bool RemoveTreatments(string name, IEnumerable<INominalFace> faces, bool rounds, bool chamfers)
        {
            bool removed = false;
            foreach (IGrouping<INominalBody, INominalFace> bodyFaces in faces.Where(f => !f.IsDeleted).GroupBy(f => f.Parent))
            {
                INominalBody body = bodyFaces.Key;
                List<INominalFace> fillets = rounds ? bodyFaces.Where(f => Fillet3DHelper.IsFilletFace(f)).ToList() : new List<INominalFace>();
                List<INominalFace> chamferFaces = chamfers ? bodyFaces.Where(f => !fillets.Contains(f) && Chamfer3DHelper.IsChamferFace(f)).ToList() : new List<INominalFace>();
                if (fillets.Count == 0 && chamferFaces.Count == 0)
                    continue;
                using (ReusableLabelTracker tracker = new ReusableLabelTracker(body))
                {
                    MultiValueDictionary<INominalEdge, INominalFace> resultingEdges;
                    if (fillets.Count > 0 && !Fillet3DHelper.DeleteFillets(fillets, tracker, out resultingEdges, null))
                        throw CommandException.Create(name, body);
                    Dictionary<INominalFace, INominalEdge> faceToEdge;
                    List<INominalFace> alive = chamferFaces.Where(f => !f.IsDeleted).ToList();
                    if (alive.Count > 0 && !Chamfer3DHelper.DeleteFaces(body, tracker, alive, out faceToEdge, null))
                        throw CommandException.Create(name, body);
                }
                removed = true;
            }
            return removed;
        }
    }
}
