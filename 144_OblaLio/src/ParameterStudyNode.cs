/*
 * A tree node for a parameter study that can be renamed in place: EditNode shows the plain name
 * and asks a journaling tree to start editing, and SetName applies a new name through a modify
 * command and redraws the label.
 */
using DevComponents.AdvTree;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    using OblaLio;
    internal class ParameterStudyNode : Node, IEditableNode
    {
        private const string liteOrange = "#F58F1E";
        private readonly ISrParameterStudy subject;

        private bool isActive;

        public ISrParameterStudy Subject
        {
            get { return this.subject; }
        }

        /// <summary>
        /// An active study's name is wrapped in bold, orange font markup; an inactive one is
        /// returned unchanged.
        /// </summary>
        private static string FormatLabel(string studyName, bool isActive)
        {
            if (!isActive)
            {
                return studyName;
            }

            return string.Format("<font color=\"{1}\"><b>{0}</b></font>", studyName, liteOrange);
        }

        #region IEditableNode Members

        public void EditNode()
        {
            // Replaces any markup with the bare name so the editor does not show the tags; nothing
            // more happens unless the tree is a JournalAdvTree.
            this.Text = this.subject.Name;
            JournalAdvTree adaptor = this.TreeControl as JournalAdvTree;
            if (adaptor != null)
            {
                adaptor.ForceEditNode(this);
            }
        }

        #endregion

        public bool AllowEdit(eTreeAction action)
        {
            return action == eTreeAction.Code;
        }

        public void SetName(string newText)
        {
            // An unchanged name issues no command.
            if (this.subject.Name == newText)
            {
                return;
            }

            SpecialResultsModifyCommand.Execute(
                () => this.subject.Name = newText,
                Properties.Resources.RenameParameterStudyCommand);

            this.Text = FormatLabel(subject.Name, this.isActive);
        }
    }
}
