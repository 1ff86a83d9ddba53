/*
 * Base panel for file-type option pages that stores which FileTypes value a page edits; subclasses
 * set it through the constructor or the FileType property.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
    [ToolboxItem(false)]
    internal class BaseFileOptionsPanel : BaseOptionsPanelControl
    {
        private FileTypes fileType;

        public BaseFileOptionsPanel()
        {
        }

        public BaseFileOptionsPanel(FileTypes fileType)
        {
            this.fileType = fileType;
        }

        public FileTypes FileType
        {
            get { return fileType; }
            set { this.fileType = value; }
        }
    }
}
