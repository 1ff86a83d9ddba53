/*
 * A script object wrapping another object, which is set in and typed on request.
 */
using System;

namespace OblaLio {
	public interface IScriptObjectWrapper : IScriptObject, IScriptObjectIntellisense {
		void SetObject( object obj );
		Type GetObjectType();
	}
}
