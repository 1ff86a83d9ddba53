using System.Collections.Generic;
using System.Drawing;
using System.IO;
using OblaLio.UserInterface;

namespace OblaLio.Scripting
{
    public partial class ScriptButton
    {
        /// <summary>
        /// A published script loaded from its file in the published scripts folder: the code, the API version
        /// and the attributes (name, hint, image, tab and group names, protection) it was saved with. A file
        /// saved without a name is named after the file; one without an image shows the tool button icon.
        /// </summary>
        public ScriptButton(string filePath, Image toolButtonIcon)
        {
            _filePath = filePath;
            Dictionary<string, object> attributes;
            ScriptingContext.Api.IApiContext api;
            Code = Session.Current.ScriptingContext.ScriptFileManager.ReadFile(filePath, out attributes, out api);
            ScriptEnvironment = new OblaLio.ViewModels.Script.PublishedScriptEnvironment(api);
            Name = GetAttribute(attributes, "Name") as string ?? Path.GetFileNameWithoutExtension(filePath);
            Hint = GetAttribute(attributes, "Hint") as string;
            Image = GetAttribute(attributes, "Image") as Image ?? toolButtonIcon;
            ReadAttributes(attributes);
        }
    }
}
