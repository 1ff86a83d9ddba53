/*
 * A tool block for a tool method stored in a file, always built as a toolbox entry, whose title
 * follows the file name. Setting Title renames the file on disk to the new title plus ".screplay"
 * in the same folder, then updates FilePath to the new path.
 */
using System.IO;
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script.ReplayData.V2;

namespace OblaLio.ViewModels.Script
{
    internal sealed class FeatureTrackToolMethodBlockViewModel : FeatureTrackToolBlockViewModel, IFeatureTrackToolMethodBlockViewModel
    {
        public string FilePath { get; private set; }

        public override string Title
        {
            get { return base.Title; }
            set
            {
                base.Title = value;
                // For example, FilePath tools\a.screplay with title b gives tools\b.screplay. If
                // File.Move throws, FilePath keeps its old value.
                var newPath = Path.Combine(Path.GetDirectoryName(FilePath), value + ".screplay");
                File.Move(FilePath, newPath);
                FilePath = newPath;
            }
        }

        public FeatureTrackToolMethodBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, string filePath)
            : base(manager, moniker, true)
        {
            // FilePath must be set before Title, because the Title setter reads it.
            FilePath = filePath;
            Title = Path.GetFileNameWithoutExtension(filePath);
        }

        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplayToolData(this);
        }

        public override UndoState State
        {
            get
            {
                if (FromToolbox)
                    return UndoState.Normal;

                return base.State;
            }
            set { base.State = value; }
        }

        public override bool IsVariableBlock
        {
            // This is always false, unlike the tool base, which checks the block's return type.
            get { return false; }
        }
    }
}
