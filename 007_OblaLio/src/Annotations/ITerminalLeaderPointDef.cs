namespace OblaLio.Annotations
{
	/// <summary>
	/// The definition used to create instances of <see cref="T:OblaLio.ITerminalLeaderPoint" />.
	/// </summary>
	public interface ITerminalLeaderPointDef : IAnnotationLeaderPointDef, IDefinition, System.ICloneable
	{
		/// <summary>
		/// Hides the base GetEvaluation so that callers get the terminal leader point type
		/// directly.
		/// </summary>
		new ITerminalLeaderPoint GetEvaluation(IEvalContext context);

		AttachmentDirection AttachDirection { get; set; }

		LeaderTerminatorStyle TerminatorStyle { get; set; }

		/// <summary>
		/// The definition stores only the nullable overrides. Effective values exist only on the
		/// evaluated ITerminalLeaderPoint.
		/// </summary>
		double? ArrowOverrideLength { get; set; }

		double? ArrowOverrideWidth { get; set; }

		double? TerminatorOverrideSize { get; set; }
	}
}
