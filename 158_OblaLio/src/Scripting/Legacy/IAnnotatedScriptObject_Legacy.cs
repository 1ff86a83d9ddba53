using System.Collections.Generic;

namespace OblaLio.Scripting.Legacy
{
	/// <summary>
	/// A legacy script object that carries evaluation annotations, per document.
	/// </summary>
	public interface IAnnotatedScriptObject_Legacy : IScriptObject_Legacy
	{
		ICollection<IEvalAnnotation_Legacy> GetAnnotations(IDocument doc);
		void AddAnnotations(ICollection<IEvalAnnotation_Legacy> annotations, IDocument doc);
	}
}
