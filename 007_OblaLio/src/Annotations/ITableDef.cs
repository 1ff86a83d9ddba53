/*
 * Declares the table definition: GetEvaluation turns it into an ITable for an evaluation context,
 * and it holds the grid plus the data source moniker, first and last data source rows and data
 * source type that the table uses.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// A definition used to create instances of <see cref="T:OblaLio.ITable" />.
	/// </summary>
	public interface ITableDef : IDefinition, System.ICloneable, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasLineWeightDef, IEvaluationProvider<ITable>, IEvaluationProvider, IHasTextsDef, IHasTexts
	{
		ITable GetEvaluation(IEvalContext context);
		ITableGrid Grid { get; }

		IMoniker<IEvaluation> DataSourceMoniker { get; set; }

		int FirstDataSourceRow { get; set; }

		int LastDataSourceRow { get; set; }

		string DataSourceType { get; set; }


	}
}
