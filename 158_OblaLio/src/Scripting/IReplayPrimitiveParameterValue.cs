/*
 * Extends the replay parameter value contract with an object value that can be both read and
 * written directly.
 */
namespace OblaLio.Scripting
{ 
   public interface IReplayPrimitiveParameterValue : IReplayParameterValue
    {
        object Value { get; set; }        
    }
}
