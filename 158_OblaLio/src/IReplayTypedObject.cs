/*
 * A cloneable typed value with internal, external and cast types, derived types, a selectable flag
 * and an expression.
 */
using System;
using System.Collections.Generic;

namespace OblaLio {
	public interface IReplayTypedObject : ICloneable {

		Type InternalType { get; }
		Type ExternalType { get; set; }
		Type CastedType { get; set; }
		IList<Type> DerivedTypes { get; }
		bool IsSelectable { get; }
		string Expression { get; set; }
		object Value { get; set; }
	}
}
