using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Brings a midsurface body up to date with its source faces: each midsurface face whose two
    /// source faces are still there is made again as CreateMidsurfaceCommand makes it (the first
    /// source face copied and offset halfway to the second), the faces of one source body into one
    /// new midsurface body of the same part, thickness and offset type; the old midsurface body is
    /// then deleted. Nothing changes when no face can be made again.
    /// </summary>
    public sealed class UpdateMidsurfaceCommand : WindowCommand, ICommand
    {
        private readonly INominalMidsurfaceBody body;

        public UpdateMidsurfaceCommand(IInteractionWindow window, INominalMidsurfaceBody body)
            : base(window)
        {
            Argument.IsNotNull("body", body);
            this.body = body;
            CreatedBodies = new List<INominalBody>();
        }

        /// <summary>Runs the update of the midsurface body as one command.</summary>
        public static bool Execute(IInteractionWindow window, INominalMidsurfaceBody body)
        {
            if (body == null)
                return false;
            return Session.Current.ExecuteCommand(new UpdateMidsurfaceCommand(window, body));
        }

        /// <summary>Whether some face of the midsurface body still has both of its source faces.</summary>
        public static bool IsUpdatePossible(INominalMidsurfaceBody body)
        {
            if (body == null || body.IsDeleted)
                return false;
            return GetSourcePairs(Occurrence.GetMaster(body)).Count > 0;
        }

        /// <summary>The midsurface bodies made, once the command has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Update Midsurface"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBodies = new List<INominalBody>();
            INominalMidsurfaceBody master = Occurrence.GetMaster(body);
            if (master.IsDeleted)
                throw CommandException.Create(Name);
            IPart part = master.Parent;
            foreach (IGrouping<INominalBody, Pair<INominalFace, INominalFace>> group in GetSourcePairs(master).GroupBy(p => p.First.Parent).ToList())
            {
                INominalBody source = group.Key;
                var offsets = new List<KeyValuePair<IFace, double>>();
                List<IFace> firstFaces = group.Select(p => p.First.ModelerFace).ToList();
                ISolidBody sheet = source.Form.Body.CopyFacesIntoNewBody(firstFaces);
                if (sheet == null)
                    continue;
                List<IFace> sheetFaces = new List<IFace>(sheet.Faces);
                int index = 0;
                foreach (Pair<INominalFace, INominalFace> pair in group)
                {
                    double offset;
                    if (index < sheetFaces.Count && CreateMidsurfaceHelper.TryGetOffset(pair.First, pair.Second, Accuracy.LinearResolution, out offset))
                        offsets.Add(new KeyValuePair<IFace, double>(sheetFaces[index], -0.5 * System.Math.Abs(offset)));
                    index++;
                }
                if (offsets.Count == 0 || !sheet.OffsetFaces(offsets, false, false, null, null))
                    continue;
                INominalMidsurfaceBody midsurface = NominalMidsurfaceBody.Create(part, sheet);
                midsurface.BodyThickness = master.BodyThickness;
                midsurface.BodyOffsetType = master.BodyOffsetType;
                CreatedBodies.Add(midsurface);
            }
            if (CreatedBodies.Count == 0)
                throw CommandException.Create(Name);
            master.Delete();
        }

        /// <summary>The two source faces of each face of the body that still has both.</summary>
        private static ICollection<Pair<INominalFace, INominalFace>> GetSourcePairs(INominalMidsurfaceBody body)
        {
            var pairs = new List<Pair<INominalFace, INominalFace>>();
            foreach (INominalFace face in body.Faces)
            {
                Pair<INominalFace, ObjectId> first;
                Pair<INominalFace, ObjectId> second;
                if (!body.TryGetSourceFaces(face, out first, out second))
                    continue;
                if (first.First == null || second.First == null || first.First.IsDeleted || second.First.IsDeleted)
                    continue;
                pairs.Add(new Pair<INominalFace, INominalFace>(first.First, second.First));
            }
            return pairs;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
