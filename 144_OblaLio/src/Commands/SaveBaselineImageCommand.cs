using System;
using System.IO;

namespace OblaLio.Commands
{
    /// <summary>
    /// Copies the validation images of this session (the files whose names begin with
    /// <see cref="AbstractValidateImageCommand.ImageGuid"/>) from the folder they were written to into the
    /// folder of a saved journal, where replays of that journal find them as their baselines.
    /// </summary>
    public static class SaveBaselineImageCommand
    {
        public static void Execute(string sourceFolder, string targetFolder)
        {
            if (string.IsNullOrEmpty(sourceFolder) || string.IsNullOrEmpty(targetFolder) || !Directory.Exists(sourceFolder))
                return;
            if (string.Equals(Path.GetFullPath(sourceFolder), Path.GetFullPath(targetFolder), StringComparison.OrdinalIgnoreCase))
                return;
            string[] images = Directory.GetFiles(sourceFolder, AbstractValidateImageCommand.ImageGuid + "*" + AbstractValidateImageCommand.ImageExtension);
            if (images.Length == 0)
                return;
            Directory.CreateDirectory(targetFolder);
            foreach (string image in images)
                File.Copy(image, Path.Combine(targetFolder, Path.GetFileName(image)), true);
        }
    }
}
