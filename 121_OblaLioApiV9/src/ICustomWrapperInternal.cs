/*
 * Internal contract that requires a Copy method returning a CustomWrapper.
 */
using System.Xml.Serialization;
using OblaLio.Api.V9.Extensibility;

namespace OblaLio.Api.V9
{
  internal interface ICustomWrapperInternal
  {
    CustomWrapper Copy();
  }
}
