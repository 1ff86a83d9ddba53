namespace OblaLio
{
    /// <summary>
    /// Placeholder material attached to document settings. Every setter throws, so callers must
    /// test IsDefaultMaterial before editing.
    /// </summary>
    public class DefaultMaterial : ImplicitEvaluation<IMaterial>, IMaterial
    {
        /// <summary>
        /// The Default Material implementation 
        /// This is a dumb material with no material properties, 
        /// which is used in steel bodies by default and when the user does not choose 
        /// another material and internally.
        /// Must be fictively under the document settings, to provide a moniker.
        /// </summary>
        /// <param name="parent">DocumentSettings is the parent typically</param>
        public DefaultMaterial(IDocumentSettings parent)
            : base(parent)
        { }

        /// <summary>
        /// A default material never produces occurrences, so callers get null here.
        /// </summary>
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        #region Monikers

        /// <seealso cref="Evaluation{TDef,TOcc,TDoc}.GetMoniker{T}"/>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Built from the parent's moniker, so it resolves back through the settings'
            // DefaultMaterial. This requires Parent to be set.
            return new DefaultMaterialMoniker<TEvaluation>(Parent.Moniker);
        }

        #endregion

        public bool IsFluid
        {
            get { return false; }
            set { throw Error.ReadOnly; }
        }

        public string Name
        {
            get { return BodyMaterial.UnknownMaterialName; }
            set { throw Error.ReadOnly; }
        }

        public double Density
        {
            get { return BodyMaterial.UnknownMaterialDensity; }
            set { throw Error.ReadOnly; }
        }

        public bool IsDefaultMaterial
        {
            get { return true; }
        }

        /// <summary>
        /// Empty list created per instance. The setter throws, but the getter returns this object
        /// itself, and its SetProperty calls can still change it.
        /// </summary>
        private MaterialProperties matProps = new MaterialProperties();
        public MaterialProperties MaterialProperties
        {
            get { return matProps; }
            set { throw Error.ReadOnly; }
        }

        public MaterialGaugeTable MaterialGaugeTable
        {
            get { return null; }
            set { throw Error.ReadOnly; }
        }

        public new IMaterialDef Definition
        {
            get { return (IMaterialDef)base.Definition; }
        }

        public new IDocumentSettings Parent
        {
            get { return (IDocumentSettings)base.Parent; }
            set { base.Parent = (IEvaluation)value; }
        }

        public IMoniker<IMaterial> Moniker
        {
            get { return GetMoniker<IMaterial>(Context); }
        }

        IMoniker<IMaterial> IMaterial.Moniker
        {
            get
            {
                return GetMoniker<IMaterial>(this.Context);
            }
        }

        /// <summary>
        /// This interface method cannot be overloaded and here it simply wraps the 
        /// strongly typed overload <see cref="GetTargetMoniker"/>.
        /// </summary>
        IMoniker<IMaterial> IMaterial.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IMaterial>(sourceContext);
        }

        public IMoniker<IMaterial> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IMaterial>(sourceContext);
        }

        public bool IsDeleted
        {
            get
            {
                // With no parent the material counts as deleted, because it only exists under
                // document settings.
                IDocumentSettings parent = this.Parent;
                return parent == null || parent.IsDeleted;
            }
        }

        /// <summary>
        /// Does nothing on purpose. The default material lives and dies with its settings, as
        /// IsDeleted shows.
        /// </summary>
        public override void Delete()
        {
        }

    }

}
