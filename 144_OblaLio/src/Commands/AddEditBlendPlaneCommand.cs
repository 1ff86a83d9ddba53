using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Adds a layout plane (a section across the blend) to the blend edit of a window, through the
    /// point on a face of the edit: the section's curves go in each face's grid at the face's
    /// parameter of the point and into the edit's sketch (EditBlend.GetNewBlendLayoutPlaneAndCurves),
    /// as an undoable step.
    /// </summary>
    public class AddEditBlendPlaneCommand : WindowCommand, ICommand
    {
        private readonly INominalFace face;
        private readonly Point3D point;

        public AddEditBlendPlaneCommand(IInteractionWindow window, INominalFace face, Point3D point)
            : base(window)
        {
            Argument.IsNotNull("face", face);
            this.face = face;
            this.point = point;
        }

        /// <summary>Adds the plane through the point on the face; false when nothing was added.</summary>
        public static bool AddBlendDatumOnFace(IInteractionWindow window, INominalFace face, Point3D point)
        {
            if (window == null || face == null || !((IEditBlend)window).IsEditBlend())
                return false;
            return Session.Current.ExecuteCommand(new AddEditBlendPlaneCommand(window, face, point));
        }

        /// <summary>The sketch curves of the new section, once the command has run.</summary>
        public IList<ISketchCurve> NewSketchCurves { get; private set; }

        public string Name
        {
            get { return "Add Blend Plane"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            EditBlend editBlend = ((IEditBlend)Window).EditBlend;
            double param;
            if (editBlend == null || face.IsDeleted || !editBlend.TryGetParamForNewSketch(face, point, out param))
                throw CommandException.Create(Name, face);

            IUndoableState<EditBlendState> undoEditBlend = editBlend.GetUndoableState();
            EditBlendState stateBefore = undoEditBlend.GetState();
            IList<ISketchCurve> newSketchCurves;
            IDictionary<INominalFace, int> updatedIndices;
            if (!editBlend.GetNewBlendLayoutPlaneAndCurves(face, param, out newSketchCurves, out updatedIndices))
                throw CommandException.Create(Name, face);
            NewSketchCurves = newSketchCurves;
            UIStateChangeHelper.AddUIStateUndoAction(undoEditBlend, stateBefore, undoEditBlend.GetState());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
