using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.StateManagement;

namespace OblaLio.CyroTra.StateManagement
{
    /// <summary>
    /// An undo step from State back to PreviousState. The connectivity delta given is the change
    /// made on the way to State; the step keeps its reverse, which applying the step replays.
    /// </summary>
    internal class MelmedexModelingUndoReference : IMelmedexModelingUndoReference
    {
        public MelmedexModelingUndoReference(MelmedexModelingState previousState, MelmedexModelingState state, ICyroTraDelta connectivityManagerDelta)
        {
            PreviousState = previousState;
            State = state;
            ConnectivityManagerDelta = connectivityManagerDelta.GetReverseDelta();
        }

        public MelmedexModelingState PreviousState { get; private set; }

        public MelmedexModelingState State { get; private set; }

        public ICyroTraDelta ConnectivityManagerDelta { get; private set; }

        /// <summary>
        /// The step from PreviousState forward to State again (the redo).
        /// </summary>
        public IMelmedexModelingUndoReference GetReverse()
        {
            return new MelmedexModelingUndoReference(State, PreviousState, ConnectivityManagerDelta);
        }
    }
}
