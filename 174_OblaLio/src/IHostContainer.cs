/*
 * A read-only view of the hosting environment: embedding mode, DPI scale, main and top windows,
 * help, modules and host behaviour, plus ready and closing flags that callers can check.
 */
using System.Windows.Forms;

namespace OblaLio
{
	public interface IHostContainer
	{
		bool IsEmbedded { get; }

		EmbeddingType EmbeddingType { get; }

		bool DebugToolsEnabled { get; }

		bool IsEmbeddedSameFolder { get; }

		float DpiScale { get; }

		Form MainForm { get; }

		IWin32Window TopWindow { get; }

		IMainForm IMainForm { get; }

		IHelpSystem HelpSystem { get; }

		System.Drawing.Icon ApplicationIcon { get; }

		bool IsReady { get; }

		bool IsClosing { get; }

		IModuleManager ModuleManager { get; }

		IHostBehavior HostBehavior { get; }
	}
}
