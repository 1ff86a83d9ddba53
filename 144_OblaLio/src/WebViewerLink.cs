using System.IO;

namespace OblaLio
{
    /// <summary>
    /// Stand-in for the link to the online web viewer service (uploading a design's graphics for viewing in a
    /// browser, and the page that manages the uploaded files). No such service is reachable here: nothing is
    /// uploaded (Upload answers false, so no browser opens) and there is no file or manager link.
    /// </summary>
    internal class WebViewerLink
    {
        /// <summary>
        /// The browser link of the last uploaded file; none without the service.
        /// </summary>
        public string FileLink { get; private set; }

        /// <summary>
        /// Uploads the graphics stream under the name for the customer group; false, as the service is not here.
        /// </summary>
        public bool Upload(string name, Stream graphics, string customerGroup)
        {
            this.FileLink = null;
            return false;
        }

        /// <summary>
        /// The link of the page that manages the customer group's uploaded files; none without the service.
        /// </summary>
        public string GetManagerLink(string customerGroup)
        {
            return null;
        }
    }
}
