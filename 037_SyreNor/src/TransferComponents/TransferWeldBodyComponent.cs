/*
 * Wraps one or more welds as a transfer component that builds a beam-like body cell, starting from
 * a map of each weld edge to its usage. The constructor groups the edges by weld, labels each
 * edge, and merges the vertex labels into TopologyToLabel. CreateBRepBeam then passes the label,
 * the edge usage and that map to the BRepCreator. The first weld in WeldBodies supplies the
 * document object, the name and the attribute values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using SyreNor.BRep;
using SyreNor.TransferObjects;
using SyreNor.Processing;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.MelmedexBRep;
using Melmedex.Common.Interop.AnsCoreObjects;

using OblaLio.Api.V23;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;

using OblaLio.Collections;

using SyreNor;
using RenbeNo;

namespace SyreNor.TransferComponents
{
	/// <summary>
	/// Determines whether a face should follow the edge's natural orientation and whether it is a baffle.
	/// </summary>
	internal class FaceUsageInfo
	{
		public FaceUsageInfo(bool isReversed,
							 bool isBaffle)
		{
			IsReversed = isReversed;
			IsBaffle = isBaffle;
		}

		/// <summary>
		/// The one-argument form marks the face as not a baffle.
		/// </summary>
		public FaceUsageInfo(bool isReversed)
			: this(isReversed, false)
		{
		}

		public bool IsReversed { get; set; }
		public bool IsBaffle { get; set; }
	}

	/// <summary>
	/// Handles both CAD and Fillet weld transfer
	/// </summary>
	internal class TransferWeldBodyComponent : TransferBodyComponent
	{
		private enum WeldType
			{
				FILLET,
				GROOVE,
				PLUG,
				SLOT,
				SPOT,
				GROOVE_W_EDGE_PREP
			};

		private enum GrooveSubTpe
			{						
				NONE = -1,
				SQUARE,
				V,
				BEVEL,
				U,
				J,
				FLARED_V,
				FLARED_BEVEL,
				Y,
				HY
			};

		#region Fields

		/// <summary>
		/// Keyed by weld edge. The first entry the dictionary yields becomes BeamEdge, and the
		/// whole map is handed to CreateBodyCell.
		/// </summary>
		public readonly IDictionary<Edge, WeldUsage> WeldUsage;

		/// <summary>
		/// The same edges grouped by weld, each list in the order that edgeUsage enumerates them.
		/// </summary>
		private Dictionary<IWeld, List<Edge>> _weldToEdge;

		#endregion

		#region Properties

		public TransferWeldBodyComponent(ITransferComponent parentComponent, 
										 ProcessingCadWeldBody processingBeamBody, 
 							             IDictionary<Edge, WeldUsage> edgeUsage, 
										 SimpleLabel label,
										 IDictionary<Vertex, TopologyLabel> vertexLabels, 
										 Preferences preferences,
										 IdTable idTable)
 							             : base(parentComponent)
		{
			WeldUsage = edgeUsage;

			BeamEdge = edgeUsage.GetFirstMember().Key;
			Label = label;
			VertexLabels = vertexLabels;
			ShareTopologyGroupsInfo = processingBeamBody.ShareTopologyGroupsInfo;

			TopologyToLabel = new Dictionary<Topology, TopologyLabel>();
			WeldBodies = new List<IWeld>();

			// Holds the last index handed out for each weld, so the edges of one weld get
			// consecutive cross-section numbers.
			Dictionary<IWeld, int> weldCrossSectionCount = new	Dictionary<IWeld, int>();
			_weldToEdge = new Dictionary<IWeld, List<Edge>>();

			foreach(KeyValuePair<Edge, WeldUsage> item in edgeUsage)
			{
				Edge oblaLioEdge = item.Key;
				IWeld oblaLioWeld = item.Value.Weld;
				List<Edge> edges;
				if(!_weldToEdge.TryGetValue(oblaLioWeld, out edges))
				{
					edges = new List<Edge>();
					_weldToEdge.Add(oblaLioWeld, edges);
				}

				edges.Add(oblaLioEdge);

				if(!TopologyToLabel.ContainsKey(oblaLioEdge))
				{
					// A weld is in WeldBodies only after its first edge has been seen. That first
					// edge takes index 0; later edges increment the per-weld counter and then read
					// it.
					if(WeldBodies.Contains(oblaLioWeld))
					{
						// For weld W with edges e1, e2 and e3, this yields labels BE 0, BE 1 and
						// BE 2; the edges of another weld start again at 0.
						TopologyToLabel.Add(oblaLioEdge, new SimpleLabel(oblaLioWeld, "BE", ++weldCrossSectionCount[oblaLioWeld]));
					}
					else
					{
						TopologyToLabel.Add(oblaLioEdge, new SimpleLabel(oblaLioWeld, "BE", 0));
					}
				}

				WeldBodies.AddUnique(oblaLioWeld);
				if(!weldCrossSectionCount.ContainsKey(oblaLioWeld))
				{
					weldCrossSectionCount.Add(oblaLioWeld, 0);
				}
			}
			PinnedPoints = new List<TransferPinnedPoint>();

			// Vertex labels join the edge labels, so CreateBRepBeam receives one map that covers
			// both kinds of topology.
			foreach (KeyValuePair<Vertex, TopologyLabel> vertexLabel in VertexLabels)
			{
				TopologyToLabel.Add(vertexLabel.Key, vertexLabel.Value);
			}
		}

		public SimpleLabel Label {get; set;}
		public IDictionary<Vertex, TopologyLabel> VertexLabels {get; set;}
        public List<IWeld> WeldBodies { get; set; }
        public Edge BeamEdge { get; set; }
		public TransferShareTopologyGroupsInfo ShareTopologyGroupsInfo {get; set;}
		public IDictionary<Topology, TopologyLabel> TopologyToLabel {get; set;}
		public List<TransferPinnedPoint> PinnedPoints {get; set;}
		public IDictionary<Edge, TransferCrossSection> EdgeToCrossSectionCollection {get; set;}
		public IABrTopoCell BodyCell { get; private set; }

		/// <summary>
		/// A fillet weld gets four leading values (two zeros, its trajectory length and its number
		/// of sides) before the 14 values common to every weld, giving 18 values instead of 14.
		/// Booleans are stored as 1.0 or 0.0.
		/// </summary>
		public IAnsDoubleColl AttributeContent
		{
			get
			{
				IAnsDoubleColl content = new AnsDoubleColl();
				// Only the first weld is read, even when several welds share this component.
				IWeld weld = WeldBodies.First();
				IFilletWeld filletWeld = weld as IFilletWeld;
				if (filletWeld != null)
				{
					content.Add(0.0);
					content.Add(0.0);
					content.Add(filletWeld.TrajectoryLength);
					content.Add(filletWeld.NumberOfSides);
				}
				content.Add(weld.SequenceId);
				content.Add(weld.Size1);
				content.Add(weld.Size2);
				content.Add(weld.Length);
				content.Add(weld.Volume);
				content.Add(weld.Mass);
				content.Add(weld.Time);					
				content.Add(weld.RodLength);
				var isIntermittent = weld.IsIntermittent ? 1.0 : 0.0;
				var isAngular = weld.IntermittentParameters.IsAngular ? 1.0 : 0.0; 
				var isAtCenter = weld.IntermittentParameters.IsAtCenter ? 1.0 : 0.0;
				content.Add(isIntermittent);
				content.Add(isAngular);
				content.Add(isAtCenter);				
				content.Add(weld.IntermittentParameters.Length);
				content.Add(weld.IntermittentParameters.NumberOfWelds);
				content.Add(weld.IntermittentParameters.Pitch);
				return content;
			}
		}

		public override IDocObject DocObject
		{
			get{ return WeldBodies.First(); }
		}

		#endregion

		#region Public Methods
		public IABrTopoCell CreateBRepBeam( BRepCreator brepCreator,
											                  Preferences preferences )
		{
			// Keeps the created cell in BodyCell as well as returning it; BodyCell stays null
			// until this runs.
			return BodyCell = brepCreator.CreateBodyCell(Label, WeldUsage, TopologyToLabel);
		}

        public override IAnsDoubleColl Color
        {
            get
            {
                // Always black: three zero components.
                var color = new AnsDoubleColl();
                color.Add(0.0);
                color.Add(0.0);
                color.Add(0.0);
                return color;
            }
        }

        public override string FullBodyName
		{
			get
			{	
				string weldName = string.Empty;
				IFilletWeld filletWeld = WeldBodies.First() as IFilletWeld;
				if (filletWeld != null)
				{
					weldName = "Fillet Weld Id " + filletWeld.SequenceId;
				}
				else
				{
					weldName = "Cad Weld Id " + WeldBodies.First().SequenceId;
				}
				// The part name is added as a prefix only when the part holds a single child
				// component, giving for example Part1\Fillet Weld Id 7.
				var part = ParentComponent as TransferPartComponent;
				if (part.ChildComponents.Count == 1)
				{
					weldName = string.Format("{0}\\{1}", part.Name, weldName);
				}			
				// Every read of this property writes the name to the trace output.
				Trace.WriteLine("CreateBody " + weldName);
				return weldName;
			}
		}
		#endregion
	}
}
