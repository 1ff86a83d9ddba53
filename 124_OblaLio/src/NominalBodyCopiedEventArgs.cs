namespace OblaLio
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// EventArgs used to mark <see cref="NominalBodyDef.NominalBodyCopied"/> Events.
    /// This is so the user of the environment can modify evaluations on the copied body so they are
    /// correctly copied as well. It uses a mapping of original evaluations to copied evaluations.
    /// </summary>
    public class NominalBodyCopiedEventArgs : EventArgs
    {
        private readonly INominalBody nomBody;
        private readonly INominalBody copyBody;
        /// <summary>
        /// The dictionary is stored as given, not copied, so changes made by the raiser or by
        /// listeners are seen through MapTable.
        /// </summary>
        private readonly IDictionary<IEvaluation, IEvaluation> mapTable;

        public NominalBodyCopiedEventArgs(INominalBody nomBody, INominalBody copyBody, IDictionary<IEvaluation, IEvaluation> mapTable)
        {
            this.nomBody = nomBody;
            this.copyBody = copyBody;
            this.mapTable = mapTable;
        }

        public INominalBody NomBody => this.nomBody;

        public INominalBody CopyBody => this.copyBody;

        public IDictionary<IEvaluation, IEvaluation> MapTable => this.mapTable;
    }
}
