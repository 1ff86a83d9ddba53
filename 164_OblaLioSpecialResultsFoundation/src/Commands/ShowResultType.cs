/*
 * A session command that sets the static ApolloResultMetadata.UiResult to a chosen result
 * description inside a committed Transaction. The description is either passed in directly or
 * looked up from an ScResultType.
 */
using ApolloAdapter;
using OblaLio.Commands;
using System.Linq;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class ShowResultType : ICommand
    {
        private IApolloResultMetadata result;

        public ShowResultType(IApolloResultMetadata result)
        {
            this.result = result;
        }

        public ShowResultType(ScResultType resultType)
        {
            // The two enum types are compared through their integer values, so the first available
            // result whose Type has the same number is taken.
            result = ApolloResultMetadata.GetAvailableResults().FirstOrDefault(r => (int)r.Type == (int)resultType);
            if (result == null)
                throw new NotPossibleException("Result metadata does not exist for this type.");
        }

        public string Name
        {
            get
            {
                return nameof(ShowResultType);
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            using (var defaultEvaluationMode = new Transaction())
            {
                // The assignment goes to shared static state, so it affects every reader of
                // UiResult.
                ApolloResultMetadata.UiResult = result;

                defaultEvaluationMode.Commit();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Forwards to the type-based constructor, so it throws NotPossibleException when no
        /// metadata matches.
        /// </summary>
        public static ICommand Create(ScResultType resultType)
        {
            return new ShowResultType(resultType);
        }
    }
}
