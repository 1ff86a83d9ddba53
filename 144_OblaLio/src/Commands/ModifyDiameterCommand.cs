using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Gives circular features (cylindrical faces: bosses and holes) a new diameter: each face is
    /// offset by the change of its radius, outwards from its axis when the diameter grows.
    /// </summary>
    public sealed class ModifyDiameterCommand : WindowCommand, ICommand
    {
        private readonly double diameter;
        private readonly ICollection<INominalFace> faces;

        public ModifyDiameterCommand(IInteractionWindow window, double diameter, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.diameter = diameter;
            this.faces = faces;
        }

        /// <summary>Gives the cylindrical faces selected in the active window the diameter.</summary>
        public static bool Execute(double diameter)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return false;
            return Session.Current.ExecuteCommand(new ModifyDiameterCommand(window, diameter, window.RootContext.FilterSelection<INominalFace>()));
        }

        public string Name
        {
            get { return "Modify Diameter"; }
        }

        public void Prepare()
        {
            if (!Accuracy.LengthIsPositive(diameter))
                throw CommandException.Create(Name);
        }

        public void Apply()
        {
            // How far each face moves along its normal, grouped by body.
            var moves = new Dictionary<INominalBody, List<KeyValuePair<IFace, double>>>();
            foreach (INominalFace selected in faces)
            {
                if (selected == null || selected.IsDeleted)
                    continue;
                INominalFace face = Occurrence.GetMaster(selected);
                var cylinder = face.ModelerFace.Surface as Cylinder;
                if (cylinder == null)
                    continue;
                double change = diameter / 2 - cylinder.Radius;
                if (Accuracy.LengthIsZero(change))
                    continue;
                // A hole's face looks towards its axis, so a larger hole moves the face against its normal.
                double offset = face.ModelerFace.IsReversed ? -change : change;
                List<KeyValuePair<IFace, double>> bodyMoves;
                if (!moves.TryGetValue(face.Parent, out bodyMoves))
                    moves[face.Parent] = bodyMoves = new List<KeyValuePair<IFace, double>>();
                bodyMoves.Add(new KeyValuePair<IFace, double>(face.ModelerFace, offset));
            }
            if (moves.Count == 0)
                throw CommandException.Create(Name);

            foreach (KeyValuePair<INominalBody, List<KeyValuePair<IFace, double>>> bodyMoves in moves)
            {
                INominalBody body = bodyMoves.Key;
                if (!body.Form.Body.OffsetFaces(bodyMoves.Value, false, false, new BodyTracker(body), null))
                    throw CommandException.Create(Name, body);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
