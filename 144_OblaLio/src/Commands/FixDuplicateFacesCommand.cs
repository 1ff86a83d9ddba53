using System.Collections.Generic;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes duplicate faces: of faces lying on one another (within the largest gap) one is kept,
    /// a face of a solid body before a face of a sheet, and the others are deleted from their
    /// bodies. A face of a solid body is deleted only when that is allowed, since the solid is
    /// left open.
    /// </summary>
    public sealed class FixDuplicateFacesCommand : FixCommand
    {
        private readonly ICollection<INominalFace> faces;

        /// <summary>The command for the faces the selection points name.</summary>
        public FixDuplicateFacesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, double maxGap, bool allowRemoveSolidFace = false)
            : base(window)
        {
            faces = selectionPoints == null
                ? new List<INominalFace>()
                : SelectionPoint.Evaluations(selectionPoints).OfType<INominalFace>().ToList();
            MaxGap = maxGap;
            AllowRemoveSolidFace = allowRemoveSolidFace;
        }

        /// <summary>The largest gap between faces found as duplicates.</summary>
        public double MaxGap { get; private set; }

        /// <summary>Whether a face of a solid body may be deleted.</summary>
        public bool AllowRemoveSolidFace { get; private set; }

        public override string NameSingular
        {
            get { return Resources.FixDuplicateCommandName; }
        }

        public override string NamePlural
        {
            get { return Resources.FixDuplicatesCommandName; }
        }

        public override string ProgressMessage
        {
            get { return Resources.FixDuplicatesProgressMessage; }
        }

        public override void Apply()
        {
            List<INominalFace> live = faces.Where(f => f != null && !f.IsDeleted).Select(f => Occurrence.GetMaster(f)).Distinct()
                .OrderBy(f => f.Parent.Form.Body.IsClosedBody ? 0 : 1).ToList();
            foreach (IGrouping<INominalBody, INominalFace> group in live.Skip(1).GroupBy(f => f.Parent).ToList())
            {
                INominalBody body = group.Key;
                if (body.IsDeleted || (body.Form.Body.IsClosedBody && !AllowRemoveSolidFace))
                    continue;
                using (Transaction trans = new Transaction())
                {
                    if (body.Form.Body.DeleteFaces(group.Select(f => f.ModelerFace).ToList(), new BodyTracker(body)))
                        trans.Commit();
                }
            }
        }
    }
}
