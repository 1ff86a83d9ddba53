/*
 * Represents a fixed keyword as an intellisense entry: the constructor's text serves as both Name
 * and PreText, shown with the keyword image and no description, tag or post text; the cancel and
 * complete callbacks do nothing.
 */
namespace IronPythonScriptingContext.Intellisense
{
    public class KeywordIntellisenseMember : ScriptingContext.Intellisense.IIntellisenseMember
    {
        public KeywordIntellisenseMember( string text )
        {
            Name = text;
        }

        public string Name { get; }

		public string CustomFilter => null;

		public ScriptingContext.Intellisense.IIntellisenseDescription DescriptionProvider => null;

		/// <summary>
		/// Assignments are discarded, so reads always yield Default.
		/// </summary>
		public ScriptFoundation.Source.UsageFilter Filter { get => ScriptFoundation.Source.UsageFilter.Default; set => _ = value; }
		public ScriptingContext.Intellisense.IntellisenseImageType Image => ScriptingContext.Intellisense.IntellisenseImageType.Keyword;
		public string PostText => null;
		public string PreText => Name;
		public bool RemoveText => false;
		/// <summary>
		/// StartLocation is the only mutable state and is never set here.
		/// </summary>
		public ScriptFoundation.Source.ISourceLocation StartLocation { get; set; }
		public object Tag => null;

		public void OnCancel( TypeDerivationContracts.Contexts.IContext startContext, ScriptFoundation.Source.ISourceSpan currentLocation )
		{
		}

		public void OnComplete( TypeDerivationContracts.Contexts.IContext startContext, ScriptFoundation.Source.ISourceSpan currentLocation )
		{
		}
	}
}
