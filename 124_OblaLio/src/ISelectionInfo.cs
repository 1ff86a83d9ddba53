/*
 * Describes one selection: its type, named selection and bucket, and the picking ray, pixel size
 * and hit radius. It also records the click type and links to another selection's info, which
 * AddMergePoint sets.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ISelectionInfo
	{
		ISelectionInfo CopyRayInfo(bool useGroup = true);

		SelectType SelectionType { get; }

		string NamedSelectionName { get; }

		string BucketName { get; }

		IEnumerable<IEvaluation> FullSelection { get; set; }

		bool UseGroup { get; set; }

		bool MainPoint { get; set; }

		IScripter PowerSelectionScript { get; }

		ILine Ray { get; }

		double PixelSize { get; }

		double HitRadius { get; }

		ClickType ClickType { get; set; }

		ISelectionInfo MergedPoint { get; set; }

		IEvaluation PreMergeEval { get; set; }

		void AddMergePoint(IEvaluation preMergeEval, IEvaluation otherEval, ISelectionInfo otherInfo);
	}
}
