/*
 * Exposes OblaLio session attachment, file import and export, and the configured transfer formats
 * through one object that callers reach across a domain boundary. Each call runs in the bridge's
 * own domain, where the static constructor has already initialized the API. AttachToOblaLio must
 * succeed before the import and export calls can find an active window. The import and export work
 * is passed straight to OblaLioTranslator.
 */
using System;
using OblaLio.Api.V21;

namespace MelneTixBridge
{
    /// <summary>
    /// Lives in its own AppDomain and is used by proxy, so every method runs against the OblaLio
    /// API state of that domain.
    /// </summary>
    public class AddInBridge : MarshalByRefObject
    {
        /// <summary>
        /// A static constructor runs once per domain, before the first use of the type, so each
        /// domain that hosts a bridge initializes its own API state.
        /// </summary>
        static AddInBridge()
        {
            Api.Initialize();
        }
        /// <summary>
        /// Uses the first existing session. If there is none, it throws when startIfNotFound is
        /// false and otherwise starts one. The result is whether the API reports a session after
        /// attaching.
        /// </summary>
        public bool AttachToOblaLio(bool startIfNotFound)
        {
            Session OblaLioSession = SearchOblaLioSession();

            if (OblaLioSession == null)
            {
                if (!startIfNotFound)
                    throw new ApplicationException(Properties.Resources.CouldnotAttachToExistingOblaLioSession);
                OblaLioSession = Session.Start(120000);
                if (OblaLioSession == null)
                    throw new ApplicationException(Properties.Resources.FailedToLaunchOblaLio);
            }

            Api.AttachToSession(OblaLioSession);

            return (Api.Session != null);
        }

        public AppDomain AppDomain => AppDomain.CurrentDomain;

        /// <summary>
        /// Returns the first session that GetSessions yields, or null when the enumeration is
        /// empty.
        /// </summary>
        private Session SearchOblaLioSession()
        {
            foreach (Session session in Session.GetSessions())
            {
                return session;
            }
            return null;
        }
        public bool ExportFromOblaLio(ExportFormat exportFormat, bool alignNormals, out string filename)
        {
            return OblaLioTranslator.ExportFromOblaLio(exportFormat, alignNormals, out filename);
        }

        public bool SaveAsFromOblaLio(bool alignNormals, out string filename)
        {
            return OblaLioTranslator.SaveAsFromOblaLio(alignNormals, out filename);
        }
        public bool ImportToOblaLio(string filename)
        {
            return OblaLioTranslator.ImportToOblaLio(filename);
        }

        public bool ImportToOblaLio(string filename, string originalFileName)
        {
            return OblaLioTranslator.ImportToOblaLio(filename, originalFileName);
        }

        /// <summary>
        /// Parses the user setting case-insensitively; the default "STEP" gives ExportFormat.STEP.
        /// </summary>
        public bool TryGetImportToOblaLioFormat(out ExportFormat format)
        {
            return Enum.TryParse(Properties.Settings.Default.ToOblaLioFormat, true, out format);
        }

        public bool TryGetExportFromOblaLioFormat(out ExportFormat format)
        {
            return Enum.TryParse(Properties.Settings.Default.FromOblaLioFormat, true, out format);
        }
    }
}
