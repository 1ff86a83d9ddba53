using OblaLio.Commands.Script;
using System;
using OblaLio.Scripting;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting;
using System.Linq;
using OblaLio.Api.V23.Scripting.Commands.CommandOptions;
using OblaLio.Api.V23.Scripting.Commands.CommandResults;
using OblaLio.Api.V23.Scripting.Selection;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Scripting.Selection;
using System.ComponentModel.Design;
using System.Linq;


namespace OblaLio.Api.V23.Scripting.Commands
{
    using Session = OblaLio.UserInterface.Session;
    public partial class InitMeshSettings
    {
        /// <summary>
        /// This script command initializes blocking settings given a physics preference of Electromagnetics or Mechanical.
        /// </summary>
        /// <param name="type" type="nullable PhysicsType">
        /// The physics preference to use for blocking settings initialization. Supported options are from PhysicsType enum.
        /// </param>
        /// <param name="info" type="ICommandInfo" default="None">
        /// Specify command info used to collect command actions
        /// </param>
        /// <returns type="InitMeshSettingsResult">
        /// Returns the result of the InitMeshSettings command
        /// </returns>

        static public InitMeshSettingsResult Execute(System.Nullable<PhysicsType> type, ICommandInfo info=null)
        {
			// The info falls back to a temporary one so the command's actions are still collected
			// when no info is given.
			OblaLio.Commands.Script.ICommandInfo commandInfo = info ?? Session.Current.ScriptingContext.ScriptObjectManager.CreateTempCommandInfo() as OblaLio.Commands.Script.ICommandInfo;

            // type is declared nullable but is read through Value, so calling with null throws
            // InvalidOperationException before any settings change; the script enum is cast to the
            // kernel PhysicsType.
            OblaLio.Commands.AmiInitMeshSettingsCommandInitializer initializer = new OblaLio.Commands.AmiInitMeshSettingsCommandInitializer(InteractionWindow.ActiveWindow, (OblaLio.PhysicsType)type.Value, commandInfo);
            bool resultBool = initializer.Execute();
            return new InitMeshSettingsResult(resultBool, commandInfo);
        }


    }
}
