/*
 * Supplies a fixed singular or plural label, chosen by a flag, from strings given at construction;
 * the priority passed in is stored alongside the two strings.
 */
namespace OblaLio.UserInterface
{
    using OblaLio;

    internal class GenericNameMethods : INameMethods
    {
        private readonly string singular;
        private readonly string plural;
        private readonly int priority;

        public GenericNameMethods(string singular, string plural, int priority)
        {
            this.singular = singular;
            this.plural = plural;
            this.priority = priority;
        }

        public string GetLabel(bool isPlural)
        {
            // The singular string is returned only when isPlural is false; otherwise the plural
            // string is returned.
            if (!isPlural)
                return this.singular;

            return this.plural;
        }
    }
}
