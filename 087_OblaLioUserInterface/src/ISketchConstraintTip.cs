using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// A sketch constraint's icon in the scene as a selectable evaluation (<see cref="SketchConstraintTip"/>).
	/// </summary>
	public interface ISketchConstraintTip : IEvaluation
	{
		/// <summary>
		/// True when the tip stands for several constraints at once.
		/// </summary>
		bool Many { get; }

		ISketchConstraintProxy Constraint { get; }
	}
}
