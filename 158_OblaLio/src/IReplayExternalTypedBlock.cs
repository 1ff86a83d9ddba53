namespace OblaLio {
	/// <summary>
	/// Replay block whose typed value is reached from outside the replay engine.
	/// </summary>
	public interface IReplayExternalTypedBlock {
	}
}
