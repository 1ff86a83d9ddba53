/*
 * Pairs a reader returning a document object's property as a string with a writer returning a
 * bool.
 */
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19 {
    public interface IHasPropertyGetter {
        string GetValue(IDocObject obj);
    }

    public interface IHasPropertySetter {
        bool SetValue(IDocObject obj, string value);
    }
}
