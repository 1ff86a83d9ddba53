/*
 * Wraps a package relationship whose target URI encodes an external document. The URI holds an
 * absolute path, then after a '#' a document id, a version and two optional step counts, all
 * comma-separated. EncodeTargetUri builds this form and DecodeTargetUri splits it apart. An
 * instance decodes on its first read of any decoded property and caches the results, and
 * TargetRelativePath rebuilds a relative path from the absolute path and the two step counts.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO.Packaging;
using System.Text;

namespace OblaLio
{
    internal class FilePackageRelationship : IDocPackageRelationship
    {
        private readonly PackageRelationship rel;
        // decoded target Uri, null if not yet decoded
        private string targetAbsolutePath;
        /// <summary>
        /// Count of ".." levels that TargetRelativePath emits; -1 when the URI carried no step
        /// counts.
        /// </summary>
        private int pathStepsUp;
        /// <summary>
        /// Count of folders above the file name that are kept from the absolute path; -1 when
        /// absent.
        /// </summary>
        private int pathStepsDown;
        private Guid docId;
        private Guid docVersion;

        public FilePackageRelationship(PackageRelationship rel)
        {
            this.rel = rel;
        }

        private bool IsDecoded { get { return targetAbsolutePath != null; } }

        private void Decode()
        {
            if (IsDecoded)
                return;

            string path;
            Guid id, version;
            int stepsUp, stepsDown;
            DecodeTargetUri(rel.TargetUri, out path, out id, out version, out stepsUp, out stepsDown);
            docId = id;
            docVersion = version;
            pathStepsUp = stepsUp;
            pathStepsDown = stepsDown;
            // Assigned last, so IsDecoded turns true only once every field is set. If decoding
            // throws, the object stays undecoded and the next access tries again.
            targetAbsolutePath = path;
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Uri.#ctor(System.String,System.UriKind)"),
        SuppressMessage("Microsoft.Globalization", "CA1307:Specify StringComparison for clarity", MessageId = "System.String.IndexOf(System.String)")]
        public static Uri EncodeTargetUri(string targetAbsolutePath, Guid docId, Guid docVersion, int pathStepsUp, int pathStepsDown)
        {
            // For example, a path with up 1 and down 0 gives "path#id,version,1,0", with both
            // Guids in their default format. UriKind.Absolute makes the constructor throw
            // UriFormatException when the text is not an absolute URI.
            return new Uri(string.Format(CultureInfo.InvariantCulture, "{0}#{1},{2},{3},{4}",
                                    targetAbsolutePath, docId, docVersion, pathStepsUp, pathStepsDown), UriKind.Absolute);
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "System.Uri.#ctor(System.String,System.UriKind)"),
          SuppressMessage("Microsoft.Globalization", "CA1307:Specify StringComparison for clarity", MessageId = "System.String.IndexOf(System.String)")]
        public static void DecodeTargetUri(Uri targetUri, out string targetAbsolutePath, out Guid docId, out Guid docVersion, out int pathStepsUp, out int pathStepsDown)
        {
            try
            {
                // Splitting at the last '#' keeps any earlier '#' inside the path. With no '#',
                // LastIndexOf returns -1 and Substring throws, which is then logged.
                var ch = targetUri.OriginalString.LastIndexOf("#");
                targetAbsolutePath = targetUri.OriginalString.Substring(0, ch);
                var infoString = targetUri.OriginalString.Substring(ch+1);
                var split = infoString.Split(',');
                docId = new Guid(split[0]);
                docVersion = new Guid(split[1]);
                // Step counts are read only when at least four fields are present; two or three
                // fields leave both at -1.
                if(split.Length > 3)
                {
                    pathStepsUp = int.Parse(split[2], CultureInfo.InvariantCulture);
                    pathStepsDown = int.Parse(split[3], CultureInfo.InvariantCulture);
                }
                else
                    pathStepsUp = pathStepsDown = -1;
            }
            catch(Exception e)
            {
                StringHelper.LogSevereConversionError(targetUri, typeof (FilePackageRelationship), CultureInfo.InvariantCulture, e);
                // Logs the error and then rethrows, so the caller still receives the original
                // exception.
                throw;
            }
        }

        public string Id { get { return rel.Id; } }

        public string Type { get { return rel.RelationshipType; } }

        public Guid DocumentId { get { Decode(); return docId; } }

        public Guid DocumentVersion { get { Decode(); return docVersion; } }

        public string TargetAbsolutePath { get { Decode(); return targetAbsolutePath; } }

        public string TargetRelativePath
        {
            get
            {
                // errors converting the encoded path map to string.Empty
                try
                {
                    Decode();
                    // -1 means no step counts were encoded, so no relative path can be built.
                    if (pathStepsUp < 0)
                        return string.Empty;

                    // step back until we find stepsDown steps reducing the absolute
                    // path to its relative path information
                    var index = targetAbsolutePath.Length - 1;
                    // Each pass moves to the previous separator, stepsDown+1 times. With
                    // "C:\a\b\c\d.x" and down 1, the passes find the separators before "d.x" and
                    // before "c", leaving "c\d.x". If the separators run out, a later search
                    // throws and the catch returns empty.
                    for (var i = 0; i < (pathStepsDown + 1); i++)
                    {
                        index = targetAbsolutePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar, index - 1);
                    }
                    // cut away everything before the first directory seperator to the
                    // left of the last well known part
                    var lastPart = targetAbsolutePath.Substring(index + 1);
                    // With no upward steps the result is anchored at the current folder, for
                    // example ".\c\d.x".
                    if (pathStepsUp == 0)
                        return string.Format(CultureInfo.InvariantCulture,
                            ".{0}{1}", System.IO.Path.DirectorySeparatorChar, lastPart);

                    var ret = new StringBuilder();
                    var dotdot = string.Format(CultureInfo.InvariantCulture, "..{0}", System.IO.Path.DirectorySeparatorChar);
                    // Up 2 prefixes two levels, turning "c\d.x" into "..\..\c\d.x".
                    for (var i = 0; i < pathStepsUp; i++)
                        ret.Append(dotdot);
                    ret.Append(lastPart);
                    return ret.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
        }
    }
}
