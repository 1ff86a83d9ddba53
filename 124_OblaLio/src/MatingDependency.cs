namespace OblaLio
{
	/// <summary>
	/// A mating condition that ties a component to something else, read from the component's
	/// side: the source geometry lies on the component, the target is what it is mated to.
	/// <see cref="AIsTarget"/> says which side of the condition (A or B) is the target.
	/// </summary>
	public class MatingDependency
	{
		public MatingDependency(IMatingCondition matingCondition, bool aIsTarget)
		{
			MatingCondition = matingCondition;
			AIsTarget = aIsTarget;
		}

		public IMatingCondition MatingCondition { get; }

		/// <summary>
		/// True when geometry A is the target and geometry B lies on the component.
		/// </summary>
		public bool AIsTarget { get; }

		/// <summary>
		/// Gets the condition's geometry on the component (as an occurrence through the component)
		/// and the geometry it is mated to. The source is null when the component's side is not
		/// an occurrence.
		/// </summary>
		public void GetGeometries(out IOccurrence<IGeometric> source, out IGeometric target)
		{
			IGeometric a = MatingCondition.GeometricA;
			IGeometric b = MatingCondition.GeometricB;
			source = (AIsTarget ? b : a) as IOccurrence<IGeometric>;
			target = AIsTarget ? a : b;
		}
	}
}
