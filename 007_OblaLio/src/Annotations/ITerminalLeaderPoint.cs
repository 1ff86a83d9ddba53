namespace OblaLio.Annotations
{
	/// <summary>
	/// The instance of a annotation leader point definition as evaluated from an <see cref="T:OblaLio.IEvalContext" />.
	/// </summary>
	public interface ITerminalLeaderPoint : IAnnotationLeaderPoint, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotationLeaderPoint>, IValidEvaluation, IHasMoniker<ITerminalLeaderPoint>
	{
		/// <summary>
		/// Gets the moniker for this instance.
		/// </summary>
		/// <value>The moniker.</value>
		new IMoniker<ITerminalLeaderPoint> Moniker { get; }

		/// <summary>
		/// Get the moniker that the input context refers to.
		/// </summary>
		/// <param name="sourceContext">Context in which this moniker should be resolved.</param>
		/// <returns>IMoniker&lt;TerminalLeaderPoint&gt;.</returns>
		IMoniker<ITerminalLeaderPoint> GetTargetMoniker(IEvalContext sourceContext);

		/// <summary>
		/// Gets the definition used to create this instance.
		/// </summary>
		/// <value>The definition used to create this instance.</value>
		new ITerminalLeaderPointDef Definition { get; }

		/// <summary>
		/// Side from which the leader attaches.
		/// </summary>
		AttachmentDirection AttachDirection { get; set; }

		/// <summary>
		/// Style that was requested. EffectiveTerminatorStyle holds the one actually used.
		/// </summary>
		LeaderTerminatorStyle TerminatorStyle { get; set; }

		/// <summary>
		/// Null means no override is set. ArrowEffectiveLength then gives the length in use.
		/// </summary>
		double? ArrowOverrideLength { get; set; }

		double ArrowEffectiveLength { get; }

		/// <summary>
		/// Null means no override is set. ArrowEffectiveWidth gives the width in use.
		/// </summary>
		double? ArrowOverrideWidth { get; set; }

		double ArrowEffectiveWidth { get; }

		/// <summary>
		/// Null means no override is set. TerminatorEffectiveSize gives the size in use.
		/// </summary>
		double? TerminatorOverrideSize { get; set; }

		double TerminatorEffectiveSize { get; }

		LeaderTerminatorStyle EffectiveTerminatorStyle { get; }

		/// <summary>
		/// Shape that results for the terminator, as opposed to the requested style.
		/// </summary>
		LeaderTerminatorShape EffectiveSmartShape { get; }
	}
}
