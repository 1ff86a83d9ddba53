/*
 * A session command that switches the graphics display component inside a committed Transaction,
 * with no other lifecycle work.
 */
using ApolloAdapter;
using OblaLio.Commands;

namespace OblaLio.SpecialResultsFoundation.Commands
{
    public class ShowComponent : ICommand
    {
        /// <summary>
        /// Raw integer taken by the constructor; it is cast to ComponentType only when Apply runs.
        /// </summary>
        private int component;

        public ShowComponent(int comp)
        {
            component = comp;
        }

        public string Name
        {
            get
            {
                return nameof(ShowComponent);
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            using (var defaultEvaluationMode = new Transaction())
            {
                // The cast does not check the value, so an integer with no matching ComponentType
                // member is stored without an exception.
                ApolloGraphics.Instance.DisplayComponent = (ComponentType)component;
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
    }
}
