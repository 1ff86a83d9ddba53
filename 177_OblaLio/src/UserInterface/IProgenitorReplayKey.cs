/*
 * Defines an equatable, serializable key that can be rewritten through an ObjectId map and scored
 * against another key as a double.
 */
using OblaLio.Scripting;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IProgenitorReplayKey : IEquatable<IProgenitorReplayKey>, IObjectSerializable
    {
        IProgenitorReplayKey Translate(IDictionary<ObjectId, ObjectId> idMap);
        double PercentMatch(IProgenitorReplayKey other);
    }
}
