using System.Runtime.CompilerServices;
using System.Drawing;

namespace OblaLio.Api.V23 {
	/// <summary>
	/// A null colour means no colour is set in that appearance context.
	/// </summary>
	public interface IHasColor : IDocObject {
        Color? GetColor(IAppearanceContext context = null);
        void SetColor(IAppearanceContext context, Color? color);
	}
}
