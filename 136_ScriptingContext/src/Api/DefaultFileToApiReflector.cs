/*
 * Chooses the API context for a script by matching its trimmed text against each registered
 * DocumentHeader in ApiContexts order, and the first match wins. An empty path or text, a failed
 * file read or no match falls back to DefaultApiContext.
 */
using System.IO;

namespace ScriptingContext.Api
{
    public class DefaultFileToApiReflector : IFileToApiReflector
    {
        private readonly IScriptingContext _context;

        public DefaultFileToApiReflector(IScriptingContext context)
        {
            _context = context;
        }

        public IApiContext PathToApiContext(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return _context.DefaultApiContext;
            }

            // Any exception from reading the file, such as a missing file or denied access, is
            // swallowed and the default context is returned.
            try
            {
                string fileText = File.ReadAllText(filePath);
                return TextToApiContext(fileText);
            }
            catch
            {
                return _context.DefaultApiContext;
            }
        }

        public IApiContext TextToApiContext(string fileText)
        {
            if (string.IsNullOrEmpty(fileText))
            {
                return _context.DefaultApiContext;
            }

            // Order matters because a header that is a prefix of another matches first: with "#v1"
            // listed before "#v10", text starting "#v10" picks "#v1".
            foreach (IApiContext apiContext in _context.ApiContexts)
            {
                // Null contexts and empty headers are skipped, since an empty header would
                // otherwise match any text.
                if (!string.IsNullOrEmpty(apiContext?.DocumentHeader) && fileText.Trim().StartsWith(apiContext.DocumentHeader))
                {
                    return apiContext;
                }
            }

            return _context.DefaultApiContext;
        }
    }
}
