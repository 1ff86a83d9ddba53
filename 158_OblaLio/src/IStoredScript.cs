/*
 * A named script with code and type text, updated from code and saved.
 */
using System;
using InterpreterContracts.Results;

namespace OblaLio {
	public interface IStoredScript {
		string Name { get; set; }
		string Code { get; }
		string Type { get; }
		bool Update( string code );
		bool Save( bool formClosing = false );
	}
}
