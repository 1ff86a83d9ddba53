/*
 * Declares a public class in D11 that has no members.
 */
namespace D11
{
  public class EmptyHost
  {
  }
}
