/*
 * Turns a body-check message into a displayable detail and finds the design objects the message
 * refers to. Create calls TryGetDisplayText to pick the text, and returns no detail when that text
 * is empty. The text is either the modeler's own message or a resource string chosen by message
 * ID. GetReferencedObjects reads the parent result's body and lets FindObjects map each modeler
 * entity in the message to design faces, edges, edge points or the body itself. It then passes
 * each found object through Occurrence.GetEquivalentOccurrence.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio
{
	/// <summary>
	/// Holds one body-check message together with the result that owns it; the owning result
	/// supplies the body in which referenced objects are looked up.
	/// </summary>
	public class BodyCheckResultDetail
	{
		/// <summary>
		/// Supplies the body searched by GetReferencedObjects; it is set once by the constructor.
		/// </summary>
		private readonly BodyCheckResultBase parentResult;

		public CheckMessage checkMessage;

		/// <summary>
		/// Text chosen by TryGetDisplayText; it is public and writable, so DisplayText returns
		/// whatever was last assigned here.
		/// </summary>
		public string displayText;

		/// <summary>
		/// Returns null rather than a detail when there is no text to show, for example for
		/// CheckMessageID.None, whose text is empty; callers must check for null before use.
		/// </summary>
		public static BodyCheckResultDetail Create(BodyCheckResultBase parentResult, CheckMessage checkMessage)
		{
			string messageText;
			bool hasText = BodyCheckResultDetail.TryGetDisplayText(checkMessage, out messageText);
			BodyCheckResultDetail result;
			if (hasText)
			{
				result = new BodyCheckResultDetail(parentResult, checkMessage, messageText);
			}
			else
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// Leaves the parent result and message null and the display text unassigned.
		/// </summary>
		internal BodyCheckResultDetail()
		{
			this.parentResult = null;
			this.checkMessage = null;
		}

		internal BodyCheckResultDetail(BodyCheckResultBase parentResult, CheckMessage checkMessage, string displayText)
		{
			this.parentResult = parentResult;
			this.checkMessage = checkMessage;
			this.displayText = displayText;
		}

		public CheckMessageType Type
		{
			get
			{
				// Comes from the message itself rather than from the chosen text, so a detail
				// whose text came from the modeler still reports the message's own type.
				return this.checkMessage.MessageType;
			}
		}

		public string DisplayText
		{
			get
			{
				return this.displayText;
			}
		}

		/// <summary>
		/// Returns true only when the chosen text is not empty. The out value is reset to empty
		/// first, so it is never left unassigned.
		/// </summary>
		public static bool TryGetDisplayText(CheckMessage message, out string displayText)
		{
			while (true)
			{
				displayText = string.Empty;
			// The test goes through ToLower, so a modeler message starting with "PSB." or "psb."
			// is shown as it stands and the message ID is not consulted.
			var showVerbatim = message.ModelerMessage.ToLower().StartsWith("psb.");
				bool result;
				if (showVerbatim)
				{
					displayText = message.ModelerMessage;
					result = true;
				}
				else
				{
					CheckMessageID messageID = message.MessageID;
					switch (messageID)
					{
					// Leaves the text empty, which makes the method return false and Create return
					// null.
					case CheckMessageID.None:
						displayText = string.Empty;
						break;
					case CheckMessageID.NoError:
						displayText = Resources.CheckGeometryNoErrorsMessage;
						break;
					case CheckMessageID.ErrorBody:
						displayText = Resources.CheckErrorBody;
						break;
					case CheckMessageID.ErrorFace:
						displayText = Resources.CheckErrorFace;
						break;
					case CheckMessageID.FaceTopoInconsistent:
						displayText = Resources.FaceTopoIntersect;
						break;
					case CheckMessageID.ErrorFaceLoop:
						displayText = Resources.CheckErrorFaceLoop;
						break;
					case CheckMessageID.IllegalFaceIntersection:
						displayText = Resources.IllegalFaceIntersection;
						break;
					case CheckMessageID.ErrorFaceGeometry:
						displayText = Resources.CheckErrorFaceGeometry;
						break;
					case CheckMessageID.ErrorFaceEdgeGeometry:
						displayText = Resources.CheckErrorFaceEdgeGeometry;
						break;
					case CheckMessageID.ErrorEdgeGeometry:
						displayText = Resources.CheckErrorEdgeGeometry;
						break;
					case CheckMessageID.ErrorNonmanifoldEdge:
						displayText = Resources.CheckErrorNonmanifoldEdge;
						break;
					case CheckMessageID.InexactEdge:
						displayText = Resources.InexactEdge;
						break;
					case CheckMessageID.ErrorEdgeSelfIntersecting:
						displayText = Resources.CheckErrorEdgeSelfIntersecting;
						break;
					case CheckMessageID.ErrorEdgeTopopology:
						displayText = Resources.CheckErrorEdgeTopology;
						break;
					case CheckMessageID.ErrorVertex:
						displayText = Resources.CheckErrorVertex;
						break;
					case CheckMessageID.ErrorNonmanifoldVertex:
						displayText = Resources.CheckErrorNonmanifoldVertex;
						break;
					case CheckMessageID.ErrorMeshSelfIntersecting:
						displayText = Resources.CheckErrorMeshSelfIntersecting;
						break;
					case CheckMessageID.BadMeshOrientation:
						displayText = Resources.BadMeshOrientation;
						break;
					case CheckMessageID.MeshHasDuplicates:
						displayText = Resources.MeshHasFoldovers;
						break;
					case CheckMessageID.BodyMultiShells:
						displayText = Resources.CheckWarningMultipleShells;
						break;
					case CheckMessageID.WarningNonManifoldOrDiscontinuousSurface:
						displayText = Resources.GeometryIsNotCont;
						break;
					case CheckMessageID.CheckWarningGeomSelfIntersecting:
						displayText = Resources.CheckWarningGeomSelfIntersecting;
						break;
					case CheckMessageID.ImproperClosedEdge:
						displayText = Resources.ImproperClosedEdge;
						break;
					case CheckMessageID.CheckWarningCurveNotClosedProperly:
						displayText = Resources.CheckWarningCurveNotClosedProperly;
						break;
					case CheckMessageID.CheckWarningSurfaceIsNotClosedProperly:
						displayText = Resources.CheckWarningSurfaceIsNotClosedProperly;
						break;
					case CheckMessageID.ErrorMeshOpen:
						displayText = Resources.CheckErrorMeshIsOpen;
						break;
					case CheckMessageID.ErrorMeshNonmanifold:
						displayText = Resources.ErrorMeshIsNonManifold;
						break;
					// These two IDs put the entity name and a space before the shared
					// geometry-error text, whereas ErrorFaceGeometry and ErrorEdgeGeometry use
					// that text alone.
					case CheckMessageID.FaceGeometryError:
						displayText = Resources.Face + " " + Resources.CheckErrorFaceGeometry;
						break;
					case CheckMessageID.EdgeGeometryError:
						displayText = Resources.Edge + " " + Resources.CheckErrorEdgeGeometry;
						break;
					case CheckMessageID.ErrorUnknown:
						displayText = Resources.CheckErrorUnknown;
						break;
					case CheckMessageID.CheckInfoFaceDiscontinuous:
						displayText = Resources.CheckErrorFaceDisplay;
						break;
					case CheckMessageID.CheckInfoSliverFace:
						displayText = Resources.CheckInfoSliverFace;
						break;
					case CheckMessageID.CheckInfoSliverEdge:
						displayText = Resources.CheckInfoSliverEdge;
						break;
					// Any other ID falls back to the unknown-error text, which is replaced by the
					// modeler message when that message holds anything other than white space.
					default:
						displayText = Resources.CheckErrorUnknown;
						if (!string.IsNullOrWhiteSpace(message.ModelerMessage))
						{
							displayText = message.ModelerMessage;
						}
						break;
					}
					// An empty resource string also yields false here, not only the None case.
					result = !string.IsNullOrEmpty(displayText);
				}
				return result;
			}
		}

		/// <summary>
		/// Virtual, so derived details may return other objects; the result is a new list in the
		/// order in which FindObjects enumerates.
		/// </summary>
		public virtual ICollection<IEvaluation> GetReferencedObjects()
		{
			INominalBody nominalBody = this.parentResult.Body;
			List<IEvaluation> occurrences = new List<IEvaluation>();
			foreach (IEvaluation evaluation in this.FindObjects(nominalBody, this.checkMessage))
			{
				occurrences.Add(Occurrence.GetEquivalentOccurrence<IEvaluation>(nominalBody, evaluation));
			}
			return occurrences;
		}

		/// <summary>
		/// Walks the message's modeler entities in order and adds the matching design objects to
		/// one set. A body, face, edge or fin whose design counterpart is missing or deleted ends
		/// the walk at once and returns what was gathered so far, so later entities are not
		/// examined. A vertex instead skips its unmatched edges, and entities of any other type are
		/// ignored.
		/// </summary>
		private ICollection<IEvaluation> FindObjects(INominalBody nomBody, CheckMessage message)
		{
			while (true)
			{
				Set<IEvaluation> set = new Set<IEvaluation>();
				// A message without entities yields an empty set.
				var noEntities = message.ModelerEntities == null;
				ICollection<IEvaluation> result;
				if (noEntities)
				{

					result = set;
				}
				else
				{
					using (IEnumerator<ITopology> enumerator = message.ModelerEntities.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							ITopology entity = enumerator.Current;
							ISolidBody solidBody = entity as ISolidBody;
							if (solidBody == null)
							{
								IFace face = entity as IFace;
								if (face != null)
								{
									INominalFace designFace = nomBody.Form.GetDesignFace(face);
									if (designFace == null || designFace.IsDeleted)
									{

										result = set;
                                        return result;
                                    }
									set.Add(designFace);
								}
								else
								{
									IEdge edge = entity as IEdge;
									if (edge == null)
									{
										IVertex vertex = entity as IVertex;
										if (vertex == null)
										{
											IFin fin = entity as IFin;
											if (fin != null)
											{
												// A fin contributes both its face, when it has one,
												// and its edge; the face is added only if the set
												// does not already contain it.
												IFace finFace = fin.Face;
												if (finFace != null)
												{
													var designFace = nomBody.Form.GetDesignFace(finFace);
													if (designFace == null || designFace.IsDeleted)
													{
														result = set;
                                                        return result;
                                                    }
													if (!set.Contains(designFace))
													{
														set.Add(designFace);
													}
												}
												IEdge finEdge = fin.Edge;
												INominalEdge designEdge = nomBody.Form.GetDesignEdge(finEdge);
												if (designEdge == null || designEdge.IsDeleted)
												{
													result = set;
                                                    return result;
                                                }
												set.Add(designEdge);
											}
										}
										else
										{
											// For a vertex, each usable design edge meeting it is
											// added, together with those of its edge points that
											// lie on the vertex.
											foreach (IEdge vertexEdge in vertex.Edges)
											{
												INominalEdge vertexDesignEdge = nomBody.Form.GetDesignEdge(vertexEdge);
												if (!(vertexDesignEdge == null || vertexDesignEdge.IsDeleted))
												{
													set.Add(vertexDesignEdge);
													foreach (IEdgePoint edgePoint in vertexDesignEdge.GetChildren<IEdgePoint>())
													{
														if (edgePoint != null && vertex.ContainsPoint(edgePoint.Point))
														{
															set.Add(edgePoint);
														}
													}
												}
											}
										}
									}
									else
									{
										INominalEdge nominalEdge = nomBody.Form.GetDesignEdge(edge);
										if (nominalEdge == null || nominalEdge.IsDeleted)
										{
											result = set;
											return result;
										}
										set.Add(nominalEdge);
									}
								}
							}
							else
							{
								// A solid body counts only when it is the body of the nominal
								// body's form; any other body ends the walk.
								if (nomBody.Form.Body != solidBody)
								{
									result = set;
									return result;
								}
								set.Add(nomBody);
								// Edge points are gathered only for bodies with fewer than 10
								// modeler edges. At 10 or more, as for a box with 12 edges, only
								// the body itself is added.
								if (solidBody.Edges.Count < 10)
								{
									foreach (INominalEdge bodyEdge in nomBody.Edges)
									{
										foreach (IEdgePoint bodyEdgePoint in bodyEdge.GetChildren<IEdgePoint>())
										{
											if (bodyEdgePoint != null)
											{
												set.Add(bodyEdgePoint);
											}
										}
									}
								}
							}
						}
						return set;
					}
				}
				return result;
			}
		}
	}
}
