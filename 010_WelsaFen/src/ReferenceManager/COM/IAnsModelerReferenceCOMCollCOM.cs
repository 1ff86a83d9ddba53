#pragma warning disable 1591
namespace WelsaFen.ReferenceManager.COM
{
  using System.Runtime.CompilerServices;
}
#pragma warning restore 1591
