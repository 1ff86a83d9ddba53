using System.Collections.Generic;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Store of the binary data commands keep for the objects they made, by document (see
    /// <see cref="Session.CommandDataManager"/>).
    /// </summary>
    public interface ICommandDataManager
    {
        /// <summary>
        /// Keeps the data for each of the objects, under the object's document.
        /// </summary>
        void AddToMap(ICollection<IEvaluation> evals, ICommandBinaryData data);

        /// <summary>
        /// The data kept for the object; null when there is none.
        /// </summary>
        ICommandBinaryData GetData(IEvaluation eval);
    }
}
