/*
 * Narrows the identity members to custom-object types and adds a read-only Type string.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V9
{
  using OblaLio.Api.V9.Extensibility;

  public interface ICustomObject : IDocObject
  {
    new Moniker<ICustomObject> Moniker { get; }
    new CustomObject Master { get; }
    new ICustomObject Original { get; }
    new ICustomObject GetOccurrence(IList<Instance> pathToMaster);
    new ICustomObject GetOccurrence(Instance instance);
    new ICustomObject GetOccurrence(IDocObject companionOcc);

    string Type { get; }
  }
}
