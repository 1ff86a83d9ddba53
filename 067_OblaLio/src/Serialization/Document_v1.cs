/*
 * Reads the first stored document format and hands its data to Document_v2, which carries out the
 * rest of the deserialization.
 */
using OblaLio.Collections;
using OblaLio.Configurations;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
    internal class Document_v1 : DeserializationProxy, IDeserializationProxy
    {
        private Document_v2 newVersion;
        internal int nextId;
        internal int nextUpdateState;
        internal int[] idToDef_Keys;
        internal IDefinition[] idToDef_Values;
        internal Guid[] sectionToRootId_Keys;
        internal ObjectId[] sectionToRootId_Values;
        internal BasicUndoMark[] undoMarks;
        internal BasicUndoMark currentMark;

        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            // Each field is read under the name it was written with.
            GetValue(info, "nextId", out this.nextId);
            GetValue(info, "nextUpdateState", out this.nextUpdateState);
            GetValue(info, "idToDef_Keys", out this.idToDef_Keys);
            GetValue(info, "idToDef_Values", out this.idToDef_Values);
            GetValue(info, "sectionToRootId_Keys", out this.sectionToRootId_Keys);
            GetValue(info, "sectionToRootId_Values", out this.sectionToRootId_Values);
            // This format stores no undo marks, so both are left null for Document_v2.
            this.undoMarks = (BasicUndoMark[])null;
            this.currentMark = (BasicUndoMark)null;
            // Deserialize must run before SetObjectData and GetRealObject, which forward to this
            // object and fail on null until it exists.
            this.newVersion = new Document_v2(this);
        }

        public void SetObjectData(object obj)
        {
            this.newVersion.SetObjectData(obj);
        }

        public object GetRealObject()
        {
            return this.newVersion.GetRealObject();
        }
    }
}
