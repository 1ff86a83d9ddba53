/*
 * Represents a part as seen through a transform instance and forwards most of the part interface
 * to one of two targets. Child lists and walks (components, bodies, meshes, datums, parts) are
 * read from the wrapped Original. Each element is then mapped into this occurrence's context with
 * GetOccurrence or GetOccurrences, so callers receive occurrences and not the underlying objects.
 * Settings that do not depend on placement (part type, share-topology mode, configurations,
 * material, mirror flags, pattern transforms) are read from the Master, and their setters write to
 * the Master rather than storing anything here. The same object also answers as a component
 * pattern and pattern container through explicit interface implementations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Drawing;

namespace OblaLio 
{
    public class PartOcc : TransformOcc, IOccurrence<IComponentPattern>, IOccurrence<IPatternContainer>, IPartOcc
    {
        /// <summary>
        /// Both the placing instance and the wrapped part go to TransformOcc. CreateOccurrence
        /// passes this occurrence as the original, so Original can itself be a PartOcc and form a
        /// chain of occurrences.
        /// </summary>
        public PartOcc(ITransformInstance instance, IPart original) : base(instance, original) { }

        #region IPartOcc Members

        /// <summary>
        /// Narrows the base Original to IPart. The cast holds because the only constructor accepts
        /// an IPart, either from its caller or from CreateOccurrence passing this object.
        /// </summary>
        public new IPart Original
        {
            get
            {
                return (IPart)base.Original;
            }
        }

        /// <summary>
        /// Narrowed to IPart like Original. The configuration, type and material members further
        /// down read and write through this property instead of Original.
        /// </summary>
        public new IPart Master
        {
            get
            {
                return (IPart)base.Master;
            }
        }

        /// <summary>
        /// Builds a moniker for this part resolved against the given context rather than against
        /// this occurrence's own Context, which the Moniker property uses.
        /// </summary>
        public IMoniker<IPart> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPart>(sourceContext);
        }

        public IMoniker<IPart> Moniker
        {
            get
            {
                return GetMoniker<IPart>(Context);
            }
        }

        public new IPartDef Definition
        {
            get
            {
                return (IPartDef)base.Definition;
            }
        }

        /// <summary>
        /// The getter casts the stored parent to IDesign. The setter accepts only an IDesign, so
        /// values stored through it satisfy that cast.
        /// </summary>
        public new IDesign Parent
        {
            get
            {
                return (IDesign)base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// Lets the IEvalSpace view return the same IPartDef that the public Definition narrows to.
        /// </summary>
        IEvalSpaceDef IEvalSpace.Definition
        {
            get
            {
                return Definition;
            }
        }

        public TCompositeFaceRelationship GetCompositeFaceRelationship<TCompositeFaceRelationship>(INominalFace nomFace) where TCompositeFaceRelationship : class, ICompositeFaceRelationship
        {
            throw Occurrence.ErrorNotSupported;
        }

        public TCompositeEdgeRelationship GetCompositeEdgeRelationship<TCompositeEdgeRelationship>(INominalEdge nomEdge) where TCompositeEdgeRelationship : class, ICompositeEdgeRelationship
        {
            throw Occurrence.ErrorNotSupported;
        }

        /// <summary>
        /// Wraps this occurrence, not its Original, so an occurrence of an occurrence is another
        /// PartOcc whose Original is this object. The instance must be an ITransformInstance; any
        /// other IInstance makes the cast throw InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new PartOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region IEvalSpaceOcc Members

        /// <summary>
        /// Seen as an evaluation space, the parent is typed as a root evaluation and the getter
        /// casts the IDesign Parent. The setter converts with `as`, so a value that is not an
        /// IEvaluation is stored as null.
        /// </summary>
        IRootEvaluation IEvalSpace.Parent
        {
            get
            {
                return (IRootEvaluation)Parent;
            }
            set
            {
                base.Parent = value as IEvaluation;
            }
        }

        /// <summary>
        /// These explicit members return the same IPart Original and Master, typed as IEvalSpace,
        /// so every interface view of this object reaches the same two targets.
        /// </summary>
        IEvalSpace IEvalSpaceOcc.Original
        {
            get
            {
                return Original;
            }
        }

        IEvalSpace IEvalSpaceOcc.Master
        {
            get
            {
                return Master;
            }
        }

        #endregion

        #region IOccurrence<IEvalSpace> Members

        /// <summary>
        /// Same targets as the IEvalSpaceOcc members above, exposed for the generic occurrence
        /// interface.
        /// </summary>
        IEvalSpace IOccurrence<IEvalSpace>.Original
        {
            get
            {
                return Original;
            }
        }

        IEvalSpace IOccurrence<IEvalSpace>.Master
        {
            get
            {
                return Master;
            }
        }

        #endregion

        #region IHasMoniker<IEvalSpace> Members

        /// <summary>
        /// Each moniker interface builds an IEvalSpace-typed moniker from the same Context as the
        /// IPart Moniker. Only the type argument differs.
        /// </summary>
        IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.Moniker
        {
            get
            {
                return GetMoniker<IEvalSpace>(Context);
            }
        }

        IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEvalSpace>(sourceContext);
        }

        #endregion

        #region IEvalSpace Members

        IMoniker<IEvalSpace> IEvalSpace.Moniker
        {
            get
            {
                return GetMoniker<IEvalSpace>(Context);
            }
        }

        IMoniker<IEvalSpace> IEvalSpace.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEvalSpace>(sourceContext);
        }

        #endregion

        #region IPart Members

        /// <summary>
        /// Each list getter below takes the matching list from the Original and maps it with
        /// GetOccurrences. Its elements are therefore occurrences in this context rather than the
        /// Original's own objects.
        /// </summary>
        public IList<IComponent> Components
        {
            get
            {
                return GetOccurrences<IComponent>(Original.Components);
            }
        }

        public IList<IMatingCondition> MatingConditions
        {
            get
            {
                return GetOccurrences<IMatingCondition>(Original.MatingConditions);
            }
        }

        public IList<INominalBody> Bodies
        {
            get
            {
                return GetOccurrences<INominalBody>(Original.Bodies);
            }
        }

        public IList<IBillOfMaterials> BillsOfMaterials
        {
            get
            {
                return GetOccurrences<IBillOfMaterials>(Original.BillsOfMaterials);
            }
        }

        public IList<IRefImage> RefImages
        {
            get
            {
                return GetOccurrences<IRefImage>(Original.RefImages);
            }
        }

        public IList<ISpotWeld> SpotWelds
        {
            get
            {
                return GetOccurrences<ISpotWeld>(Original.SpotWelds);
            }
        }

        public IList<IWeldObject> Welds
        {
            get
            {
                return GetOccurrences<IWeldObject>(Original.Welds);
            }
        }

        public IList<IDesignBody> DesignBodies
        {
            get
            {
                return GetOccurrences<IDesignBody>(Original.DesignBodies);
            }
        }

        public IList<IMesh> Meshes
        {
            get
            {
                return GetOccurrences<IMesh>(Original.Meshes);
            }
        }

        public IEnumerable<IMesh> WalkAllMeshes
        {
            get
            {
                // The walk properties are iterators: nothing runs until enumeration starts. Each
                // element of the Original's walk is then mapped one at a time with GetOccurrence,
                // so a caller that stops early maps only the elements it consumed.
                foreach (IMesh eval in Original.WalkAllMeshes)
                {
                    yield return GetOccurrence<IMesh>(eval);
                }
            }
        }

        public IEnumerable<INominalBody> WalkAllBodies
        {
            get
            {
                foreach (INominalBody body in Original.WalkAllBodies)
                {
                    yield return GetOccurrence<INominalBody>(body);
                }
            }
        }

        public IEnumerable<INominalBody> WalkUnConcealedBodies
        {
            get
            {
                foreach (INominalBody body in Original.WalkUnConcealedBodies)
                {
                    yield return GetOccurrence<INominalBody>(body);
                }
            }
        }

        public IEnumerable<IPart> WalkUnConcealedParts
        {
            get
            {
                foreach (IPart part in Original.WalkUnConcealedParts)
                {
                    yield return GetOccurrence<IPart>(part);
                }
            }
        }

        public IEnumerable<IPart> WalkParts
        {
            get
            {
                foreach (IPart part in Original.WalkParts)
                {
                    yield return GetOccurrence<IPart>(part);
                }
            }
        }

        public IEnumerable<IPart> WalkPartMasters
        {
            get
            {
                // Unlike the other walks, the Master's sequence is returned as is, with no
                // GetOccurrence mapping, so its elements are master parts.
                return Master.WalkPartMasters;
            }
        }

        public IEnumerable<TChild> WalkChildren<TChild>(IPart rootPart = null) where TChild : class, IEvaluation
        {
            // The rootPart argument goes to the Original unchanged. Each resulting child is mapped
            // with GetOccurrence through a LINQ Select, which is also deferred until enumeration.
            return Original.WalkChildren<TChild>(rootPart).Select<TChild, TChild>(GetOccurrence<TChild>);
        }

        public IList<IDatum> Datums
        {
            get
            {
                return GetOccurrences<IDatum>(Original.Datums);
            }
        }

        public IEnumerable<IDatum> WalkDatums
        {
            get
            {
                foreach (IDatum datum in Original.WalkDatums)
                {
                    yield return GetOccurrence<IDatum>(datum);
                }
            }
        }

        public IList<MatingDependency> GetMatingDependencies(IComponent component, MatingDependencyFilter option, bool bothWays)
        {
            // The component is cast to IOccurrence<IComponent> to reach its Original, so a plain
            // component throws InvalidCastException. The query runs on this part's Original. Each
            // returned dependency is rebuilt with its mating condition mapped into this context,
            // and its AIsTarget flag is copied over.
            return Original.GetMatingDependencies(((IOccurrence<IComponent>)component).Original, option, bothWays).ConvertAll(dependency => new MatingDependency(GetOccurrence<IMatingCondition>(dependency.MatingCondition), dependency.AIsTarget));
        }

        public IDefaultEdgeTreatment DefaultEdgeTreatment
        {
            get
            {
                throw Error.NotImplementedException(this);
            }
            set
            {
                throw Error.NotImplementedException(this);
            }
        }

        public IDictionary<INominalEdge, IEdgeTreatment> EdgeTreatmentTable
        {
            get
            {
                throw Error.NotImplementedException(this);
            }
        }

        public IDictionary<INominalFace, IFaceTreatment> FaceTreatmentTable
        {
            get
            {
                throw Error.NotImplementedException(this);
            }
        }

        public IMultiValueDictionary<INominalFace, IEvaluation> FaceAttributes
        {
            get
            {
                throw Error.NotImplementedException(this);
            }
        }

        public IMultiValueDictionary<INominalEdge, IEvaluation> EdgeAttributes
        {
            get
            {
                throw Error.NotImplementedException(this);
            }
        }

        public ICoordinateSystem WorldOrigin
        {
            get
            {
                // Single child objects are mapped the same way as the lists: the Original's
                // coordinate system or thread table is fetched and passed through GetOccurrence.
                return GetOccurrence<ICoordinateSystem>(Original.WorldOrigin);
            }
        }

        public INominalThreadTable ThreadTable
        {
            get
            {
                return GetOccurrence<INominalThreadTable>(Original.ThreadTable);
            }
        }

        public bool HasMirrorRelationships
        {
            get
            {
                // Mirror flags come from the Master, so they report the same value whatever
                // placement this occurrence has.
                return Master.HasMirrorRelationships;
            }
        }

        public bool HasLocalMirrorRelationships
        {
            get
            {
                return Master.HasLocalMirrorRelationships;
            }
        }

        public void AddFaceColorOverride(INominalFace nomFace, Color color)
        {
            throw Error.NotImplementedException(this);
        }

        public bool HasFaceColorOverride(INominalFace nomFace)
        {
            throw Error.NotImplementedException(this);
        }

        public void RemoveFaceColorOverride(INominalFace nomFace)
        {
            throw Error.NotImplementedException(this);
        }

        public void AddColorMaterial(IEvaluation eval, IColorMaterial material)
        {
            throw Error.NotImplementedException(this);
        }

        public bool HasColorMaterial(IEvaluation eval)
        {
            throw Error.NotImplementedException(this);
        }

        public void RemoveColorMaterial(IEvaluation eval)
        {
            throw Error.NotImplementedException(this);
        }

        public ICollection<TFaceRelationship> GetFaceRelationships<TFaceRelationship>(INominalFace nomFace) where TFaceRelationship : class, IFaceRelationship
        {
            throw Error.NotImplementedException(this);
        }

        public TFaceGroup GetFaceGroup<TFaceGroup>(INominalFace nomFace) where TFaceGroup : class, IFaceGroup
        {
            throw Error.NotImplementedException(this);
        }

        public bool IsConcealedInside(IPart containingAssembly)
        {
            // A part occurrence passed as the assembly is unwrapped one level to its Original, and
            // a plain IPart is used unchanged. For example, asking whether this occurrence is
            // concealed in another occurrence becomes asking whether this.Original is concealed in
            // that occurrence's Original.
            IPartOcc partOcc = containingAssembly as IPartOcc;
            if (partOcc != null)
            {
                containingAssembly = partOcc.Original;
            }
            return Original.IsConcealedInside(containingAssembly);
        }

        /// <summary>
        /// From here through TryGetPart, every member forwards to the Master, setters included.
        /// Changing the type, share-topology mode or configurations through an occurrence therefore
        /// changes them on the Master.
        /// </summary>
        public PartType Type
        {
            get
            {
                return Master.Type;
            }
            set
            {
                Master.Type = value;
            }
        }

        public bool HasLegacyShareTopology
        {
            get
            {
                return Master.HasLegacyShareTopology;
            }
            set
            {
                Master.HasLegacyShareTopology = value;
            }
        }

        public ShareTopologyType ShareTopology
        {
            get
            {
                return Master.ShareTopology;
            }
            set
            {
                Master.ShareTopology = value;
            }
        }

        public IConfigurable ConfigurableRoot
        {
            get
            {
                return Master.ConfigurableRoot;
            }
            set
            {
                Master.ConfigurableRoot = value;
            }
        }

        /// <summary>
        /// Configuration calls return the Master's success flag unchanged. This class does no name
        /// checking or duplicate detection.
        /// </summary>
        public bool AddConfiguration(string name, bool explodable, IPart assemblyRoot)
        {
            return Master.AddConfiguration(name, explodable, assemblyRoot);
        }

        public bool CopyConfiguration(string source, string name)
        {
            return Master.CopyConfiguration(source, name);
        }

        public bool DeleteConfiguration(string name)
        {
            return Master.DeleteConfiguration(name);
        }

        public bool RenameConfiguration(string name, string newName)
        {
            return Master.RenameConfiguration(name, newName);
        }

        public bool ConfigurationExists(string name)
        {
            return Master.ConfigurationExists(name);
        }

        public IEnumerable<string> Configurations
        {
            get
            {
                return Master.Configurations;
            }
        }

        public bool HasConfigurations
        {
            get
            {
                return Master.HasConfigurations;
            }
        }

        /// <summary>
        /// The optional null name is passed on as is; the Master decides what a null name selects.
        /// </summary>
        public bool SetActiveConfiguration(string name = null)
        {
            return Master.SetActiveConfiguration(name);
        }

        public bool TryGetActiveConfiguration(out string name)
        {
            return Master.TryGetActiveConfiguration(out name);
        }

        public bool HasActiveConfiguration
        {
            get
            {
                return Master.HasActiveConfiguration;
            }
        }

        public bool HasActiveExplodableConfiguration
        {
            get
            {
                return Master.HasActiveExplodableConfiguration;
            }
        }

        /// <summary>
        /// The component is forwarded without unwrapping, unlike in GetMatingDependencies, so the
        /// Master receives exactly the object the caller passed.
        /// </summary>
        public void SetActiveConfigurationTransform(IComponent component, Matrix transform)
        {
            Master.SetActiveConfigurationTransform(component, transform);
        }

        public bool TryGetActiveConfigurationTransform(IComponent component, out Matrix transform)
        {
            return Master.TryGetActiveConfigurationTransform(component, out transform);
        }

        public bool SuppressActiveConfiguration
        {
            get
            {
                return Master.SuppressActiveConfiguration;
            }
            set
            {
                Master.SuppressActiveConfiguration = value;
            }
        }

        public bool IsActiveConfigurationExplodable
        {
            get
            {
                return Master.IsActiveConfigurationExplodable;
            }
            set
            {
                Master.IsActiveConfigurationExplodable = value;
            }
        }

        public bool TryGetPart(out IPart part)
        {
            return Master.TryGetPart(out part);
        }

        #region IPatternBase Members
        /// <summary>
        /// The pattern interfaces reuse the part itself. Original and Master are cast to
        /// IPatternBase, and the component-pattern parent is this occurrence.
        /// </summary>
        IPatternBase IPatternBaseOcc.Original
        {
            get
            {
                return (IPatternBase)this.Original;
            }
        }

        IPatternBase IPatternBaseOcc.Master
        {
            get
            {
                return (IPatternBase)this.Master;
            }
        }

        IPatternBase IOccurrence<IPatternBase>.Original
        {
            get 
            {
                return (IPatternBase)this.Original; 
            }
        }

        IPatternBase IOccurrence<IPatternBase>.Master
        {
            get 
            {
                return (IPatternBase)this.Master; 
            }
        }

        IPart IComponentPattern.ComponentParent
        {
            get 
            { 
                return this; 
            }
        }

        IList<IComponentPatternMember> IComponentPattern.Members
        {
            get 
            { 
                // Members are gathered with GetChildren on this occurrence, not read from the
                // Original, so they come from this occurrence's own children.
                return this.GetChildren<IComponentPatternMember>(); 
            }
        }

        IList<IPatternMemberBase> IPatternBase.Members
        {
            get
            {
                // Re-types the component-pattern member list as IPatternMemberBase with an
                // identity delegate. Each element is the same object, only seen through the base
                // interface.
                return ListHelper.ConvertAll<IComponentPatternMember, IPatternMemberBase>(((IComponentPattern)this).Members, delegate(IComponentPatternMember partPatternMember) { return partPatternMember; });
            }
        }

        IList<Matrix> IPatternBase.Transforms
        {
            get 
            { 
                // Pattern transforms and the pattern origin come from the Master.
                // TryGetPatternOrigin returns the Master's int result and origin point unchanged.
                return ((IPatternBase)this.Master).Transforms; 
            }
        }

        int IPatternBase.TryGetPatternOrigin(bool ignoreCommonFaces, out Point3D origin)
        {
            return ((IPatternBase)this.Master).TryGetPatternOrigin(ignoreCommonFaces, out origin);
        }

        public PatternBase PatternBase 
        {
            get
            {
                // Both reading and assigning PatternBase act on the Master's pattern view.
                return ((IPatternBase)this.Master).PatternBase; 
            }
            set
            {
                ((IPatternBase)this.Master).PatternBase = value; 
            }
        }

        #endregion

        #region IPatternContainer Members

        ICollection<IPatternBase> IPatternContainer.Patterns
        {
            get 
            { 
                // Patterns, like Members, come from GetChildren on this occurrence.
                return this.GetChildren<IPatternBase>(); 
            }
        }

        #endregion

        #region IOccurrence<IComponentPattern> Members

        /// <summary>
        /// These return the IPart values without a cast, which compiles only because IPart converts
        /// implicitly to IComponentPattern.
        /// </summary>
        IComponentPattern IOccurrence<IComponentPattern>.Original
        {
            get 
            { 
                return this.Original; 
            }
        }

        IComponentPattern IOccurrence<IComponentPattern>.Master
        {
            get 
            { 
                return this.Master; 
            }
        }
        
        #endregion

        #region IPatternContainer Members

        /// <summary>
        /// Same pattern as above: the IPart Original and Master convert implicitly to
        /// IPatternContainer.
        /// </summary>
        IPatternContainer IOccurrence<IPatternContainer>.Original
        {
            get 
            { 
                return this.Original; 
            }
        }

        IPatternContainer IOccurrence<IPatternContainer>.Master
        {
            get 
            {
                return this.Master; 
            }
        }

        #endregion
        #region IHasMaterial Members

        public IMaterial OverrideMaterial
        {
            get
            {
                // Material is held on the Master. Setting OverrideMaterial here changes the
                // Master's override, and EffectiveMaterial reads the Master's resolved value.
                return Master.OverrideMaterial;
            }
            set
            {
                Master.OverrideMaterial = value;
            }
        }

        public IMaterial EffectiveMaterial
        {
            get
            {
                return Master.EffectiveMaterial;
            }
        }

        #endregion

        #region IHasDetailSettings<IScaledDetailSettings> Members

        public IScaledDetailSettings DetailSettings
        {
            get
            {
                // The Original is cast to IHasScaledDetailSettings, and that cast throws if it is
                // not one. Its settings object is then mapped into this context. DemandSettings
                // below works the same way.
                return GetOccurrence(((IHasScaledDetailSettings)Original).DetailSettings);
            }
        }

        public IScaledDetailSettings DemandSettings
        {
            get
            {
                return GetOccurrence(((IHasScaledDetailSettings)Original).DemandSettings);
            }
        }

        public double SettingsScale
        {
            get
            {
                // Falls back to 1 when there are no detail settings. For example, settings with
                // Scale 2 give 2, and a null settings object gives 1. The DetailSettings getter
                // runs twice, once for the null test and once for Scale.
                if (DetailSettings != null)
                    return DetailSettings.Scale;
                return 1;
            }
        }

        #endregion

        #region IHasDetailSettings Members

        public double SettingsLineStyleScale
        {
            get
            {
                // Line styles scale by the same factor as the detail settings.
                return SettingsScale;
            }
        }

        IDetailSettings IHasDetailSettings.DetailSettings
        {
            get
            {
                // The untyped view reads the Master's settings directly with no mapping, while the
                // typed properties read the Original and map through GetOccurrence.
                return ((IHasDetailSettings)Master).DetailSettings;
            }
        }

        #endregion

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings
        {
            get
            {
                // Object-level detail settings follow the scaled ones: the Original is cast to the
                // interface, and its DetailSettings or DemandSettings value is mapped into this
                // context.
                return GetOccurrence(((IHasDetailSettings<IObjectDetailSettings>)Original).DetailSettings);
            }
        }

        IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings
        {
            get
            {
                return GetOccurrence(((IHasDetailSettings<IObjectDetailSettings>)Original).DemandSettings);
            }
        }
    
        IHasVisibility IOccurrence<IHasVisibility>.Master
        {
            // The visibility occurrence view returns the same Master and Original as every other
            // interface on this class.
            get { return Master; }
        }

        IHasVisibility IOccurrence<IHasVisibility>.Original
        {
            get { return Original; }
        }
    }
        #endregion
    
}
