using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UserInterface;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Turns the selected notes into sheet-metal text (engraved or cut out) on the sheet faces
    /// under them: each note moves under a new sheet-metal text of the part's text subpart.
    /// </summary>
    public class CreateSheetMetalTextCommand : ICommand
    {
        private readonly IInteractionWindow window;
        private readonly SheetMetalTextType type;
        private readonly List<IEvaluation> notes;

        public CreateSheetMetalTextCommand(IInteractionWindow window, SheetMetalTextType type, ICollection<IEvaluation> selection)
        {
            this.window = window;
            this.type = type;
            notes = new List<IEvaluation>();
            if (selection != null)
            {
                foreach (IEvaluation selected in selection)
                {
                    if (selected is INote)
                        notes.Add(selected);
                }
            }
        }

        /// <summary>
        /// Converts the note into sheet-metal text of the given type on the planar sheet face that
        /// lies in the note's plane (the one nearest the note). The face is returned as the
        /// substrate, and the component of the part's sheet-metal text subpart as textComponent.
        /// False when the note is not a note of a folded sheet-metal part or no face lies under it.
        /// </summary>
        public static bool TryConvertNote(IEvaluation note, SheetMetalTextType type, out INominalFace substrate, out IComponent textComponent)
        {
            substrate = null;
            textComponent = null;

            INote noteOcc = note as INote;
            if (noteOcc == null || noteOcc.IsDeleted || type == SheetMetalTextType.None)
                return false;
            INote noteMaster = noteOcc.GetMaster();

            IEvaluation parent = noteMaster.Parent;
            while (parent != null && !(parent is IPart))
                parent = parent.Parent;
            IPart part = parent as IPart;
            if (part == null || part.Type != PartType.SheetMetalFolded)
                return false;

            IFrame frame = noteMaster.Frame;
            IPlane plane = new Plane(frame.Origin, frame.DirX, frame.DirY);

            double nearest = double.MaxValue;
            foreach (INominalBody body in part.Bodies)
            {
                foreach (INominalFace face in body.Faces)
                {
                    IPlane facePlane = face.ModelerFace.GetGeometry<IPlane>();
                    if (facePlane == null || !facePlane.CoincidentForms(plane) || !SheetMetalHelper.IsSheetFace(face))
                        continue;
                    double distance = (face.GetBoundingBox(Matrix.Identity).Center - frame.Origin).Magnitude;
                    if (distance < nearest)
                    {
                        nearest = distance;
                        substrate = face;
                    }
                }
            }
            if (substrate == null)
                return false;

            IPart textPart = null;
            foreach (IComponent component in part.Components)
            {
                if (component.Source != null && component.Source.Type == PartType.SheetMetalText)
                {
                    textComponent = component;
                    textPart = component.Source;
                    break;
                }
            }
            if (textPart == null)
            {
                textPart = SheetMetalText.GetSheetMetalTextPart(part);
                textComponent = Component.Create(part, textPart);
            }

            ISheetMetalText text = SheetMetalText.Create((IEvaluation)textPart, plane, substrate, type);
            noteMaster.Definition.Parent = text.Definition;
            return true;
        }

        public string Name
        {
            get { return "CreateSheetMetalTextCommand"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IEvaluation note in notes)
            {
                INominalFace substrate;
                IComponent textComponent;
                TryConvertNote(note, type, out substrate, out textComponent);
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
    }
}
