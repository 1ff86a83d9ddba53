/*
 * Gives each entity an integer id, -1 until set, and keeps the highest id assigned to any entity
 * in one static field.
 */
namespace Idf.Reader
{
    public class Idf_BaseEntity
    {
        private int m_entityId;
        static int m_maxEntityId = -1;

        public Idf_BaseEntity()
        {
            m_entityId = -1;
        }

        public int EntityId
        {
            get { return m_entityId; }
            set { m_entityId = value;
                // The maximum only rises: setting ids 5 and then 3 leaves MaxEntityId at 5.
                if(value > m_maxEntityId)
                {
                    m_maxEntityId = value;
                }
            }
        }

        public static int MaxEntityId
        {
            get { return m_maxEntityId;}
            set {m_maxEntityId  = value; }
        }
    }
}
