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

  public static Exception ReadOnly
  {
   get { return new InvalidOperationException("Object is read-only."); }
  }
 }
}
