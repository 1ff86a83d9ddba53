/*
 * A plain value struct of four int fields, laid out sequentially by default.
 */
namespace Melmedex.Common.Interop.DSObjects
{
	public struct AnalysisPlyMigrationData
	{
		public int analysisPlyId;
		public int pliesDSId;
		public int sectionId;
		public int layer;
	};
}
