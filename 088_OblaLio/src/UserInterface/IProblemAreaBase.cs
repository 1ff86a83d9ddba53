using System.Collections.Generic;
using System.ComponentModel;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Component marking a problem area: the evaluations involved plus selection points.
    /// </summary>
    public interface IProblemAreaBase : System.ComponentModel.IComponent
    {
        ICollection<IEvaluation> Evals { get; }

        /// <summary>
        /// Will not contain non-interrelated items for bodies/features.
        /// Returns the first element like DataModel1?DocumentDataModel&[Document]vzBody&[10].
        /// If you add a component that also uses the same body, it returns
        /// DataModel1?DocumentDataModel&[Document]Part&[3]vzBody-sa&[10].
        /// Since the path is different, it is considered "interrelated" to the item in the problem area box.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        ICollection<T> GetAffectedObjects<T>() where T : class, IEvaluation;

        ICollection<SelectionPoint> SelectionPoints { get; }
        ISelectionInfo SelectionInfo { get; set; }

        /// <summary>
        /// For informational boxes, clicking on them should not do anything.
        /// </summary>
        bool IsInformational { get; }

        /// <summary>
        /// This is so overriding classes can stop reporting hits transiently.
        /// </summary>
        bool IsAlive { get; }

        /// <summary>
        /// Settable, so selection can be changed by code as well as by clicks.
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Dumps the area's contents.
        /// </summary>
        void Dump();
    }
}
