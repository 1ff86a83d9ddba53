/*
 * Hit-tests reference images against the cursor ray. A flat image is tested triangle by triangle
 * in its frame's local space, and a hit is mapped back to world space. A wrapped image asks its
 * solid body to pick the one wrapped face, then converts the picked point into the image's scaled,
 * rotated parameter space. The point is accepted only if it lies inside the image rectangle,
 * allowing one period shift on periodic surfaces. Either way, the hit parameter is the picked
 * point's projection onto the world cursor ray.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

#endregion

namespace OblaLio.UserInterface
{
	[Extension(typeof(IRefImage))]
	public class RefImageDrawMethods : IDrawMethods
	{
		public void Draw(DrawMethodsParams data)
		{
		}

		public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
		{
			SelectionHit selectionHit = null;
			IRefImage refImage = subject as IRefImage;
			if (refImage != null)
			{
				RefImageWrapData wrapData = refImage.WrapData;
				if (wrapData == null)
				{
					bool rayIntersected = false;
					Point3D hitPoint = Point3D.Origin;
					int i = 0;
					Point3DTextured[] points = refImage.Points;
					// The ray is moved into frame space with the inverse matrix to match the
					// stored points, and a hit is mapped back with the forward matrix.
					Matrix matrix = Matrix.CreateTransformToFrame(refImage.Frame);
					CursorRay localCursorRay = matrix.Inverse * ((CursorRay)cursorRay);
					// Points are read as consecutive triples, one triangle each; the first
					// triangle the ray hits wins.
					while (i < points.Length)
					{
						Point3DTextured corner1 = points[i++];
						Point3DTextured corner2 = points[i++];
						Point3DTextured corner3 = points[i++];
						Triangle3D triangle = new Triangle3D(corner1, corner2, corner3);
						rayIntersected = triangle.Intersect(localCursorRay.Ray, ref hitPoint);
						if (rayIntersected)
						{
							break;
						}
					}
					if (rayIntersected)
					{
						hitPoint = matrix * hitPoint;
						double param = cursorRay.Ray.ProjectPoint(hitPoint).Param;
						selectionHit = new SelectionHit(refImage, hitPoint, param);
					}
				}
				else
				{
					var modelerFace = wrapData.ModelerFace;
					ISolidBody body = (wrapData.Body.Form as IBodyForm).Body;
					IFace[] faces = new IFace[1] { modelerFace };
					IBodyWithFacesInternal bodyWithFacesInternal = body as IBodyWithFacesInternal;
					// Picking is limited to the single wrapped face, within the ray's hit radius.
					IList<ISelectedGeometry> selectedGeometries = bodyWithFacesInternal.SelectGeometry(cursorRay.Ray, faces, cursorRay.HitRadius, false);
					if (selectedGeometries.Count <= 0)
					{
						return null;
					}
					foreach (ISelectedGeometry item in selectedGeometries)
					{
						IFace face = item.Target as IFace;
						if (face != null && face == faces[0])
						{
							ICurveEvaluation curveEvaluation = cursorRay.Ray.ProjectPoint(item.Point);
							// Face parameters are adjusted against FaceBoxUV and then scaled to
							// arc length, so they are compared in the same units as ImageOrigin.
							ParamUV paramUV = ((IHasSurface)face).ProjectPoint(item.Point).Param;
							IHasSurface surface = ((IHasSurface)face).Surface;
							RefImageWrapData.AdjustParamUV(ref paramUV, wrapData.FaceBoxUV, surface);
							double scaleU = 1.0;
							double scaleV = 1.0;
							BodyDisplay.CalculateUVToArcLengthScales(face, out scaleU, out scaleV);
							double x = paramUV.U * scaleU;
							double y = paramUV.V * scaleV;
							// On a periodic direction the value is shifted by one period to lie
							// within half a period of the image origin. For example, with period
							// 10, origin 1 and x = 9, the offset 8 exceeds 5, so x becomes -1.
							if (surface.ParameterizationU.IsPeriodic)
							{
								double periodU = surface.ParameterizationU.Period * scaleU;
								double offsetU = x - wrapData.ImageOrigin.U;
								if (offsetU > periodU / 2.0)
								{
									x -= periodU;
								}
								if (offsetU < -periodU / 2.0)
								{
									x += periodU;
								}
							}
							if (surface.ParameterizationV.IsPeriodic)
							{
								double periodV = surface.ParameterizationV.Period * scaleV;
								double offsetV = y - wrapData.ImageOrigin.V;
								if (offsetV > periodV / 2.0)
								{
									y -= periodV;
								}
								if (offsetV < -periodV / 2.0)
								{
									y += periodV;
								}
							}
							// The point is rotated by minus the image angle about the image
							// origin, so the box test below can stay axis aligned.
							if (wrapData.ImageAngle != 0.0)
							{
								double cos = Math.Cos(-wrapData.ImageAngle);
								double sin = Math.Sin(-wrapData.ImageAngle);
								double dx = x - wrapData.ImageOrigin.U;
								double dy = y - wrapData.ImageOrigin.V;
								double rotatedX = cos * dx - sin * dy;
								double rotatedY = sin * dx + cos * dy;
								x = rotatedX + wrapData.ImageOrigin.U;
								y = rotatedY + wrapData.ImageOrigin.V;
							}
							paramUV = new ParamUV(x, y);
							// The image rectangle is centered on ImageOrigin, with each side being
							// the face box span divided by ImageScale. A span of 4 at scale 2
							// gives a half-width of 1, so U runs from origin-1 to origin+1.
							double halfWidth = wrapData.FaceBoxUV.IntervalU.Span / wrapData.ImageScale.U / 2.0;
							double halfHeight = wrapData.FaceBoxUV.IntervalV.Span / wrapData.ImageScale.V / 2.0;
							double minU = wrapData.ImageOrigin.U - halfWidth;
							double maxU = wrapData.ImageOrigin.U + halfWidth;
							double minV = wrapData.ImageOrigin.V - halfHeight;
							double maxV = wrapData.ImageOrigin.V + halfHeight;
							BoxUV imageBox = new BoxUV(new Interval(minU, maxU), new Interval(minV, maxV));
							bool isInside = false;
							if (imageBox.Contains(paramUV))
							{
								isInside = true;
							}
							else
							{
								// On a miss, one-period shifts are tried in U, then in V, then
								// along all four diagonals when both directions are periodic. This
								// catches an image lying across the seam.
								double period = 0.0;
								double period2 = 0.0;
								ParamUV shiftedParam;
								if (surface.ParameterizationU.IsPeriodic)
								{
									period = surface.ParameterizationU.Period * scaleU;
									shiftedParam = new ParamUV(paramUV.U - period, paramUV.V);
									if (imageBox.Contains(shiftedParam))
									{
										isInside = true;
									}
									else
									{
										shiftedParam = new ParamUV(paramUV.U + period, paramUV.V);
										if (imageBox.Contains(shiftedParam))
										{
											isInside = true;
										}
									}
								}
								if (!isInside && surface.ParameterizationV.IsPeriodic)
								{
									period2 = surface.ParameterizationV.Period * scaleV;
									shiftedParam = new ParamUV(paramUV.U, paramUV.V - period2);
									if (imageBox.Contains(shiftedParam))
									{
										isInside = true;
									}
									else
									{
										shiftedParam = new ParamUV(paramUV.U, paramUV.V + period2);
										if (imageBox.Contains(shiftedParam))
										{
											isInside = true;
										}
									}
								}
								if (!isInside && surface.ParameterizationU.IsPeriodic && surface.ParameterizationV.IsPeriodic)
								{
									shiftedParam = new ParamUV(paramUV.U - period, paramUV.V - period2);
									if (imageBox.Contains(shiftedParam))
									{
										isInside = true;
									}
									else
									{
										shiftedParam = new ParamUV(paramUV.U + period, paramUV.V - period2);
										if (imageBox.Contains(shiftedParam))
										{
											isInside = true;
										}
										else
										{
											shiftedParam = new ParamUV(paramUV.U - period, paramUV.V + period2);
											if (imageBox.Contains(shiftedParam))
											{
												isInside = true;
											}
											else
											{
												shiftedParam = new ParamUV(paramUV.U + period, paramUV.V + period2);
												if (imageBox.Contains(shiftedParam))
												{
													isInside = true;
												}
											}
										}
									}
								}
							}
							if (isInside)
							{
								// The stored parameter is the ray projection computed above; the
								// first accepted face hit ends the loop.
								selectionHit = new SelectionHit(refImage, item.Point, curveEvaluation.Param);
								break;
							}
						}
					}
					return selectionHit;
				}
			}
			return selectionHit;
		}

		public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
		{
			return false;
		}

		public bool RenderingIsClipped
		{
			get { return false; }
		}
	}
}
