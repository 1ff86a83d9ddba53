/*
 * Identifies a handle by type and name. This Equals overloads object.Equals and is chosen only
 * when the argument's static type is IHandleIdentity.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal interface IHandleIdentity
    {
        Type HandleType { get; }
        string Name { get; }
        bool Equals(IHandleIdentity other);

    }
}
