/*
 * Notes attach text and a label to a list of entity ids on a part. NoteFlag adds nothing and only
 * passes its arguments to NoteType. Apart from Id, every property is read-only after construction,
 * and the entity id list is kept as the caller's reference.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace OblaLio.QIF
{
    internal class NoteType
    {
        IPart parentPart;
        int id;
        IList<int> entityInternalIds;
        string text;
        string label;

        public NoteType(IPart parentPart, int id, IList<int> entityInternalIds, string text, string label)
        {
            this.parentPart = parentPart;
            this.id = id;
            this.entityInternalIds = entityInternalIds;
            this.text = text;
            this.label = label;
        }

        public IPart ParentPart
        {
            get { return parentPart;  }
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public IList<int> EntityInternalIds
        {
            get { return entityInternalIds; }
        }
        public string Text
        {
            get { return text;  }
        }
        public string Label
        {
            get { return label; }
        }
    }

    /// <summary>
    /// Differs from NoteType only by its type, which lets code tell flag notes apart from plain
    /// ones.
    /// </summary>
    internal class NoteFlag : NoteType
    {
        public NoteFlag(IPart parentPart, int id, IList<int> entityInternalIds, string text, string label)
            : base(parentPart, id, entityInternalIds, text, label)
        {
        }
    }
}
