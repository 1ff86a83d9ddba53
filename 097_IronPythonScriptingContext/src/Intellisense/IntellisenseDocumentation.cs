using ScriptingContext.Intellisense;
using System;
using TypeDerivationContracts.Documentation;
using TypeDerivationContracts.Types;

namespace IronPythonScriptingContext.Intellisense
{
	/// <summary>
	/// The intellisense documentation.
	/// </summary>
	public class IntellisenseDocumentation : IIntellisenseDescription
	{
		#region Fields

		private readonly ITypeProxy _proxy;
		private IParsedType _type;

		#endregion 

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="IntellisenseDocumentation" /> class.
		/// </summary>
		/// <param name="proxy">The proxy.</param>
		public IntellisenseDocumentation(ITypeProxy proxy)
		{
			this._proxy = proxy;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntellisenseDocumentation"/> class.
		/// </summary>
		/// <param name="type">The type.</param>
		public IntellisenseDocumentation(IParsedType type)
		{
			this._type = type;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the plain text.
		/// </summary>
		public string PlainText => this.Type?.Name;

		/// <summary>
		/// The proxy is resolved lazily and the result cached. A null result is not cached, so it
		/// is tried again on the next access.
		/// </summary>
		private IParsedType Type => this._type ?? (this._type = this._proxy?.Resolve());

		#endregion

		#region Public methods

		/// <summary>
		/// Gets and html representation.
		/// </summary>
		/// <param name="isDarkMode">Whether to process documentation in dark mode.</param>
		/// <param name="htmlEscape">The html escape function.</param>
		/// <param name="forceEscape">if set to <c>true</c> always escape html.</param>
		/// <returns>Returns an html representation.</returns>
		public string GetHtml(bool isDarkMode, Func<string, string> htmlEscape, bool forceEscape = false)
		{
			var type = this.Type;
			return type?.GetDocumentation().GetHtml(htmlEscape, forceEscape);
		}

		#endregion
	}
}
