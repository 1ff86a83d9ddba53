/*
 * Extends the serializer context with AddData overloads that take one serializable object or a
 * collection of them.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface {
    public interface IScriptObjectSerializerContext : ISerializerContext {
        void AddData(IObjectSerializable data);
        void AddData(ICollection<IObjectSerializable> data);
    }
}
