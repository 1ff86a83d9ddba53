/*
 * Reports whether a named selection group was created and wraps the created subject as a Group.
 */
namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of CreateNamedSelectionGroup.
    /// </summary>
    public class CreateNamedSelectionGroupResult : CommandResult
    {
        public Group CreatedNamedSelection { get; private set; }

        public CreateNamedSelectionGroupResult(bool success, OblaLio.IEvaluation subject = null) : base(success)
        {
            if (null != subject)
            {
                // Stays null if subject is null or if its wrapper is not a Group.
                this.CreatedNamedSelection = DocObjectHelper.CreateWrapper(subject) as Group;
            }
        }
    }
}
