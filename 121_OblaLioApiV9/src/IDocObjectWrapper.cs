/*
 * An internal document object that exposes RawSubject and Subject evaluations and an untyped
 * lookup of children by Type.
 */
using System;

namespace OblaLio.Api.V9 {
  internal interface IDocObjectWrapper : IDocObject {
    IEvaluation RawSubject { get; }

    IEvaluation Subject { get; }

    IDocObject[] GetChildren(Type childType);
  }
}
