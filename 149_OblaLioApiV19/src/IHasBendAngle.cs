/*
 * Exposes a bend angle, which is set relative to a reference design face.
 */
using System.Diagnostics.CodeAnalysis;

namespace OblaLio.Api.V19 {
	public interface IHasBendAngle  {
		double Angle { get; }
        void SetAngle(double angle, IDesignFace referenceFace);
	}
}
