using System;

namespace OblaLio.Api.V9
{
 static class Error
 {
  public static Exception ClientCode
  {
   get { return new InvalidOperationException("Remoting client requires internal assembly."); }
  }

  public static Exception OperationFailed
  {
   get { return new InvalidOperationException("Operation failed."); }
  }

  /// <summary>
  /// The message is ignored, so callers only see the generic "Operation failed." text.
  /// </summary>
  public static Exception UnexpectedCase(string message)
  {
   return OperationFailed;
  }

  /// <summary>
  /// The member called is not supported by this object's type (an event the API does not expose).
  /// </summary>
  public static Exception NotSupportedException(object derivedObject)
  {
   return new System.NotSupportedException(string.Format("The operation is not supported by {0}.", derivedObject == null ? "null object" : derivedObject.GetType().Name));
  }

  public static Exception ReadOnly
  {
   get { return new InvalidOperationException("Object is read-only."); }
  }
 }
}
