using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.ScriptObject;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Used to select edges.
	/// </summary>
	public class EdgeSelection : TypedCurveSelection<IEdgeItem, IEdgeSelection>, IEdgeSelection
	{
		private readonly Dictionary<IHasTrimmedCurve, IDesignEdge> _map = new Dictionary<IHasTrimmedCurve, IDesignEdge>();

		internal EdgeSelection(IList<IEdgeItem> items, int index) : base(items, index)
		{
		}

		internal EdgeSelection(ICollection<IDesignEdge> edges) : base(edges.Select(f => new EdgeItem(f, f) as IEdgeItem).ToList(), 0)
		{
			foreach (var edge in edges)
			{
				if (edge != null)
				{
					var e = edge;
					_map[edge] = e;
				}
			}
		}

		/// <summary>
		/// Creates a selection from a single design edge.
		/// </summary>
		/// <param name="designEdges">The design edge from which to create the selection</param>
		/// <returns>Returns the created selection</returns>
		[CanRenderPrimitiveMethod]
		public new static EdgeSelection Create(IDesignEdge designEdges)
		{
			return new EdgeSelection(new List<IDesignEdge> { designEdges });
		}

		/// <summary>
		/// Creates a selection from a collection of design edges.
		/// </summary>
		/// <param name="designEdges">The collection of design edges from which to create the selection</param>
		/// <returns>Returns the created selection</returns>
		[CanRenderPrimitiveMethod]
		public new static EdgeSelection Create(IEnumerable<IDesignEdge> designEdges)
		{
			return new EdgeSelection(designEdges.ToList());
		}

		/// <summary>
		/// Creates a selection from multiple design edges.
		/// </summary>
		/// <param name="edgeObjects">The design edges from which to create the selection</param>
		/// <returns>Returns the created selection</returns>
		[CanRenderPrimitiveMethod]
		public new static EdgeSelection Create(params IDesignEdge[] edgeObjects)
		{
			return new EdgeSelection(edgeObjects);
		}

		/// <summary>
		/// Creates a selection from multiple smart variable wrappers.
		/// </summary>
		/// <param name="smartVariableWrappers">The smart variables wrappers from which to create the selection</param>
		/// <returns>Returns the created selection</returns>
		[CanRenderPrimitiveMethod]
		public new static EdgeSelection Create(params ISmartVariableWrapper[] smartVariableWrappers)
		{
			return Create(smartVariableWrappers.Select(s => s.SmartVariable).ToArray());
		}

		/// <summary>
		/// Creates a selection from multiple smart variables.
		/// </summary>
		/// <param name="smartVariables">The smart variables from which to create the selection</param>
		/// <returns>Returns the created selection</returns>
		[CanRenderPrimitiveMethod]
		public new static EdgeSelection Create(params IScriptSmartVariable[] smartVariables)
		{
			var list = new List<IDesignEdge>();
			var currentContext = SmartVariableResolveManager.Instance.CurrentContext;
			try
			{
				SmartVariableResolveManager.Instance.CurrentContext = new SearchContext();
				foreach (var smartVariable in smartVariables)
				{
					var d = smartVariable.Item;
					if (d is ICollection collection)
					{
						foreach (var e in collection)
						{
							var edge = e as IDesignEdge;
							list.Add(edge ?? throw new EmptySelectionException());
						}
					}
					else
					{
						var edge = d as IDesignEdge;
						list.Add(edge ?? throw new EmptySelectionException());
					}
				}
			}
			finally
			{
				SmartVariableResolveManager.Instance.CurrentContext = currentContext;
			}
			return new EdgeSelection(list);
		}

		/// <summary>
		/// The design edges in the selection.
		/// </summary>
		public ICollection<IDesignEdge> Edges => _map.Values.ToList();

		/// <summary>
		/// Filters the selection to concave design edges.
		/// </summary>
		/// <returns>Returns a selection of concave design edges</returns>
		public IEdgeSelection FilterConcave()
		{
			var set = new HashSet<IDesignEdge>();
			foreach (var edge in Edges)
			{
				if (edge.Master.Shape.IsConcave)
				{
					set.Add(edge);
				}
			}
			return Create(set);
		}

		/// <summary>
		/// Filters the selection to smooth design edges.
		/// </summary>
		/// <returns>Returns a selection of smooth design edges</returns>
		public IEdgeSelection FilterSmooth()
		{
			var set = new HashSet<IDesignEdge>();
			foreach (var edge in Edges)
			{
				if (edge.Master.Shape.IsSmooth)
				{
					set.Add(edge);
				}
			}
			return Create(set);
		}

		public override IEdgeSelection Tail
		{
            get
            {
                return list.Count > index + 1 ? new EdgeSelection(list, index + 1) : null;
            }
        }
	}
}
