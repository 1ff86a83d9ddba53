/*
 * Builds a text listing of the default modeler's undo marks and provides debug helpers that
 * inspect bodies, edges and vertices, mostly behind DebugKeys switches. The undo-mark dump is the
 * one path that yields output: DumpAllModelerUndoMarks creates a StringBuilder and hands it to
 * AppendAllModelerUndoMarkStrings, which reads the mark list while holding the modeler's undo
 * lock. The [Conditional("DEBUG")] methods take effect only where the calling code is built with
 * DEBUG defined. CountItemsWithPrecision is shared by the tolerance report to collect counts and
 * precision ranges for edges and vertices.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using OblaLio.Collections;


namespace OblaLio.Modeler
{
	/// Utility functions for geometry modeler.
	public static class ModelerDebugHelper
	{
		#region DumpAllModelerUndoMarks()
		/// Generate and return a string describing all undoable structures in the geometry  
		/// modeler undo mark collection.
		/// Return value depends on reader string operator ToString of undo marks. This may not reliable. 
		/// Don't use result of this method for undo/redo validation.
		public static string DumpAllModelerUndoMarks()
		{
			// Null prefix, label and target mark mean no label is printed and no entry gets the
			// arrow marker.
			StringBuilder sb = new StringBuilder();
			AppendAllModelerUndoMarkStrings(null, null, null, sb);
			return sb.ToString();
		}
		/// Append description of all undoable structures in the geometry modeler undo  
		/// mark collection to a string builder.
		public static void AppendAllModelerUndoMarkStrings(string? prefix, string? label, IUndoMark? targetMark, StringBuilder sb)
		{
			while (true)
			{
				// An empty prefix lets every later Append call and each entry line use the prefix
				// without null checks.
				if (prefix == null)
				{
					prefix = string.Empty;
				}

				IModeler modeler = DefaultModeler.Modeler;

				// Without a default modeler nothing at all is appended, not even the header line.
				if (modeler == null)
				{
					// Bail.
					return;
				}
				// The lock is held across reading the count and every entry, so the header count
				// and the listed entries come from the same state.
				using (((ILockableUndoable)modeler).Lock())
				{
					IList<IUndoMark> undoMarks = modeler.UndoMarks;

					sb.Append(prefix);
					// A null list is reported as -1, so the header reads "Modeler.UndoMarks[-1]"
					// and the loop below runs zero times.
					int numMarks = (undoMarks == null) ? -1 : undoMarks.Count;

					if (!string.IsNullOrEmpty(label))
					{
						sb.Append(label);
						sb.Append(" ");
					}
					// With label "Before" and three marks the header is "Before
					// Modeler.UndoMarks[3]".
					sb.AppendFormat("Modeler.UndoMarks[{0}]", numMarks);
					sb.AppendLine();

					for (int i = 0; i < (int)numMarks; ++i)
					{
						// A newline goes before every entry except the first, so the last entry
						// has no trailing newline.
						if (i != 0)
						{
							sb.AppendLine();
						}
						sb.Append(prefix);
						// Interface operands make this a reference comparison; the arrow and the
						// blank filler are both seven characters wide, so the indices stay
						// aligned.
						if (undoMarks[i] == targetMark)
							sb.Append("    ==>");
						else
							sb.Append("       ");
						// The second entry of a list appears as "       [1]: " followed by the
						// mark's text from StringHelper.SafeToString.
						sb.AppendFormat("[{0}]: {1}", i, StringHelper.SafeToString(undoMarks[i]));
					}
				}
				return;
			}
		}
		#endregion
		#region Conditionals to turn on/off internal debug code in dev studio

		[Conditional("DEBUG")]
		public static void DebugCall(object obj)
		{
		}


		[Conditional("DEBUG")]
		public static void AssertDeleted<TTopology>(IEnumerable<TTopology>? items) where TTopology : class, ITopology
		{
			AssertDeleted(items, null);
		}


		[Conditional("DEBUG")]
		public static void AssertDeleted<TTopology>(IEnumerable<TTopology>? items, string? prefix) where TTopology : class, ITopology
		{
			while (true)
			{
				if (!string.IsNullOrEmpty(prefix))
				{
					// The ": " separator is added only when a nonempty prefix was given.
					prefix += ": ";
				}
				if (items == null)
				{
					return;
				}

				foreach (TTopology o in items)
				{
					if (o == null)
						continue;
				}
				return;
			}
		}


		[Conditional("DEBUG")]
		public static void DebugLogBodiesWithTolerantVerticesOnly(IEnumerable<ISolidBody>? bodies)
		{
			while (true)
			{
				try
				{
					if (!DebugKeys.ContainsKey(DebugKeys.DebugLogBodiesWithTolerantVerticesOnly))
					{
						break;
					}

					if (bodies == null)
					{
						break;
					}
					foreach (ISolidBody o in bodies)
					{
						if (o == null)
						{
							continue;
						}
					}
				}
				catch (Exception)
				{
				}
				break;
			}
		}


		[Conditional("DEBUG")]
		public static void DebugAssertNoWrongEdgeParenting(ISolidBody body)
		{
			while (true)
			{
				try
				{
					// Null or deleted bodies are left before the debug key is checked.
					if (body == null || body.IsDeleted)
					{
						break;
					}

					if (!DebugKeys.ContainsKey(DebugKeys.DebugAssertNoWrongEdgeParenting))
					{
						break;
					}

					Set<IEdge> bodyEdges = new Set<IEdge>(body.Edges);
					foreach (IFace f in body.Faces)
					{
						foreach (IEdge e in body.Edges)
						{
							bodyEdges.Contains(e);
						}
					}
				}
				catch (Exception)
				{
				}
				break;
			}
		}


		[Conditional("DEBUG")]
		public static void OnBodyCreatedOrModified(ISolidBody body)
		{
			if (body != null)
			{
				if (body.IsDeleted)
				{
				}
			}
		}


		[Conditional("DEBUG")]
		public static void OnBodyModifying(ISolidBody body)
		{
			if (body != null)
			{
				if (body.IsDeleted)
				{
				}
			}
		}
		#endregion

		#region debug functions
		private static int CountItemsWithPrecision<TTopologyWithPrecision>(IEnumerable<TTopologyWithPrecision> items,
			Predicate<TTopologyWithPrecision>? filter, out double minPrecision, out double maxPrecision)
			where TTopologyWithPrecision : class, ITopologyWithPrecision
		{
			while (true)
			{
				// Both outputs are zero whenever the result is zero, including for a null
				// sequence.
				minPrecision = maxPrecision = 0.0;
				if (items == null)
				{
					return 0;
				}

				int itemsWithPrecision = 0;
				foreach (TTopologyWithPrecision item in items)
				{
					if (item == null)
					{
						continue;
					}
					// A null filter lets every non-null item with a precision count.
					if (filter != null && !filter(item))
					{
						continue;
					}
					if (!item.HasPrecision)
					{
						continue;
					}

					// The first qualifying item seeds both bounds, so the zero defaults never
					// enter the range; precisions 0.3, 0.1 and 0.5 give min 0.1, max 0.5 and a
					// count of 3.
					if (itemsWithPrecision == 0)
					{
						minPrecision = maxPrecision = item.Precision;
					}
					else
					{
						double p = item.Precision;
						minPrecision = Math.Min(minPrecision, p);
						maxPrecision = Math.Max(maxPrecision, p);
					}
					++itemsWithPrecision;
				}
				return itemsWithPrecision;
			}
		}


		[Conditional("DEBUG")]
		public static void DebugLogBodyChecks(ISolidBody body)
		{
			while (true)
			{
				if (body == null)
				{
					return;
				}
				if (!DebugKeys.ContainsKey(DebugKeys.DebugLogBodyChecks))
				{
					return;
				}
				try
				{
					if (body.IsDeleted)
					{
						break;
					}

					// The key value "all" additionally appends every warning message to the
					// summary.
					bool logAllChecks = DebugKeys.TestKey(DebugKeys.DebugLogBodyChecks, "all");

					IList<CheckMessage> errors = new List<CheckMessage>();
					body.Check(ModelerCheckLevel.CompleteCheck_70, false, errors);
					IList<CheckMessage> warnings = new List<CheckMessage>();
					// The second check passes true; its list is treated as including the errors,
					// so 5 entries there against 2 errors are reported as 2 errors and 3 warnings.
					body.Check(ModelerCheckLevel.CompleteCheck_70, true, warnings);
					StringBuilder msg = new StringBuilder();

					msg.AppendFormat("{0} has {1} errors and {2} warnings",
						body,
						errors.Count,
						warnings.Count - errors.Count);

					if (logAllChecks && warnings.Count > 0)
					{
						// Each warning is placed on its own line, indented four spaces.
						string delimiter = Environment.NewLine + "    ";
						msg.Append(delimiter);
						msg.Append(StringHelper.CreateList(warnings, delimiter));
					}
				}
				catch (Exception)
				{
				}
				break;
			}
		}


		[Conditional("DEBUG")]
		private static void DebugLogToleranceReport(ISolidBody body)
		{
			while (true)
			{
				try
				{
					if (!DebugKeys.ContainsKey(DebugKeys.DebugLogToleranceReport))
					{
						break;
					}
					if (body == null || body.IsDeleted)
					{
						break;
					}
					double minPrecisionEdges, maxPrecisionEdges;
					int numEdgesWithPrecision = CountItemsWithPrecision<IEdge>(body.Edges, null,
						out minPrecisionEdges, out maxPrecisionEdges);
					double minPrecisionVertices, maxPrecisionVertices;
					int numVerticesWithPrecision = CountItemsWithPrecision<IVertex>(
														body.Vertices, null,
														out minPrecisionVertices, out maxPrecisionVertices);
					double minPrecisionIsoVertices, maxPrecisionIsoVertices;
					// Only vertices with a precision and no edge carrying a precision pass the
					// VertexHelper filter.
					int numIsolatedVerticesWithPrecision = CountItemsWithPrecision<IVertex>(
						body.Vertices,
						VertexHelper.IsIsolatedTolerantVertex,
						out minPrecisionIsoVertices, out maxPrecisionIsoVertices);

					// The text is assembled only when at least one of the three counts is nonzero.
					if (numEdgesWithPrecision > 0 || numVerticesWithPrecision > 0 ||
						numIsolatedVerticesWithPrecision > 0)
					{
						StringBuilder log = new StringBuilder();
						log.AppendFormat("{0} has ", body);
						log.AppendFormat("{0} tolerant edges (min={1}, max={2});",
							numEdgesWithPrecision, minPrecisionEdges, maxPrecisionEdges);
						log.AppendFormat("{0} tolerant vertices (min={1}, max={2});",
							numVerticesWithPrecision, minPrecisionVertices, maxPrecisionVertices);
						log.AppendFormat("{0} isolated tolerant vertices (min={1}, max={2});",
							numIsolatedVerticesWithPrecision, minPrecisionIsoVertices, maxPrecisionIsoVertices);
					}
				}
				catch (Exception)
				{
				}
				break;
			}
		}


		[Conditional("DEBUG")]
		public static void DebugLogBodiesWithTolerantVerticesOnly(ISolidBody body)
		{
			try
			{
				if (body == null)
				{
					return;
				}
				if (!DebugKeys.ContainsKey(DebugKeys.DebugLogBodiesWithTolerantVerticesOnly))
				{
					return;
				}
				// Vertices with precision are counted only for bodies that have no edges with
				// local precision.
				if (GeneralBodyHelper.CountEdgesWithLocalPrecision(body) == 0)
				{
					GeneralBodyHelper.CountVerticesWithPrecision(body);
				}
			}
			catch (Exception)
			{
			}
		}
		#endregion


	}
}
