using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes small faces: the faces are removed and the faces around them grow together over the
    /// place they leave. A face narrower than the width limit is first taken out as a sliver; one
    /// that the modeler won't take out that way is deleted with healing. Faces that have no display
    /// (added with <see cref="AddNoDisplayFaces"/>) are deleted with healing.
    /// </summary>
    public sealed class FixSmallFacesCommand : FixCommand
    {
        /// <summary>The largest area (square metres) of a face found as small, unless the user sets another.</summary>
        public static readonly double DefaultMaxArea = 1e-8;

        /// <summary>The largest width (metres) of a face found as a sliver, unless the user sets another.</summary>
        public static readonly double DefaultMaxWidth = 1e-4;

        private readonly ICollection<INominalFace> faces;
        private readonly List<INominalFace> noDisplayFaces = new List<INominalFace>();

        /// <summary>
        /// The command for the faces the selection points name. area and width are the limits the
        /// faces were found with; null where that limit was not used.
        /// </summary>
        public FixSmallFacesCommand(IInteractionWindow window, ICollection<SelectionPoint> selectionPoints, double? area, double? width)
            : this(window, SelectionPoint.Evaluations(selectionPoints).OfType<INominalFace>().ToList())
        {
            Area = area;
            Width = width;
        }

        /// <summary>The command for the faces, with no limits.</summary>
        public FixSmallFacesCommand(IInteractionWindow window, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.faces = faces;
        }

        /// <summary>The largest area the faces were found with, or null.</summary>
        public double? Area { get; private set; }

        /// <summary>The largest width the faces were found with, or null.</summary>
        public double? Width { get; private set; }

        /// <summary>How many of the faces are gone, once the command has run.</summary>
        public int FixedCount { get; private set; }

        public override string NameSingular
        {
            get { return "Fix Small Face"; }
        }

        public override string NamePlural
        {
            get { return "Fix Small Faces"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing small faces..."; }
        }

        /// <summary>
        /// Marks faces as having no display: they are deleted with healing, with no sliver removal
        /// first.
        /// </summary>
        public void AddNoDisplayFaces(ICollection<INominalFace> faces)
        {
            if (faces != null)
                noDisplayFaces.AddUnique(faces.Where(f => f != null).Select(f => Occurrence.GetMaster(f)));
        }

        public override void Apply()
        {
            FixedCount = 0;
            var byBody = new Dictionary<INominalBody, List<INominalFace>>();
            foreach (INominalFace face in faces)
            {
                if (face == null || face.IsDeleted)
                    continue;
                INominalFace master = Occurrence.GetMaster(face);
                List<INominalFace> bodyFaces;
                if (!byBody.TryGetValue(master.Parent, out bodyFaces))
                    byBody[master.Parent] = bodyFaces = new List<INominalFace>();
                bodyFaces.AddUnique(master);
            }
            foreach (INominalFace face in noDisplayFaces)
            {
                if (face.IsDeleted)
                    continue;
                List<INominalFace> bodyFaces;
                if (!byBody.TryGetValue(face.Parent, out bodyFaces))
                    byBody[face.Parent] = bodyFaces = new List<INominalFace>();
                bodyFaces.AddUnique(face);
            }

            foreach (KeyValuePair<INominalBody, List<INominalFace>> pair in byBody)
            {
                INominalBody nomBody = pair.Key;
                if (nomBody.IsDeleted)
                    continue;
                ISolidBody body = nomBody.Form.Body;
                var tracker = new BodyTracker(nomBody);

                List<INominalFace> slivers = pair.Value.Where(f => !noDisplayFaces.Contains(f)).ToList();
                if (Width.HasValue && slivers.Count > 0)
                {
                    using (Transaction trans = new Transaction())
                    {
                        if (body.DeleteSliverFaces(slivers.Select(f => f.ModelerFace).ToList(), Width.Value, tracker, null))
                            trans.Commit();
                    }
                }

                List<INominalFace> rest = pair.Value.Where(f => !f.IsDeleted).ToList();
                if (rest.Count > 0)
                {
                    using (Transaction trans = new Transaction())
                    {
                        if (body.DeleteFaces(rest.Select(f => f.ModelerFace).ToList(), HealAction.Heal, tracker))
                            trans.Commit();
                    }
                }

                FixedCount += pair.Value.Count(f => f.IsDeleted);
            }
        }
    }
}
