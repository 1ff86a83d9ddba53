using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a removal (or, in add mode, a set-up) of mirror relationships: for a
    /// body or faces against a mirror plane, or for one face pair.
    /// </summary>
    public class RemoveMirrorCommandInitializer : EvalTrackerCommandInitializer
    {
        readonly IInteractionWindow window;

        /// <summary>
        /// A face pair; the picked faces they came from are kept for the script.
        /// </summary>
        public RemoveMirrorCommandInitializer(IInteractionWindow window, SelectionPoint face1, SelectionPoint face2, ICollection<SelectionPoint> faces, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool isAddMode, ICommandInfo info)
            : base(info != null, info)
        {
            this.window = window;
            this.SelPointFace1 = face1;
            this.SelPointFace2 = face2;
            this.NomPointFaces = faces;
            this.MirrorPlane = mirrorPlane;
            this.MirrorPlaneEval = mirrorPlaneEval;
            this.IsAddMode = isAddMode;
        }

        /// <summary>
        /// Every face of a body against the mirror plane.
        /// </summary>
        public RemoveMirrorCommandInitializer(IInteractionWindow window, SelectionPoint body, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool isAddMode, ICommandInfo info)
            : base(info != null, info)
        {
            this.window = window;
            this.SelPointBody = body;
            this.MirrorPlane = mirrorPlane;
            this.MirrorPlaneEval = mirrorPlaneEval;
            this.IsAddMode = isAddMode;
        }

        /// <summary>
        /// Picked faces against the mirror plane.
        /// </summary>
        public RemoveMirrorCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> faces, IPlane mirrorPlane, IEvaluation mirrorPlaneEval, bool isAddMode, ICommandInfo info)
            : base(info != null, info)
        {
            this.window = window;
            this.SelPointFaces = faces;
            this.MirrorPlane = mirrorPlane;
            this.MirrorPlaneEval = mirrorPlaneEval;
            this.IsAddMode = isAddMode;
        }

        public SelectionPoint SelPointFace1 { get; private set; }

        public SelectionPoint SelPointFace2 { get; private set; }

        public ICollection<SelectionPoint> NomPointFaces { get; private set; }

        public SelectionPoint SelPointBody { get; private set; }

        public ICollection<SelectionPoint> SelPointFaces { get; private set; }

        public IPlane MirrorPlane { get; private set; }

        public IEvaluation MirrorPlaneEval { get; private set; }

        public bool IsAddMode { get; private set; }

        public override ICommand GetCommand()
        {
            INominalBody body = this.SelPointBody.Target as INominalBody;
            if (body != null)
            {
                return new RemoveMirrorCommand(this.window, new List<INominalBody> { body }, this.MirrorPlane, this.MirrorPlaneEval, this.IsAddMode);
            }
            if (this.SelPointFaces != null && this.SelPointFaces.Count > 0)
            {
                return new RemoveMirrorCommand(this.window, Faces(this.SelPointFaces), this.MirrorPlane, this.MirrorPlaneEval, this.IsAddMode);
            }
            return new RemoveMirrorCommand(this.window, this.SelPointFace1.Target as INominalFace, this.SelPointFace2.Target as INominalFace,
                this.NomPointFaces != null ? Faces(this.NomPointFaces) : null, this.MirrorPlane, this.MirrorPlaneEval, this.IsAddMode);
        }

        static ICollection<INominalFace> Faces(ICollection<SelectionPoint> points)
        {
            return Walk.Filter<INominalFace>(points.Select(point => point.Target)).ToList();
        }
    }
}
