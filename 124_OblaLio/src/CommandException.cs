using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// An exception thrown when the a command is interrupted by the user.
    /// </summary>
    public class CommandInterruptedException : CommandException
    {
        /// <summary>
        /// Creates a new instance of the exception.
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        public CommandInterruptedException(string message) : base(message) { }
    }

    /// <summary>
    /// An exception thrown when a command fails to complete.
    /// </summary>
    public class CommandException : NotPossibleException
    {
        /// <summary>
        /// Defaults to a shared empty collection so OffendingObjects is never null, even for
        /// message-only exceptions.
        /// </summary>
        private ICollection<IEvaluation> offendingObjects = EmptyCollection<IEvaluation>.Default;

        /// <summary>
        /// Creates a new instance of the exception.
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        /// <returns>A new CommandException instance.</returns>
        public static CommandException Create(string message)
        {
            return new CommandException(message);
        }

        /// <summary>
        /// Creates a new instance of the exception.
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        /// <param name="offendingObject">Object that caused the failure. This is passed to selection logic to allow
        /// it to give a recovery suggestion.</param>
        /// <returns>A new CommandException instance.</returns>
        public static CommandException Create(string message, IEvaluation offendingObject)
        {
            return new CommandException(message, CollectionHelper.Create<IEvaluation>(offendingObject));
        }

        /// <summary>
        /// Creates a new instance of the exception.
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        /// <param name="offendingObjectA">First object that caused the failure. This is passed to selection logic to allow
        /// it to give a recovery suggestion.</param>
        /// <param name="offendingObjectB">Second object that caused the failure. This is passed to selection logic to allow
        /// it to give a recovery suggestion.</param>
        /// <returns>A new CommandException instance.</returns>
        public static CommandException Create(string message, IEvaluation offendingObjectA, IEvaluation offendingObjectB)
        {
            return new CommandException(message, CollectionHelper.Create<IEvaluation>(offendingObjectA, offendingObjectB));
        }

        /// <summary>
        ///  Creates a new instance of the exception.
        /// </summary>
        /// <typeparam name="TEval">The type of the objects that caused the failure.</typeparam>
        /// <param name="message">Exception message to use.</param>
        /// <param name="offendingObjects">The objects that caused the failure. This is passed to selection logic to allow
        /// it to give a recovery suggestion.</param>
        /// <returns>A new CommandException instance.</returns>
        public static CommandException Create<TEval>(string message, IEnumerable<TEval> offendingObjects) where TEval : class, IEvaluation
        {
            // An empty sequence gives the message-only form, which keeps the shared empty
            // collection instead of allocating an empty list.
            if (!offendingObjects.Any())
            {
                return new CommandException(message);
            }
            return new CommandException(message, offendingObjects);
        }

        /// <summary>
        ///  Creates a new instance of the exception.
        /// </summary>
        /// <param name="result">A ModificationResult to use to provide a message and set of objects
        /// that caused the failure. This is passed to selection logic to allow
        /// it to give a recovery suggestion.</param>
        /// <returns>A new CommandException instance.</returns>
        public static CommandException Create(ModificationResult result)
        {
            // Only the first message and first object collection of the result are carried. Any
            // later ones are dropped.
            return new CommandException(result.FirstMessage, result.FirstCollection);
        }

        /// <summary>
        /// Creates a new instance of the exception from a modification result's message
        /// </summary>
        /// <param name="modMessage">The modification message to use.</param>
        /// <returns>A new CommandException instance.</returns>
        public static CommandException Create(IModificationMessage modMessage)
        {
            return new CommandException(modMessage.Message, modMessage.Objects);
        }

        /// <summary>
        /// Creates a new instance of the exception with a specific message and combines results message in a formatted string
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        /// <param name="modMessage">The modification message to use.</param>
        /// <returns>A new CommandException instance.</returns>
        public static CommandException Create(string message, IModificationMessage modMessage)
        {
            // The caller's message stays first and the modification message is appended only when
            // it adds something; see BuildMessageString.
            return new CommandException(BuildMessageString(message, modMessage), modMessage.Objects);
        }

        /// <summary>
        /// Creates a new instance of the exception.
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        protected CommandException(string message) : base(message) { }

        /// <summary>
        /// Creates a new instance of the exception.
        /// </summary>
        /// <param name="message">Exception message to use.</param>
        /// <param name="offendingObjects">Objects that caused the failure.</param>
        protected CommandException(string message, IEnumerable<IEvaluation> offendingObjects) : base(message) 
        {
            // Copies the objects into a new list, so later changes to the caller's sequence do not
            // alter the exception.
            this.offendingObjects = new List<IEvaluation>(offendingObjects);
        }

        /// <summary>
        /// Objects that caused the failure.
        /// </summary>
        public ICollection<IEvaluation> OffendingObjects
        {
            // Callers get a read-only view and cannot change the stored objects.
            get { return CollectionHelper.AsReadOnly(offendingObjects); }
        }

        /// <summary>
        /// Creates a formatted string for use as an Exception message that combines a specific error message with a ModificationResult message.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="modificationMessage"></param>
        /// <returns>The formatted, combined message.</returns>
        public static string BuildMessageString(string message, IModificationMessage modificationMessage)
        {
            // A null, empty or default modification message would add nothing useful, so the
            // caller's message is returned unchanged. Otherwise both are combined through the
            // ErrorStringFormat resource, with the caller's message as the first argument.
            if (!string.IsNullOrEmpty(modificationMessage.Message) && !modificationMessage.IsDefaultMessage)
                message = string.Format(Resources.ErrorStringFormat, message, modificationMessage.Message);
            return message;
        }
    }
}
