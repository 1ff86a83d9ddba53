using IronPythonScriptingContext.Intellisense.Member;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using ScriptingContext.Intellisense;
using TypeDerivationContracts.Contexts;

namespace IronPythonScriptingContext.Intellisense
{
	/// <summary>
	/// The snippet declaration intellisense member wrapper.
	/// </summary>
	public class SnippetDeclarationIntellisenseMemberWrapper : IIntellisenseMember
	{
		#region Fields

		/// <summary>
		/// The subject member.
		/// </summary>
		private readonly IIntellisenseMember _subject;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SnippetDeclarationIntellisenseMemberWrapper" /> class.
		/// </summary>
		/// <param name="subject">The subject.</param>
		public SnippetDeclarationIntellisenseMemberWrapper(IIntellisenseMember subject)
		{
			this._subject = subject;
		}

		#endregion
		#region Properties

		/// <summary>
		/// Gets the custom filter.
		/// </summary>
		public string CustomFilter => this._subject.CustomFilter;

		/// <summary>
		/// Gets the description provider.
		/// </summary>
		public IIntellisenseDescription DescriptionProvider => this._subject.DescriptionProvider;

		/// <summary>
		/// Gets or sets the filter.
		/// </summary>
		public UsageFilter Filter
		{
			get => this._subject.Filter;

			// Setting the filter writes through to the wrapped member, so both always agree.
			set => this._subject.Filter = value;
		}

		/// <inheritdoc />
		public IntellisenseImageType Image => this._subject.Image;

		/// <summary>
		/// Gets the name.
		/// </summary>

		public string Name => this._subject.Name;

		/// <summary>
		/// Gets the post text.
		/// </summary>
		public string PostText => this._subject.PostText;

		/// <summary>
		/// Gets the pre text.
		/// </summary>
		public string PreText => this._subject.PreText;



		#endregion
		#region Properties

		/// <inheritdoc />
		public ISourceLocation StartLocation
		{
			get => this._subject.StartLocation;

			set => this._subject.StartLocation = value;
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Processes any pre-cancel requirements.
		/// </summary>
		/// <param name="startContext">The start context.</param>
		/// <param name="currentLocation">The current location.</param>
		public void OnCancel(IContext startContext, ISourceSpan currentLocation)
		{
			this._subject.OnCancel(startContext, currentLocation);
		}

		/// <summary>
		/// Executes pre-completion actions.
		/// </summary>
		/// <param name="startContext">The start context.</param>
		/// <param name="currentLocation">The current location.</param>
		public void OnComplete(IContext startContext, ISourceSpan currentLocation)
		{
			// The wrapped member runs its own completion first, such as adding brackets or casts,
			// so the snippet only moves on after that text is in place.
			this._subject.OnComplete(startContext, currentLocation);
			var commandProvider = startContext.ServiceProvider?.RequestService<ICommandProvider>();
			if (commandProvider == null)
			{
				return;
			}

			// Without a command provider the completion still happens, but the snippet stays on
			// its current field.
			commandProvider.ExecuteCommand("AdvanceSnippetDeclaration", null);
		}

		#endregion
	}
}
