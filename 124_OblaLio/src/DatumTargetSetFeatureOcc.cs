namespace OblaLio
{
    public class DatumTargetSetFeatureOcc : FeatureOcc, IDatumTargetSetFeature
    {
        /// <summary>
        /// The original may itself be an occurrence, since CreateOccurrence passes this, so nested
        /// placements chain one step at a time.
        /// </summary>
        public DatumTargetSetFeatureOcc(
            ITransformInstance instance, IFeature original) : base(instance, original)
        { }

        /// <summary>
        /// All occurrences of <see cref="IDatumTarget"/> owned by the datum target set feature
        /// </summary>
        public System.Collections.Generic.IEnumerable<IDatumTarget> DatumTargets
        {
            get
            {
                return GetOccurrences<IDatumTarget>(
                    new System.Collections.Generic.List<IDatumTarget>(Original.DatumTargets));
            }
        }

        /// <summary>
        /// Get occurrence of datum axis targets set
        /// </summary>
        /// <param name="datumAxisTargetsSets"> array of occurrence of targets set which constructs datum axis </param>
        /// <returns> whether the operation is complete </returns>
        public bool TryGetDatumAxisTargetsSets(
            out System.Collections.Generic.List<IDatumTarget>[] datumAxisTargetsSets)
        {
            // An out parameter must be set on every path, so callers get null whenever false is
            // returned.
            datumAxisTargetsSets = null;
            System.Collections.Generic.List<IDatumTarget>[] originAxisTargetsSets;
            // On failure nothing is mapped and no partial array is returned.
            if (!Original.TryGetDatumAxisTargetsSets(out originAxisTargetsSets))
                return false;
            // The result holds one list per original group, in the same order, so group i here
            // maps group i of the original, and an empty group stays an empty list.
            datumAxisTargetsSets = new System.Collections.Generic.List<IDatumTarget>[originAxisTargetsSets.Length];
            for (int j = 0; j < datumAxisTargetsSets.Length; j++)
                datumAxisTargetsSets[j] = new System.Collections.Generic.List<IDatumTarget>();
            for (int i = 0; i < originAxisTargetsSets.Length; i++)
                foreach (var datumTarget in originAxisTargetsSets[i])
                    datumAxisTargetsSets[i].Add(GetOccurrence<IDatumTarget>(datumTarget));
            return true;
        }


        /// <summary>
        /// Get the <see cref="IDatumTargetSetFeatureDef" /> for the original feature
        /// </summary>
        public IDatumTargetSetFeatureDef Definition => Master.Definition;

        /// <summary>
        /// Create an occurrence of FeatureOcc
        /// </summary>
        /// <param name="instance"> Hosting instance </param>
        /// <returns> The new occurrence </returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) =>
            new DatumTargetSetFeatureOcc((ITransformInstance)instance, this);

        /// <summary>
        /// Original object of the occurrence
        /// </summary>
        public new IDatumTargetSetFeature Original => (IDatumTargetSetFeature) base.Original;

        /// <summary>
        /// Master object of the occurrence
        /// </summary>
        public new IDatumTargetSetFeature Master => (IDatumTargetSetFeature) base.Master;
    }
}
