using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// After a pull of an internal round, brings the round's sketch curve in step with its fillet
    /// face, as <see cref="InternalRound.UpdateInternalRoundData"/> does for every round: a face
    /// that is deleted or no longer a fillet takes its curve and sketch with it, otherwise the curve
    /// follows the face's cross section.
    /// </summary>
    public class UpdateInternalRoundData : WindowCommand, ICommand
    {
        private readonly ISketchCurve roundCurve;

        public UpdateInternalRoundData(IInteractionWindow window, ISketchCurve roundCurve)
            : base(window)
        {
            Argument.IsNotNull("roundCurve", roundCurve);
            this.roundCurve = roundCurve;
        }

        public string Name
        {
            get { return "Update Internal Round"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            InternalRound internalRound = ((IInternalRound)Window).InternalRound;
            INominalFace face;
            if (internalRound == null || !internalRound.RoundCurveToFace.TryGetValue(roundCurve, out face) || face == null)
                return;
            if (face.IsDeleted || !Fillet3DHelper.IsFilletFace(face))
                internalRound.RemoveInternalRound(roundCurve);
            else
                internalRound.UpdateInternalCurve(roundCurve);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
