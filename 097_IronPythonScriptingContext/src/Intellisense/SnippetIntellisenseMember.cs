using ScriptingContext.Intellisense;
using ScriptingContext.Snippets;
using ScriptFoundation.Commands;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using IronPythonScriptingContext.Snippets;
using IronPythonTypeDerivationEngine.Contexts;
using IronPythonTypeDerivationEngine.HelperTypes;
using TypeDerivationContracts.Contexts;

namespace IronPythonScriptingContext.Intellisense
{
	/// <summary>
	/// Represents a Snippet as intellisense member
	/// </summary>
	/// <seealso cref="ISnippetIntellisenseMember"/>
	public class SnippetIntellisenseMember : ISnippetIntellisenseMember
	{
		/// <summary>
		/// Initialize a new instance of the <see cref="SnippetIntellisenseMember"/>
		/// </summary>
		/// <param name="snippet">The snippet to use</param>
		public SnippetIntellisenseMember(ICodeSnippet snippet)
		{
			// snippet must not be null, because its Title is read at once.
			Snippet = snippet;
			Image = IntellisenseImageType.Snippet;
			// Empty rather than null pre and post text, so nothing extra is typed around a
			// snippet.
			PreText = string.Empty;
			PostText = string.Empty;
			Name = snippet.Title;
			Filter = UsageFilter.Language;
			DescriptionProvider = new SnippetIntellisenseDocumentation(snippet);
		}

		/// <inheritdoc />
		public string CustomFilter => Snippet.CustomFilter;

		/// <inheritdoc />
		public IIntellisenseDescription DescriptionProvider { get; }

		/// <inheritdoc />
		public UsageFilter Filter { get; set; }

		/// <inheritdoc />
		public IntellisenseImageType Image { get; }

		/// <inheritdoc />
		public string Name { get; }

		/// <inheritdoc />
		public string PostText { get; }

		/// <inheritdoc />
		public string PreText { get; }
		/// <summary>
		/// Gets the snippet initialized with this instance
		/// </summary>
		public ICodeSnippet Snippet { get; }
		/// <inheritdoc />
		public ISourceLocation StartLocation { get; set; }

		/// <summary>
		/// Called when the <see cref="IIntellisenseMember"/> is closed by the action canceled.
		/// </summary>
		/// <param name="startContext">The context this member was started with</param>
		/// <param name="currentLocation">The last known location while the <see cref="IIntellisenseMember"/> was active</param>
		public void OnCancel(IContext startContext, ISourceSpan currentLocation)
		{
		}

		/// <summary>
		/// Called when the <see cref="IIntellisenseMember"/> is closed by the action completing.
		/// </summary>
		/// <param name="startContext">The context this member was started with</param>
		/// <param name="currentLocation">The last known location while the <see cref="IIntellisenseMember"/> was active</param>
		public void OnComplete(IContext startContext, ISourceSpan currentLocation)
		{
			// The caret is first collapsed onto StartLocation, and every later command acts on
			// that position; without a start location nothing is done.
			var commandProvider = startContext.ServiceProvider?.RequestService<ICommandProvider>();
			if (StartLocation == null) return;
			commandProvider?.ExecuteCommand("SetSelection", new SourceSpan(StartLocation, StartLocation));

			// When a snippet is picked after a member dot, the dot just before the caret is
			// deleted so the snippet replaces it.
			if (Snippet.RemoveMemberDot && startContext is MemberContext)
				commandProvider?.ExecuteCommand("Backspace", null);

			// The selection set here is what the snippet surrounds; any surround type not listed
			// keeps the collapsed caret.
			switch (Snippet.SurroundType)
			{
				case SnippetSurroundType.Scope:
					commandProvider?.ExecuteCommand("SetSelection", startContext.Node?.SourceSpan);
					break;
				case SnippetSurroundType.Line:
					commandProvider?.ExecuteCommand("SelectLine", startContext.Location.Line);
					break;
				case SnippetSurroundType.Block:
					// The text up to the cursor is turned into an offset so the inner scope search
					// can start from the exact cursor position.
					var textUpTo = startContext.Node?.TextUpTo(startContext.Location);
					var scope = startContext.Scope.GetInnerScope(startContext.Location,
					                                             textUpTo == null ? null : TypeHelper.GetOffset(textUpTo));
					// scope is used without a null check, so GetInnerScope is expected to always
					// return a scope.
					commandProvider?.ExecuteCommand("SetSelection", scope.SourceSpan);
					break;
				case SnippetSurroundType.File:
					commandProvider?.ExecuteCommand("SelectAll", null);
					break;
			}

			// The snippet runs last, once the selection it wraps is in place.
			commandProvider?.ExecuteCommand("ExecuteSnippet", Snippet);
		}
	}
}
