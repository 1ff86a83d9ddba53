/*
 * A handle moved to a relative value, with an optional nullable dragging flag.
 */
namespace OblaLio {
	public interface ITrackTransformHandle {
		void GoToRelativeValue(
				double value,
				bool? tempIsDragging = null );
	}
}
