/*
 * Adds initialization, creation and listing of script buttons on top of published script
 * management.
 */
using RalvoLio.ViewModels.Script;
using ScriptingContext.Api;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace OblaLio.UserInterface
{
    public interface IScriptButtonManager : OblaLio.UserInterface.IPublishedScriptManager
    {
        void Initialize();
        /// <summary>
        /// apiVersion and attributes are optional and are null when the caller omits them.
        /// </summary>
        IScriptButton CreateScriptButton(string name, string code, string hint, Image image, IApiContext apiVersion = null, Dictionary<string, object> attributes = null);
        ICollection<IScriptButton> GetScriptButtons();
    }
}
