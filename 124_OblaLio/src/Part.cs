using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using OblaLio.Collections;
using OblaLio.ComponentConstraintSolver;
using OblaLio.Geometry;

namespace OblaLio {
	/// <summary>
	/// A part is the reusable definition of some subset of a model.
	/// </summary>
	/// <remarks>
	/// When inserted as a component, a part corresponds to an assembly.
	/// When the part contains a single body, the part corresponds to a single part.
	/// </remarks>
	public class Part : Evaluation, IPart, IComponentPattern, IPatternBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IPatternContainer, IHasLightWeightOccurrenceVisibility, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IHasMoniker<IPart>, IEvalSpace, IHasMoniker<IEvalSpace>, IHasMaterial, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IConfigurable {
		
		#region Construct
		
		private ObjectId lastSelfUpdateState = ObjectId.Empty;
		
		//
		// Constructors (called from PartDef.OnCreateEvaluation)
		//
		
		protected internal Part( IEvalContext context, IPartDef def ) : base( context, def ) {
		}
		
		#region IHasMoniker<IEvalSpace>.Moniker
		
		//
		// Moniker from IHasMoniker<IEvalSpace>
		//
		
		/// <summary>
		/// Gets the moniker of the evaluation space that the caller wants.
		/// </summary>
		/// <remarks>
		/// This is a target moniker, which resolves into a moniker for the respective context.
		/// </remarks>
		IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.Moniker {
			get { return base.GetMoniker<IEvalSpace>(Context); }
		}
		
		#endregion
		
		#region IHasMoniker<IEvalSpace>.GetTargetMoniker
		
		/// <summary>
		/// Gets the target moniker for a given source context.
		/// </summary>
		/// <remarks>
		/// <code>target = source.Context.Resolve(target).SourceContext</code>
		/// </remarks>
		IMoniker<IEvalSpace> IHasMoniker<IEvalSpace>.GetTargetMoniker(IEvalContext sourceContext) {
			return base.GetMoniker<IEvalSpace>(sourceContext);
		}
		
		#endregion
		
		#region IEvalSpace.Moniker
		
		/// <summary>
		/// Gets the global moniker for this object.
		/// </summary>
		IMoniker<IEvalSpace> IEvalSpace.Moniker {
			get { return base.GetMoniker<IEvalSpace>(Context); }
		}
		
		#endregion
		
		#region IEvalSpace.GetTargetMoniker
		
		/// <summary>
		/// Gets the target moniker for the specified source context.
		/// </summary>
		IMoniker<IEvalSpace> IEvalSpace.GetTargetMoniker(IEvalContext sourceContext) {
			return base.GetMoniker<IEvalSpace>(sourceContext);
		}
		
		#endregion
		
		//
		// From IPart
		//
		
		#region IPart.GetTargetMoniker
		
		/// <summary>
		/// Gets the target moniker for the specified source context.
		/// </summary>
		/// <param name="sourceContext">The source context.</param>
		/// <returns>An <see cref="IMoniker"/>.</returns>
		public IMoniker<IPart> GetTargetMoniker(IEvalContext sourceContext) {
			return base.GetMoniker<IPart>(sourceContext);
		}
		
		#endregion
		
		#region IHasMoniker<IPart>.Moniker
		
		/// <summary>
		/// Gets the moniker for this part.
		/// </summary>
		/// <value>An <see cref="IMoniker{IPart}"/>.</value>
		public IMoniker<IPart> Moniker {
			get { return base.GetMoniker<IPart>(Context); }
		}
		
		#endregion
		
		#region IPart.Definition
		
		/// <summary>
		/// Gets the part's definition.
		/// </summary>
		/// <value>The <see cref="IPartDef"/>.</value>
		public IPartDef Definition {
			get { return (IPartDef)base.Definition; }
		}
		
		IEvalSpaceDef IEvalSpace.Definition {
			get { return Definition; }
		}
		
		#endregion
		
		#region IPart.Parent
		
		/// <summary>
		/// Gets the part's parent design.
		/// </summary>
		/// <value>The <see cref="IDesign"/>.</value>
		public IDesign Parent {
			get { return (IDesign)base.Parent; }
			set { base.Parent = value; }
		}
		
		IRootEvaluation IEvalSpace.Parent {
			get { return (IRootEvaluation)base.Parent; }
			set { base.Parent = value; }
		}
		
		#endregion
		
		#endregion
		
		#region Patterns
		
		IList<Matrix> IPatternBase.Transforms {
			get { return ListHelper.ConvertAll<IPatternMemberBase, Matrix>( ((IPatternBase)this).Members, member => member.Transform ); }
		}
		
		IPart IComponentPattern.ComponentParent {
			get { return this; }
		}
		
		IList<IComponentPatternMember> IComponentPattern.Members {
			get { return GetChildren<IComponentPatternMember>(); }
		}
		
		IList<IPatternMemberBase> IPatternBase.Members {
			get { return ListHelper.ConvertAll<IComponentPatternMember, IPatternMemberBase>( ((IComponentPattern)this).Members ); }
		}
		
		int IPatternBase.TryGetPatternOrigin( bool ignoreCommonFaces, out Point3D origin ) {
			return TryGetPatternOrigin( this, ignoreCommonFaces, out origin );
		}
		
		/// <summary>
		/// Returns -1 when there are no members or no bounds, and 0 on success with origin set to
		/// the centre of the bounds. The first member is always used. If it has empty bounds, the
		/// union of everything under its source occurrence is used instead.
		/// </summary>
		private static int TryGetPatternOrigin( IPatternBase pattern, bool ignoreCommonFaces, out Point3D origin ) {
			origin = Point3D.Origin;
			if( pattern.Members.Count == 0 ) return -1;
			
			// The first member is cast without a null check, so every member in a Part pattern
			// must be a component pattern member.
			var firstMember = pattern.Members[0] as IComponentPatternMember;
			Box box = ((IBounded)firstMember).GetBoundingBox( Matrix.Identity );
			if( box.IsEmpty ) {
				IPartOcc sourceOcc = firstMember.SourceOccurrence;
				if( sourceOcc != null ) {
					foreach( IEvaluation child in sourceOcc.WalkChildren<IEvaluation>() ) {
						var bounded = child as IBounded;
						if( bounded != null ) box = Box.Unite( box, bounded.GetBoundingBox( Matrix.Identity ) );
					}
				}
			}
			if( box.IsEmpty ) return -1;
			
			origin = box.Center;
			return 0;
		}
		
		/// <summary>
		/// Gets or sets the pattern base of the part.
		/// </summary>
		public PatternBase PatternBase {
			get { return Definition.PatternBase; }
			set { Definition.PatternBase = value; }
		}
		
		ICollection<IPatternBase> IPatternContainer.Patterns {
			get { return GetChildren<IPatternBase>(); }
		}
		
		#endregion
		
		#region Update
		
		/// <summary>
		/// Records the state of the object when an update is starts.
		/// </summary>
		/// <param name="state">The <see cref="IUpdateState" /> representing the state.</param>
		/// <remarks>
		/// This is called by <see cref="Update" /> before any other
		/// events occur.  It should not be overridden.
		/// </remarks>
		public new void RecordUpdateState(IUpdateState state) {
			// Clears the caches derived from children when an update begins, so no stale table
			// survives into the update. Update clears most of them again and also drops the solver
			// cache, partsToSet and the configuration cache.
			base.RecordUpdateState(state);
			edgeTreatmentTable = null;
			faceTreatmentTable = null;
			faceAttributes = null;
			edgeAttributes = null;
			subcomponentsHaveMirrorRelationships = null;
			componentConstraintInfo = null;
		}
		
		/// <summary>
		/// Called by the API to have the part update itself after changes have occurred.
		/// </summary>
		public new void Update() {
			/// <remarks>
			/// Do not call this yourself. Call Reset to force an update.
			/// </remarks>
			base.Update();
			edgeTreatmentTable = null;
			faceTreatmentTable = null;
			faceAttributes = null;
			edgeAttributes = null;
			componentConstraintInfo = null;
			constraintSolutionCache = null;
			// partsToSet is cleared under the same lock the ConfigurableRoot setter holds. A later
			// set then rebuilds the tracked set from a fresh walk.
			lock (partsToSetLock) {
				partsToSet = null;
			}
			UpdateConfigurableCache();
		}
		
		#endregion
		
		#region CreateOccurrence
		
		/// <summary>
		/// Creates an evaluation occurrence of the part containing the specified immediate instance.
		/// </summary>
		/// <param name="instance">The immediate instance.</param>
		/// <returns>The derived occurrence.</returns>
		public override IOccurrence CreateOccurrence(IInstance instance) {
			/// <remarks>
			/// <note name="eval" type="override">
			/// The default implementation creates an occurrence of the most specific type based on
			/// the evaluation that the definition creates.  An override is not required unless a different
			/// occurrence type is needed.
			/// </note>
			/// </remarks>
			return new PartOcc((ITransformInstance)instance, this);
		}
		
		#endregion
		
		#region GetChildren <explicit>
		
		private CachedChildren cachedChildren = new CachedChildren( true );
		
		private TChild[] GetExplicitChildren<TChild>() where TChild : class, IEvaluation {
			return cachedChildren.GetChildren<TChild>( this );
		}
		
		#endregion
		
		#region GetChildren
		
		/// <summary>
		/// Gets the immediate children of the specified type.
		/// </summary>
		public override IList<TChild> GetChildren<TChild>() {
			// The explicit children come from the cache. The thread table and world origin are
			// added only when TChild can hold them, and the array is returned unchanged when
			// neither applies.
			TChild[] children = GetExplicitChildren<TChild>();
			
			var implicitChildren = new LazyList<TChild>();
			if( AssignabilityTypeHelper<TChild, INominalThreadTable>.IncludeChildrenOfType ) {
				TChild result = ThreadTable as TChild;
				if( result != null ) implicitChildren.Add( result );
			}
			if( AssignabilityTypeHelper<TChild, ICoordinateSystem>.IncludeChildrenOfType ) {
				TChild result = WorldOrigin as TChild;
				if( result != null ) implicitChildren.Add( result );
			}
			
			if( implicitChildren.Count < 1 ) return children;
			else return CompoundList<TChild>.Create( children, implicitChildren.List );
		}
		
		#endregion
		
		#region StringFormat
		
		/// <summary>
		/// Gets the formatting for the string representation of an evaluation.
		/// </summary>
		/// <value>The format used by <see cref="IEvaluation.ToString()"/>.</value>
		protected override StringFormat StringFormat {
			get {
				/// <remarks>
				/// <note name="style" type="override">
				/// If you override <see cref="StringFormat"/> then the response should be created by calling
				/// the base implementation, to include the base properties.  Otherwise, you can add to or 
				/// override these properties.
				/// </note>
				/// </remarks>
				StringFormat result = base.StringFormat;
				try {
					if( !IsDeleted && !InDocumentUpdate ) {
						// Name lookup is skipped for deleted parts and during a document update,
						// and any failure is swallowed. Producing a string for display or
						// debugging therefore never throws.
						result.AddProperty<string>( "name", GetPartName( this ) );
					}
				} catch( Exception ) { }
				return result;
			}
		}
		
		#endregion
		
		#region ConstraintSolutionCache
		
		private ConstraintSolutionCache constraintSolutionCache;
		/// <summary>
		/// ComponentConstraintSolver interim-use only
		/// </summary>
		public OblaLio.ComponentConstraintSolver.ConstraintSolutionCache ConstraintSolutionCache {
			get {
				return constraintSolutionCache;
			}
			set {
				constraintSolutionCache = value;
			}
		}
		
		#endregion
		
		#region ComponentConstraintInfo
		
		private ComponentConstraintInfo componentConstraintInfo;
		/// <summary>
		/// ComponentConstraintInfo for this part if there are assembly mating conditions.
		/// </summary>
		public ComponentConstraintInfo ComponentConstraintInfo {
			get {
				// A solver cache, while one is set, takes priority over the locally built info.
				// The local info is built on demand and then kept until the next update.
				if( ConstraintSolutionCache != null ) {
					return ConstraintSolutionCache.Info;
				}
				
				CheckUpdate();
				if( componentConstraintInfo == null ) componentConstraintInfo = ComponentConstraintInfo.TryCreate( this, null );
				return componentConstraintInfo;
			}
		}
		
		#endregion
		
		#region ModelSpaceOfPart
		
		/// <summary>
		/// Returns the part, 
		/// if the specified evaluation is in the model space of the part (assembly or otherwise),
		/// which means it is not in a nested modelspace.
		/// </summary>
		/// <returns>The part or null.</returns>
		/// <remarks>
		/// For example, an evaluation in the model space of the parent or an empty sketch
		/// that may affect nothing (and therefore, has no immediate parent instance),
		/// will return the parent part.
		/// If you need to locate the instance too, use 
		/// <see cref="TryGetObjectInRootPartMasterSpace&lt;TEvaluation>(TEvaluation,out IPart,out TEvaluation)"/>.
		/// </remarks>
		public static IPart GetModelSpace( IEvaluation obj ) {
			if( obj == null ) return null;
			var occ = obj as IOccurrence;
			// An occurrence is judged by its root instance, the instance in the outermost space.
			if( occ != null ) obj = occ.RootInstance;
			return obj.GetParentOrSelf<IPart>();
		}
		
		/// <summary>
		/// Decides whether obj lies directly in part's model space. An occurrence counts only when
		/// its root instance is a component whose immediate parent is part. Otherwise the
		/// definition chain is compared. With noneOK true, an object whose definition sits under
		/// the source of a component's source also counts, as does an object that belongs to no
		/// part at all.
		/// </summary>
		static bool IsInModelSpaceOfPartOrNoneAtAll( IEvaluation obj, IPart part, bool noneOK ) {
			if( obj == null ) return false;
			
			var occ = obj as IOccurrence;
			if( occ != null ) {
				// occurrence is marking the relationship that we are trying to determine
				obj = occ.RootInstance;
				
				var childComp = obj as IPartComponent;
				if( childComp != null ) return part.IsImmediateParentOf( childComp );
			}
			
			IDefinition objDef = obj.Definition;
			if( objDef != null ) {
				IPartDef parentDef = part.Definition;
				if( parentDef != null ) {
					IPartDef childDef = objDef.GetParentOrSelf<IPartDef>();
					if( childDef == parentDef ) return true;
					
					if( noneOK ) {
						// Check the mating structure, maybe it's a "going to be"
						bool found = false;
						// Looks two levels down only: the sources of part's components, then the
						// sources of their components. Deeper nesting is not searched.
						foreach( IComponent comp in part.Components ) { // sub-pairs
							if( comp.Source != null ) foreach( IComponent subComp in comp.Source.Components ) { // parts
									if( subComp.Source != null ) {
										IPartDef subDef = subComp.Source.Definition;
										if( childDef == subDef ) {
											found = true;
											break;
										}
									}
								}
						}
						if( found ) return true;
					}
					return noneOK && childDef == null;
				}
			}
			
			var childPart = obj.GetParentOrSelf<IPart>();
			if( childPart == part ) return true;
			return noneOK && childPart == null;
		}
		
		/// <summary>
		///     Returns true, if the specified evaluation is in the (root) model space of the specified part or
		///     None at all. Sub-model spaces will not satisfy this requirement.
		/// </summary>
		public static bool IsInModelSpaceOfPartOrNoneAtAll( IEvaluation obj, IPart part ) {
			return IsInModelSpaceOfPartOrNoneAtAll( obj, part, true );
		}
		
		/// <summary>
		///     Returns true, if the specified evaluation is in the (root) model space of the specified part.
		///     Sub-model spaces will not satisfy this requirement.
		/// </summary>
		public static bool IsInModelSpaceOfPart( IEvaluation obj, IPart part ) {
			return IsInModelSpaceOfPartOrNoneAtAll( obj, part, false );
		}
		
		#endregion
		
		#region RootPartMaster
		
		/// <summary>
		/// Gets the root master of a given object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>An <see cref="IPart"/>, or null.</returns>
		/// <remarks>
		/// This is equivalent to calling <c>Part.GetModelSpace( Occurrence.GetMaster&lt;IDesignSubSpace>( obj ) ) as IPart</c>
		/// </remarks>
		public static IPart GetRootPartMaster( IEvaluation obj ) {
			IEvaluation eval; // ignore, don't pay for getting it
			IPart result;
			if( !TryGetObjectInRootPartMasterSpace<IEvaluation>( obj, out result, out eval ) ) return null;
			else return result;
		}
		
		/// <summary>
		///     Gets the object as if it were in a part at the root level.
		/// </summary>
		/// <typeparam name="TEvaluation">Type of evaluation to get</typeparam>
		/// <param name="obj">Object to position into part at the top level</param>
		/// <param name="objInRootPartSpace">Object inside the part at the top level.</param>
		/// <returns>true if part was found or false if the object is not found at any level.</returns>
		public static bool TryGetObjectInRootPartMasterSpace<TEvaluation>( TEvaluation obj, out TEvaluation objInRootPartSpace ) where TEvaluation : class, IEvaluation {
			IList<IInstance> path;
			Matrix trans;
			
			// worker
			return TryGetObjectInRootPartMasterSpace( obj, //
													  /*out*/ out IPart rootPart_unused, //
													  /*out*/ out objInRootPartSpace, //
													  false, // no path
													  /*out*/ out path, //
													  false, // no trans
													  /*out*/ out trans );
		}
		
		/// <summary>
		///     Gets the object as if it were in a part at the root level.
		/// </summary>
		/// <typeparam name="TEvaluation">Type of evaluation to get</typeparam>
		/// <param name="obj">Object to position into part at the top level</param>
		/// <param name="rootPart">Root part</param>
		/// <param name="objInRootPartSpace">Object inside the part at the top level.</param>
		/// <returns>true if part was found or false if the object is not found at any level.</returns>
		public static bool TryGetObjectInRootPartMasterSpace<TEvaluation>( TEvaluation obj, out IPart rootPart, out TEvaluation objInRootPartSpace ) where TEvaluation : class, IEvaluation {
			IList<IInstance> path;
			Matrix trans;
			
			// worker
			return TryGetObjectInRootPartMasterSpace( obj, //
													  /*out*/ out rootPart, //
													  /*out*/ out objInRootPartSpace, //
													  false, // no path
													  /*out*/ out path, //
													  false, // no trans
													  /*out*/ out trans );
		}
		
		/// <summary>
		///     Determine where an object is in the root part space and the path below the root.
		/// </summary>
		/// <typeparam name="TEvaluation">Type of object whose path will be found</typeparam>
		/// <param name="obj">Object whose path will be found</param>
		/// <param name="rootPart">Root part</param>
		/// <param name="objInRootPartSpace">Object inside the part at the top level.</param>
		/// <param name="path">the path through instance level below the root part.</param>
		/// <param name="trans">Final translation matrix</param>
		/// <returns>true if part was found or false if the object is not found at any level.</returns>
		public static bool TryGetObjectInRootPartMasterSpace<TEvaluation>( TEvaluation obj, //
																		   /*out*/ out IPart rootPart, //
																		   /*out*/ out TEvaluation objInRootPartSpace, //
																		   /*out*/ out IList<IInstance> path, //
																		   /*out*/ out Matrix trans ) where TEvaluation : class, IEvaluation {
			// worker
			return TryGetObjectInRootPartMasterSpace( obj, //
													  /*out*/ out rootPart, //
													  /*out*/ out objInRootPartSpace, //
													  true, // want Path
													  /*out*/ out path, //
													  true, // want Trans
													  /*out*/ out trans );
		}
		
		/// <summary>
		///     Determine where an object is in the root part space and the path below the root.
		/// </summary>
		/// <typeparam name="TEvaluation">Type of object whose path will be found</typeparam>
		/// <param name="obj">Object whose path will be found</param>
		/// <param name="rootPart">Root part</param>
		/// <param name="objInRootPartSpace">Object inside the part at the top level.</param>
		/// <param name="path">the path through instance level below the root part.</param>
		/// <returns>true if part was found or false if the object is not found at any level.</returns>
		public static bool TryGetObjectInRootPartMasterSpace<TEvaluation>( TEvaluation obj, //
																		   /*out*/ out IPart rootPart, //
																		   /*out*/ out TEvaluation objInRootPartSpace, //
																		   /*out*/ out IList<IInstance> path ) where TEvaluation : class, IEvaluation {
			// worker
			return TryGetObjectInRootPartMasterSpace( obj, //
													  /*out*/ out rootPart, //
													  /*out*/ out objInRootPartSpace, //
													  wantPath : true, //
													  /*out*/ out path, //
													  wantTrans : false, // don't want Trans
													  /*out*/ out _ );
		}
		
		/// <summary>
		/// Shared worker for the public overloads. Starting from obj, it strips one occurrence
		/// layer per pass until an object lies directly in some part's model space. With wantPath,
		/// it records the root instance of each stripped layer, innermost first. With wantTrans, it
		/// multiplies the component transforms in the same order. On failure every out value is
		/// reset, so callers never see a partial path or transform.
		/// </summary>
		static bool TryGetObjectInRootPartMasterSpace<TEvaluation>( TEvaluation obj, //
																	/*out*/ out IPart rootPart, //
																	/*out*/ out TEvaluation objInRootPartSpace, //
																	bool wantPath, /*out*/ out IList<IInstance> path, //
																	bool wantTrans, /*out*/ out Matrix trans ) where TEvaluation : class, IEvaluation {
			path = null;
			trans = Matrix.Identity;
			
			// Each pass tests the current object first and only then unwraps. An object that is
			// already in a part's model space therefore returns with an empty path and the
			// identity transform.
			do {
				// Check going down the structure and the each occ that to find the part.
				IPart traceRootPart = Part.GetModelSpace( obj );
				if( traceRootPart != null ) {
					rootPart = traceRootPart;
					objInRootPartSpace = obj;
					// When no layer was stripped, the path is the shared empty list rather than a
					// new list. Callers should treat the returned path as read-only.
					if( wantPath && path == null ) path = EmptyList<IInstance>.Default;
					return true;
				}
				
				// pop back up and try the next level
				var occ = obj as IOccurrence<TEvaluation>;
				if( occ == null ) {
					rootPart = null;
					objInRootPartSpace = null;
					if( wantPath && path == null ) path = EmptyList<IInstance>.Default;
					trans = Matrix.Identity;
					return false;
				}
				obj = occ.Original;
				if( wantPath ) {
					if( path == null ) path = new List<IInstance>();
					path.Add( occ.RootInstance );
				}
				if( wantTrans ) {
					if( occ.RootInstance is IComponent comp ) {
						// The transform is accumulated as trans * comp.Transform, in the order the
						// layers are stripped, from the outermost occurrence inward.
						trans = trans * comp.Transform;
					}
				}
			} while( obj != null );
			
			// out of here
			rootPart = null;
			objInRootPartSpace = null;
			if( wantPath && path == null ) path = EmptyList<IInstance>.Default;
			trans = Matrix.Identity;
			return false;
		}
		
		#endregion
		
		#region IsRootPart
		
		/// <summary>
		/// Determines if the specified part is the root part of its design.
		/// </summary>
		/// <param name="part">The part to check.</param>
		/// <returns>
		/// <c>true</c> if the master of the part is the root part of its design; otherwise, <c>false</c>.
		/// </returns>
		public static bool IsRootPart( IPart part ) {
			if( part == null ) {
				return false;
			}
			part = Occurrence.GetMaster( part );
			// Compares the master, not the occurrence, so any occurrence of the root part also
			// counts as root.
			return part == part.Parent.RootPart;
		}
		
		#endregion
		
		#region PartName
		
		/// <summary>
		/// Gets the part name.
		/// </summary>
		/// <param name="part">The part.</param>
		/// <returns>
		/// The part name.
		/// </returns>
		/// <remarks>
		/// If the part is the root part, returns the document name.
		/// </remarks>
		public static string GetPartName( IPart part ) {
			return GetPartName( part, false );
		}
		
		/// <summary>
		/// Gets the part name.
		/// </summary>
		/// <param name="part">The part.</param>
		/// <param name="preferDocumentName">If true and the part is the root part, returns the document name.</param>
		/// <returns>
		/// The part name.
		/// </returns>
		public static string GetPartName( IPart part, bool preferDocumentName ) {
			if( TryGetPartName( part, preferDocumentName, out string name, out _ /* description*/, out _ ) ) {
				return name;
			} else {
				return String.Empty;
			}
		}
		
		#endregion
		
		#region TryGetPartName
		
		/// <summary>
		///     Attempts to get the part name, checking the root part for a document name or other alternative.
		/// </summary>
		/// <param name="part">Part to probe for name</param>
		/// <param name="name">Name found or null</param>
		/// <param name="description">Description of this caption, if any</param>
		/// <returns>True if the name was found, false otherwise</returns>
		public static bool TryGetPartName( IPart part, out string name, out string description ) {
			IEvaluation evalUnused;
			return TryGetPartName( part, false, out name, out description, out evalUnused );
		}
		
		/// <summary>
		///     Attempts to get the part name, checking the root part for a document name or other alternative.
		/// </summary>
		/// <param name="part">Part to probe for name</param>
		/// <param name="name">Name found or null</param>
		/// <param name="description">Description of this caption, if any</param>
		/// <param name="evalWithNameThatMightBeNull">Type of caption that is used to get the name</param>
		/// <returns>True if the name was found, false otherwise</returns>
		public static bool TryGetPartName( IPart part, out string name, out string description, out IEvaluation evalWithNameThatMightBeNull ) {
			return TryGetPartName( part, false, out name, out description, out evalWithNameThatMightBeNull );
		}
		
		/// <summary>
		///     Attempts to get the part name, checking the root part for a document name or other alternative.
		/// </summary>
		/// <param name="part">Part to probe for name</param>
		/// <param name="preferDocumentName">If true and the part is the root part, the document name will be preferred, if available.</param>
		/// <param name="name">Name found or null</param>
		/// <param name="description">Description of this caption, if any</param>
		/// <param name="evalWithNameThatMightBeNull">Type of caption that is used to get the name</param>
		/// <returns>True if the name was found, false otherwise</returns>
		public static bool TryGetPartName( IPart part, bool preferDocumentName, out string name, out string description, out IEvaluation evalWithNameThatMightBeNull ) {
			// Resolves the name on the master. A derived document rewrites the name from its own
			// rule. When the name comes from an unlocked root caption, or the document has never
			// been saved, the caption name is returned as is. Only otherwise does the root part
			// take the document name, or the file name when that is empty. For an unsaved document
			// with no document name this returns false.
			if( part == null ) {
				return TryGetHelper.Failed( out name, out description, out evalWithNameThatMightBeNull );
			}
			part = Occurrence.GetMaster( part );
			bool success = CaptionHelper.TryGetName( part, out name, out description, out evalWithNameThatMightBeNull );
			
			// Derived documents must compute the caption dynamically.
			if( part.Context.SourceConfiguration != null ) {
				var derivedDocument = part.Context.Document as DerivedDocument;
				if( derivedDocument != null ) {
					name = derivedDocument.GetName( name );
				}
			}
			
			if( evalWithNameThatMightBeNull != null ) {
				var rootCaption = evalWithNameThatMightBeNull as IRootCaption;
				
				if( rootCaption != null && !rootCaption.IsNameLocked
					|| !DocManager.Instance.HasDocumentBeenSaved( part.Context.Document ) ) {
					return success;
				}
			}
			
			if( IsRootPart( part ) ) {
				// A redline root part keeps its caption name unless preferDocumentName is set.
				if( preferDocumentName || !( part is IRedlinePart ) ) {
					IDocument doc = Occurrence.GetMaster( part ).Context.Document;
					name = DocManager.Instance.GetDocumentName( doc );
					if( string.IsNullOrEmpty( name ) ) {
						if( !DocManager.Instance.HasDocumentBeenSaved( doc ) ) {
							return false;
						}
						string documentPath = DocManager.Instance.GetDocumentPath( doc );
						name = Path.GetFileNameWithoutExtension( documentPath );
					}
					description = string.Empty;
					evalWithNameThatMightBeNull = null;
					success = true;
				}
			}
			return success;
		}
		
		#endregion
		
		#region Components
		
		/// <summary>
		/// Components below this part.
		/// </summary>
		/// <value>A list of <see cref="IComponent"/>.</value>
		/// <remarks>
		/// This returns only the explicit children since components are created by assigning the
		/// <see cref="Source"/>.
		/// </remarks>
		public IList<IComponent> Components {
			get { return GetExplicitChildren<IComponent>(); }
		}
		
		#endregion
		
		#region MatingConditions
		
		/// <summary>
		/// Mating conditions between the components in this part.
		/// </summary>
		/// <value>A list of <see cref="IMatingCondition"/>.</value>
		public IList<IMatingCondition> MatingConditions {
			get {
				// An active explodable configuration hides all mating conditions, so the
				// components stay free to move.
				if( ConfigurableRoot.IsActiveConfigurationExplodable ) return EmptyArray<IMatingCondition>.Default;
				return GetExplicitChildren<IMatingCondition>();
			}
		}
		
		#endregion
		
		#region Bodies
		
		/// <summary>
		/// Gets the bodies below this part.
		/// </summary>
		/// <value>A list of <see cref="INominalBody"/>.</value>
		/// <remarks>
		/// This returns only the explicit children.  If the definition is used to create a part,
		/// the sketches and operations that define the geometry create bodies.  For a part's bodies,
		/// use <see cref="WalkAllBodies"/>.
		/// </remarks>
		public IList<INominalBody> Bodies {
			get { return GetExplicitChildren<INominalBody>(); }
		}
		
		#endregion
		
		#region BillsOfMaterials
		
		/// <summary>
		/// Bill of material objects directly below this part.
		/// </summary>
		/// <value>A list of <see cref="IBillOfMaterials"/>.</value>
		public IList<IBillOfMaterials> BillsOfMaterials {
			get { return GetChildren<IBillOfMaterials>(); }
		}
		
		#endregion
		
		#region RefImages
		
		/// <summary>
		/// Ref image objects directly below this part.
		/// </summary>
		/// <value>A list of <see cref="IRefImage"/>.</value>
		public IList<IRefImage> RefImages {
			get { return GetExplicitChildren<IRefImage>(); }
		}
		
		#endregion
		
		#region SpotWelds
		
		/// <summary>
		/// Spot welds directly below this part.
		/// </summary>
		/// <value>A list of <see cref="ISpotWeld"/>.</value>
		public IList<ISpotWeld> SpotWelds {
			get { return GetExplicitChildren<ISpotWeld>(); }
		}
		
		#endregion
		
		#region Welds
		
		/// <summary>
		/// Welds directly below this part.
		/// </summary>
		/// <value>A list of <see cref="IWeldObject"/>.</value>
		public IList<IWeldObject> Welds {
			get { return GetExplicitChildren<IWeldObject>(); }
		}
		
		#endregion
		
		#region DesignBodies
		
		/// <summary>
		/// DesignBody objects directly below this part.
		/// </summary>
		/// <value>A list of <see cref="IDesignBody"/>.</value>
		public IList<IDesignBody> DesignBodies {
			get { return GetExplicitChildren<IDesignBody>(); }
		}
		
		#endregion
		
		#region Meshes
		
		/// <summary>
		/// Meshes directly below this part.
		/// </summary>
		public IList<IMesh> Meshes {
			get { return GetExplicitChildren<IMesh>(); }
		}
		
		/// <summary>
		/// Walks the meshes for the instance and all components.
		/// </summary>
		public IEnumerable<IMesh> WalkAllMeshes {
			get { return WalkChildren<IMesh>(); }
		}
		
		#endregion
		
		#region WalkAllBodies
		
		/// <summary>
		/// Walks the bodies for the instance and all components.
		/// </summary>
		/// <value>An <see cref="IEnumerable{T}"/> of <see cref="INominalBody"/>.</value>
		/// <remarks>
		/// This includes the bodies below each component, including subassemblies.
		/// </remarks>
		public IEnumerable<INominalBody> WalkAllBodies {
			get { return WalkChildren<INominalBody>(); }
		}
		
		#endregion
		
		#region WalkUnConcealedBodies
		
		/// <summary>
		/// Walks the bodies for the instance and all unconcealed components.
		/// </summary>
		/// <remarks>
		/// This includes the bodies below each component, including subassemblies.
		/// </remarks>
		public IEnumerable<INominalBody> WalkUnConcealedBodies {
			get { return WalkChildren<INominalBody>( this ); }
		}
		
		#endregion
		
		#region WalkUnConcealedParts
		
		/// <summary>
		/// Walks the parts for the instance and all the unconcealed components.
		/// </summary>
		/// <remarks>
		/// This includes the sub-parts for subassemblies.
		/// </remarks>
		public IEnumerable<IPart> WalkUnConcealedParts {
			get { return DoWalkParts( false, this ); }
		}
		
		#endregion
		
		#region WalkParts
		
		/// <summary>
		/// Walks the parts for the instance and all the components.
		/// </summary>
		/// <value>An <see cref="IEnumerable{T}"/> of <see cref="Part"/>.</value>
		/// <remarks>
		/// The parts reference each other based the instance of the part that uses them.
		/// </remarks>
		public IEnumerable<IPart> WalkParts {
			get { return DoWalkParts( false ); }
		}

		/// <summary>
		/// Walks the parts for the instance and all the components.
		/// </summary>
		/// <value>A collection of IPart objects containig the unique masters of each sub-part master.</value>
		/// <remarks>
		/// The parts reference each other based the instance of the part that uses them.
		/// </remarks>
		public IEnumerable<IPart> WalkPartMasters {
			get { return DoWalkParts( true ); }
		}
		
		/// <summary>
		/// Yields this part first, then every part reached through components depth-first. With
		/// wantMasters true, each source master is yielded once, tracked in done, and the part
		/// itself is not added to done. Otherwise every use is yielded as an occurrence, so a part
		/// used three times appears three times. When rootPart is given, a concealed source stops
		/// the walk down that branch.
		/// </summary>
		IEnumerable<IPart> DoWalkParts( bool wantMasters, IPart rootPart = null ) {
			yield return this;
			
			Set<IPart> done = wantMasters ? new Set<IPart>() : null;
			
			ICollection<IComponent> components = Components;
			if( components.Count > 0 ) {
				// The stack holds the sibling enumerators of the levels above the current one. The
				// current enumerator en is kept out of the stack, so the stack plus en describe
				// the path from this part down to the current component.
				var stack = new Stack<IEnumerator<IComponent>>();
				stack.Push( components.GetEnumerator() );
				while( stack.Count > 0 ) {
					IEnumerator<IComponent> en = stack.Pop();
					while( en.MoveNext() ) {
						IComponent instance = en.Current;
						// This loop descends one level per pass without recursion. It handles the
						// current component, then, if its source has components, parks en on the
						// stack and continues with the first child. It breaks back to the outer
						// loop when a source is null, concealed or has no components.
						for( ; ; ) {
							IPart part = instance.Source;
							if( part == null ) break;
							if( rootPart != null && part.IsConcealedInside( rootPart ) ) break;
							if( wantMasters ) {
								if( !done.Contains( part ) ) {
									yield return part;
									done.Add( part );
								}
							} else {
								// Wraps the source in the current component's occurrence, then in
								// each parked ancestor's occurrence. Stack enumeration runs from
								// the innermost level outward, so the result ends up expressed in
								// this part's space.
								IPart result = instance.GetOccurrence( part );
								foreach( IEnumerator<IComponent> pair in stack )
									result = pair.Current.GetOccurrence( result );
								yield return result;
							}
							components = part.Components;
							if( components.Count == 0 ) break;
							// en is pushed while it still points at the component being descended
							// into. Its Current is what the occurrence wrapping above uses for
							// that level, and after the pop the sibling walk resumes past it.
							stack.Push( en );
							en = components.GetEnumerator();
							// Positions the new enumerator on its first child. The Count check
							// just above guarantees MoveNext succeeds here.
							en.MoveNext();
							instance = en.Current;
						}
					}
					// Reached only after an enumerator is exhausted. Enumerators that are still
					// parked on the stack are disposed later, when they are popped and run out.
					en.Dispose();
				}
			}
		}
		
		#endregion
		
		#region WalkChildren
		
		/// <summary>
		/// Walks the children.
		/// </summary>
		/// <typeparam name="TChild">The type of child to return.</typeparam>
		/// <returns>An <see cref="IEnumerable{T}"/> of <typeparamref name="TChild" />.</returns>
		/// <remarks>
		/// This walks the structure to find children below a part, including any components.  Be careful
		/// to avoid creating children for each dependency being built.  For example, if the instance defines
		/// 20 cutout instances, calling <c>WalkChildren&lt;ISolid>()</c> will create 20 sets of the children--
		/// one for each cutout instance.  The instances create new parts as they are built.
		/// </remarks>
		public IEnumerable<TChild> WalkChildren<TChild>( IPart rootPart = null ) where TChild : class, IEvaluation {
			// Yields this part's own children first, then the children of every component source
			// at any depth, each mapped into this part's space. The concealment test here checks
			// this part itself against rootPart, so either all or none of the direct children are
			// skipped.
			foreach( TChild child in GetChildren<TChild>() ) {
				if( rootPart != null ) {
					if( IsConcealedInside( rootPart ) ) {
						continue;
					}
				}
				yield return child;
			}
			
			ICollection<IComponent> components = Components;
			if( components.Count > 0 ) {
				var stack = new Stack<IEnumerator<IComponent>>();
				stack.Push( components.GetEnumerator() );
				while( stack.Count > 0 ) {
					IEnumerator<IComponent> en = stack.Pop();
					while( en.MoveNext() ) {
						IComponent component = en.Current;
						for( ; ; ) {
							IPart part = component.Source;
							if( part == null ) break;
							if( rootPart != null ) {
								if( part.IsConcealedInside( rootPart ) ) {
									break;
								}
							}
							// The same non-recursive descent as DoWalkParts. Children are taken
							// from the source definition and wrapped through every enclosing
							// component, innermost first. A source used twice therefore
							// contributes its children twice, once per occurrence.
							foreach( TChild child in part.GetChildren<TChild>() ) {
								// The source is going to give the instance, but we need to ensure that
								// CreateDependentObject has a chance to return something different.
								TChild result = component.GetOccurrence( child );
								foreach( IEnumerator<IComponent> pair in stack )
									result = pair.Current.GetOccurrence( result );
								yield return result;
							}
							components = part.Components;
							if( components.Count == 0 ) break;
							stack.Push( en );
							en = components.GetEnumerator();
							en.MoveNext();
							component = en.Current;
						}
					}
					en.Dispose();
				}
			}
		}
		
		#endregion
		
		#region Datums
		
		/// <summary>
		/// Datums directly below this part.
		/// </summary>
		/// <value>A list of <see cref="IDatum"/>.</value>
		public IList<IDatum> Datums {
			get { return GetChildren<IDatum>(); }
		}
		
		#endregion
		
		#region WalkDatums
		
		/// <summary>
		/// Walks datums for the instance and all components.
		/// </summary>
		/// <value>An <see cref="IEnumerable{T}"/> of <see cref="IDatum"/>.</value>
		public IEnumerable<IDatum> WalkDatums {
			get { return WalkChildren<IDatum>(); }
		}
		
		#endregion
		
		#region Mating Items
		
		/// <summary>
		/// Gets the mating dependencies for the specified component.
		/// </summary>
		/// <param name="component">The component.</param>
		/// <param name="option">Indicates whether to get all dependencies or those related to components only.</param>
		/// <param name="bothWays">
		/// True to check if two components are mating against each other.
		/// This should only be used in the case where the components are dependent (i.e. being moved). 
		/// </param>
		/// <returns>A list of <see cref="MatingDependency" />.</returns>
		public IList<MatingDependency> GetMatingDependencies( IComponent component,
															  MatingDependencyFilter option, bool bothWays ) {
			Argument.IsNotNull( "component", component );
			
			var results = new LazyList<MatingDependency>();
			
			foreach( IMatingCondition condition in MatingConditions ) {
				
				// Check if the user wants to include this condition.
				if( option != MatingDependencyFilter.ComponentsOnly || condition.ComponentA != null || condition.GeometricA != null && condition.GeometricB != null ) {
					// Could use condition.ComponentA/B instead which returns a component, but this is slightly more optimal 
					// for now since some of these might be datum points, etc.
					IMatingConditionDef def = condition.Definition;
					// A condition that names the same component on both sides is added twice.
					if( def.ComponentA != null && def.ComponentB != null ) {
						if( def.ComponentA.ResolvesTo( component ) ) {
							results.Add( new MatingDependency( condition, false ) );
						}
						if( def.ComponentB.ResolvesTo( component ) ) {
							results.Add( new MatingDependency( condition, false ) );
						}
					} else if( def.ComponentA != null ) {
						if( def.ComponentA.ResolvesTo( component ) ) {
							results.Add( new MatingDependency( condition, false ) );
						}
					} else {
						IMoniker<IGeometric> fromMoniker = def.GeometricA;
						IMoniker<IGeometric> toMoniker = def.GeometricB;
						if( IsMatingDependency( component, fromMoniker, toMoniker, bothWays ) ) {
							results.Add( new MatingDependency( condition, false ) );
						} else if( IsMatingDependency( component, toMoniker, fromMoniker, bothWays ) ) {
							results.Add( new MatingDependency( condition, true ) );
						}
					}
				}
			}
			return SortMatingConditions( results.List );
		}
		
		private bool IsMatingDependency( IComponent sourceComponent, IMoniker<IGeometric> sourceGeom,
										 IMoniker<IGeometric> targetGeom, bool bothWays ) {
			var sourceOccMoniker = sourceGeom as IOccurrenceMoniker<IGeometric>;
			if( sourceOccMoniker == null || !sourceOccMoniker.InstanceMoniker.ResolvesTo( sourceComponent ) ) return false;
			
			var targetOccMoniker = targetGeom as IOccurrenceMoniker<IGeometric>;
			// A target that is not an occurrence moniker lies in this part's own space rather than
			// in a component, so the source always depends on it.
			if( targetOccMoniker == null ) return true;
			
			var targetComponent = (IComponent)targetOccMoniker.InstanceMoniker.Resolve( Context );
			if( targetComponent == null ) return false;
			
			// Without bothWays, only a target ordered before the source by CompareChildren counts.
			// This stops each pair of moving components from depending on each other.
			if( bothWays ) return targetComponent != sourceComponent;
			return Evaluation.CompareChildren( targetComponent, sourceComponent ) < 0;
		}

		/// <summary>
		/// Reorders the dependencies by condition type: coaxial, orientation, alignment, frame
		/// alignment, anchor, gear, rigid. Those with an unknown type go last. Order is kept within
		/// each type. A dependency whose known type is not in this list is dropped from the result,
		/// and an empty input is returned as is.
		/// </summary>
		private static IList<MatingDependency> SortMatingConditions( IList<MatingDependency> dependencies ) {
			if( dependencies.Count == 0 ) return dependencies;
			var sorted = new List<MatingDependency>( dependencies.Count );
			foreach( MatingDependency dep in dependencies )
				if( !dep.MatingCondition.Type.HasUnknownValue && dep.MatingCondition.Type == MatingConditionType.Coaxial )
					sorted.Add( dep );
			foreach( MatingDependency dep in dependencies )
				if( !dep.MatingCondition.Type.HasUnknownValue && dep.MatingCondition.Type == MatingConditionType.Orientation )
					sorted.Add( dep );
			foreach( MatingDependency dep in dependencies )
				if( !dep.MatingCondition.Type.HasUnknownValue && dep.MatingCondition.Type == MatingConditionType.Alignment )
					sorted.Add( dep );
			foreach( MatingDependency dep in dependencies )
				if( !dep.MatingCondition.Type.HasUnknownValue && dep.MatingCondition.Type == MatingConditionType.FrameAlignment )
					sorted.Add( dep );
			foreach( MatingDependency dep in dependencies )
				if( !dep.MatingCondition.Type.HasUnknownValue && dep.MatingCondition.Type == MatingConditionType.Anchor )
					sorted.Add( dep );
			foreach( MatingDependency dep in dependencies )
				if( !dep.MatingCondition.Type.HasUnknownValue && dep.MatingCondition.Type == MatingConditionType.Gear )
					sorted.Add( dep );
			foreach( MatingDependency dep in dependencies )
				if( !dep.MatingCondition.Type.HasUnknownValue && dep.MatingCondition.Type == MatingConditionType.Rigid )
					sorted.Add( dep );
			foreach( MatingDependency dep in dependencies )
				if( dep.MatingCondition.Type.HasUnknownValue )
					sorted.Add( dep );
			return sorted;
		}
		
		/// <summary>
		/// Gets the mating conditions that exist between two sub assemblies/components of the correct.
		/// </summary>
		/// <param name="part">The part.</param>
		/// <param name="compA">The comp A.</param>
		/// <param name="compB">The comp B.</param>
		/// <returns> A collection of mating conditions </returns>
		public static ICollection<IMatingCondition> GetMatingConditions( IPart part, IComponent compA, IComponent compB ) {
			var result = new LazyList<IMatingCondition>();
			foreach( IMatingCondition condition in part.MatingConditions ) {
				//Filter to only what we are wanting.
				if( condition.ComponentA == null && condition.GeometricA != null && condition.GeometricB != null ) {
					IComponent root1 = Component.GetRootComponent( condition.GeometricA );
					IComponent root2 = Component.GetRootComponent( condition.GeometricB );
					if( root1 == compA && root2 == compB || root1 == compB && root2 == compA ) {
						result.Add( condition );
					}
				}
			}
			return result.List;
		}
		
		/// <summary>
		/// Gets the mating condition that exist between two sub assemblies/components of the correct.
		/// </summary>
		/// <param name="part">The part.</param>
		/// <param name="geomA">The first geometric entity instance.</param>
		/// <param name="geomB">The secon geometric entity.</param>
		/// <returns> A collection of mating conditions </returns>
		public static ICollection<IMatingCondition> GetMatingConditions( IPart part, IGeometric geomA,
																		 IGeometric geomB ) {
			var result = new LazyList<IMatingCondition>();
			foreach( IMatingCondition condition in part.MatingConditions ) {
				IGeometric geom1 = condition.GeometricA;
				IGeometric geom2 = condition.GeometricB;
				if( geom1 == geomA && geom2 == geomB || geom1 == geomB && geom2 == geomA ) {
					result.Add( condition );
				}
			}
			return result.List;
		}
		
		/// <summary>
		/// Gets the mating condition that exists between a sub assembly/component and whatever else.
		/// </summary>
		/// <param name="part">The part.</param>
		/// <param name="component">The component</param>
		/// <param name="type">The type of the mating condition</param>
		/// <returns> A mating condition </returns>
		public static IMatingCondition GetMatingCondition( IPart part, IComponent component,
														   MatingConditionType type ) {
			foreach( IMatingCondition condition in part.MatingConditions ) {
				//Filter to only what we are wanting.
				if( condition.Type == type ) {
					if( condition.ComponentA == component ) {
						return condition;
					}
					if( condition.ComponentB == component ) {
						return condition;
					}
				}
			}
			return null;
		}

		[Conditional( "DEBUG" )]
		private static void AssertGeomBelongsToPart( IPart part, IGeometric geom ) {
			IComponent comp = Component.GetRootComponent( geom );
		}
		
		[Conditional( "DEBUG" )]
		private void AssertChild( IEvaluation child ) {
		}
		
		#endregion
		
		#region GetFaceRelationships
		
		private CachedData<Dictionary<INominalFace, IFaceRelationship[]>> faceToRelationships;
		
		/// <summary>
		/// Gets all of the realationships for a particular face in the part.
		/// </summary>
		/// <typeparam name="TFaceRelationship"></typeparam>
		/// <param name="nomFace">The nominal face.</param>
		/// <returns> A collection of Face Relationships </returns>
		public ICollection<TFaceRelationship> GetFaceRelationships<TFaceRelationship>( INominalFace nomFace )
			where TFaceRelationship : class, IFaceRelationship {
			if( nomFace.IsDeleted ) {
				return EmptyCollection<TFaceRelationship>.Default;
			}
			// Each face maps to every relationship that names it on either side. Relationships
			// missing a face are left out. The map is rebuilt only when the cached data is
			// invalidated.
			faceToRelationships.Update( this, delegate() {
				var result = new Dictionary<INominalFace, IFaceRelationship[]>();
				var relationships = GetChildren<IFaceRelationship>();
				if( relationships.Count > 0 ) {
					var ofRelationship = new MultiValueDictionary<INominalFace, IFaceRelationship>();
					foreach( IFaceRelationship relationship in relationships ) {
						INominalFace firstFace = relationship.FirstFace;
						if( firstFace != null ) {
							INominalFace secondFace = relationship.SecondFace;
							if( secondFace != null ) {
								ofRelationship.Add( firstFace, relationship );
								ofRelationship.Add( secondFace, relationship );
							}
						}
					}
					foreach( KeyValuePair<INominalFace, ICollection<IFaceRelationship>> pair in ofRelationship ) {
						result[pair.Key] = pair.Value.ToArray();
					}
				}
				return result;
			} );
			IFaceRelationship[] ofRelationships;
			if( faceToRelationships.Data.TryGetValue( nomFace, out ofRelationships ) ) {
				return ofRelationships.Filter<IFaceRelationship, TFaceRelationship>();
			}
			return EmptyCollection<TFaceRelationship>.Default;
		}
		
		#endregion

		#region GetFaceGroup
		
		private CachedData<Dictionary<INominalFace, IFaceGroup>> faceToGroup;
		
		/// <summary>
		/// Gets the group e that a particular face is a part of.
		/// </summary>
		/// <typeparam name="TFaceGroup">The type of groups.</typeparam>
		/// <param name="nomFace">The face.</param>
		/// <returns> A face group that this face is a part of </returns>
		public TFaceGroup GetFaceGroup<TFaceGroup>( INominalFace nomFace ) where TFaceGroup : class, IFaceGroup {
			if( nomFace.IsDeleted ) {
				return null;
			}
			faceToGroup.Update( this, delegate() {
				var result = new Dictionary<INominalFace, IFaceGroup>();
				foreach( IFaceGroup faceGrp in GetChildren<IFaceGroup>() ) {
					foreach( INominalFace faceInFaceGrp in faceGrp.Faces ) {
						if( faceInFaceGrp != null ) {
							// A face that belongs to two groups breaks the one-group-per-face rule
							// this map assumes.
							result.AddAssertNotFound( faceInFaceGrp, faceGrp );
						}
					}
				}
				return result;
			} );
			IFaceGroup found;
			if( faceToGroup.Data.TryGetValue( nomFace, out found ) ) {
				return found as TFaceGroup;
			}
			return null;
		}
		
		#endregion
		
		#region GetCompositeFaceRelationship
		
		private CachedData<Dictionary<INominalFace, ICompositeFaceRelationship>> faceToRelationship;
		
		/// <summary>
		/// Gets the composite face relationship that the face is part of.
		/// </summary>
		/// <typeparam name="TCompositeFaceRelationship">The type of the composite face relationship.</typeparam>
		/// <param name="nomFace">The face.</param>
		/// <returns> A composite face relationship that this face is a part of </returns>
		public TCompositeFaceRelationship GetCompositeFaceRelationship<TCompositeFaceRelationship>( INominalFace nomFace )
			where TCompositeFaceRelationship : class, ICompositeFaceRelationship {
			if( nomFace.IsDeleted ) {
				return null;
			}
			faceToRelationship.Update( this, delegate() {
				var result = new Dictionary<INominalFace, ICompositeFaceRelationship>();
				foreach( ICompositeFaceRelationship compositeRel in GetChildren<ICompositeFaceRelationship>() ) {
					foreach( INominalFace faceInCompRel in compositeRel.Faces ) {
						// When a face is in several composite relationships, the first one
						// enumerated wins.
						if( faceInCompRel != null && !result.ContainsKey( faceInCompRel ) ) {
							result[faceInCompRel] = compositeRel;
						}
					}
				}
				return result;
			} );
			ICompositeFaceRelationship found;
			if( faceToRelationship.Data.TryGetValue( nomFace, out found ) ) {
				return found as TCompositeFaceRelationship;
			}
			return null;
		}
		
		#endregion
		
		#region GetCompositeEdgeRelationship
		
		private CachedData<Dictionary<INominalEdge, ICompositeEdgeRelationship>> edgeToRelationship;
		
		/// <summary>
		/// Gets the composite edge relationship that edge is a part of.
		/// </summary>
		/// <typeparam name="TCompositeEdgeRelationship">The type of the composite edge relationship.</typeparam>
		/// <param name="nomEdge">The edge </param>
		/// <returns> A composite edge relationship that this edge is a part of </returns>
		public TCompositeEdgeRelationship GetCompositeEdgeRelationship<TCompositeEdgeRelationship>( INominalEdge nomEdge )
			where TCompositeEdgeRelationship : class, ICompositeEdgeRelationship {
			if( nomEdge.IsDeleted ) {
				return null;
			}
			edgeToRelationship.Update( this, delegate() {
				var result = new Dictionary<INominalEdge, ICompositeEdgeRelationship>();
				foreach( ICompositeEdgeRelationship compositeRel in GetChildren<ICompositeEdgeRelationship>() ) {
					foreach( INominalEdge edgeInCompRel in compositeRel.Edges ) {
						// When an edge is in several composite relationships, the first one
						// enumerated wins.
						if( edgeInCompRel != null && !result.ContainsKey( edgeInCompRel ) ) {
							result[edgeInCompRel] = compositeRel;
						}
					}
				}
				return result;
			} );
			ICompositeEdgeRelationship found;
			if( edgeToRelationship.Data.TryGetValue( nomEdge, out found ) ) {
				return found as TCompositeEdgeRelationship;
			}
			return null;
		}
		
		#endregion
		
		#region IsChildOfPart
		
		/// <summary>
		/// Determines if the specified possible part is a child of the specified parent part.
		/// </summary>
		/// <param name="parentPart">The parent part.</param>
		/// <param name="possibleChildPart">The possible child part.</param>
		/// <returns>Whether the possible part is a child of the parent part.</returns>
		/// <remarks><p>
		/// <em>Child</em> is defined as somewhere in the instance structure of a part at any level below
		/// the parent part.
		/// </p><p>
		/// If the possible child part is the same as the parent part, this returns true.
		/// </p></remarks>
		public static bool IsChildOfPart( IPart parentPart, IPart possibleChildPart ) {
			// A part with no immediate component, such as the root part, is treated as the parent
			// of every part. Otherwise the possible child's component chain is climbed until it
			// meets the parent's component.
			if( possibleChildPart == parentPart ) return true;
			
			var parentComponent = Occurrence.GetImmediateInstance( parentPart ) as IComponent;
			if( parentComponent == null ) return true;
			
			for( var possibleChildComponent = Occurrence.GetImmediateInstance( possibleChildPart ) as IComponent;
				 possibleChildComponent != null;
				 possibleChildComponent = Occurrence.GetImmediateInstance( possibleChildComponent.Parent ) as IComponent )
				if( possibleChildComponent == parentComponent ) return true;
			return false;
		}
		
		/// <summary>
		/// Determines if the part is concealed inside an assembly.
		/// </summary>
		/// <param name="containingAssembly">The assembly that should conceal this part if concealed.</param>
		/// <returns>True or false.</returns>
		public bool IsConcealedInside( IPart containingAssembly ) {
			// If this is not a helper part then never conceal it.
			if( Type == PartType.SheetMetalUnfolded //
				|| Type == PartType.BeamProfile //
				|| Type == PartType.Bolt //
				) {
				// However unfolded spheet metal should appear in a flat pattern because it is shared.
				// Thus if it is contained by the assembly that conceals it, then it is not concealed.
				if( Occurrence.GetMaster( containingAssembly ) == this ) return false; // Same thing
																					   // Otherwise it is concealed.
				return true;
			}
			// Not concealed
			return false;
		}
		
		#endregion
		
		#region Type
		
		/// <summary>
		/// Gets or sets the type of part.
		/// </summary>
		/// <value>
		/// <see cref="PartType"/>.
		/// </value>
		public PartType Type {
			get { return Definition.Type; }
			set { Definition.Type = value; }
		}
		
		#endregion
		
		#region ShareTopology
		
		/// <summary>
		/// Gets or sets the share topology type for the part.
		/// </summary>
		/// <value>
		/// <see cref="ShareTopologyType"/>.
		/// </value>
		public ShareTopologyType ShareTopology {
			get { return Definition.ShareTopology; }
			set { Definition.ShareTopology = value; }
		}
		
		#endregion
		
		#region HasLegacyShareTopology
		
		/// <summary>
		/// Gets or sets if the part contains edges for which there were
		/// vertex errors identified prior to 17.2 share topology fixup code.
		/// </summary>
		/// <value>
		/// <c>true</c> if this part has legacy share topology; otherwise, <c>false</c>.
		/// </value>
		public bool HasLegacyShareTopology {
			get { return Definition.HasLegacyShareTopology; }
			set { Definition.HasLegacyShareTopology = value; }
		}
		
		#endregion
		
		#region Color
		
		/// <summary>
		/// Adds the face color override.
		/// </summary>
		/// <param name="nomFace">The nominal face.</param>
		/// <param name="color">The color.</param>
		/// <remarks>
		/// This method will override any previously assigned color or material. The previous override is removed.
		/// </remarks>
		public void AddFaceColorOverride( INominalFace nomFace, Color color ) {
			// Face colour and surface material overrides exclude each other. Each add removes the
			// other kind first.
			RemoveColorMaterial( nomFace );
			FaceColor.CreateOrUpdate( this, nomFace, color );
		}
		
		/// <summary>
		/// Indicates whether the face has its color overridden.
		/// </summary>
		/// <param name="nomFace">The nominal face.</param>
		/// <returns>True if 'face color override' exists; false if no override was found.</returns>
		public bool HasFaceColorOverride( INominalFace nomFace ) {
			return FaceColor.TryGetFaceColor( nomFace, out IFaceColor _ );
		}
		
		/// <summary>
		/// Removes the face color override.
		/// </summary>
		/// <param name="nomFace">The nominal face.</param>
		/// <remarks>
		/// This method does nothing if the face does not have a color override.
		/// </remarks>
		public void RemoveFaceColorOverride( INominalFace nomFace ) {
			if( FaceColor.TryGetFaceColor( nomFace, out IFaceColor original ) ) {
				original.Delete();
			}
		}

		/// <summary>
		/// Adds an override color material to an evaluation.
		/// </summary>
		/// <param name="eval">The evaluation.</param>
		/// <param name="material">The color material.</param>
		/// <remarks>
		/// This method overrides any previously assigned color or material. The previous override is removed.
		/// The object must belong directly to the part.
		/// </remarks>
		public void AddColorMaterial( IEvaluation eval, IColorMaterial material ) {
			if( eval is INominalFace nomFace ) {
				RemoveFaceColorOverride( nomFace );
			}
			SurfaceColor.CreateOrUpdate( this, eval, material );
		}
		
		/// <summary>
		/// Determines whether an evaluation has an override material.
		/// </summary>
		/// <param name="eval">The evaluation.</param>
		/// <returns>
		/// <c>true</c> if the evaluation has 'surface color material' override; otherwise, <c>false</c>.
		/// </returns>
		public bool HasColorMaterial( IEvaluation eval ) {
			return SurfaceColor.HasSurfaceColor( eval );
		}
		
		/// <summary>
		/// Removes an override material for an evaluation.
		/// </summary>
		/// <param name="eval">The evaluation.</param>
		/// <remarks>
		/// This method does nothing if the evaluation does not have an override material.
		/// The object must belong directly to the part.
		/// </remarks>
		public void RemoveColorMaterial( IEvaluation eval ) {
			if( SurfaceColor.TryGetSurfaceColor( eval, out ISurfaceColor original ) ) {
				original.Delete();
			}
		}
		
		#endregion
		
		#region Edge Treatments
		
		#region DefaultEdgeTreatment
		
		/// <summary>
		/// Gets or sets the default edge treatment.
		/// </summary>
		/// <value>
		/// An <see cref="IDefaultEdgeTreatment"/>.
		/// </value>
		public IDefaultEdgeTreatment DefaultEdgeTreatment {
			get {
				if( Definition.DefaultEdgeTreatment != null ) {
					return Definition.DefaultEdgeTreatment.Resolve( Context );
				} else {
					return null;
				}
			}
			set { Definition.DefaultEdgeTreatment = value != null ? value.Moniker : null; }
		}
		
		#endregion
		
		#region EdgeTreatmentTable
		
		/// <summary>
		/// Gets the table that defines the edge treatment on each edge.
		/// </summary>
		/// <value>A mapping of a <see cref="INominalEdge"/> to the <see cref="IEdgeTreatment"/> that applies to the edge.</value>
		public IDictionary<INominalEdge, IEdgeTreatment> EdgeTreatmentTable {
			get {
				CheckUpdate();
				if( edgeTreatmentTable == null ) {
					edgeTreatmentTable = new Dictionary<INominalEdge, IEdgeTreatment>();
					foreach( IEdgeTreatment edgeTreatment in GetChildren<IEdgeTreatment>() ) {
						foreach( INominalEdge edge in edgeTreatment.SurvivingSubjects ) {
							// When two treatments cover the same edge, the one enumerated last
							// wins.
							edgeTreatmentTable[edge] = edgeTreatment;
						}
					}
				}
				return edgeTreatmentTable;
			}
		}
		
		private Dictionary<INominalEdge, IEdgeTreatment> edgeTreatmentTable;
		
		#endregion

		#endregion
		
		#region Face Treatments
		
		#region FaceTreatmentTable
		
		/// <summary>
		/// Gets the face treatment table.
		/// </summary>
		/// <value>A mapping of a <see cref="INominalFace"/> to the <see cref="IFaceTreatment"/> that applies to the face.</value>
		public IDictionary<INominalFace, IFaceTreatment> FaceTreatmentTable {
			get {
				CheckUpdate();
				if( faceTreatmentTable == null ) {
					faceTreatmentTable = new Dictionary<INominalFace, IFaceTreatment>();
					foreach( IFaceTreatment faceTreatment in GetChildren<IFaceTreatment>() ) {
						foreach( INominalFace face in faceTreatment.SurvivingSubjects ) {
							// When two treatments cover the same face, the one enumerated last
							// wins.
							faceTreatmentTable[face] = faceTreatment;
						}
					}
				}
				return faceTreatmentTable;
			}
		}
		
		private Dictionary<INominalFace, IFaceTreatment> faceTreatmentTable;
		
		#endregion
		
		#region FaceAttributes
		
		/// <summary>
		/// Gets the face attributes.
		/// </summary>
		/// <value>An <see cref="IMultiValueDictionary{K, V}"/> of <see cref="INominalFace"/> to <see cref="IEvaluation"/>.</value>
		public IMultiValueDictionary<INominalFace, IEvaluation> FaceAttributes {
			get {
				CheckUpdate();
				if( faceAttributes == null ) {
					faceAttributes = new MultiValueDictionary<INominalFace, IEvaluation>();
					foreach( IChamferInfo chamfer in this.GetChildren<IChamferInfo>() ) {
						foreach( INominalFace face in chamfer.SurvivingSubjects ) {
							if( faceAttributes.ContainsKey( face ) ) {
								foreach( IEvaluation item in faceAttributes.GetValues( face ) ) {
								}
							}
							// A face can hold several attributes. They are added in the order
							// chamfer, constant fillet, variable fillet, equation surface.
							faceAttributes.Add( face, chamfer );
						}
					}
					foreach( IConstantFilletInfo cFillet in this.GetChildren<IConstantFilletInfo>() ) {
						foreach( INominalFace face in cFillet.SurvivingSubjects ) {
							if( faceAttributes.ContainsKey( face ) ) {
								foreach( IEvaluation item in faceAttributes.GetValues( face ) ) {
								}
							}
							faceAttributes.Add( face, cFillet );
						}
					}
					foreach( IVariableFilletInfo varFillet in this.GetChildren<IVariableFilletInfo>() ) {
						foreach( INominalFace face in varFillet.SurvivingSubjects ) {
							foreach( IEvaluation item in faceAttributes.GetValues( face ) ) {
							}
							faceAttributes.Add( face, varFillet );
						}
					}
					foreach( IEquationSurfaceInfo equationSurface in this.GetChildren<IEquationSurfaceInfo>() ) {
						foreach( INominalFace face in equationSurface.SurvivingSubjects ) {
							foreach( IEvaluation item in faceAttributes.GetValues( face ) ) {
							}
							faceAttributes.Add( face, equationSurface );
						}
					}
				}
				return faceAttributes;
			}
		}
		
		[Conditional( "DEBUG" )]
		private void DebugOnRebuildFaceAttributes( MultiValueDictionary<INominalFace, IEvaluation> faceAttributes ) {
			try {
				if( !DebugKeys.ContainsKey( "DebugFaceAttributes" ) ) return;
				if( faceAttributes == null ) return; // nothing
				
				var sb = new StringBuilder();
				sb.Append( "FaceAttributes rebuild for " );
				sb.Append( this.ToString() );
				sb.Append( ": KeyCount=" );
				sb.Append( faceAttributes.KeyCount );
				
				const string indent = "   ";
				if( faceAttributes.KeyCount > 0 ) {
					sb.AppendLine();
					sb.Append( indent );
					sb.Append( "Faces: " );
					sb.Append( StringHelper.CreateList( faceAttributes.Keys ) );
				}
				
				DebugKeys.CheckAddTraceback( "DebugFaceAttributes", indent, sb );
			} catch( Exception ) {
			}
		}
		
		private MultiValueDictionary<INominalFace, IEvaluation> faceAttributes;
		
		#endregion

		#endregion
		
		#region Edge Attributes
		
		#region EdgeAttributes
		
		/// <summary>
		/// Gets the edge attributes.
		/// </summary>
		/// <value>An <see cref="IMultiValueDictionary{K, V}"/> of <see cref="INominalEdge"/>
		/// to <see cref="ISurfaceChamferInfo"/>.</value>
		public IMultiValueDictionary<INominalEdge, IEvaluation> EdgeAttributes {
			get {
				CheckUpdate();
				if( edgeAttributes == null ) {
					edgeAttributes = new MultiValueDictionary<INominalEdge, IEvaluation>();
					foreach( var edgeChamfer in this.GetChildren<ISurfaceChamferInfo>() ) {
						foreach( INominalEdge edge in edgeChamfer.SurvivingSubjects ) {
							if( edgeAttributes.ContainsKey( edge ) ) {
								foreach( IEvaluation item in edgeAttributes.GetValues( edge ) ) {
								}
							}
							edgeAttributes.Add( edge, edgeChamfer );
						}
					}
				}
				return edgeAttributes;
			}
		}
		
		private MultiValueDictionary<INominalEdge, IEvaluation> edgeAttributes;
		
		#endregion
		
		#endregion
		
		#region NominalThreadTable
		
		/// <summary>
		/// A table of the planned and actual threads on a nominal part.
		/// </summary>
		/// <value>An <see cref="INominalThreadTable"/>.</value>
		public INominalThreadTable ThreadTable {
			get {
				if( threadTable == null ) {
					// Lazily created. CompareExchange keeps the first table published when several
					// threads race, and the table a losing thread built is discarded. ThreadTable
					// is also returned by GetChildren as an implicit child.
					Interlocked.CompareExchange( ref threadTable, new NominalThreadTable( this ), null );
				}
				return threadTable;
			}
		}
		
		private INominalThreadTable threadTable;
		
		#endregion
		
		#region WorldOrigin
		
		/// <summary>
		/// Gets the world origin.
		/// </summary>
		/// <value>The <see cref="ICoordinateSystem" /> representing the world.</value>
		/// <remarks>
		/// The world origin is implicit in every part.  It cannot be changed and is not stored.
		/// Use the result to define a transform for 
		/// <see cref="IComponent.Transform">component</see> or <see cref="Matrix.CreateWorldView">view</see>.
		/// </remarks>
		public ICoordinateSystem WorldOrigin {
			get {
				if( worldOrigin == null ) {
					// The same lock-free one-time initialisation as ThreadTable. It keeps a single
					// world origin per part across threads.
					Interlocked.CompareExchange( ref worldOrigin, ImplicitCoordinateSystem.Create( this ), null );
				}
				return worldOrigin;
			}
		}
		
		private ICoordinateSystem worldOrigin;
		
		#endregion

		#region HasMirrorRelationships
		/// <summary>
		/// Determines if the part has mirror relationships.
		/// </summary>
		/// <value>True if the part has mirror relationships, false otherwise.</value>
		public bool HasMirrorRelationships {
			get {
				// The local check is not cached by the CheckUpdate cycle, only by its own state.
				// The subcomponent result is cached until the next update clears it. Subassemblies
				// are checked recursively through their own HasMirrorRelationships.
				if( HasLocalMirrorRelationships ) return true;

				CheckUpdate();

				if( !subcomponentsHaveMirrorRelationships.HasValue ) {
					subcomponentsHaveMirrorRelationships = GetSubcomponentsHaveMirrorRelationships();
				}
				return subcomponentsHaveMirrorRelationships.Value;
			}
		}

		private bool GetSubcomponentsHaveMirrorRelationships() {
			foreach( IComponent c in Components ) {
				if( c.Source != null ) {
					if( c.Source.HasMirrorRelationships ) {
						return true;
					}
				}
			}
			return false;
		}

		private bool? subcomponentsHaveMirrorRelationships;

		/// <summary>
		/// Determines if part has local mirror relationships - created with MirrorPattern.
		/// </summary>
		/// <value>True if the part has local mirror relationships, false otherwise.</value>
		public bool HasLocalMirrorRelationships {
			// Recomputed only when the definition's update state changes, so repeated reads do not
			// re-enumerate the children. The initial Empty state means the first read always
			// computes, unless the definition state is itself Empty.
			get {
				var updateState = Definition.UpdateState;
				if( updateState != lastSelfUpdateState ) {
					lastHasLocalMirrorRelationships = GetChildren<IMirrorRelationship>().Count > 0;
					lastSelfUpdateState = updateState;
				}
				return lastHasLocalMirrorRelationships;
			}
		}

		private bool lastHasLocalMirrorRelationships;
		#endregion
		
		#region Material

		private IMaterial material;

		/// <summary>
		/// Gets or sets the materials for outshelled bodies in a part.
		/// </summary>
		/// <value>An <see cref="IMaterial"/>.</value>
		public IMaterial OverrideMaterial {
			get {
				// Re-evaluated on every read, so a material that is no longer suitable can be
				// replaced or cleared.
				material = BodyMaterial.GetSuitableMaterial( material, this );
				return material;
			}
			set { material = BodyMaterial.AssignMaterial( value, this ); }
		}

		/// <summary>
		/// Gets the effective materials for outshelled bodies in a part.
		/// </summary>
		/// <value>An <see cref="IMaterial"/>.</value>
		public IMaterial EffectiveMaterial {
			// Falls back to the document's default material when there is no override.
			get { return OverrideMaterial ?? DocumentSettings.GetDocumentSettings( Context ).DefaultMaterial; }
		}

		#endregion
		
		#region DetailSettings

		/// <summary>
		/// The detail settings for this part.
		/// </summary>
		public IScaledDetailSettings DetailSettings {
			get {
				// A null result is remembered against the document update state. After that, parts
				// without settings return null without scanning their children again, until the
				// document state changes. A cached settings object is reused until it is deleted.
				if( cachedDetailSettings == null && Definition.Document.UpdateState == cachedDetailSettingsUpdateState )
					return null;

				if( cachedDetailSettings != null && !cachedDetailSettings.IsDeleted )
					return cachedDetailSettings;

				cachedDetailSettingsUpdateState = Definition.Document.UpdateState;

				ICollection<IScaledDetailSettings> settings = GetChildren<IScaledDetailSettings>();
				if( settings == null || settings.Count < 1 ) {
					cachedDetailSettings = null;
					return null;
				}
				return cachedDetailSettings = settings.GetFirstMember();
			}
		}

		/// <summary>
		/// Ensures that the part has a child detail settings and returns it.
		/// </summary>
		public IScaledDetailSettings DemandSettings {
			get {
				IScaledDetailSettings settings = DetailSettings;
				if( settings != null ) {
					return settings;
				}
				// The cache and its state are reset after the child is created. Without this, the
				// remembered null from the same update state would hide the new settings.
				ScaledDetailSettings.Create( this );
				cachedDetailSettings = null;
				cachedDetailSettingsUpdateState = ObjectId.Empty;
				return DetailSettings;
			}
		}

		/// <summary>
		/// Gets the scaling used by the mesher for faceted bodies.
		/// </summary>
		/// <value>The scale value to divide by.</value>
		public double SettingsScale {
			get {
				IScaledDetailSettings detail = DetailSettings;
				return detail != null ? detail.Scale : 1.0;
			}
		}

		/// <summary>
		/// Gets the scaling for line style in a drawing view.
		/// </summary>
		/// <value>The scale value to apply with a line style.</value>
		public double SettingsLineStyleScale {
			get { return SettingsScale; }
		}

		IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DetailSettings {
			get { return DetailSettings; }
		}

		IObjectDetailSettings IHasDetailSettings<IObjectDetailSettings>.DemandSettings {
			get { return DemandSettings; }
		}

		private IObjectDetailSettings EffectiveDetailSettings {
			get {
				var result = DetailSettings;
				if( result != null )
					return result;
				// Falls back to the settings inherited from the parent design when this part has
				// none of its own.
				return DetailSettingsHelper.GetEffectiveDetailSettingsEval( this.Parent );
			}
		}

		IDetailSettings IHasDetailSettings.DetailSettings {
			get { return EffectiveDetailSettings; }
		}

		private IScaledDetailSettings cachedDetailSettings;
		private ObjectId cachedDetailSettingsUpdateState = ObjectId.Empty;
		#endregion

		#region Cached Fields

		private CachedDataState cachedDataState;

		/// <summary>
		/// Checks for updates and updates the evaluation if necessary.
		/// </summary>
		protected void CheckUpdate() {
			cachedDataState.CheckUpdate( this );
		}
		
		#endregion
		
		#region Factory Methods

		/// <summary>
		/// Creates a new part in the specified design.
		/// </summary>
		/// <param name="parent">The parent design.</param>
		/// <param name="partName">The name of the part, or null creates an unnamed part.</param>
		/// <param name="type">The type of part.</param>
		/// <returns> The new part </returns>
		public static IPart Create( IDesign parent, string partName = null, PartType type = PartType.Normal ) {
			Argument.IsNotNull( "parent", parent );
			
			IPart result = null;
			IPart selectPart = null;
			IDesignOcc occ = null;
			try {
				//	if you pass in a DesignOcc for the parent then the object to be inserted will be an occurrence
				occ = parent as IDesignOcc;
				// An occurrence parent is reduced to its master for creation. The finally block
				// maps the new part back to the equivalent occurrence.
				if( occ != null ) parent = occ.Master;
				
				var def = new PartDef( parent.Definition, type );
				selectPart = def.GetEvaluation( parent.Context );
				if( !string.IsNullOrEmpty( partName ) ) {
					IPresentation pres = Presentation.DemandPresentation( selectPart );
					// Only the design's root part gets a root caption. Other parts get a normal
					// caption.
					if( parent.RootPart == selectPart )
						RootCaption.Demand( pres, selectPart, partName );
					else
						Caption.Demand( pres, selectPart, partName );
				}
			} finally {
				// Runs even when an exception is thrown, so result is always assigned. If creation
				// itself failed, the exception still propagates.
				result = occ == null ? selectPart : occ.GetEquivalentOccurrence( selectPart );
			}
			return result;
		}

		/// <summary>
		///     Creates an new part evaluation based on the given part evaluation definition.
		/// </summary>
		/// <param name="context">Evaluation context, that holds the lock to prevent synchronization problems</param>
		/// <param name="fromDef">That part's evaluation definition from which to construct the new evaluation object</param>
		/// <returns>Newly created evaluation.</returns>
		public static IPart Create( IEvalContext context, PartDef fromDef ) {
			return new Part( context, fromDef );
		}
		
		#endregion

		#region Configurable

		/// <summary>
		/// Adds a configuration to this part.
		/// </summary>
		/// <param name="name">The name of the configuration.</param>
		/// <param name="explodable">Whether the configuration may be explodable.</param>
		/// <param name="assemblyRoot">The root of the assembly to configure.</param>
		/// <returns>True or false based on success.</returns>
		/// <remarks>
		/// The assembly root must be a part that defines a subassembly tree.  For most cases, the
		/// root part should be passed.  For configurations within subassemblies, it is usually
		/// best to retrieve the root evaluation and update its configuration.  Since configured
		/// subparts are shared, updating the root effectively updates all subassemblies..
		/// </remarks>
		public bool AddConfiguration( string name, bool explodable, IPart assemblyRoot ) {
			if( !this.IsAlive() ) return false;
			
			// defer to the real instance of configurations.
			if( configurableRoot != this ) return ConfigurableRoot.AddConfiguration( name, explodable, assemblyRoot );
			
			var result = Definition.AddConfiguration( name, explodable, assemblyRoot );
			// Marks every component definition across all masters as modified, so components
			// re-read their transforms for the new configuration set.
			if( result ) {
				// Update childrens definition update states so that they have changed.
				foreach( IPart part in WalkPartMasters )
					foreach( IComponent comp in part.Components )
						comp.Definition.SetModified();
			}
			return result;
		}
		
		/// <summary>
		/// Copies a configuration in this part.
		/// </summary>
		/// <param name="source">The configuration to copy.</param>
		/// <param name="name">The name of the new configuration.</param>
		/// <returns>True or false based on success.</returns>
		public bool CopyConfiguration( string source, string name ) {
			if( !this.IsAlive() ) return false;
			
			// defer to the real instance of configurations.
			if( configurableRoot != this ) return ConfigurableRoot.CopyConfiguration( source, name );
			
			if( !Definition.TryGetConfiguration( source, out IAssemblyConfiguration src ) )
				return false;
			// The copy takes the source configuration's explodable flag and transforms.
			return Definition.AddConfiguration( name, src.Explodable, src.Transforms );
		}
		
		/// <summary>
		/// Deletes a configuration from this part.
		/// </summary>
		/// <param name="name">The name of the configuration to delete.</param>
		/// <returns>True or false based on success.</returns>
		public bool DeleteConfiguration( string name ) {
			if( !this.IsAlive() ) return false;
			
			// defer to the real instance of configurations.
			if( configurableRoot != this ) return ConfigurableRoot.DeleteConfiguration( name );
			
			var result = Definition.DeleteConfiguration( name );
			if( result ) {
				// Update childrens definition update states so that they have changed.
				foreach( IPart part in WalkPartMasters )
					foreach( IComponent comp in part.Components )
						comp.Definition.SetModified();
			}
			return result;
		}
		
		/// <summary>
		/// Renames a configuration in this part.
		/// </summary>
		/// <param name="name">The name of the configuration to rename.</param>
		/// <param name="newName">The new name of the configuration.</param>
		/// <returns>True or false based on success.</returns>
		public bool RenameConfiguration( string name, string newName ) {
			if( !this.IsAlive() ) return false;
			
			// defer to the real instance of configurations.
			if( configurableRoot != this ) return ConfigurableRoot.RenameConfiguration( name, newName );
			
			return Definition.RenameConfiguration( name, newName );
		}
		
		/// <summary>
		/// Indicates if a configuration exists in this part.
		/// </summary>
		/// <param name="name">The configuration to query.</param>
		/// <returns>True if the configuration exists; false otherwise.</returns>
		public bool ConfigurationExists( string name ) {
			if( !this.IsAlive() ) return false;
			
			// defer to the real instance of configurations.
			if( configurableRoot != this ) return ConfigurableRoot.ConfigurationExists( name );
			
			return Definition.TryGetConfiguration( name, out _ );
		}
		
		private List<string> configurations;
		
		/// <summary>
		/// Gets the configurations of this part.
		/// </summary>
		public IEnumerable<string> Configurations {
			get {
				CheckUpdate();
				if( configurations == null ) {
					configurations = new List<string>();
					if( this.IsAlive() ) {
						// defer to the real instance of configurations.
						if( configurableRoot != this ) {
							// The name list is copied from the root once per update cycle, so
							// later changes to the root appear only after CheckUpdate clears the
							// cache.
							configurations.AddRange( ConfigurableRoot.Configurations );
						} else {
							configurations.AddRange( Definition.Configurations.Select( t => t.Name ) );
						}
					}
				}
				return configurations;
			}
		}
		
		private bool? hasConfigurations;
		
		/// <summary>
		/// Indicates if this part (or assembly) has configurations.
		/// </summary>
		public bool HasConfigurations {
			get {
				CheckUpdate();
				if( hasConfigurations == null )
					hasConfigurations = this.IsAlive() && ( configurableRoot != this ? ConfigurableRoot.HasConfigurations : Definition.HasConfigurations );
				return hasConfigurations.Value;
			}
		}
		
		private string activeConfiguration;
		private bool? activeConfigurationNameCached;
		
		/// <summary>
		/// Sets the active configuration of this part.
		/// </summary>
		/// <param name="name">The name of the configuration to be activated or null to set the base configuration active.</param>
		/// <returns>True if active state changed, or false if the configuration is not found in the collection of configurations.</returns>
		public bool SetActiveConfiguration( string name = null ) {
			if( !this.IsAlive() ) return false;
			
			// defer to the real instance of configurations.
			if( configurableRoot != this ) return ConfigurableRoot.SetActiveConfiguration( name );
			
			bool result = Definition.SetActiveConfiguration( name );
			
			if( result ) {
				// Update childrens definition update states so that they have changed.
				foreach( IPart part in WalkPartMasters )
					foreach( IComponent comp in part.Components )
						comp.Definition.SetModified();
			}
			
			return result;
		}
		
		private bool? hasActiveConfiguration;
		
		/// <summary>
		/// Tries to get the name of the currently active configuration.
		/// </summary>
		/// <param name="name">When this method returns, contains the name of the active configuration, or null if <see cref="HasActiveConfiguration"/> is false.</param>
		/// <returns>True if there is an active configuration; false if the base configuration is active.</returns>
		public bool TryGetActiveConfiguration( out string name ) {
			// Suppression makes every read report the base configuration and makes every write a
			// no-op, without touching the cached values.
			if( suppressActiveConfiguration ) {
				name = null;
				return false;
			}
			
			CheckUpdate();
			if( activeConfigurationNameCached == null ) {
				activeConfiguration = null;
				// Both caches start as false, so a dead part reports no active configuration and a
				// null name.
				activeConfigurationNameCached = hasActiveConfiguration = false;
				if( this.IsAlive() ) {
					// defer to the real instance of configurations.
					if( configurableRoot != this ) {
						activeConfigurationNameCached = hasActiveConfiguration = ConfigurableRoot.TryGetActiveConfiguration( out activeConfiguration );
					} else {
						activeConfigurationNameCached = hasActiveConfiguration = Definition.TryGetActiveConfiguration( out IAssemblyConfiguration active );
						if( hasActiveConfiguration.Value )
							activeConfiguration = active.Name;
					}
				}
			}
			name = activeConfiguration;
			return activeConfigurationNameCached.Value;
		}
		
		/// <summary>
		/// Gets a value indicating whether there is an active configuration.
		/// </summary>
		/// <value><c>true</c> if there is an active configuration; otherwise, <c>false</c>.</value>
		public bool HasActiveConfiguration {
			get {
				if( suppressActiveConfiguration ) return false;
				
				CheckUpdate();
				if( hasActiveConfiguration == null ) {
					if( !this.IsAlive() ) {
						hasActiveConfiguration = false;
					} else if( configurableRoot != this ) {
						hasActiveConfiguration = ConfigurableRoot.HasActiveConfiguration;
					} else {
						hasActiveConfiguration = Definition.TryGetActiveConfiguration( out IAssemblyConfiguration _ );
					}
				}
				return hasActiveConfiguration.Value;
			}
		}
		
		private bool? hasActiveExplodableConfiguration;
		/// <summary>
		/// Gets a value indicating whether the active configuration is explodable.
		/// </summary>
		/// <value><c>true</c> if there is an active configuration and it is explodable; otherwise, <c>false</c>.</value>
		public bool HasActiveExplodableConfiguration {
			get {
				if( suppressActiveConfiguration ) return false;
				
				CheckUpdate();
				if( hasActiveExplodableConfiguration == null ) {
					if( !this.IsAlive() ) {
						hasActiveExplodableConfiguration = false;
					} else if( configurableRoot != this ) {
						hasActiveExplodableConfiguration = ConfigurableRoot.HasActiveExplodableConfiguration;
					} else {
						bool result = Definition.TryGetActiveConfiguration( out IAssemblyConfiguration active );
						hasActiveExplodableConfiguration = result && active.Explodable;
					}
				}
				return hasActiveExplodableConfiguration.Value;
			}
		}
		
		/// <summary>
		/// Sets the transform for the active configuration.
		/// </summary>
		/// <param name="component">The child component of the sub-assembly to set the transform for.</param>
		/// <param name="transform">The transform of the child component.</param>
		public void SetActiveConfigurationTransform( IComponent component, Matrix transform ) {
			if( suppressActiveConfiguration || !this.IsAlive() ) return;
			
			// defer to the real instance of configurations.
			if( configurableRoot != this ) ConfigurableRoot.SetActiveConfigurationTransform( component, transform );
			else Definition.SetActiveConfigurationTransform( component, transform );
		}
		
		/// <summary>
		/// Gets the transform for the active configuration.  If there is no active configuration for this component, false is returned.
		/// </summary>
		/// <param name="component">The child component of the sub-assembly to get the transform for.</param>
		/// <param name="transform">The transform of the child component or null if there is no configuration for this component.</param>
		/// <returns>True if there is a transform for the active configuration for the given component; otherwise false.</returns>
		public bool TryGetActiveConfigurationTransform( IComponent component, out Matrix transform ) {
			// transform is null whenever this returns false.
			transform = null;
			if( suppressActiveConfiguration || !this.IsAlive() ) return false;
			
			// defer to the real instance of configurations.
			if( configurableRoot != this ) return ConfigurableRoot.TryGetActiveConfigurationTransform( component, out transform );
			
			return Definition.TryGetActiveConfiguration( out IAssemblyConfiguration active )
				   && active.TryGetTransform( component, out transform );
		}
		
		private bool suppressActiveConfiguration;
		/// <summary>
		/// Gets or sets a value indicating whether to suppress the active configuration and use the base configuration.
		/// </summary>
		public bool SuppressActiveConfiguration {
			get { return suppressActiveConfiguration; }
			set { suppressActiveConfiguration = value; }
		}
		
		private bool? isActiveConfigurationExplodable;
		/// <summary>
		/// Gets or sets a value indicating whether the active configuration is explodable.
		/// </summary>
		/// <value><c>true</c> if there is an active configuration and it is explodable; otherwise, <c>false</c> .</value>
		public bool IsActiveConfigurationExplodable {
			get {
				if( suppressActiveConfiguration ) return false;
				
				CheckUpdate();
				if( isActiveConfigurationExplodable == null ) {
					if( !this.IsAlive() ) {
						isActiveConfigurationExplodable = false;
					} else {
						isActiveConfigurationExplodable = ( configurableRoot != this ) ? ConfigurableRoot.IsActiveConfigurationExplodable : Definition.IsActiveConfigurationExplodable;
					}
				}
				return isActiveConfigurationExplodable.Value;
			}
			set {
				if( suppressActiveConfiguration || !this.IsAlive() ) return;
				
				// defer to the real instance of configurations.
				if( configurableRoot != this ) ConfigurableRoot.IsActiveConfigurationExplodable = value;
				else Definition.IsActiveConfigurationExplodable = value;
			}
		}
		
		/// <summary>
		/// Tries to get the configured part for a sub-assembly.
		/// </summary>
		/// <param name="part">When this method returns, contains this part, or null if the part is not alive.</param>
		/// <returns>True if there is a part defined and active for a sub-assembly; false if the base sub-assembly is active.</returns>
		public bool TryGetPart( out IPart part ) {
			// Always returns this part while it is alive. Configured sub-assembly lookup is not
			// done here.
			if( !this.IsAlive() ) {
				part = null;
				return false;
			} else {
				part = this;
				return true;
			}
		}
		
		/// <summary>
		/// Clears every cached configuration answer. Update calls this, and the ConfigurableRoot
		/// setter calls it when the root changes.
		/// </summary>
		private void UpdateConfigurableCache() {
			configurations = null;
			hasConfigurations = null;
			hasActiveConfiguration = null;
			activeConfigurationNameCached = null;
			hasActiveExplodableConfiguration = null;
			isActiveConfigurationExplodable = null;
		}
		
		private IConfigurable configurableRoot;
		private HashSet<Part> partsToSet;
		private bool enforceResetConfigurableRoot;
		private object partsToSetLock = new object();
		
		/// <summary>
		/// Gets or sets the <see cref="IConfigurable"/> root.
		/// </summary>
		/// <value>
		/// The <see cref="IConfigurable"/> root.
		/// </value>
		/// <remarks>
		/// If the configurable root of a root part is set, then the assembly configurations of the configurable root will be used for this part.
		/// This allows one or more parts to reference a single set of assembly configurations.
		/// </remarks>
		public IConfigurable ConfigurableRoot {
			get {
				// A missing or deleted root is repaired lazily here. The field is set to this part
				// first, then the setter runs with the forced-reset flag, so the tracked set is
				// rebuilt even though the field already equals the value being assigned.
				IEvaluation part = configurableRoot as IEvaluation;
				if( part == null || part.IsDeleted ) {
					enforceResetConfigurableRoot = true;
					configurableRoot = this;
					ConfigurableRoot = this; // assign once via setter (to make sure partsToSet is created etc.)
				}
				// If the setter nulls the field, a shared placeholder is returned. Callers of
				// ConfigurableRoot therefore always get an object.
				return configurableRoot ?? NoAssemblyConfigurations.Object;
			}
			// Keeps one shared configuration source for a whole assembly tree. The first
			// successful set on a part, when partsToSet is still null, makes that part the
			// tracker: it records the master of every live part it walks and points each of them
			// at the new root. Later sets only re-point the tracked parts. All of this runs under
			// partsToSetLock.
			set {
				lock( partsToSetLock ) {
					// The getter reassigns through this setter while repairing a deleted root.
					// This early return stops the repeat call from redoing the work once
					// partsToSet exists and no reset has been forced.
					if( configurableRoot == value && partsToSet != null && !enforceResetConfigurableRoot ) {
						//re-entrant. During set, we should have a valid configurableRoot reset to this or another part.
						return;
					}

					var thisPart = configurableRoot as IEvaluation;
					var newPart = value as IEvaluation;
					
					// A null or deleted target falls back to this part. value is replaced as well,
					// so the code below propagates this part as the root.
					if( value == null || newPart.IsDeleted ) {
						configurableRoot = this;
						value = this;
						newPart = this;
					} else if( configurableRoot == null || thisPart.IsDeleted ) {
						configurableRoot = null;
						partsToSet = null;
					} else if( partsToSet != null && !enforceResetConfigurableRoot ) {
						// When neither side has configurations, the root is swapped without
						// touching the tracked parts or components. Nothing
						// configuration-dependent can change in that case.
						if( configurableRoot != null && value != null && !configurableRoot.HasConfigurations && !value.HasConfigurations ) {
							configurableRoot = value;
							return;
						}
						// Refreshes the old root before it is abandoned.
						thisPart.Update(); // build configurables information if we've been reset
					}
					UpdateConfigurableCache();

					enforceResetConfigurableRoot = false;
					
					// Also catches a part that is deleted during the reassignment above. The cache
					// has already been cleared by then, so later reads recompute.
					if( !this.IsAlive() ) //(set above)
						return;
					if( !newPart.IsAlive() )
						return;

					newPart.Update(); // make sure root knows about sub parts

					//To avoid cycles and increase performance,	 we do this...
					if( configurableRoot != null ) {
						// Compares the old root with the new one. If the old root's tracker
						// already tracks the new root, the tracker is flagged for a forced reset.
						// That flag makes its next set rebuild instead of taking the re-entrant
						// early return, which avoids a configuration-root cycle.
						if( !(configurableRoot.TryGetPart( out IPart thisRoot ) && value.TryGetPart( out IPart newRoot )) )
							return;

						if( thisRoot != newRoot ) {
							//only if a direct child of something else telling it that it will be responsible for configurables...
							var parentPart = thisRoot as Part;
							if( parentPart != null && parentPart.partsToSet != null ) {
								foreach( Part setPart in parentPart.partsToSet ) {
									if( setPart == newRoot ) {
										parentPart.enforceResetConfigurableRoot = true;
										break;
									}
								}
							}
						}
					}

					if( partsToSet == null ) { // This is the root part
						
						partsToSet = new HashSet<Part>();
						
						// WalkParts yields occurrences, so each is reduced to its master Part.
						// This way a part used many times is stored once in the set.
						foreach( IPart part in WalkParts ) // make sure that all sub parts have the same configurable root
							if( part.IsAlive() ) {
								var master = Occurrence.GetMaster( part ) as Part;
								if( master != null ) {
									partsToSet.Add( master );
								}
							}
						
						foreach( var part in partsToSet ) {
							// Writes the field directly, bypassing each tracked part's own setter.
							// This stops the tracked parts from building their own tracked sets.
							part.configurableRoot = value;
							foreach( var comp in part.Components )
								comp.Update();
						}
						
					} else {
						// Dead parts are collected first and removed after the loop, because a
						// HashSet cannot be modified while it is being enumerated.
						HashSet<Part> toRemove = null;
						
						foreach( var part in partsToSet ) {
							if( part.IsAlive() ) {
								if( part.configurableRoot != value ) {
									// Components are refreshed only when either the old or the new
									// root has an active configuration. Otherwise the change in
									// root cannot alter any component transform.
									bool hasConfiged = part.configurableRoot.HasActiveConfiguration || value.HasActiveConfiguration;
									part.configurableRoot = value;
									if( hasConfiged ) {
										foreach( var comp in part.Components ) //changing configuration root affects assembly configurations.
											comp.Update();
									}
								}
							} else {
								if( toRemove == null )
									toRemove = new HashSet<Part>();
								toRemove.Add( part );
							}
						}

						if( toRemove != null ) //cleanup
							foreach( var part in toRemove )
								partsToSet.Remove( part );
					}
				}
			}
		}
		#endregion
	}
}
