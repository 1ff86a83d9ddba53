/*
 * Keeps replay blocks: it adds them, finds them by name or Guid, renames them, checks whether a
 * name is free and fetches command info.
 */
using System;
using OblaLio.Scripting_Legacy;

namespace OblaLio {
	public interface IReplayBlockManager {
		bool TryGetBlock( string name, out IReplayBlockBase_Legacy block );
		IReplayBlockBase_Legacy GetBlock( System.Guid id );
		void AddBlock( IReplayBlockBase_Legacy block, bool addToInterpreter = true );
		bool NameFree( string name );
		bool Rename( IReplayBlockBase_Legacy block, string name );
		ICommandTracker GetCommandInfo( Guid id );
	}
}
