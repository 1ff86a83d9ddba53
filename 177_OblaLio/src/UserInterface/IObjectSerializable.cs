/*
 * Pairs writing an object into a serializer context with an equality test against another object.
 */
namespace OblaLio.UserInterface
{
    public interface IObjectSerializable
    {
        void Serialize(ISerializerContext context);
        bool TestIsEquals(object other);
    }
    
}
