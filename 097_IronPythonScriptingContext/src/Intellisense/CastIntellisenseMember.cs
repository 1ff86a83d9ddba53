using IronPythonScriptingContext.Intellisense.Info;
using IronPythonScriptingContext.Intellisense.Member;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using ScriptingContext.Intellisense;
using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonScriptingContext.Intellisense
{
	/// <summary>
	/// The cast intellisense member.
	/// </summary>
	public class CastIntellisenseMember : TypeIntellisenseMember
	{
		#region Fields

		private readonly ITypeCast _cast;

		private readonly ITypeCastKey _key;

		private readonly IParsedType _type;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CastIntellisenseMember" /> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="type">The type.</param>
		/// <param name="cast">The cast.</param>
		/// <param name="key">The key.</param>
		/// <param name="isLoaded">if set to <c>true</c> the type is loaded.</param>
		public CastIntellisenseMember(string name, IParsedType type, ITypeCast cast, ITypeCastKey key, bool isLoaded)
			: base(name, type, isLoaded, false, null)
		{
			this._type = type;
			this._cast = cast;
			this._key = key;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the pre-text.
		/// </summary>
		public override string PreText => string.Empty;

		#endregion

		#region Public methods

		/// <summary>
		/// Executes pre-completion actions.
		/// </summary>
		/// <param name="startContext">The start context.</param>
		/// <param name="currentLocation">The current location.</param>
		public override void OnComplete(IContext startContext, ISourceSpan currentLocation)
		{
			// If the chosen type has no instance form, the assumed type is recorded instead, so
			// the cast always gets a type.
			this._cast.CastedType = this._type.ToInstance() ?? this._cast.AssumedType;
			// Keys that are already present are overwritten, so picking again replaces the earlier
			// cast for the same expression.
			startContext.Namespace.TypeCasts[this._key] = this._cast;

			var commandProvider = startContext.ServiceProvider?.RequestService<ICommandProvider>();
			if (commandProvider == null)
			{
				return;
			}

			// Without a start location there is nowhere to put the caret, so the cast is kept but
			// no member list is reopened.
			if (this.StartLocation == null)
			{
				return;
			}

			// The caret collapses to the start location before the list reopens, so the new member
			// list uses the cast type at that point.
			commandProvider.ExecuteCommand("SetSelection", new SourceSpan(this.StartLocation, this.StartLocation));

			var info = new MemberIntellisenseInfo(startContext, this._cast);

			commandProvider.ExecuteCommand("OpenIntellisense", new IntellisenseContext(startContext, info));
		}

		#endregion
	}
}
