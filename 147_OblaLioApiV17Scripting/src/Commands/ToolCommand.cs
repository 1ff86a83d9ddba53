/*
 * Runs modeling commands for scripts, most of them found by name through reflection. ToolCommand's
 * public entry points forward to one shared, lazily made ToolCommandStatic. Its
 * ReflectCommandInternal finds OblaLio.Commands.<name> in the Commands assembly and converts
 * scripting geometry arguments to internal values. It then calls the type's CreateForScripting,
 * and ExecuteCommandInternal runs the result through the current session. ArgumentExceptions reach
 * the script unwrapped, and other failures become a false CommandResult.
 */
using System;
using System.Collections.Generic;
using Collections = OblaLio.Collections;
using CommandOption = OblaLio.Api.V17.Scripting.Commands.CommandOptions;
using Common = OblaLio.Api.V17.Scripting.Commands.CommandResults;
using ScGeo = OblaLio.Api.V17.Geometry;
using System.Reflection;

namespace OblaLio.Api.V17.Scripting.Commands
{

    public class ToolCommand
    {
        /// <summary>
        /// Cached instance that every entry point shares; it is created through SingleCall.Create
        /// on first use.
        /// </summary>
        static ToolCommandStatic factory;
        static ToolCommandStatic Static
        {
            get
            {
                return factory ?? (factory = SingleCall.Create<ToolCommandStatic>());
            }
        }

        /// <summary>
        /// Generic entry point: commandName must be a type name in the OblaLio.Commands namespace
        /// of the Commands assembly, e.g. "Shell" resolves OblaLio.Commands.Shell.
        /// </summary>
        public static Common.CommandResult Execute(string commandName, params object[] parameters)
        {
            var command = Static.ReflectCommandInternal(commandName, parameters);
            return Static.ExecuteCommandInternal(command);
        }

        /// <summary>
        /// The named wrappers below differ from Execute only in passing a fixed command name.
        /// </summary>
        public static Common.CommandResult Shell(params object[] parameters)
        {
            var command = Static.ReflectCommandInternal("Shell", parameters);
            return Static.ExecuteCommandInternal(command);
        }

        /// <summary>
        /// Unlike the other wrappers, this one builds a FillCommand directly from the faces in the
        /// active window's selection with default fill options, without going through reflection or
        /// using parameters.
        /// </summary>
        public static Common.CommandResult RemoveFaces(params object[] parameters)
        {
            var rootContext = UserInterface.InteractionWindow.ActiveWindow.RootContext;
            // Only selected items that are INominalFace are kept; with no faces selected the
            // command gets an empty list.
            var faces = new List<OblaLio.IEvaluation>(Collections.Walk.Filter<OblaLio.INominalFace>(rootContext.Selection));
            var options = CommandOption.FillOptions.Default;
            var command = new OblaLio.Commands.FillCommand(UserInterface.InteractionWindow.ActiveWindow, faces, null, options.GetOptions());
            return Static.ExecuteCommandInternal(command);
        }

        public static Common.CommandResult VolumeExtract(params object[] parameters)
        {
            var command = Static.ReflectCommandInternal("VolumeExtract", parameters);
            return Static.ExecuteCommandInternal(command);
        }

        public static Common.CommandResult ExtrudeFaces(params object[] parameters)
        {
            var command = Static.ReflectCommandInternal("ExtrudeFaces", parameters);
            return Static.ExecuteCommandInternal(command);
        }
    }

    /// <summary>
    /// Holds the reflection and execution steps that ToolCommand reaches through its shared
    /// instance.
    /// </summary>
    internal class ToolCommandStatic: RemoteStatic
    {
        CommandOption.CommandOptionsBase _commandOptions;
        /// <summary>
        /// Builds a command by loading the "Commands" assembly and calling the public static
        /// CreateForScripting on the type named OblaLio.Commands.&lt;commandName&gt;.
        /// </summary>
        public OblaLio.Commands.ICommand ReflectCommandInternal(string commandName, params object[] parameters)
        {
            // The assembly is loaded by its short name on every call.
            var ClaimAsembly = Assembly.Load("Commands");
            var type = ClaimAsembly.GetType(string.Format("OblaLio.Commands.{0}", commandName));
            if (type == null)
            {
                throw new ArgumentException(string.Format("Unknown command name: {0}", commandName));
            }
            // The converted array keeps each argument at its original index, so the factory sees
            // the script's order.
            var parametersInternal = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                // An options object is accepted only as the last argument, and is passed on in its
                // own slot.
                if(parameters[i] is CommandOption.CommandOptionsBase)
                {
                    if (parameters.Length - 1 != i)
                    {
                        throw new ArgumentException(string.Format("Illegal location of CommandOption argument in parameter list"));
                    }
                    // The options are handed to the factory method for this call only.
                    parametersInternal[i] = parameters[i];
                }
                else
                {
                    parametersInternal[i] = Unwrap(parameters[i]);
                }
                
               
            }
            OblaLio.Commands.ICommand command = null;
            try
            {
                // A type without a public static CreateForScripting gives a null methodInfo, and
                // the exception from Invoke then lands in the general catch, so null is returned.
                var methodInfo = type.GetMethod("CreateForScripting", BindingFlags.Public | BindingFlags.Static);
                // The whole array is wrapped as the single argument, so CreateForScripting
                // receives all script arguments as one object array.
                var invokeObjects = new object[] { parametersInternal };
                // A factory that returns something other than an ICommand also gives null through
                // the as cast.
                command = methodInfo.Invoke(null, invokeObjects) as OblaLio.Commands.ICommand;
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exception)
            {
                // Reflection wraps factory errors in TargetInvocationException; an inner
                // ArgumentException is rethrown on its own, and any other failure leaves command
                // null, which gives a false result.
                if (exception.InnerException is ArgumentException)
                {
                    throw exception.InnerException;
                }
            }
            return command;
        }

        public Common.CommandResult ExecuteCommandInternal(OblaLio.Commands.ICommand command)
        {
            // A command the factory could not build is a failure like any other non-argument one.
            if (command == null)
                return new Common.CommandResult(false);
            try
            {
                // The session runs the command, and its outcome is wrapped in a CommandResult.
                return new Common.CommandResult(UserInterface.Session.Current.ExecuteCommand(command));
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception exception)
            {
                if (exception.InnerException is ArgumentException)
                {
                    throw exception.InnerException;
                }
            }
            // Reached only when a non-argument exception was swallowed above.
            return new Common.CommandResult( false);
        }

        /// <summary>
        /// Converts the scripting Direction, Point and Line wrappers to their internal values,
        /// passing a parameter name to each Unwrap call; any other value, including null, passes
        /// through unchanged.
        /// </summary>
        static object Unwrap(object param)
        {
            object result;
            if (param is ScGeo.Direction)
            {
                result = ScGeo.Direction.Unwrap("direction", (ScGeo.Direction)param);
            }
            else if (param is ScGeo.Point)
            {
                result = ScGeo.Point.Unwrap("point", (ScGeo.Point)param);
            }
            else if (param is ScGeo.Line)
            {
                result = ScGeo.Line.Unwrap("line", (ScGeo.Line)param);
            }
            else
            {
                result = param;
            }
            return result;
        }
    }
}
