/*
 * A transform handle that can flag itself invalid for use as a parameter.
 */
namespace OblaLio {
	public interface IPossiblyNonParameterizableHandle : ITrackTransformHandle {
		bool InvalidForParameter { get; }
	}
}
