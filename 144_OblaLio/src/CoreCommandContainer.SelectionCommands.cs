/*
 * Command handlers for selection changes on the active root context. Most come in pairs: an
 * Execute handler reads the selection or preselection, builds a new collection and assigns it back
 * to the context, and an Update handler sets Enabled, Checked or Visible on the UICommand passed
 * as sender. Several Execute handlers gather into a Set, start from the existing selection when
 * Control is held, and assign only a non-empty result, so finding nothing leaves the selection as
 * it was. GetUpselectedBody is shared by the body commands to map a face, edge, pattern member or
 * hole to its body. Pickbox handlers switch the active tool through SetToolCommand, and pattern
 * handlers build command objects and run them through Session.Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
	public partial class CoreCommandContainer : System.ComponentModel.Component
	{
		/// <summary>
		/// Replaces the selection with block volumes found in every blocking of a target part. For
		/// each selected item, the matches are the volumes that Occurrence.GetEquivalentOccurrences
		/// finds equivalent to it. Nominal faces and bodies go through the blocking that
		/// Blocking.GetBlocking finds for their body. Block faces, edges, volumes and materials are
		/// matched directly. The target part is the master of the owning part occurrence when the
		/// item is an occurrence, otherwise the design's root part.
		/// </summary>
		void selectComponentBlockVolumeCommand_Execute( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = this.ActiveRootContext;
			if( context != null )
			{
				Set<IEvaluation> set = new Set<IEvaluation>();
				// Holding Control keeps the current selection, so the matching block volumes are
				// added to it instead of replacing it.
				if( ModifierKeyHelper.IsPressed( Keys.Control ) )
				{
					set.AddRange( context.Selection );
				}

				INominalFace blockFace;
				INominalBody blockBody;
				IBlockFace face;
				IBlockEdge edge;
				IBlockVolume volume;
				IBlockMaterial material;
				// Target part for items that are not occurrences.
				IPart root = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart as IPart;
				foreach( IEvaluation eval in context.Selection )
				{
					IPart targetPart;
					if( ( blockFace = eval as INominalFace ) != null )
					{
						IBlocking sourceBlocking = Blocking.GetBlocking( blockFace.Parent );
						if( sourceBlocking != null )
						{//create list of sister mesh BVs&add to set
							// The face's Parent is its body and the body's Parent is the part
							// occurrence, so two steps up reach the IPartOcc whose Master is
							// searched for blockings.
							if( blockFace is IOccurrence )
								targetPart = ( ( IPartOcc )blockFace.Parent.Parent ).Master;
							else
								targetPart = root;

							foreach( IBlocking blocking in targetPart.GetChildren<IBlocking>() )
								set.AddRange( Occurrence.GetEquivalentOccurrences( blocking, sourceBlocking.BlockVolumes ) );
						}
					}
					else if( ( blockBody = eval as INominalBody ) != null )
					{
						IBlocking sourceBlocking = Blocking.GetBlocking( blockBody );
						if( sourceBlocking != null )
						{//create list of sister mesh BVs&add to set
							// A body sits directly under its part occurrence, so one Parent step
							// is used here instead of the two used for faces.
							if( blockBody is IOccurrence )
								targetPart = ( ( IPartOcc )blockBody.Parent ).Master;
							else
								targetPart = root;

							foreach( IBlocking blocking in targetPart.GetChildren<IBlocking>() )
								set.AddRange( Occurrence.GetEquivalentOccurrences( blocking, sourceBlocking.BlockVolumes ) );
						}
					}
					else if( ( face = eval as IBlockFace ) != null )
					{
						// Block entities are matched directly against each blocking's volumes
						// without a GetBlocking lookup; the part occurrence is again two Parent
						// steps up.
						if( face is IOccurrence )
							targetPart = ( ( IPartOcc )face.Parent.Parent ).Master;
						else
							targetPart = root;

						foreach( IBlocking blocking in targetPart.GetChildren<IBlocking>() )
							set.AddRange( Occurrence.GetEquivalentOccurrences( face, blocking.BlockVolumes ) );
					}
					else if( ( edge = eval as IBlockEdge ) != null )
					{
						if( edge is IOccurrence )
							targetPart = ( ( IPartOcc )edge.Parent.Parent ).Master;
						else
							targetPart = root;

						foreach( IBlocking blocking in targetPart.GetChildren<IBlocking>() )
							set.AddRange( Occurrence.GetEquivalentOccurrences( edge, blocking.BlockVolumes ) );
					}
					else if( ( volume = eval as IBlockVolume ) != null )
					{
						if( volume is IOccurrence )
							targetPart = ( ( IPartOcc )volume.Parent.Parent ).Master;
						else
							targetPart = root;

						foreach( IBlocking blocking in targetPart.GetChildren<IBlocking>() )
							set.AddRange( Occurrence.GetEquivalentOccurrences( volume, blocking.BlockVolumes ) );
					}
					else if( ( material = eval as IBlockMaterial ) != null )
					{
						if( material is IOccurrence )
							targetPart = ( ( IPartOcc )material.Parent.Parent ).Master;
						else
							targetPart = root;

						foreach( IBlocking blocking in targetPart.GetChildren<IBlocking>() )
							set.AddRange( Occurrence.GetEquivalentOccurrences( material, blocking.BlockVolumes ) );
					}
				}

				// Assigning only a non-empty set means a selection with no matches is left
				// unchanged rather than cleared; with Control held the set already holds the old
				// selection.
				if( set.Count > 0 )
					context.Selection = set;
			}
		}

		/// <summary>
		/// Enabled whenever a root context exists; what is selected is not checked.
		/// </summary>
		void selectComponentBlockVolumeCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			if( this.ActiveRootContext != null )
				result = true;
			cmd.Enabled = result;
		}

		/// <summary>
		/// Replaces the selection with the blockings that own the selected items. For nominal faces
		/// and bodies the blocking comes from Blocking.GetBlocking; for block faces, volumes and
		/// edges it is their Parent. Items of other types contribute nothing.
		/// </summary>
		void selectBlockingBlockVolumeCommand_Execute( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = this.ActiveRootContext;
			if( context != null )
			{
				Set<IEvaluation> set = new Set<IEvaluation>();
				if( ModifierKeyHelper.IsPressed( Keys.Control ) )
				{
					set.AddRange( context.Selection );
				}

				Part root = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart as Part;
				INominalFace face;
				INominalBody body;
				IBlockFace bFace;
				IBlockEdge bEdge;
				IBlockVolume bVolume;
				foreach( IEvaluation eval in context.Selection )
				{
					if( ( face = eval as INominalFace ) != null )
					{
						// A face's Parent is its body, the same argument the body branch passes to
						// GetBlocking.
						IBlocking blocking = Blocking.GetBlocking( face.Parent );
						if( blocking != null )
							set.Add( blocking );
					}
					else if( ( body = eval as INominalBody ) != null )
					{
						IBlocking blocking = Blocking.GetBlocking( body );
						if( blocking != null )
							set.Add( blocking );
					}
					else if( ( bFace = eval as IBlockFace ) != null )
					{
						set.Add( bFace.Parent );
					}
					else if( ( bVolume = eval as IBlockVolume ) != null )
					{
						set.Add( bVolume.Parent );
					}
					else if( ( bEdge = eval as IBlockEdge ) != null )
					{
						set.Add( bEdge.Parent );
					}
				}

				if( set.Count > 0 )
					context.Selection = set;
			}
		}

		void selectBlockingBlockVolumeCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			if( this.ActiveRootContext != null )
				result = true;
			cmd.Enabled = result;
		}

		/// <summary>
		/// Gets a collection of <see cref="IEvaluation"/> objects that represent the visible components to select as a result of using the
		/// SelectVisibleComponents command.
		/// </summary>
		/// <param name="context">The interaction context.</param>
		/// <returns>A collection of <see cref="IEvaluation"/> objects.</returns>
		public static IEnumerable<IEvaluation> GetUpselectedComponents( IInteractionContext context )
		{
			// Runs lazily as an iterator. It first yields bodies already in the selection, then
			// the body upselected from the preselection or single selection. If that body is also
			// selected it is yielded twice, as nothing here filters repeats.
			INominalBody body;
			foreach( INominalBody newSelectionBody in context.FilterSelection<INominalBody>() )
				yield return newSelectionBody;

			body = GetUpselectedBody( context.PreselectionOrSingleSelection );
			if( body != null )
				yield return body;
		}

		/// <summary>
		/// Does the same gathering as GetUpselectedComponents but eagerly, into a Set that replaces
		/// the selection; the Control key is not consulted.
		/// </summary>
		void selectBodyCommand_Execute( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = this.ActiveRootContext;
			if( context != null )
			{
				Set<IEvaluation> set = new Set<IEvaluation>();
				INominalBody body;
				foreach( INominalBody newSelectionBody in context.FilterSelection<INominalBody>() )
					set.Add( newSelectionBody );

				body = GetUpselectedBody( context.PreselectionOrSingleSelection );
				if( body != null )
					set.Add( body );

				if( set.Count > 0 )
					context.Selection = set;
			}
		}

		void selectBodyCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			IInteractionContext context = this.ActiveRootContext;
			if( context != null )
				result = GetUpselectedBody( context.PreselectionOrSingleSelection ) != null;
			cmd.Enabled = result;
		}

		/// <summary>
		/// Maps a sub-body item to its containing body, testing face, edge, pattern member and hole
		/// in that order and returning the first match. Anything else, including a body itself or
		/// null, gives null. Example: a face of body B returns B, while B itself returns null.
		/// </summary>
		static INominalBody GetUpselectedBody( IEvaluation eval )
		{
			INominalFace face = eval as INominalFace;
			if( face != null )
				return face.Parent;

			INominalEdge edge = eval as INominalEdge;
			if( edge != null )
				return edge.Parent;

			IPatternMember patternMember = eval as IPatternMember;
			if( patternMember != null )
				return patternMember.ParentBody;

			INominalHole hole = eval as INominalHole;
			if( hole != null )
				return hole.ParentBody;

			return null;
		}

		public void OnSelectedParentCommand( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = this.ActiveRootContext;
			if( context != null )
				SelectParent(context);

			return;
		}

		/// <summary>
		/// The preselection wins over the single selection. With neither present, the handler beeps
		/// and leaves the selection unchanged.
		/// </summary>
		static void SelectParent( IInteractionContext context )
		{
			IEvaluation selected = null;
			if(context.Preselection != null)
			{
				selected = context.Preselection;
			}
			else if(context.SingleSelection != null)
			{
				selected = context.SingleSelection;
			}

			if(selected == null)
			{
				Sounds.Beep.Play();
				return;
			}

			// The parent becomes the single selection even when the starting item was only
			// preselected.
			context.SingleSelection = selected.Parent;
			return;
		}

		void ExecuteClearSelection( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = this.ActiveRootContext;
			if( context != null )
			{
				context.ClearSelection();
				// Scenes are updated explicitly after clearing so the display matches the emptied
				// selection.
				this.ActiveWindow.UpdateScenes();
			}
		}

		void UpdateClearSelection( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			IInteractionContext context =
				this.ActiveRootContext;

			if( context != null )
				result = ( context.Selection.Count > 0 || context.SecondarySelection.Count > 0 );

			cmd.Enabled = result;
		}

		void selectAllCommand_Execute( object sender, UICommandEventArgs e )
		{
			// LegacyBehavior.IsLegacy with this value routes to the older select-all path.
			// Otherwise an active annotations edit tool or meshing tool handles select-all through
			// its own SelectAll, and other tools use SelectAllHelper, whose result is assigned
			// here.
			if( LegacyBehavior.IsLegacy( 1.195 ) )
			{
				SelectAllHelper.legacySelectAllCommand_Execute( ActiveWindow );
			}
			else
			{
				IInteractionWindow window = ActiveWindow;
				IRootContext rootContext = ActiveRootContext;
				if( window != null && rootContext != null )
				{
					AnnotationsEditTool annotations = ActiveTool as AnnotationsEditTool;
					IAmiBaseMeshTool meshing = ActiveTool as IAmiBaseMeshTool;
					if( annotations != null )
						annotations.SelectAll( window, rootContext, rootContext.Selection );
					else if( meshing != null )
						meshing.SelectAll( window, rootContext, rootContext.Selection );
					else
						rootContext.Selection = SelectAllHelper.SelectAll( window, rootContext, rootContext.Selection );
				}
			}
		}

		/// <summary>
		/// Inverts the selection: everything SelectAllHelper would select, minus the current items.
		/// Mesh points coded Point or Facet stand for part of a parent, so their facets also have
		/// to be subtracted from the matching unselected point.
		/// </summary>
		void inverseSelection_Execute( object sender, UICommandEventArgs e )
		{
			IInteractionWindow window = ActiveWindow;
			IRootContext rootContext = ActiveRootContext;
			if( window != null && rootContext != null )
			{
				// set1 is a copy of the current selection, so it can be enumerated while set2 is
				// edited.
				ICollection<IEvaluation> set1 = new List<IEvaluation>( rootContext.Selection );
				ICollection<IEvaluation> set2 = SelectAllHelper.SelectAll( window, rootContext, rootContext.Selection );

				set2.RemoveRange( set1 );
				foreach( IEvaluation eval in set1 )
				{
					IMeshPoint point = eval as IMeshPoint;
					if( point != null )
					{
						if( ( point.Code == MeshPointCode.Point ) || ( point.Code == MeshPointCode.Facet ) )
						{
							ICollection<IMeshPoint> pointsToRemove = new List<IMeshPoint>();
							IMeshPoint pointToUse = null;
							// Looks in set2 for points with the same Parent and a Point or Facet
							// code. The first one becomes pointToUse and later ones are queued for
							// removal. On every match, pointToUse loses the selected point's
							// facets. Example: a selected point with Facets {1,2} on mesh M and a
							// point P on M in set2 leaves P without facets 1 and 2.
							foreach( IEvaluation eval2 in set2 )
							{
								IMeshPoint point2 = eval2 as IMeshPoint;
								if( ( point2 != null ) && ( point2.Parent == point.Parent ) )
								{
									if( ( point2.Code == MeshPointCode.Point ) || ( point2.Code == MeshPointCode.Facet ) )
									{
										if( pointToUse != null )
											pointsToRemove.Add( point2 );
										else
											pointToUse = point2;

										if( point.Code == MeshPointCode.Point )
											pointToUse.RemoveFacets( point.Facets );
										else
											pointToUse.RemoveFacet( point.FacetIndex );
									}
								}
							}

							// Extra points are removed after the loop, because removing from set2
							// while enumerating it would invalidate the enumerator.
							set2.RemoveRange<IEvaluation>( pointsToRemove );
						}
					}
				}

				rootContext.Selection = set2;
			}
		}

		#region Select Edge Loop commands
		/// <summary>
		/// Selects the chain of edges tangent to the preselected or single-selected edge, as
		/// returned by ConnectivityHelper.GetTangentChain. CollectionConverter presents the edges
		/// as IEvaluation, and the original selection point is passed to
		/// CreateReplacementCollection along with them.
		/// </summary>
		void ExecuteSelectTangentEdgeLoop( object sender, UICommandEventArgs e )
		{
			IRootContext context = this.ActiveRootContext;
			if( context != null )
			{
				SelectionPoint point = context.PreselectionOrSingleSelectionPoint;
				INominalEdge edge = point.Target as INominalEdge;
				if( edge != null )
				{
					ICollection<INominalEdge> loopEdges = ConnectivityHelper.GetTangentChain( edge );
					context.SelectionPoints = SelectionPoint.CreateReplacementCollection( new CollectionConverter<INominalEdge, IEvaluation>( loopEdges ), point );
				}
			}
		}

		void UpdateSelectTangentEdgeLoop( object sender, EventArgs e )
		{
			// Enabled and Visible are both set, so the command is hidden rather than greyed out
			// when the current item is not a nominal edge; the two edge loop Update handlers
			// follow the same rule.
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			IRootContext context = this.ActiveRootContext;
			if( context != null )
				result = context.PreselectionOrSingleSelection is INominalEdge;

			cmd.Enabled = result;
			cmd.Visible = result;
		}

		void ExecuteSelectEdgeLoopOne( object sender, UICommandEventArgs e )
		{
			// Passes 0 as the faceIndex; the Two command passes 1.
			this.SelectEdgeLoop( 0 );
		}

		void UpdateSelectEdgeLoopOne( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			IRootContext context = this.ActiveRootContext;
			if( context != null )
				result = context.PreselectionOrSingleSelection is INominalEdge;

			cmd.Enabled = result;
			cmd.Visible = result;
		}

		void ExecuteSelectEdgeLoopTwo( object sender, UICommandEventArgs e )
		{
			this.SelectEdgeLoop( 1 );
		}

		void UpdateSelectEdgeLoopTwo( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			IRootContext context = this.ActiveRootContext;
			if( context != null )
				result = context.PreselectionOrSingleSelection is INominalEdge;

			cmd.Enabled = result;
			cmd.Visible = result;
		}

		/// <summary>
		/// Returns false and leaves the selection unchanged when there is no root context or the
		/// current item is not a nominal edge. Otherwise it replaces the selection with
		/// GetLoopEdges for that edge and faceIndex and returns true. The Execute handlers ignore
		/// the return value.
		/// </summary>
		bool SelectEdgeLoop( int faceIndex )
		{
			IRootContext context = this.ActiveRootContext;
			if( context == null )
				return false;

			INominalEdge edge = context.PreselectionOrSingleSelection as INominalEdge;
			if( edge == null )
				return false;

			ICollection<INominalEdge> loopEdges = ConnectivityHelper.GetLoopEdges( edge, faceIndex );
			context.Selection = new CollectionConverter<INominalEdge, IEvaluation>( loopEdges );
			return true;
		}
		#endregion Select Edge Loop commands

		#region Pickbox selection commands
		void boxSelectCommand_Execute( object sender, UICommandEventArgs e )
		{
			// Returning early when this tool is already active avoids starting another instance;
			// otherwise the tool is set up with the command's text.
			if( this.ActiveTool is RectangleClickClickPickboxTool )
				return;

			UICommand cmd = ( UICommand )sender;
			SetToolCommand.Execute( this.ActiveWindow, new RectangleClickClickPickboxTool(this.ActiveWindow ), cmd.Text, SetToolOperation.Built_In);
		}

		void boxSelectCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			// Checked follows whether this tool is the active one, so the command shows as pressed
			// while the tool runs; the other pickbox Update handlers do the same for their tools.
			cmd.Checked = this.ActiveTool is RectangleClickClickPickboxTool;
		}

		void lassoSelectCommand_Execute( object sender, UICommandEventArgs e )
		{
			if( this.ActiveTool is LassoPickboxTool )
				return;

			UICommand cmd = ( UICommand )sender;
			SetToolCommand.Execute( this.ActiveWindow, new LassoPickboxTool(this.ActiveWindow), cmd.Text, SetToolOperation.Built_In);
		}

		void lassoSelectCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			cmd.Checked = this.ActiveTool is LassoPickboxTool;
		}

		void polygonSelectCommand_Execute( object sender, UICommandEventArgs e )
		{
			if( this.ActiveTool is PolygonPickboxTool )
				return;

			UICommand cmd = ( UICommand )sender;
			SetToolCommand.Execute( this.ActiveWindow, new PolygonPickboxTool(this.ActiveWindow), cmd.Text, SetToolOperation.Built_In);
		}

		void polygonSelectCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			cmd.Checked = this.ActiveTool is PolygonPickboxTool;
		}

		void paintSelectCommand_Execute( object sender, UICommandEventArgs e )
		{
			if( this.ActiveTool is PaintPickboxTool )
				return;

			UICommand cmd = ( UICommand )sender;
			SetToolCommand.Execute( this.ActiveWindow, new PaintPickboxTool(this.ActiveWindow), cmd.Text, SetToolOperation.Built_In);
		}

		void paintSelectCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			cmd.Checked = this.ActiveTool is PaintPickboxTool;
		}

		void seedAndBoundSelectCommand_Execute( object sender, UICommandEventArgs e )
		{
			// TryExpandSelection is tried first, and when it succeeds the tool is not started.
			if( SeedAndBoundSelectionTool.TryExpandSelection( this.ActiveWindow ) )
				return;

			UICommand cmd = ( UICommand )sender;
			SetToolCommand.Execute( this.ActiveWindow, new SeedAndBoundSelectionTool(this.ActiveWindow), cmd.Text, SetToolOperation.Built_In);
		}

		void seedAndBoundSelectCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			cmd.Checked = this.ActiveTool is SeedAndBoundSelectionTool;
		}
		#endregion Pickbox selection commands

		#region Pattern commands

		void toggleCutoutPatternCommand_Execute( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = ActiveRootContext;
			if( context == null )
				return;

			bool isStaging;
			// TryCreate returns null when the selection does not suit the toggle, and then nothing
			// runs; the isStaging output is unused here.
			ToggleCutoutPatternCommand command = ToggleCutoutPatternCommand.TryCreate( ActiveWindow, context.Selection, out isStaging );
			if( command == null )
				return;

			Session.Current.ExecuteCommand( command );
		}

		void toggleCutoutPatternCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			bool state = false;
			IInteractionContext context = ActiveRootContext;
			if( context != null )
				result = ToggleCutoutPatternCommand.TryCreate( ActiveWindow, context.Selection, out state ) != null;

			cmd.Enabled = result;
			cmd.Checked = state;
		}

		void removePatternCommand_Execute( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = ActiveRootContext;
			if( context == null )
				return;

			ICollection<IPatternBase> patterns;
			// TryGetArguments both validates the selection and extracts the patterns. Update calls
			// it the same way, so Enabled agrees with what Execute would do.
			if( RemovePatternCommand.TryGetArguments( context.Selection, out patterns ) )
				Session.Current.ExecuteCommand( new RemovePatternCommand( ActiveWindow, patterns ) );
		}

		void removePatternCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			IInteractionContext context = ActiveRootContext;
			if( context != null )
			{
				ICollection<IPatternBase> patterns;
				result = RemovePatternCommand.TryGetArguments( context.Selection, out patterns );
			}

			cmd.Enabled = result;
		}

		void removePatternMemberCommand_Execute( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = ActiveRootContext;
			if( context == null )
				return;

			ICollection<IPatternMember> members;
			// Member removal uses the same validate-and-extract call as pattern removal, shared
			// with the Update handler below.
			if( RemovePatternMemberCommand.TryGetArguments( context.Selection, out members ) )
				Session.Current.ExecuteCommand( new RemovePatternMemberCommand( ActiveWindow, members ) );
		}

		void removePatternMemberCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			IInteractionContext context = ActiveRootContext;
			if( context != null )
			{
				ICollection<IPatternMember> members;
				result = RemovePatternMemberCommand.TryGetArguments( context.Selection, out members );
			}

			cmd.Enabled = result;
		}

		/// <summary>
		/// With LegacyHelper.UpselectPatternMembers set, every member resolved from the selection
		/// contributes all members of its pattern, gathered in a Set and assigned as an array.
		/// Otherwise only the face under the preselection or single selection is used. When that
		/// face is a pattern member of its part, the selection becomes the alive faces of the
		/// pattern.
		/// </summary>
		void selectAllPatternMembersCommand_Execute( object sender, UICommandEventArgs e )
		{
			IInteractionContext context = ActiveRootContext;
			if( context != null )
			{
				if( LegacyHelper.UpselectPatternMembers )
				{
					ICollection<IPatternMember> members;
					if( Pattern.TryGetMembersFromAnything( context.Selection, out members ) )
					{
						Set<IPatternMember> set = new Set<IPatternMember>();
						foreach( IPatternMember member in members )
						{
							set.AddRange( member.Parent.Members );
						}

						// Cast and ToArray give the selection a fixed array of the gathered
						// members.
						context.Selection = set.Cast<IEvaluation>().ToArray();
						return;
					}
				}
				else
				{
					//the legacy implementation just selects faces of the pattern
					INominalFace face = context.PreselectionOrSingleSelection as INominalFace;
					IPatternMember member;
					int index;
					if( face != null && Pattern.TryGetMember( face.GetParent<IPart>(), face, out member, out index ) )
					{
						context.Selection = Pattern.GetAliveFaces( member.Parent ).Cast<IEvaluation>().ToArray();
						return;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same LegacyHelper.UpselectPatternMembers branch as Execute. In the face
		/// branch the test goes through LegacyIsPatternMember instead of Pattern.TryGetMember.
		/// </summary>
		void selectAllPatternMembersCommand_Update( object sender, EventArgs e )
		{
			UICommand cmd = ( UICommand )sender;
			bool result = false;
			IInteractionContext context = ActiveRootContext;
			if( context != null )
			{
				if( LegacyHelper.UpselectPatternMembers )
				{
					ICollection<IPatternMember> members;
					result = Pattern.TryGetMembersFromAnything( context.Selection, out members );
				}
				else
				{
					//the legacy implementation just selects faces of the pattern
					INominalFace face = context.PreselectionOrSingleSelection as INominalFace;
					if( face != null )
						result = LegacyIsPatternMember( face );
				}
			}

			cmd.Enabled = result;
			cmd.Enabled = result;
		}
		#endregion Pattern commands
	}
}
