/*
 * Checks a path string and returns an error kind together with a message taken from the resources.
 * The document check runs the general path check first and returns its result unchanged on
 * failure. Only after that does it ask FileName.IsOblaLioFile. Every return path sets
 * errorMessage, to String.Empty on success.
 */
namespace OblaLio
{
    using System;
    using System.IO;

    /// <summary>
    /// File saving utilities.
    /// </summary>
    public static class FileAssociations
    {
        public enum FileNameError
        {
            NoError,
            EmptyFileName,
            PathTooLong,
            InvalidCharactersError,
            InvalidTypeError,
            UnknownError,
            // The sheet options' spelling of no error.
            ValidFileName = NoError
        }

        public static FileNameError IsValidOblaLioDocumentFileNameAndPath(string fileNameAndPath, out string errorMessage)
        {
            FileNameError errorType = IsValidFileNameAndPath(fileNameAndPath, out errorMessage);
            if (errorType != FileNameError.NoError)
                return errorType;
            try
            {
                // Any exception from this call is reported as UnknownError rather than being
                // thrown.
                if (!FileName.IsOblaLioFile(fileNameAndPath, false))
                {
                    errorMessage = String.Format(Properties.Resources.NotOblaLioDocumentError, fileNameAndPath);
                    return FileNameError.InvalidTypeError;
                }
            }
            catch (System.Exception)
            {
                errorMessage = String.Format(Properties.Resources.InvalidFileError, fileNameAndPath);
                return FileNameError.UnknownError;
            }

            errorMessage = String.Empty;
            return FileNameError.NoError;
        }

        public static FileNameError IsValidFileNameAndPath(string fileNameAndPath, out string errorMessage)
        {
            if (String.IsNullOrEmpty(fileNameAndPath))
            {
                errorMessage = Properties.Resources.EmptyFileNameError;
                return FileNameError.EmptyFileName;
            }
            try
            {
                // The return value is discarded. The call is made so that its exceptions are
                // mapped to the error kinds by the catch blocks below.
                Path.GetDirectoryName(fileNameAndPath);
                // Only the file-name part is checked against the file-name characters. On Windows,
                // "C:\docs\a?b.x" fails here because of the '?'.
                if (Path.GetFileName(fileNameAndPath).IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    errorMessage = String.Format(Properties.Resources.InvalidCharactersError, fileNameAndPath, new string(Path.GetInvalidFileNameChars()));
                    return FileNameError.InvalidCharactersError;
                }
            }
            catch (PathTooLongException)
            {
                errorMessage = String.Format(Properties.Resources.PathTooLongError, fileNameAndPath);
                return FileNameError.PathTooLong;
            }
            catch (ArgumentException)
            {
                // Unlike the check above, this message lists the invalid path characters rather
                // than the file-name characters.
                errorMessage = String.Format(Properties.Resources.InvalidCharactersError, fileNameAndPath, new string(Path.GetInvalidPathChars()));
                return FileNameError.InvalidCharactersError;
            }
            catch (System.Exception)
            {
                // This catch is last, so the more specific handlers above take precedence.
                errorMessage = String.Format(Properties.Resources.InvalidFileError, fileNameAndPath);
                return FileNameError.UnknownError;
            }

            errorMessage = String.Empty;
            return FileNameError.NoError;
        }
    }
}
