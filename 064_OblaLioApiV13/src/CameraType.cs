/*
 * Two camera projections; the zero value, and so default(CameraType), is Orthographic.
 */
namespace OblaLio.Api.V13;

public enum CameraType
{
	Orthographic,
	Perspective
}
