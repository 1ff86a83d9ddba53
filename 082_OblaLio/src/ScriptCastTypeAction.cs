/*
 * Provides a journal action for cast-type steps in the script editor, registered as a shared
 * singleton. DoExecute requires exactly five parameters and reads them as id, line number, line
 * text, offset and cast name. It parses the first, second and fourth with int.Parse, which throws
 * on non-numeric text.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class ScriptCastTypeAction : Journal.JournalExecutableAction
	{
		private const string JournalName = "ScriptCastTypeAction";


        private ScriptCastTypeAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

		private object[] CreateParameterList(params object[] objects)
		{
            return objects;
		}


		public void Record(int id, int lineNumber, string line, int offset, string castName)
		{
            
		}

		void DoExecute(object sender, Journal.JournalActionEventArgs e)
		{
			if (e.Parameters.Length != 5)
				throw new ArgumentException("Expecting 3 arguments.");
		    int id = int.Parse(e.Parameters[0]);
		    int lineNumber = int.Parse(e.Parameters[1]);
		    var line = e.Parameters[2];
		    int offset = int.Parse(e.Parameters[3]);
		    var castName = e.Parameters[4];
		}

        public static ScriptCastTypeAction Instance
        {
            get { return Singleton<ScriptCastTypeAction>.Instance; }
        }

        public static void Register()
        {
            Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
        }
	}
}
