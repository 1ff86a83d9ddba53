/*
 * Holds lowercase name constants, several in snake_case, grouped into entry details, message
 * fields, the updates list with its date, and update link and message. Because these are const
 * strings, every use compiles to the literal value, so changing a value here changes every lookup
 * that uses it.
 */
namespace OblaLio.Updates
{
    static class UpdateElementName
    {
        public const string Name = "name";
        public const string Description = "description";
        public const string DownloadUrl = "download_url";
        public const string DownloadSize = "download_size";
        public const string DownloadType = "download_type";
        public const string InfoUrl = "info_url";
        public const string Type = "type";
        public const string PublishedDate = "published_date";
        public const string InstalledFileKey = "installed_file_key";

        public const string Message = "message";
        public const string MessageLink = "messagelink";
        public const string MessageAction = "messageaction";
        
        public const string Updates = "updates";
        public const string SSDate = "ssdate";
        
        public const string UpdateUrl = "update_url";
        public const string UpdateMessage = "update_message";
    }
}
