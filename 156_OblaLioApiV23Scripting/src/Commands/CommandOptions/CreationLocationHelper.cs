/*
 * Translates between the scripting API's CreationLocation and the midsurface command's nested
 * CreationLocation, in both directions, as extension methods. Only ActiveComponent and
 * SameComponent map. Any other value, including an integer cast outside the enum, throws
 * ArgumentException. Adding a member to either enum therefore needs a matching case in both
 * switches.
 */
using System;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    internal static class CreationLocationHelper
    {
        /// <summary>
        /// Maps an internal value to its scripting counterpart by name, e.g. the internal
        /// SameComponent becomes the scripting SameComponent.
        /// </summary>
        public static CreationLocation GetExternal(this OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation location)
        {
            switch (location)
            {
                case OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation.ActiveComponent:
                    return CreationLocation.ActiveComponent;
                case OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation.SameComponent:
                    return CreationLocation.SameComponent;
                default:
                    throw new ArgumentException("CreationLocation not supported");
            }

        }

        /// <summary>
        /// Inverse of GetExternal, so round-tripping either supported value gives back the value it
        /// started with.
        /// </summary>
        public static OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation GetInternal(this CreationLocation location)
        {
            switch (location)
            {
                case CreationLocation.ActiveComponent:
                    return OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation.ActiveComponent;
                case CreationLocation.SameComponent:
                    return OblaLio.Commands.CreateMidsurfaceCommand.CreationLocation.SameComponent;
                default:
                    throw new ArgumentException("CreationLocation not supported");
            }

        }
    }
}
