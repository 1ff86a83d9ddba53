using System;
using System.IO;

namespace MELMEDEX.CAD.Teamcenter.Utilities
{
    /// <summary>
    /// This is a list of utility methods.
    /// </summary>
    public class TCUtilities
    {

        #region String Functions
        /// <summary>
        /// Check if the given string has spaces only - this function will return
        /// true if the string is not empty and consists of white space only. 
        /// </summary>
        /// <param name="str"></param>
        public static bool IsSpacesOnly(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            // TrimStart removes every kind of Unicode whitespace, including tabs and line breaks,
            // not only spaces.
            string tmpStr = str.TrimStart();
            if (str.Length > 0 && tmpStr.Length == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check of the given string is null, empty or has only spaces - this function 
        /// will return true if the string is null or has only spaces and/or has no string
        /// characters.
        /// </summary>
        /// <param name="str"></param>
        public static bool IsNullEmptyOrSpaces(string str)
        {
            if (string.IsNullOrEmpty(str) || IsSpacesOnly(str) == true)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Path Comparison Functions
        /// <summary>
        /// Compare the two given paths. A null or empty path sorts before any other path;
        /// otherwise the full paths are compared without trailing directory separators
        /// and without regard to case.
        /// </summary>
        /// <param name="firstPath"></param>
        /// <param name="secondPath"></param>
        /// <returns>
        /// 0   : the given paths are identical,
        /// a negative value : firstPath sorts before secondPath,
        /// a positive value : firstPath sorts after secondPath
        /// </returns>
        public static int ComparePaths(string firstPath, string secondPath)
        {
            bool firstPathIsNullOrEmpty = string.IsNullOrEmpty(firstPath);
            bool secondPathIsNullOrEmpty = string.IsNullOrEmpty(secondPath);

            if (firstPathIsNullOrEmpty && secondPathIsNullOrEmpty)
            {
                return 0;
            }
            else if (firstPathIsNullOrEmpty && !secondPathIsNullOrEmpty)
            {
                return -1;
            }
            else if (!firstPathIsNullOrEmpty && secondPathIsNullOrEmpty)
            {
                return 1;
            }

            // GetFullPath resolves relative paths against the current directory and throws for
            // invalid paths. For example, "C:\tc\" and "c:\TC" compare as 0.
            return string.Compare(Path.GetFullPath(firstPath).TrimEnd(Path.DirectorySeparatorChar), 
                Path.GetFullPath(secondPath).TrimEnd(Path.DirectorySeparatorChar), StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion

        public static int CompareUris(string firstUri, string secondUri)
        {
            int comparisonResult = 0;
            try
            {
                Uri cUri = new Uri(firstUri);
                Uri cSecondUri = new Uri(secondUri);
                comparisonResult = string.Compare(cUri.GetLeftPart(UriPartial.Path), cSecondUri.GetLeftPart(UriPartial.Path), StringComparison.InvariantCultureIgnoreCase);
            }
            catch (ArgumentNullException)
            {
                comparisonResult = -1;
            }
            catch (UriFormatException ex)
            {
                // A value that cannot be parsed always gives -1, whichever argument it is.
                comparisonResult = -1;
            }
            return comparisonResult;
        }

        public static int CompareUriOrPaths(string firstUriOrPath, string secondUriOrPath)
        {
            int compRes = 1;
            // A match as URIs returns immediately. Otherwise the comparison falls back to file
            // paths.
            compRes = TCUtilities.CompareUris(firstUriOrPath, secondUriOrPath);
            if (compRes == 0)
            {
                return compRes;
            }

            try
            {
                // If ComparePaths throws, the Uri comparison result is returned instead.
                compRes = TCUtilities.ComparePaths(firstUriOrPath, secondUriOrPath);
            }
            catch
            {
                //Do nothing.
            }

            return compRes;
        }
    }
}
