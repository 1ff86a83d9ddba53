/*
 * Abstract base that stores an integer identifier, set at construction and changeable afterward.
 */
namespace OblaLio.QIF
{
    internal abstract class FeatureDefinitionBaseType
    {
        int id;

        public FeatureDefinitionBaseType(int id)
        {
            this.id = id;
        }

        public int Id { get { return id; } set { id = value; } }
    }
}
