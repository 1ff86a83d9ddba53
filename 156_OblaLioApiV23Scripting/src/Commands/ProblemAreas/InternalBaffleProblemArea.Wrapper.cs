/*
 * Exposes an InternalBaffleInfo to scripts as a ProblemArea. The evaluations are wrapped as doc
 * objects for the base class, and Bodies keeps only the DocObjects that are IDesignBody, built as
 * a new list on every read.
 */
using ScriptFoundation.Source;
using OblaLio.Commands;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
	public class InternalBaffleProblemArea : ProblemArea
	{
		[ScriptIntellisenseUsage(UsageFilter.None)]
		public InternalBaffleInfo Info { get; private set; }

		public InternalBaffleProblemArea(InternalBaffleInfo info, ICollection<IEvaluation> evals) : base(
			DocObjectGeneral.Wrap(evals).Cast<IDocObject>().ToList())
		{
			Info  = info;
		}

		public ICollection<IDesignBody> Bodies => DocObjects.Select(d => d as IDesignBody).Where(b => b != null).ToList();
	}
}
