using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Removes the mirror relationships of faces, or sets up new ones (createNew). Its forms: one
    /// face pair; faces, or the faces of bodies, against a mirror plane. A new relationship uses
    /// the mirror plane's datum (made on demand); a pair given without a plane is mirrored about
    /// the plane halfway between its faces.
    /// </summary>
    public class RemoveMirrorCommand : ICommand
    {
        readonly IInteractionWindow window;
        readonly INominalFace face1;
        readonly INominalFace face2;
        readonly ICollection<INominalFace> faces;
        readonly IPlane mirrorPlane;
        readonly IEvaluation mirrorPlaneEval;
        readonly bool createNew;

        public RemoveMirrorCommand(IInteractionWindow window, ICollection<INominalFace> faces, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool createNew)
            : this(window, null, null, faces, mirrorPlane, mirrorPlaneEval, createNew)
        {
        }

        public RemoveMirrorCommand(IInteractionWindow window, ICollection<INominalBody> bodies, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool createNew)
            : this(window, null, null, bodies.SelectMany(body => body.Faces).ToList(), mirrorPlane, mirrorPlaneEval, createNew)
        {
        }

        public RemoveMirrorCommand(IInteractionWindow window, INominalFace face1, INominalFace face2, ICollection<INominalFace> faces, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool createNew)
        {
            this.window = window;
            this.face1 = face1;
            this.face2 = face2;
            this.faces = faces;
            this.mirrorPlane = mirrorPlane ?? (mirrorPlaneEval as IDatum)?.Plane;
            this.mirrorPlaneEval = mirrorPlaneEval;
            this.createNew = createNew;
        }

        public static bool Execute(IInteractionWindow window, ICollection<INominalFace> faces, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool createNew)
        {
            return Session.Current.ExecuteCommand(new RemoveMirrorCommand(window, faces, mirrorPlane, mirrorPlaneEval, createNew));
        }

        public static bool Execute(IInteractionWindow window, ICollection<INominalBody> bodies, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool createNew)
        {
            return Session.Current.ExecuteCommand(new RemoveMirrorCommand(window, bodies, mirrorPlane, mirrorPlaneEval, createNew));
        }

        public static bool Execute(IInteractionWindow window, INominalFace face1, INominalFace face2, ICollection<INominalFace> faces, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool createNew)
        {
            return Session.Current.ExecuteCommand(new RemoveMirrorCommand(window, face1, face2, faces, mirrorPlane, mirrorPlaneEval, createNew));
        }

        public string Name
        {
            get { return this.createNew ? "Set Up Mirror" : "Remove Mirror"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            int changed = 0;
            if (this.face1 != null && this.face2 != null)
            {
                changed += this.createNew ? CreatePair(this.face1, this.face2, this.mirrorPlane) : RemovePair(this.face1, this.face2);
            }
            else if (this.faces != null && this.mirrorPlane != null)
            {
                if (this.createNew)
                {
                    List<INominalFace> open = new List<INominalFace>(this.faces);
                    while (open.Count > 0)
                    {
                        INominalFace face = open[0];
                        open.RemoveAt(0);
                        INominalFace partner = open.FirstOrDefault(other => MirrorRelationshipHelper.CheckMirrorFaces(face.ModelerFace, other.ModelerFace, this.mirrorPlane));
                        if (partner == null)
                        {
                            continue;
                        }
                        open.Remove(partner);
                        changed += CreatePair(face, partner, this.mirrorPlane);
                    }
                }
                else
                {
                    var relationships = new Set<IMirrorRelationship>();
                    foreach (INominalFace face in this.faces)
                    {
                        IMirrorRelationship relationship = MirrorRelationshipHelper.FindMirrorRelationshipByMirrorPlaneAndFace(this.mirrorPlane, face);
                        if (relationship != null)
                        {
                            relationships.Add(relationship);
                        }
                    }
                    foreach (IMirrorRelationship relationship in relationships)
                    {
                        relationship.Delete();
                        changed++;
                    }
                }
            }
            if (changed == 0)
            {
                throw CommandException.Create(this.createNew ? "No mirror relationship to set up" : "No mirror relationship to remove");
            }
        }

        int RemovePair(INominalFace first, INominalFace second)
        {
            IMirrorRelationship relationship = MirrorRelationshipHelper.FindMirrorRelationshipBy2Faces(first, second);
            if (relationship == null)
            {
                return 0;
            }
            relationship.Delete();
            return 1;
        }

        int CreatePair(INominalFace first, INominalFace second, IPlane plane)
        {
            if (MirrorRelationshipHelper.FindMirrorRelationshipBy2Faces(first, second) != null)
            {
                return 0;
            }
            if (plane == null)
            {
                Point3D point1 = first.GetFacePoint().Point;
                Point3D point2 = second.GetFacePoint().Point;
                Vector between = point2 - point1;
                if (between.IsZero)
                {
                    return 0;
                }
                plane = new Plane((point1 + point2) * 0.5, between.Direction);
            }
            if (!MirrorRelationshipHelper.CheckMirrorFaces(first.ModelerFace, second.ModelerFace, plane))
            {
                return 0;
            }
            IPart part = first.Parent.Parent;
            IDatum datum = this.mirrorPlaneEval as IDatum ?? MirrorRelationshipHelper.DemandMirrorDatumByPartAndPlane(part, plane);
            MirrorRelationship.Create(part, first, second, datum);
            return 1;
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
    }
}
