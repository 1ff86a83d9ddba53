/*
 * A published script presented as a button, with hint, image, tab, group, protection flag and file
 * backup.
 */
using System.Drawing;
using InterpreterContracts.Results;
using System;

namespace OblaLio {
	public interface IScriptButton : IPublishedScript, IStoredScript, IDisposable {
		string Hint { get; set; }
		Image Image { get; set; }
		string BackupFile( bool remove );
		bool IsProtected { get; set; }
		string TabName { get; set; }
		string GroupName { get; set; }
	}
}
