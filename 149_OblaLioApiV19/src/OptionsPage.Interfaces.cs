/*
 * Internal options contracts: IOptions captures from and applies to UserSettings, while pages
 * build a control caddy and load, save and refresh.
 */
using System.Windows.Forms;
using OblaLio.Api.V19.Internal;

namespace OblaLio.Api.V19 {
    internal interface IOptions {
        IOptions Capture(UserSettings settings);
        void Apply(UserSettings settings);
    }

    internal interface IOptionsPage {
        ControlCaddy CreateControl();
        void Load();
        void Save();
        void Refresh();
    }
}
