using System;
using System.Linq;

using OblaLio.Api.V16.Scripting;
using OblaLio.Commands;
using Geo = OblaLio.Api.V16.Geometry;
using OblaLio.Commands.Script;
using OblaLio.Api.V16.Scripting.Commands.CommandResults;
using OblaLio.Api.V16.Scripting.Commands.CommandOptions;
using OblaLio.Api.V16.Scripting.Selection;
using OblaLio.UserInterface;
using Commands= OblaLio.Api.V16.Scripting.Commands;

namespace OblaLio.Api.V16.Scripting.Commands
{
    /// <description><p>Methods of the <see cref="ToolCommand"/> class are used to run core command using command names and
    /// parameters</p></description>
    public class ToolCommand
    {
        private static ToolCommandStatic factory;

        private static ToolCommandStatic Static
        {
            // The helper is created on first use and reused by every later call in the process.
            get { return factory ?? (factory = SingleCall.Create<ToolCommandStatic>()); }
        }

        #region Public Methods
        /// <summary>
        /// Executes the core command with the given name using given set of parameters.
        /// </summary>
        /// <param name="commandName">The short name of the command.</param>
        /// <param name="parameters">The set of parameters to be passed into the core command.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        /// <example>Executes the Extend command and passes <see cref="ExtendCommandOptions"/> object
        /// <code>
        /// ExtendCommandOptions opts = new ExtendCommandOptions();
        /// opts.Gap = ExtendCommand.ExtendGapTypes.Arc;
        /// ToolCommand.Execute(&quot;ExtendCommand&quot;, new object[]&#x0A;{&#x0A;    targetSelectionToExtend.Parent.Shape.Evaluation,&#x0A;    opts&#x0A;});
        /// </code>
        ///</example>
        /// <seealso cref="ExtendCommandOptions"/>
        public static CommandResult Execute(string commandName, params object[] parameters)
        {
            // Options found among the parameters are handed to the command's factory with the
            // other arguments, before the command runs.
            var command = Static.ReflectCommandInternal(commandName, parameters);
            return Static.ExecuteCommandInternal(command);
        }
       
        /// <summary>
        /// <p>Executes the Shell command with the current selection and given set of parameters.</p>
        /// <p>ToolCommand.Shell(ShellFaceCommand.Face.Inner, wallThickness)</p><br/>
        /// </summary>
        /// <param name="parameters">Parameters specific to shell pattern.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        public static CommandResult Shell(params object[] parameters)
        {
            // "Shell" must match a command type name in the commands assembly, or
            // ArgumentException is thrown.
            var command = Static.ReflectCommandInternal("Shell", parameters);
            return Static.ExecuteCommandInternal(command);
        }

        /// <summary>
        /// Executes the RemoveFaces command with the current selection.
        /// </summary>
        /// <param name="parameters">Parameters specific to Remove command.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        public static CommandResult RemoveFaces(params object[] parameters)
        {
            // Only nominal faces in the active window's selection are used. The parameters
            // argument is not read.
            var selectionCollection = Collections.Walk.Filter<INominalFace>(OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext.Selection)
                .Select(nomFace => nomFace as OblaLio.IEvaluation).ToList();

            // Face removal is carried out by the fill command with default fill options.
            var removeCommandOptions = Commands.CommandOptions.FillOptions.Default;
            var command = new FillCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, selectionCollection, null, removeCommandOptions.GetOptions());
            return Static.ExecuteCommandInternal(command);
        }

        /// <summary>
        /// <p>Executes the Split Body command with the current selection and given set of parameters.</p>
        /// <p>ToolCommand.VolumeExtract(boundary, volume)</p><br/>
        /// </summary>
        /// <param name="parameters">Parameters specific to VolumeExtract command.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        public static CommandResult VolumeExtract(params object[] parameters)
        {
            var command = Static.ReflectCommandInternal("VolumeExtract", parameters);
            return Static.ExecuteCommandInternal(command);
        }

        /// <summary>
        /// <p>Executes the ExtrudeFaces command with the current selection and given set of parameters.</p>
        /// <p>ToolCommand.ExtrudeFaces(defaultOutOfPlaneMoveDistance, callFromToolSketch.ToolItems[2] as SketchLine)</p><br/>
        /// </summary>
        /// <param name="parameters">Parameters specific to ExtrudeFaces command.</param>
        /// <returns>True, if it executed successfully otherwise, false.</returns>
        public static CommandResult ExtrudeFaces(params object[] parameters)
        {
            var command = Static.ReflectCommandInternal("ExtrudeFaces", parameters);
            return Static.ExecuteCommandInternal(command);
        }
        #endregion
    }

    internal class ToolCommandStatic : RemoteStatic
    {
        #region Helper Methods
        public ICommand ReflectCommandInternal(string commandName, params object[] parameters)
        {
            // The assembly is loaded by simple name, and the type is looked up in the namespace of
            // ICommand. The command name must therefore be a short type name such as
            // "ExtendCommand".
            const string commandsAssemblyName = "Commands";
            var assembly = System.Reflection.Assembly.Load(commandsAssemblyName);
            var type = assembly.GetType(String.Format("{0}.{1}", typeof(OblaLio.Commands.ICommand).Namespace, commandName));
            if (type == null)
            {
                // An unknown name is reported as ArgumentException, so scripts can tell bad input
                // from an execution failure.
                throw new ArgumentException(string.Format("Unknown command name: {0}", commandName));
            }

            // An options argument is passed through in its own slot, so the array keeps the
            // caller's length and positions.
            var unwrappedArgs = new object[parameters.Length];

            for (int index = 0; index < parameters.Length; index++)
            {
                if (parameters[index] is CommandOptionsBase)
                {
                    // Options are only accepted as the final parameter; in any other position they
                    // throw.
                    if(index != parameters.Length - 1)
                    {
                        throw new ArgumentException(
                            String.Format("Illegal location of CommandOption argument in parameter list"));
                    }
                    // The options are handed to the factory method for this call only.
                    unwrappedArgs[index] = parameters[index];
                    continue;
                }
                // Only Direction, Point and Line are converted to internal geometry. Every other
                // value is passed through as given.
                unwrappedArgs[index] = Unwrap(parameters[index]);
            }

            ICommand commandObj = null;

            try
            {
                // The argument array is wrapped in another array so that CreateForScripting
                // receives it as a single object[] parameter rather than having it spread across
                // parameters.
                var retVal = type.GetMethod("CreateForScripting", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public).Invoke(null, new object[] { unwrappedArgs });
                // A factory result that is not an ICommand leaves commandObj null.
                commandObj = retVal as ICommand;
            }
            catch (ArgumentException exc)
            {
                throw exc;
            }
            catch (Exception    exc)
            {
                // Reflection wraps exceptions thrown by the invoked method. An inner
                // ArgumentException is rethrown; other failures leave commandObj null.
                var targetEx = exc.InnerException as ArgumentException;
                if (targetEx != null)
                {
                    throw exc.InnerException;
                }
            }

            return commandObj;
        }

        private static object Unwrap(object param)
        {
            object unwrappedVal = null;

            if (param is Geo.Direction)
                unwrappedVal = Geo.Direction.Unwrap("direction", (Geo.Direction)param);
            else if (param is Geo.Point)
                unwrappedVal = Geo.Point.Unwrap("point", (Geo.Point)param);
            else if(param is Geo.Line)
                unwrappedVal = Geo.Line.Unwrap("line", (Geo.Line)param);
            else
                unwrappedVal = param;

            return unwrappedVal;
        }
        #endregion

        public CommandResult ExecuteCommandInternal(ICommand command)
        {
            try
            {
                // The session's boolean result becomes the command result.
                var retVal = OblaLio.UserInterface.Session.Current.ExecuteCommand(command);
                return new CommandResult(retVal);
            }
            catch (ArgumentException exc)
            {
                throw exc;
            }
            catch (Exception exc)
            {
                // Only an inner ArgumentException escapes. Every other failure falls through to
                // the false result below.
                var targetEx = exc.InnerException as ArgumentException;
                if (targetEx != null)
                {
                    throw exc.InnerException;
                }
            }
            return new CommandResult(false);
        }
    }
}
