using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the thickness of thin walls: each face given that belongs to an offset relationship is
    /// moved along its normal until it lies the new offset from the other face of the
    /// relationship, and the relationships take the new offsets.
    /// </summary>
    public sealed class ModifyThinCommand : WindowCommand, ICommand
    {
        private readonly double offset;
        private readonly ICollection<INominalFace> faces;

        public ModifyThinCommand(IInteractionWindow window, double offset, ICollection<INominalFace> faces)
            : base(window)
        {
            Argument.IsNotNull("faces", faces);
            this.offset = offset;
            this.faces = faces;
        }

        /// <summary>Sets the thickness of the thin faces selected in the window.</summary>
        public static bool Execute(IInteractionWindow window, double offset)
        {
            return Session.Current.ExecuteCommand(new ModifyThinCommand(window, offset, window.RootContext.FilterSelection<INominalFace>()));
        }

        /// <summary>Whether a thin face is selected in the window.</summary>
        public static bool ValidArguments(IInteractionWindow window)
        {
            return window != null && ThinCommandHelper.GetSelectedThinFaceRelationships(window.RootContext.FilterSelection<INominalFace>()).Count > 0;
        }

        /// <summary>A thickness must be more than the length accuracy.</summary>
        public static bool ValidateOffset(double offset)
        {
            return Accuracy.LengthIsPositive(offset);
        }

        /// <summary>
        /// The thickness a text gives in the context's units; valid as ValidateOffset says, or any
        /// length other than zero with allowNegative.
        /// </summary>
        public static bool TryGetOffsetArgument(IRootContext context, string value, out double offset, bool allowNegative)
        {
            if (context == null || string.IsNullOrEmpty(value) || !Length.Parse(value, context, out offset))
            {
                offset = 0;
                return false;
            }
            return allowNegative ? !Accuracy.LengthIsZero(offset) : ValidateOffset(offset);
        }

        public string Name
        {
            get { return "Modify Thin"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDictionary<IOffsetRelationship, INominalFace> relationships = ThinCommandHelper.GetSelectedThinFaceRelationships(faces);
            if (relationships.Count == 0)
                throw CommandException.Create(Name);

            // How far each face moves, grouped by body.
            var moves = new Dictionary<INominalBody, List<KeyValuePair<IFace, double>>>();
            foreach (KeyValuePair<IOffsetRelationship, INominalFace> pair in relationships)
            {
                INominalFace face = Occurrence.GetMaster(pair.Value);
                double change = Math.Abs(offset) - Math.Abs(pair.Key.Offset);
                if (Accuracy.LengthIsZero(change))
                    continue;
                List<KeyValuePair<IFace, double>> bodyMoves;
                if (!moves.TryGetValue(face.Parent, out bodyMoves))
                    moves[face.Parent] = bodyMoves = new List<KeyValuePair<IFace, double>>();
                bodyMoves.Add(new KeyValuePair<IFace, double>(face.ModelerFace, change));
            }

            foreach (KeyValuePair<INominalBody, List<KeyValuePair<IFace, double>>> bodyMoves in moves)
            {
                INominalBody body = bodyMoves.Key;
                if (!body.Form.Body.OffsetFaces(bodyMoves.Value, false, false, new BodyTracker(body), null))
                    throw CommandException.Create(Name, body);
            }

            foreach (IGrouping<IPart, IOffsetRelationship> partRelationships in relationships.Keys.GroupBy(r => r.Parent))
                OffsetRelationship.UpdateOffsets(partRelationships.Key, partRelationships.Cast<IFaceRelationship>().ToList());
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
