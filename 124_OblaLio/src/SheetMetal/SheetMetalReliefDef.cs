/*
 * An abstract relief definition that stores a scaling option and a list of bend monikers on top of
 * the parameter map kept by the base. The Scaling setter and CopyContents call Backup before they
 * overwrite fields. The copy constructor and CopyContents give each definition its own bend list,
 * but the Bends property returns the stored list itself. Update does no work and returns true. The
 * update worker and its static key both come from DefaultDefinitionUpdateWorkerWithNoPostUpdate.
 * Serialization writes scaling and the bends as an array and names SheetMetalReliefDef_v1 as the
 * type to read back; SetObjectData then rebuilds both fields from it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;

namespace OblaLio.SheetMetal
{
    [Serializable]
    public abstract class SheetMetalReliefDef<TEnum> : SheetMetalObjectWithParametersDef<TEnum>, ISheetMetalReliefDef<TEnum>
        where TEnum : struct
    {
        /// <summary>
        /// Held wrapped in ExtensibleEnum; the Scaling getter casts it back to
        /// SheetMetalScalingOptions.
        /// </summary>
        private ExtensibleEnum<SheetMetalScalingOptions> scaling;
        /// <summary>
        /// Holds monikers rather than bends; SheetMetalRelief evaluates them in its own context.
        /// </summary>
        private IList<IMoniker<ISheetMetalBend>> bends;

        #region Properties
        public SheetMetalScalingOptions Scaling
        {
            get { return (SheetMetalScalingOptions) scaling; }
            set
            {
                // When the value is unchanged, Backup is not called and nothing is written.
                if (scaling != value)
                {
                    // Called before the assignment, so it runs while the old value is still in
                    // place.
                    Backup();
                    scaling = value;
                }
            }
        }

        public ICollection<IMoniker<ISheetMetalBend>> Bends
        {
            // Returns the stored list itself, so a caller that adds to it changes this definition
            // without any Backup call.
            get { return bends; }
        }
        #endregion

        #region Ctors
        public SheetMetalReliefDef(IPartDef parent,
                            IDictionary<TEnum, ISheetMetalObjectParameterValue> parameterMap,
                            SheetMetalScalingOptions scaling)
            : base(parent, parameterMap)
        {
            this.scaling = scaling;
            // A new definition starts with no bends.
            this.bends = new List<IMoniker<ISheetMetalBend>>();
        }

        protected SheetMetalReliefDef(SheetMetalReliefDef<TEnum> other)
            :base(other)
        {
            this.scaling = other.scaling;
            // A new list with the same monikers, so adding or removing bends on one definition
            // leaves the other unchanged.
            this.bends = new List<IMoniker<ISheetMetalBend>>(other.bends);
        }
        #endregion Ctors

        #region Overrides for SheetMetalDef
        public override void CopyContents(IDefinitionWithCopyContents other)
        {
            SheetMetalReliefDef<TEnum> otherRelief = other as SheetMetalReliefDef<TEnum>;
            // Any other definition type is ignored: no Backup and no change.
            if (otherRelief == null)
                return;
            Backup();
            scaling = otherRelief.scaling;
            // Like the copy ctor, the bend list is copied so that the two definitions do not share it.
            bends = new List<IMoniker<ISheetMetalBend>>(otherRelief.bends);
            // The base contents are copied after this class's own fields.
            base.CopyContents(other);
        }
        
        #endregion Overrides for SheetMetalDef

        #region Overrides for ISheetMetalRelief<TEnum>
        public new ISheetMetalRelief<TEnum> GetEvaluation(IEvalContext context)
        {
            return (ISheetMetalRelief<TEnum>)base.GetEvaluation(context);
        }
        #endregion Overrides for ISheetMetalRelief<TEnum>

        #region Overrides for DesignBody Relief
        /// <summary>
        /// A static field in a generic class exists once per TEnum, and the static constructor sets
        /// each copy to the same key.
        /// </summary>
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
        

        static SheetMetalReliefDef()
        {
            definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        }

        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            // Creates the worker that matches the key returned by UpdateWorkerKey.
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }

        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        public override bool Update()
        {
            // This definition has nothing to recompute, so the update always reports success.
            return true;
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected internal SheetMetalReliefDef(IDeserializationProxy proxy)
            : base(proxy)
        {

        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("scaling", scaling);
            // Written as an array; SetObjectData later builds a new list from it.
            info.AddValue("bends", CollectionHelper.ToArray(bends));
            
            DeserializationProxy.SetType(info, typeof(SheetMetalReliefDef_v1<TEnum>));
        }

        /// <summary>
        /// Sets both fields directly, with no Backup call.
        /// </summary>
        internal void SetObjectData(SheetMetalReliefDef_v1<TEnum> data)
        {
            bends = new List<IMoniker<ISheetMetalBend>>(data.bends);
            scaling = data.scaling;
        }
        #endregion Serialization
    }
}
