using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// An occurrence of an <see cref="T:OblaLio.ITable" />.
	/// </summary>
	public interface ITableOcc : ITable, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ITable>, IAnnotation, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, IBounded, IOccurrence<ITable>, IOccurrence, IHasMoniker<IOccurrence>, IAnnotationOcc, IOccurrence<IAnnotationBase>, IOccurrence<IAnnotation>, ITransformOcc
	{
		/// <summary>
		/// Gets the original.
		/// </summary>
		/// <value>The original.</value>
		new ITable Original { get; }

		/// <summary>
		/// Gets the master.
		/// </summary>
		/// <value>The master.</value>
		new ITable Master { get; }
	}
}
