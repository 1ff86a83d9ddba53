/*
 * Describes a sweep as a trajectory chain, a list of profile chains, the profile plane and the
 * nominal faces it was built from, and provides static steps that merge, align, close and correct
 * such sweeps. Each step returns either its input unchanged or a new instance built through the
 * private constructor, so the only state that changes after construction is endBodies. A sweep
 * starts from one face through the internal constructor. MergeProfileByFaceConnectivity and
 * MergeProfileByComparability widen the profile, TryMergeTrajectory extends the trajectory, and
 * the TryMakeProfileClosed methods and Amend tidy the profile. Most steps rely on
 * GetTransformAlongTrajectory, which carries a plane from one point of the trajectory to another
 * across each segment junction.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Section;

namespace OblaLio
{
	// マージ中に nom face を持つ必要あるので、マージ処理に合わせて変更
	public class SweepInfoAdvance : IDisposable
	{
		/// <summary>
		/// Faces this sweep was built from. Merges concatenate the lists of both sweeps, and Join
		/// orders them to follow the joined profile's segment order. The list is filled only in the
		/// constructors.
		/// </summary>
		private readonly List<INominalFace> nomFaces = new List<INominalFace>();
		/// <summary>
		/// Sweep path. Several merge steps work only when this chain holds exactly one segment.
		/// </summary>
		private readonly CurveChain trajectory;
		/// <summary>
		/// Cross-section chains. Several methods treat the first chain as the main profile and
		/// index it directly.
		/// </summary>
		private readonly List<CurveChain> profile = new List<CurveChain>();
		/// <summary>
		/// Plane of the profile. GetCorrectedPlane places its origin on the trajectory with its
		/// normal along the tangent. Some checks accept a null plane and then skip the step.
		/// </summary>
		private readonly IPlane plane;
		/// <summary>
		/// Null until CreateEndBodiesIfPossible runs; after that it is a two-element array whose
		/// entries may each be null. The bodies are released by Dispose.
		/// </summary>
		private ISolidBody[] endBodies;

		public IList<INominalFace> TargetFaces
		{
			// The wrapper reads the live list, but the list never changes after construction, so
			// it shows the construction-time faces.
			get { return nomFaces.AsReadOnly(); }
		}

		public CurveChain Trajectory
		{
			get { return trajectory; }
		}

		public IList<CurveChain> Profile
		{
			get { return profile.AsReadOnly(); }
		}

		public IPlane Plane
		{
			get { return plane; }
		}

		public ISolidBody[] EndBodies
		{
			// Returns the internal array itself, or null before CreateEndBodiesIfPossible has run.
			get { return endBodies; }
		}

		public ProfileType ProfileType
		{
			get
			{
				// Classification: if every chain is closed the profile is a loop type, if none is
				// closed it is an open type, and a mix is Other. For example, two chains with one
				// closed give Other. An empty profile makes both counts zero, so it takes the
				// first branch and reports MultipleLoop.
				ICollection<CurveChain> closedCurves = CollectionHelper.Filter(Profile, curve => curve.IsClosed);
				if (closedCurves.Count == Profile.Count)
					return Profile.Count == 1 ? ProfileType.SingleLoop : ProfileType.MultipleLoop;
				if (closedCurves.Count == 0)
					return Profile.Count == 1 ? ProfileType.SingleOpen : ProfileType.MultipleOpen;
				return ProfileType.Other;
			}
		}

		/// <summary>
		/// Builds a sweep from one face, wrapping the trajectory and profile curves of the
		/// SweepInfo in chains with LengthAccuracy tolerance.
		/// </summary>
		internal SweepInfoAdvance(INominalFace nomFace, SweepInfo sweep)
		{
			nomFaces.Add(nomFace);
			trajectory = new CurveChain(sweep.Trajectory, Accuracy.LengthAccuracy);
			profile.Add(new CurveChain(sweep.Profile, Accuracy.LengthAccuracy));
			plane = sweep.Plane;
		}

		/// <summary>
		/// Copies the face and profile sequences into new lists, but keeps the given trajectory
		/// chain, profile chains and plane by reference. Every derived sweep is built here, so its
		/// endBodies starts as null.
		/// </summary>
		private SweepInfoAdvance(IEnumerable<INominalFace> faces, CurveChain trajectory, IEnumerable<CurveChain> profile, IPlane plane)
		{
			nomFaces.AddRange(faces);
			this.trajectory = trajectory;
			this.profile.AddRange(profile);
			this.plane = plane;
		}

		/// <summary>
		/// For each profile chain, offsets only the first segment to get one offset curve, then
		/// passes that curve's midpoint, together with the whole chain, to OffsetChains. The result
		/// must be exactly two chains: the first is taken as inner and the last as outer. If any
		/// chain fails, the method returns false with both outputs null. A zero offset also returns
		/// false.
		/// </summary>
		public bool CreateThickenSweepInfo(double offset, out SweepInfoAdvance innerSweepInfo, out SweepInfoAdvance outterSweepInfo)
		{
			// Both outputs are cleared before any early return, so a false result always leaves
			// them null.
			innerSweepInfo = outterSweepInfo = null;
			if (Accuracy.LengthIsZero(offset))
				return false;

			var innerProfile = new List<CurveChain>();
			var outterProfile = new List<CurveChain>();
			foreach (var curve in Profile)
			{
				ICollection<ITrimmedCurve> offsetedCurves = OffsetHelper.Offset(curve.Segments.GetFirstMember(), offset, Plane);
				// If offsetting the first segment gives no curve or several curves, there is no
				// midpoint to use, so the method stops.
				if (offsetedCurves.Count != 1)
					return false;

				var midPoint = offsetedCurves.GetFirstMember().MidPoint;
				ICollection<CurveChain> chains = CurveChain.Create(OffsetHelper.OffsetChains(offset, midPoint, true, OffsetCurveGapType.Natural, CollectionHelper.Create(curve), Plane), curve.Tolerance);
				if (chains.Count != 2)
					return false;

				innerProfile.Add(chains.GetFirstMember());
				outterProfile.Add(chains.GetLastMember());
			}

			// The two new sweeps share this sweep's faces, trajectory and plane; only their
			// profiles differ.
			innerSweepInfo = new SweepInfoAdvance(TargetFaces, Trajectory, innerProfile, Plane);
			outterSweepInfo = new SweepInfoAdvance(TargetFaces, Trajectory, outterProfile, Plane);
			return true;
		}

		public void Dispose()
		{
			// Releases only the end bodies. It does nothing when CreateEndBodiesIfPossible never
			// ran, and it skips null entries because MakeSheetFromProfileCurves can return null.
			if (endBodies != null)
			{
				foreach (ISolidBody body in endBodies)
				{
					if (body != null)
						body.Dispose();
				}
			}
		}

		/// <summary>
		/// True when any face adjacent to this sweep's faces is one of the other sweep's target
		/// faces. The == test on interface types compares references.
		/// </summary>
		private bool IsNeighborWith(SweepInfoAdvance sweep)
		{
			foreach (INominalFace fromAdjacent in ConnectivityHelper.GetAdjacentFaces(TargetFaces))
			{
				foreach (INominalFace toFace in sweep.TargetFaces)
				{
					if (fromAdjacent == toFace)
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Overload for a single-face SweepInfo. Membership is decided by Contains on the
		/// adjacent-face collection.
		/// </summary>
		private bool IsNeighborWith(SweepInfo sweep)
		{
			var adjacentFaces = ConnectivityHelper.GetAdjacentFaces(TargetFaces);
			return adjacentFaces.Contains(sweep.Face);
		}

		/// <summary>
		/// Tests the four end-to-end pairings in a fixed order, and the first one within tolerance
		/// minus LengthAccuracy wins. The pairings are first end to second start, first end to
		/// second end, first start to second end, and first start to second start. When the second
		/// chain's start meets the first's start, or its end meets the first's end, the second
		/// chain's faces are added in reverse. The faces are ordered the same way as the chains
		/// passed to DoJoin. If no pairing matches, the result is null and joinFaces is empty.
		/// </summary>
		public static CurveChain Join(CurveChain first, CurveChain second, double tolerance, ICollection<INominalFace> firstFaces, ICollection<INominalFace> secondFaces, out List<INominalFace> joinFaces)
		{
			joinFaces = new List<INominalFace>();

			//  　　頂点チェック
			Point3D firstEabd = first.EndPoint;
			Point3D firstStad = first.StartPoint;
			Point3D secondEabd = second.EndPoint;
			Point3D secondStad = second.StartPoint;

			//結合
			if (firstEabd.IsInVicinity(secondStad, tolerance - Accuracy.LengthAccuracy))
			{
				joinFaces.AddRange(firstFaces);
				joinFaces.AddRange(secondFaces);
				return CurveChain.DoJoin(first, second, tolerance, false, false);
			}
			if (firstEabd.IsInVicinity(secondEabd, tolerance - Accuracy.LengthAccuracy))
			{
				joinFaces.AddRange(firstFaces);
				joinFaces.AddRange(Walk.InReverse(secondFaces.ToList()));
				return CurveChain.DoJoin(first, second, tolerance, false, true);
			}
			if (firstStad.IsInVicinity(secondEabd, tolerance - Accuracy.LengthAccuracy))
			{
				joinFaces.AddRange(secondFaces);
				joinFaces.AddRange(firstFaces);
				return CurveChain.DoJoin(second, first, tolerance, false, false);
			}
			if (firstStad.IsInVicinity(secondStad, tolerance - Accuracy.LengthAccuracy))
			{
				joinFaces.AddRange(Walk.InReverse(secondFaces.ToList()));
				joinFaces.AddRange(firstFaces);
				return CurveChain.DoJoin(second, first, tolerance, true, false);
			}

			return null;
		}

		/// <summary>
		/// 指示した SweepInfo を thisの profile のチェーンと結合して、結合後の SweepInfo を作成して返します
		/// 結合後の SweepInfo は 元となった faces を足した faceを保持しています
		/// </summary>
		internal static SweepInfoAdvance MergeProfileByFaceConnectivity(SweepInfoAdvance info, SweepInfo sweep)
		{
			// The new face must be adjacent to a face this sweep already covers.
			if (!info.IsNeighborWith(sweep))
				return null;

			// 結合対象は1本のトラジェクトに限定のまま
			ITrimmedCurve trajCurve;
			// Only a single-segment trajectory can be extended. Both trajectories must also share
			// a curve type, and only Line and Circle are handled; any other type reaches the final
			// null.
			if (!info.Trajectory.Segments.TryGetSingleMember(out trajCurve))
				return null;

			ITrimmedCurve pathThat = sweep.Trajectory;
			CurveType curveType = TrimmedCurve.GetCurveType(trajCurve);
			if (curveType != TrimmedCurve.GetCurveType(pathThat))
				return null;

			if (curveType == CurveType.Line)
			{
				ILine[] lines = new ILine[2];	// tracは第1通常は厚板の底面の一行 軌道は参照フェイスのエッジを選択
				lines[0] = trajCurve.GetGeometry<ILine>();
				lines[1] = pathThat.GetGeometry<ILine>();

				Direction direction = lines[0].Direction;
				if (!direction.IsParallelTo(lines[1].Direction))
					return null;

				// 板を挿し込む平面に軌道を投影
				Point3D origin;
				// Finds where the new trajectory line meets the existing profile plane. The new
				// face's profile is then transformed onto a plane through that point, normal to
				// the line.
				if (!info.Plane.TryGetPointInPlane(lines[1], out origin))
					return null;

				IPlane linePlane = new Plane(origin, lines[1].Direction);

				// 軌道に従い、断面をトランスフォーム
				ITrimmedCurve profile = ExtractBeamFromSolidHelper.TransformProfileAlongTrajectory(pathThat,
					sweep.Profile, sweep.Plane, linePlane);

				if (profile == null)
					return null;

				// 参照フェイスのエッジに断面が含まれていないか確認
				foreach (ITrimmedCurve sub in info.Profile[0].Segments)
				{
					if (TrimmedCurve.AreCoincident(sub, profile))
						return null;
				}

				// Gathers the edges of all target faces, combines them with the new face's edges
				// through the Set ^ operator, and takes the precision of the best-scoring edge.
				// That precision is raised to at least LengthAccuracy and to at least the main
				// profile's tolerance. For example, an edge precision of half LengthAccuracy
				// becomes LengthAccuracy.
				Set<INominalEdge> curveSegmentedFrom = new Set<INominalEdge>();
				foreach (INominalFace nomFace in info.TargetFaces)
				{
					curveSegmentedFrom.AddRange(nomFace.Edges);
				}

				double edgePrecision = (curveSegmentedFrom ^ new Set<INominalEdge>(sweep.Face.Edges))
				 .GetBestItem(nomEdge => nomEdge.ModelerEdge.Precision).ModelerEdge.Precision;
				if (edgePrecision < Accuracy.LengthAccuracy)
					edgePrecision = Accuracy.LengthAccuracy;

				if (info.Profile[0].Tolerance > edgePrecision)
					edgePrecision = info.Profile[0].Tolerance;

				// 断面の結合処理を行うために必要な情報を得る
				List<INominalFace> faces = null;
				// Join's vicinity test subtracts LengthAccuracy, so the effective gap allowed here
				// is edgePrecision + DoubleAccuracy − LengthAccuracy.
				CurveChain joinedProfile = Join(info.Profile[0],
					new CurveChain(profile, edgePrecision + Accuracy.DoubleAccuracy),
					edgePrecision + Accuracy.DoubleAccuracy,
					info.TargetFaces, CollectionHelper.Create(sweep.Face), out faces);

				if (joinedProfile == null)
					return null;

				// さらに軌道を補間してから CurveChain に格納し結合後の SweepInfo を作成して返す
				double startXparam, endXParam;
				// Projects both ends of the new path onto the existing line to get parameters, and
				// unites their interval with the current one. For example, a current interval of
				// [0, 10] and a new path projecting to 10 and 15 give one line segment over [0,
				// 15].
				Line.ProjectPoint(lines[0].Origin, lines[0].Direction, pathThat.StartPoint, out startXparam);
				Line.ProjectPoint(lines[0].Origin, lines[0].Direction, pathThat.EndPoint, out endXParam);

				Interval jointInterval = Interval.CreatePositive(startXparam, endXParam);
				CurveChain joinedTrajcChain = new CurveChain(TrimmedCurve.Create(lines[0],
					Interval.Unite(trajCurve.Interval, jointInterval)), Accuracy.LengthAccuracy);

				return new SweepInfoAdvance(faces, joinedTrajcChain, Walk.Over(joinedProfile), info.Plane);
			}

			if (curveType == CurveType.Circle)
			{
				ICircle[] circles = new ICircle[2];	// tracは第1通常は厚板の底面の一行 軌道は参照フェイスのエッジを選択
				circles[0] = trajCurve.GetGeometry<ICircle>();
				circles[1] = pathThat.GetGeometry<ICircle>();
				// The plane of the existing circular trajectory. The new circle's axis must be
				// parallel to its normal.
				IPlane circlePlane = new Plane(circles[0].Origin, circles[0].DirZ);

				if (!circles[1].DirZ.IsParallelTo(circlePlane.DirZ))
					return null;

				// トラジェクト側のサークルを参照フェイスのSurface平面に投影する（プロジェクト後にちょっと中心は動いてしまう）
				ITrimmedCurve projectedCircle = ProjectionHelper.ProjectTrimmedCurve(pathThat, circlePlane);
				circles[1] = projectedCircle.GetGeometry<ICircle>();

				// 投影後の中心が一致しない場合は結合しない
				if (circles[1].Origin != circles[0].Origin)
					return null;

				ITrimmedCurve adjustProfile = projectedCircle;
				// Holds the radius difference, which is used as an offset so the projected circle
				// takes the existing radius. The sign is flipped when the circle directions
				// oppose. For example, radii 10 and 8 give 2, or −2 when the directions are
				// opposed. A difference within length accuracy skips the offset.
				double diameter = circles[0].Radius - circles[1].Radius;

				if (!Accuracy.LengthIsZero(diameter))
				{
					if (Vector.Dot(circles[0].Direction, circles[1].Direction) < 0)
					{
						diameter = -diameter;
					}

					if (!OffsetHelper.Offset(projectedCircle, diameter, circlePlane).TryGetSingleMember(out adjustProfile))
					{
						return null;
					}
				}

				// トラジェクトのプロジェクト後の中心と参照フェイスの指定断面の中心と同じかチェックする
				if (!TrimmedCurve.AreCoincident(trajCurve, adjustProfile))
					return null;

				// サークル平面にトラジェクトの直線を投影
				ISurfaceCurveIntPoint origin;
				// Keeps only intersections of the profile plane with the new circle that lie on
				// the trimmed path. Exactly one intersection must remain; zero or several refuse
				// the merge.
				if (!info.Plane.IntersectLineOrCircle(pathThat.Curve)
								.Filter(eval => pathThat.ContainsPoint(eval.Second.Point))
								.TryGetSingleMember(out origin))
					return null;

				// When the existing trajectory ends at the adjusted curve's start, the new path
				// and its plane are reversed before the profile is transformed. The target plane
				// passes through the intersection point and is parallel to the existing profile
				// plane.
				bool inverse = trajCurve.EndPoint.IsInVicinity(adjustProfile.StartPoint, Accuracy.LengthAccuracy);
				IPlane plane = inverse ? sweep.Plane.Reverse() : sweep.Plane;
				ITrimmedCurve trajectory = inverse ? TrimmedCurve.ReverseTrimmedCurve(pathThat) : pathThat;
				IPlane linPlane = new Plane(origin.Second.Point, info.Plane.DirZ);

				// 軌道に従い、断面をトランスフォーム
				ITrimmedCurve profile = ExtractBeamFromSolidHelper.TransformProfileAlongTrajectory(trajectory, sweep.Profile, plane, linPlane);

				if (profile == null)
					return null;

				// 断面の結合処理を行うために必要な情報を得る
				List<INominalFace> faces = null;
				// With a tolerance of LengthAccuracy + DoubleAccuracy, Join's effective vicinity
				// is DoubleAccuracy. Unlike the line branch, the trajectory is not extended.
				CurveChain joinedProfile = Join(info.Profile[0], new CurveChain(profile, Accuracy.LengthAccuracy),
					Accuracy.LengthAccuracy + Accuracy.DoubleAccuracy, info.TargetFaces, CollectionHelper.Create(sweep.Face), out faces);

				if (joinedProfile == null)
					return null;

				return new SweepInfoAdvance(faces, info.Trajectory, Walk.Over(joinedProfile), info.Plane);
			}

			return null;
		}

		/// <summary>
		/// Merges two sweeps whose single-segment trajectories have the same type and lie close
		/// together. It builds an aligned copy of the other path, and either combines the two paths
		/// or keeps the first one when they are treated as already overlapping. It moves the other
		/// profile onto this sweep's plane, checks that the profiles are alike, and unites them
		/// through GetCleanProfile.
		/// </summary>
		internal static SweepInfoAdvance MergeProfileByComparability(SweepInfoAdvance sweep, SweepInfoAdvance otherSweep)
		{
			// 結合対象は1本のトラジェクトに限定するか？
			ITrimmedCurve trajCurve, pathThat;
			if (!sweep.Trajectory.Segments.TryGetSingleMember(out trajCurve) ||
				!otherSweep.Trajectory.Segments.TryGetSingleMember(out pathThat))
				return null;

			// トラジェクトの曲線タイプが同じか
			CurveType curveType = TrimmedCurve.GetCurveType(trajCurve);
			if (curveType != TrimmedCurve.GetCurveType(pathThat))
				return null;

			// When linear is true, the paths are taken as overlapping within epslion, so this
			// sweep's trajectory is kept unchanged. epslion grows to the largest measured gap.
			bool linear = false;
			double epslion = Accuracy.LengthAccuracy;

			ITrimmedCurve adjustProfile = null;
			Direction? normal = null;
			ITrimmedCurve joinedCurve;

			if (curveType == CurveType.Line)
			{
				// 直線である
				ILine line = pathThat.GetCurve<ILine>();
				Point3D origin;
				// The other line is translated so that its point on this profile plane moves to
				// the plane origin; this branch does not test the line directions. normal stays
				// null here.
				if (sweep.Plane == null || !sweep.Plane.TryGetPointInPlane(line, out origin))
					return null;

				Matrix transformMatrix = Matrix.CreateTranslation(sweep.Plane.Origin - origin);
				adjustProfile = TrimmedCurve.Create(pathThat, transformMatrix);
			}
			else if (curveType == CurveType.Circle)
			{
				// 同じ方向の円である
				ICircle trajectoryCircle = trajCurve.GetGeometry<ICircle>();
				ICircle pathCircle = pathThat.GetGeometry<ICircle>();
				Direction direction = trajectoryCircle.Direction;
				if (!direction.IsParallelTo(pathCircle.Direction))
					return null;

				normal = trajectoryCircle.Direction;

				// トラジェクト側のサークルを参照フェイスのSurface平面に投影する（プロジェクト後にちょっと中心は動いてしまう）
				ITrimmedCurve projectedCircle = ProjectionHelper.ProjectTrimmedCurve(pathThat, trajectoryCircle.Plane);
				pathCircle = projectedCircle.GetGeometry<ICircle>();
				if (pathCircle == null)
					return null;

				//「ExtractBeamAlongLine」で取得される円の方向と反対方向であれば合わせる
				if (Vector.Dot(pathCircle.Direction, trajectoryCircle.Direction) < 0)
				{
					projectedCircle = TrimmedCurve.ReverseTrimmedCurve(projectedCircle);
					pathCircle = projectedCircle.GetGeometry<ICircle>();
				}

				//同じ平面の円であればいい
				double distance = Point3D.GetDistanceOfTwoPoints(trajectoryCircle.Origin, pathCircle.Origin);
				if (distance > 5 * Accuracy.FitTolerance) return null;
				if (distance > Accuracy.LengthAccuracy)
				{
					epslion = distance;
					linear = true;
				}

				//調整前の半径さを測って、誤差以内の場合はそのままで処理できる
				double diameter = trajectoryCircle.Radius - pathCircle.Radius;
				// Radius differences below 5 × FitTolerance are set to zero, so the offset returns
				// the projected circle at its own radius.
				if (Math.Abs(diameter) < 5 * Accuracy.FitTolerance)
					diameter = 0;

				// 指定された面の半径と誤差以内
				if (!linear)
				{
					if (!OffsetHelper.Offset(projectedCircle, diameter, trajectoryCircle.Plane).TryGetSingleMember(out adjustProfile))
					{
						return null;
					}
				}
			}
			else if (curveType == CurveType.Spline)
			{
				// Samples 12 points on each spline at parameters start + k × span/11, which
				// includes both ends, and projects each point onto the other spline. For an
				// interval [0, 1] the samples are 0, 1/11, …, 1. Any gap above 10 × FitTolerance
				// refuses the merge, and the largest gap becomes epslion. Splines always take the
				// linear path.
				ISpline[] splines = new[] { trajCurve.GetGeometry<ISpline>(), pathThat.GetGeometry<ISpline>() };
				for (int i = 0; i < 2; i++)
				{
					Interval interval = splines[i].GetInterval();
					double span = interval.Span / 11;

					for (int k = 0; k < 12; k++)
					{
						double value = interval.Start + (k * span);
						Point3D point = splines[i].Evaluate(value).Point;
						int otherIndex = i == 0 ? 1 : 0;

						Point3D projectedPoint = splines[otherIndex].ProjectPoint(point).Point;
						double distance = Point3D.GetDistanceOfTwoPoints(point, projectedPoint);
						if (distance > epslion)
							epslion = distance;

						if (distance > Accuracy.FitTolerance * 10)
						{
							return null;
						}
					}
				}

				linear = true;
			}

			// ここまでに取得した電影の断面曲線のリストを作成
			List<CurveChain> profile = new List<CurveChain>();

			// 同じ平面の円であれば精度誤差の分
			if (!linear)
			{

				// Combining the two paths must succeed. The longer part must also be at least 80%
				// of the combined length. For example, parts of 10 and 10 joined into 12 give 0.83
				// and pass, while a join of 20 gives 0.5 and is refused.
				if (adjustProfile == null || !TrimHelper.CombineCurves(trajCurve, adjustProfile, out joinedCurve))
					return null;

				if (Math.Max(trajCurve.Length, adjustProfile.Length) / joinedCurve.Length < 0.8)
					return null;

				//元の cEval.Point で交差を指定すると旋回範囲を超えてしまい、ねじれてしまうので
				// 平面と軌道の交点のうち平面の原点に最も近いポイントを得て
				//そのポイントでプロジェクトする。
				var intersects = sweep.Plane.IntersectLineOrCircle(pathThat.Curve).Filter(eval => pathThat.ContainsPoint(eval.Second.Point));
				ISurfaceCurveIntPoint cuttingoPoint = null;
				double distance = double.MaxValue;
				foreach (ISurfaceCurveIntPoint ip in intersects)
				{
					double dis = Point3D.GetDistanceSquaredOfTwoPoints(sweep.Plane.Origin, ip.Point);
					if (dis < distance)
					{
						distance = dis;
						cuttingoPoint = ip;
					}
				}

				if (cuttingoPoint == null) return null;

				// Builds a plane at the chosen intersection, normal to the path tangent there, and
				// carries the other profile from its own plane to that plane along its own
				// trajectory.
				IPlane p = new Plane(cuttingoPoint.Second.Point, cuttingoPoint.Second.Tangent);
				// サークルのプロジェクト・ディレクションはZアクシスなので、hoseドットのディレクションもZアクシスにして
				//合わせて上げないと正しくプロジェクトできない(ならに向きとか気をつけないといけない骨)
				Matrix transform = otherSweep.GetTransformAlongTrajectory(otherSweep.Plane, p, normal);

				// ここまで連結する断面から変換によりプロファイルを作成
				foreach (CurveChain chain in otherSweep.Profile)
				{
					profile.Add(chain.CreateTransformedCopy(transform));
				}
			}
			else
			{
				joinedCurve = trajCurve;
				// On the linear path, a measurable gap means the profile is moved plane to plane
				// and rebuilt with epslion tolerance, which may split it into several chains.
				// Otherwise the other sweep's chains are reused by reference.
				if (epslion > Accuracy.LengthAccuracy)
				{
					// 断面をコピーして必要なら移動
					Matrix transform = Matrix.CreateTransformFromPlaneToPlane(otherSweep.Plane, sweep.Plane, normal);
					foreach (CurveChain chain in otherSweep.Profile)
					{
						CurveChain translate = chain.CreateTransformedCopy(transform);
						profile.AddRange(CurveChain.Create(translate.Segments, epslion));
					}
				}
				else
				{
					foreach (CurveChain chain in otherSweep.Profile)
						profile.Add(chain);
				}
			}

			// Similarity is the larger box diameter divided by the diameter of the united boxes.
			// For example, diameters of 10 with a union of 10.05 give 0.995, which passes
			// directly. A union of 12 gives 0.83, and then the chain end points must match
			// instead.
			Box thisProfileBox = sweep.Profile[0].GetBoundingBox(Matrix.Identity);
			Box otherProfileBox = profile[0].GetBoundingBox(Matrix.Identity);

			double diagonalLength = Math.Max(thisProfileBox.Diameter, otherProfileBox.Diameter);
			double distansLength = Box.Unite(thisProfileBox, otherProfileBox).Diameter;
			double similarity = diagonalLength / distansLength;

			if (diagonalLength != distansLength && similarity <= 0.99)
			{
				//断面の形状が類似しているか調べる 大きい差異の場合はマージされていない（差異が大きい場合は一体化を解除する処理に任せる方がいいか？）
				//対象が1つしかない場合はそのまま厚膜を作成するので面積ではなく差異で判断
				var thisPolies = new List<Point3D>(sweep.Profile.Count * 2);
				foreach (CurveChain profileChain in sweep.Profile)
				{
					thisPolies.Add(profileChain.StartPoint);
					thisPolies.Add(profileChain.EndPoint);
				}

				var otherPolies = new List<Point3D>(profile.Count * 2);
				foreach (CurveChain OTHER in profile)
				{
					otherPolies.Add(OTHER.StartPoint);
					otherPolies.Add(OTHER.EndPoint);
				}

				//異なる形状の場合 falseになる1つでも形状が同じであればよしとする
				bool compareProfile = false;
				// Squared threshold, so two end points match within 5 × FitTolerance. One matching
				// pair among all chain start and end points is enough.
				double toCheckFit = 25 * Accuracy.FitTolerance * Accuracy.FitTolerance;  //誤差をSquareしている
				foreach (Point3D thisPoint in thisPolies)
				{
					foreach (Point3D otherPoint in otherPolies)
					{
						if (Point3D.GetDistanceSquaredOfTwoPoints(thisPoint, otherPoint) <= toCheckFit)
						{
							compareProfile = true;
							break;
						}
					}

					if (compareProfile)
						break;
				}

				if (!compareProfile)
					return null;
			}

			// The profile set with the larger bounding box is passed as outer, so the smaller set
			// loses the segments it shares with it.
			IEnumerable<CurveChain> newProfiles = thisProfileBox.Diameter > otherProfileBox.Diameter ?
				GetCleanProfile(sweep.Profile, profile) : GetCleanProfile(profile, sweep.Profile);

			// Faces are listed with this sweep's first. The plane is always this sweep's plane.
			return new SweepInfoAdvance(Walk.Over<INominalFace>(sweep.TargetFaces, otherSweep.TargetFaces),
				new CurveChain(joinedCurve, Accuracy.LengthAccuracy), newProfiles, sweep.Plane);
		}

		/// <summary>
		/// When the trajectory is a single line that does not contain the profile centroid, moves
		/// the trajectory and plane together by the offset from the centroid's projection to the
		/// centroid. The line then passes through the centroid, and the profile stays as it is. In
		/// every other case the same instance is returned.
		/// </summary>
		public static SweepInfoAdvance AlignTrajectory(SweepInfoAdvance sweep)
		{
			// 結合対象は1本のトラジェクトに限定するか？
			ITrimmedCurve trajCurve;
			if (!sweep.Trajectory.Segments.TryGetSingleMember(out trajCurve))
				return sweep;

			ILine line = trajCurve.GetCurve<ILine>();
			if (line == null)
				return sweep;

			Point3D? gravity = GetProfileGravity(sweep.Profile, sweep.Plane);
			if (!gravity.HasValue || trajCurve.ContainsPoint(gravity.Value))
				return sweep;
			else
			{
				Point3D pt = line.ProjectPoint(gravity.Value).Point;
				Matrix transfrom = Matrix.CreateTranslation(gravity.Value - pt);
				return new SweepInfoAdvance(sweep.TargetFaces, sweep.Trajectory.CreateTransformedCopy(transfrom), sweep.Profile,
					sweep.Plane.CreateTransformedCopy(transfrom));
			}
		}

		//面の計算(円以外の図形)にSolidModelerは重いので手動で計算
		private static Point3D? GetProfileGravity(IList<CurveChain> profiles, IPlane plane)
		{
			// Circular segments spanning more than one degree each contribute their centre, so two
			// arcs of one circle count twice. Without such arcs, the polyline vertices are used.
			// The last vertex of each segment is dropped because it repeats the next segment's
			// first, and an open chain's end point is added back. For example, a rectangle of four
			// lines yields its four corners and their centre. Null chains are skipped.
			IList<ICircle> circles = new List<ICircle>();
			foreach (CurveChain chain in profiles)
			{
				if (chain == null)
					continue;

				foreach (ITrimmedCurve curve in chain.Segments)
				{
					ICircle circle = curve.GetCurve<ICircle>();
					if (circle != null)
					{
						if (AngleHelper.ToDegrees(curve.Interval.Span) > 1)
							circles.Add(circle);
					}
				}
			}

			List<Point3D> points = new List<Point3D>();
			if (circles.Count > 0)
			{
				foreach (ICircle circle in circles)
				{
					points.Add(circle.Origin);
				}
			}
			else
			{
				foreach (CurveChain chain in profiles)
				{
					if (chain == null)
						continue;

					foreach (ITrimmedCurve curve in chain.Segments)
					{
						Point3D[] polyline = curve.GetPolyline(PolylineAccuracy.Standard);
						for (int i = 0; i < polyline.Length - 1; i++)
						{
							points.Add(polyline[i]);
						}
					}

					if (!chain.IsClosed)
						points.Add(chain.EndPoint);
				}
			}

			return Point3D.GetCentroid(points.ToArray());
		}

		/// <summary>
		/// Chain の指定位置の curve を置き換え、新しい Chainを作成します
		/// 置き換え後に1つの Chain にならない場合は null を返します
		/// </summary>
		private static CurveChain ReplaceChainCurve(CurveChain chain, int index, ITrimmedCurve newCurve)
		{
			var curves = new List<ITrimmedCurve>();
			for (int i = 0; i < chain.Count; i++)
			{
				// Keeps the chain's segment order. An index outside the chain replaces nothing,
				// and the chain is simply rebuilt.
				curves.Add(i == index ? newCurve : chain.Segments[i]);
			}
			var ary = CurveChain.Create(curves, chain.Tolerance);
			if (ary.Count != 1)
				return null;

			return ary.GetSingleMember();
		}

		private static Direction GetStartTangent(CurveChain chain)
		{
			Pair<ITrimmedCurve, bool> pair = chain[0];
			// The pair's flag marks a segment used backwards. For such a segment, the chain starts
			// at the segment's end and the tangent is negated. GetEndTangent mirrors this at the
			// other end.
			return pair.Second ? -(pair.First.EvalProportion(1.0).Tangent) : pair.First.EvalProportion(0.0).Tangent;
		}

		private static Direction GetEndTangent(CurveChain chain)
		{
			Pair<ITrimmedCurve, bool> pair = chain[chain.Count - 1];
			return pair.Second ? -(pair.First.EvalProportion(0.0).Tangent) : pair.First.EvalProportion(1.0).Tangent;
		}

		/// <summary>
		/// Extends this sweep's trajectory with the neighbour's when their profiles match. If a
		/// plain join fails, it looks at each end segment of both trajectories. One intersection
		/// trims both segments there and retries the join. Several intersections combine the two
		/// segments and replace this trajectory's end segment with the combination. The result
		/// keeps this sweep's profile and plane.
		/// </summary>
		internal static SweepInfoAdvance TryMergeTrajectory(SweepInfoAdvance sweep, SweepInfoAdvance otherSweep)
		{
			if (!sweep.IsNeighborWith(otherSweep))
				return null;

			// Passed by ref because the comparison may replace either sweep with a copy whose
			// trajectory is reversed. Later code must use the updated locals.
			if (!AreProfilesComparable(ref sweep, ref otherSweep))
				return null;

			CurveChain sweepChain = otherSweep.Trajectory;
			CurveChain joinTrajectoryChain = CurveChain.Join(sweep.Trajectory, sweepChain, Accuracy.LengthAccuracy);

			if (joinTrajectoryChain == null)
			{
				// 通常の結合処理できない場合
				// 左右の準備を行い交差した場合と、交差し無いが隣り合っていて2つに分離できる場合に
				// 連結できる可能性を準備する
				IList<ITrimmedCurve> sweepCurves = new List<ITrimmedCurve>();
				sweepCurves.Add(sweep.Trajectory.Segments[0]);
				// A single-segment trajectory contributes only one candidate. The inequality
				// compares segment references.
				if (sweep.Trajectory.Segments[sweep.Trajectory.Count - 1] != sweep.Trajectory.Segments[0])
					sweepCurves.Add(sweep.Trajectory.Segments[sweep.Trajectory.Count - 1]);

				IList<ITrimmedCurve> joinCurves = new List<ITrimmedCurve>();
				joinCurves.Add(sweepChain.Segments[0]);
				if (sweepChain.Segments[sweepChain.Count - 1] != sweepChain.Segments[0])
					joinCurves.Add(sweepChain.Segments[sweepChain.Count - 1]);

				bool success = false;
				// The loops continue after a success, so a later intersecting pair can overwrite
				// joinTrajectoryChain. Any failure inside the loops returns null at once.
				for (int sweepIndex = 0; sweepIndex < sweepCurves.Count; sweepIndex++)
				{
					for (int joinIndex = 0; joinIndex < joinCurves.Count; joinIndex++)
					{
						// 交差確認
						var intersects = EdgeHelper.IntersectCurves(sweepCurves[sweepIndex], joinCurves[joinIndex], Accuracy.LengthAccuracy);
						if (intersects.Count != 0)
						{
							ICurveCurveIntPoint ip;
							if (intersects.TryGetSingleMember(out ip))
							{
								// 交差しているので、交差点でトリムして連結する
								ITrimmedCurve adjustSweep = TrimmedCurve.Retrim(sweepCurves[sweepIndex], ip.First.Param);
								CurveChain sweepAdjust = ReplaceChainCurve(sweep.Trajectory, (sweepIndex == 0 ? 0 : sweep.Trajectory.Count - 1), adjustSweep);
								if (sweepAdjust == null)
									return null;
								
								ITrimmedCurve adjustJoin = TrimmedCurve.Retrim(joinCurves[joinIndex], ip.Second.Param);
								CurveChain joinAdjust = ReplaceChainCurve(sweepChain, (joinIndex == 0 ? 0 : sweepChain.Count - 1), adjustJoin);
								if (joinAdjust == null)
									return null;

								// 再度軌道の結合してみる
								joinTrajectoryChain = CurveChain.Join(sweepAdjust, joinAdjust, Accuracy.LengthAccuracy);
								if (joinTrajectoryChain == null)
									return null;
							}
							else
							{
								// 交差し無くて隣り合っている
								ITrimmedCurve combine;
								if (TrimHelper.CombineCurves(sweepCurves[sweepIndex], joinCurves[joinIndex], out combine) == false)
									return null;

								joinTrajectoryChain = ReplaceChainCurve(sweep.Trajectory, (sweepIndex == 0 ? 0 : sweep.Trajectory.Count - 1), combine);
								if (joinTrajectoryChain == null)
									return null;
							}
							success = true;
						}
					}
				}

				if (!success)
					return null;
			}

			return new SweepInfoAdvance(Walk.Over<INominalFace>(sweep.TargetFaces, otherSweep.TargetFaces), joinTrajectoryChain, sweep.Profile, sweep.Plane);
		}

		/// <summary>
		/// Moves the profile with the smaller total parameter span onto the other's location with
		/// GetTransformToNext. Every interior polyline point of each moved segment must then
		/// project within LengthAccuracy onto some segment of the longer profile. The distinct
		/// segments hit must cover the longer profile, or the shorter one when a SingleLoop is
		/// paired with MultipleOpen. For example, spans of 20 for A and 30 for B set swap and move
		/// A onto B.
		/// </summary>
		private static bool AreProfilesComparable(ref SweepInfoAdvance sweepA, ref SweepInfoAdvance sweepB)
		{
			if (sweepA.Profile.Count != sweepB.Profile.Count)
				return false;

			// 変形できない
			if (sweepA.Plane == null || sweepB.Plane == null)
				return false;

			var apeLength = sweepA.Profile.Sum(c => c.Parameterization.Range.Span);
			var aLine = new List<ITrimmedCurve>(sweepA.Profile.SelectMany(c => c.Segments));
			var bProfileLength = sweepB.Profile.Sum(c => c.Parameterization.Range.Span);
			var bLine = new List<ITrimmedCurve>(sweepB.Profile.SelectMany(c => c.Segments));

			bool swap = Accuracy.CompareLength(apeLength, bProfileLength) == -1;
			IList<ITrimmedCurve> longerSideProfile = swap ? bLine : aLine;
			IList<ITrimmedCurve> shorterSideProfile = swap ? aLine : bLine;
			Matrix transfromMatrix = swap ? GetTransformToNext(ref sweepA, ref sweepB) : GetTransformToNext(ref sweepB, ref sweepA);

			Set<ITrimmedCurve> set = new Set<ITrimmedCurve>();
			foreach (ITrimmedCurve shorter in shorterSideProfile)
			{
				ITrimmedCurve tranformed = TrimmedCurve.Create(shorter, transfromMatrix);
				List<Point3D> polyline = new List<Point3D>(tranformed.GetPolyline(PolylineAccuracy.Standard));
				// Drops each polyline's two end points, which can sit on a junction and match any
				// neighbour. A line yields only two points, so its midpoint is tested instead.
				polyline.RemoveAt(0);
				polyline.RemoveAt(polyline.Count - 1);

				if (polyline.Count == 0)
					polyline.Add(tranformed.MidPoint);

				foreach (Point3D point in polyline)
				{
					// 垂直方向から突き抜けていると誤判定するので投影ではチェック出来ないか
					bool matched = false;
					foreach (ITrimmedCurve reflective in longerSideProfile)
					{
						ICurveEvaluation eval = reflective.ProjectPoint(point);
						if (eval.Point.IsInVicinity(point, Accuracy.LengthAccuracy))
						{
							matched = true;
							set.Add(reflective);
							break;
						}
					}

					if (!matched)
						return false;
				}
			}

			if ((sweepA.ProfileType == ProfileType.SingleLoop && sweepB.ProfileType == ProfileType.MultipleOpen) ||
				 (sweepA.ProfileType == ProfileType.MultipleOpen && sweepB.ProfileType == ProfileType.SingleLoop))
				return set.Count == shorterSideProfile.Count;

			return set.Count == longerSideProfile.Count;
		}

		/// <summary>
		/// Measures the four end-to-end distances and reverses trajectories so the nearest pairing
		/// becomes From's end to To's start. Key 1 reverses To, key 2 reverses both, key 3 reverses
		/// From, and key 0 changes nothing. A reversed sweep gets a recalculated plane because its
		/// tangent flips. The result carries From's plane to its trajectory end, on to To's start,
		/// and then along To's trajectory to To's plane.
		/// </summary>
		private static Matrix GetTransformToNext(ref SweepInfoAdvance sweepFrom, ref SweepInfoAdvance sweepTo)
		{
			Association<int, double> assMatches = new Association<int, double>();
			assMatches.Add(0, Point3D.GetDistanceOfTwoPoints(sweepFrom.Trajectory.EndPoint, sweepTo.Trajectory.StartPoint));
			assMatches.Add(1, Point3D.GetDistanceOfTwoPoints(sweepFrom.Trajectory.EndPoint, sweepTo.Trajectory.EndPoint));
			assMatches.Add(2, Point3D.GetDistanceOfTwoPoints(sweepFrom.Trajectory.StartPoint, sweepTo.Trajectory.EndPoint));
			assMatches.Add(3, Point3D.GetDistanceOfTwoPoints(sweepFrom.Trajectory.StartPoint, sweepTo.Trajectory.StartPoint));

			var sorted = new List<double>(assMatches.Values);
			sorted.Sort();

			var index = assMatches.GetKey(sorted[0]);
			if (index == 1 || index == 2)
			{
				// 軌道は反転状態になっているので戻さないといけない
				var reverseTrajectory = sweepTo.Trajectory.Reverse;
				sweepTo = new SweepInfoAdvance(sweepTo.TargetFaces, reverseTrajectory, sweepTo.Profile, GetCorrectedPlane(sweepTo.Plane, reverseTrajectory));
			}
			if (index == 2 || index == 3)
			{
				// 軌道は反転状態になっているので戻さないといけない
				var reverseTrajectory = sweepFrom.Trajectory.Reverse;
				sweepFrom = new SweepInfoAdvance(sweepFrom.TargetFaces, reverseTrajectory, sweepFrom.Profile, GetCorrectedPlane(sweepFrom.Plane, reverseTrajectory));
			}

			IPlane fromPlane = new Plane(sweepFrom.Trajectory.EndPoint, GetEndTangent(sweepFrom.Trajectory));
			IPlane toPlane = new Plane(sweepTo.Trajectory.StartPoint, GetStartTangent(sweepTo.Trajectory));

			Direction? normal = null;
			IPlane plane;
			// Supplies a fixed axis for the plane-to-plane steps only when every segment of both
			// trajectories lies in one plane; otherwise the axis stays null.
			if (TrimmedCurve.IsPlanarSet(Walk.Over<ITrimmedCurve>(sweepFrom.Trajectory.Segments, sweepTo.Trajectory.Segments), out plane))
				normal = plane.Direction;

			// 曲線に沿って FromSweepプレインを Fromと起点を一致した toSweepプレインへトランスフォーム
			var transformFromMatrix = sweepFrom.GetTransformAlongTrajectory(sweepFrom.Plane, fromPlane, normal);
			var transformToMatrix = Matrix.CreateTransformFromPlaneToPlane(fromPlane, toPlane, normal);
			return sweepTo.GetTransformAlongTrajectory(toPlane, sweepTo.Plane, normal) * transformToMatrix * transformFromMatrix;
		}

		/// <summary>
		/// Finds which segment each plane origin projects onto, then chains plane-to-plane
		/// transforms through the plane at the end of each segment between them, in chain
		/// direction, ending at the far plane. When the destination index is not above the source
		/// index, the chain is built from destination to source and inverted. For example, source
		/// on segment 0 and destination on segment 2 gives T(end1→dst)·T(end0→end1)·T(src→end0).
		/// Both on one segment gives a single direct step.
		/// </summary>
		private Matrix GetTransformAlongTrajectory(IPlane srcPlane, IPlane dstPlane, Direction? parallelAxis)
		{
			int srcCurveIndex = Trajectory.ProjectPoint((srcPlane.Origin)).Index;
			int dstCurveIndex = Trajectory.ProjectPoint((dstPlane.Origin)).Index;
			bool reverse = dstCurveIndex <= srcCurveIndex;
			IPlane first = reverse ? dstPlane : srcPlane;

			Matrix matrix = Matrix.Identity;
			for (int index = Math.Min(dstCurveIndex, srcCurveIndex); index < Math.Max(dstCurveIndex, srcCurveIndex); index++)
			{
				ICurveEvaluation eval = Trajectory.Segments[index].EvalProportion(Trajectory.IsReversed[index] ? 0 : 1);
				IPlane second = new Plane(eval.Point, Trajectory.IsReversed[index] ? -eval.Tangent : eval.Tangent);
				matrix = Matrix.CreateTransformFromPlaneToPlane(first, second, parallelAxis) * matrix;
				first = second;
			}

			matrix = Matrix.CreateTransformFromPlaneToPlane(first, reverse ? srcPlane : dstPlane, parallelAxis) * matrix;
			return reverse ? matrix.Inverse : matrix;
		}

		/// <summary>
		/// Skipped when the chain tolerance already equals LengthAccuracy. Each line whose ends
		/// miss a neighbour's end by more than LengthAccuracy is rebuilt to reach that end, with
		/// wrap-around neighbours for closed chains. Neighbours are read from the updated list, so
		/// an earlier rebuilt line supplies its new end. If the result does not form exactly one
		/// chain, the input is returned.
		/// </summary>
		private static CurveChain MakePreciseConnected(CurveChain chain)
		{
			if (Accuracy.EqualLengths(chain.Tolerance, Accuracy.LengthAccuracy))
				return chain;

			List<ITrimmedCurve> newCurves = new List<ITrimmedCurve>(chain.Segments);
			int count = chain.Count;
			bool closed = chain.IsClosed;
			bool newCurveAvailable = false;
			for (int index = 0; index < count; index++)
			{
				if (newCurves[index].IsGeometry<ILine>())
				{
					bool reversed = chain[index].Second;
					Point3D head = reversed ? newCurves[index].EndPoint : newCurves[index].StartPoint;
					Point3D tail = reversed ? newCurves[index].StartPoint : newCurves[index].EndPoint;
					bool touchHead = false;
					bool touchTail = false;

					if (closed || index > 0)
					{
						int before = (index - 1 + count) % count;
						Point3D t = chain[before].Second ? newCurves[before].StartPoint : newCurves[before].EndPoint;
						if (!t.IsInVicinity(head, Accuracy.LengthAccuracy))
						{
							touchHead = true;
							head = t;
						}
					}

					if (closed || index < count - 1)
					{
						int after = (index + 1) % count;
						Point3D t = chain[after].Second ? newCurves[after].EndPoint : newCurves[after].StartPoint;
						if (!t.IsInVicinity(tail, Accuracy.LengthAccuracy))
						{
							touchTail = true;
							tail = t;
						}
					}

					if (touchHead || touchTail)
					{
						newCurveAvailable = true;
						newCurves[index] = reversed ? LineSegment.Create(tail, head) : LineSegment.Create(head, tail);
					}
				}
			}

			if (!newCurveAvailable)
				return chain;

			var newChains = CurveChain.Create(newCurves, Accuracy.LengthAccuracy);
			if (newChains.Count != 1)
				return chain;
			else
				return newChains.GetSingleMember();
		}

		/// <summary>
		/// Rebuilds the trajectory so it starts at seedPoint, keeping each segment's direction or
		/// axis. A line runs from the seed to the plane normal to the old end tangent. A circle is
		/// recentred in the seed's plane with radius equal to the seed distance, and ends at the
		/// plane intersection scored by negative distance to the old end. Each new end becomes the
		/// next seed. Any failure, a segment count mismatch or no chain returns null; several
		/// chains make SingleOrDefault throw.
		/// </summary>
		private static CurveChain CorrectTrajectory(CurveChain trajectory, Point3D seedPoint)
		{
			IList<ITrimmedCurve> newCurves = new List<ITrimmedCurve>();
			for (int index = 0; index < trajectory.Segments.Count; index++)
			{
				ITrimmedCurve curve = trajectory.Segments[index];
				bool reversed = trajectory[index].Second;
				ICurveEvaluation eval = reversed ? curve.EvalProportion(0.0) : curve.EvalProportion(1.0);
				IPlane startPlane = new Plane(eval.Point, reversed ? -eval.Tangent : eval.Tangent);

				ILine line = curve.GetCurve<ILine>();
				ICircle circle = curve.GetCurve<ICircle>();
				if (line != null)
				{
					Point3D resultPoint;
					if (!startPlane.TryGetPointInPlane(new Line(seedPoint, line.Direction), out resultPoint))
						return null;

					ITrimmedCurve newCurve = reversed ? LineSegment.Create(resultPoint, seedPoint) : LineSegment.Create(seedPoint, resultPoint);
					if (newCurve != null)
						newCurves.Add(newCurve);

					seedPoint = resultPoint;
				}
				else if (circle != null)
				{
					Point3D center = new Plane(seedPoint, circle.Direction).ProjectPoint(circle.Origin).Point;
					Circle c = new Circle(center, circle.Direction, Point3D.GetDistanceOfTwoPoints(center, seedPoint));
					ICollection<Point3D> resultPoints = Geometry.Plane.IntersectPlaneAndCircle(startPlane, c);
					if (resultPoints.Count == 0)
						return null;

					Point3D resultPoint = resultPoints.GetBestItem(p => -Point3D.GetDistanceOfTwoPoints(p, eval.Point));

					double start = c.ProjectPoint(seedPoint).Param;
					double end = c.ProjectPoint(resultPoint).Param;
					// Equal start and end parameters add one full period, so the arc becomes a
					// whole turn instead of empty.
					if (Accuracy.EqualLengths(start, end))
						end += c.Parameterization.Period;

					if (reversed)
						Variables.Swap(ref start, ref end);

					Interval interval = c.Parameterization.CreateInterval(start, end);
					ITrimmedCurve newCurve = TrimmedCurve.Create(c, interval);
					if (newCurve != null)
						newCurves.Add(newCurve);

					seedPoint = resultPoint;
				}
				else
					return null;
			}

			if (newCurves.Count != trajectory.Segments.Count)

				return null;

			return CurveChain.Create(newCurves, trajectory.Tolerance).SingleOrDefault();
		}

		/// <summary>
		/// Snaps the profile lines to their neighbours and carries the profile from its plane to a
		/// plane at the trajectory start. It then builds a sheet and takes its centre of mass,
		/// computed in a frame aligned to the world axes and mapped back. The trajectory is rebuilt
		/// to start at that point, with the plane re-placed on it. When no single-face sheet or
		/// rebuilt trajectory results, only the moved profile and start plane are kept. A null
		/// plane returns the input.
		/// </summary>
		internal static SweepInfoAdvance Amend(SweepInfoAdvance sweep)
		{
			if (sweep.Plane == null)
				return sweep;

			IPlane plane;
			Direction? parallelAxis = null;
			if (TrimmedCurve.IsPlanarSet(sweep.Trajectory.Segments, out plane))
				parallelAxis = plane.Direction;

			IPlane startPlane = new Plane(sweep.Trajectory.StartPoint, GetStartTangent(sweep.Trajectory));
			Matrix transform = sweep.GetTransformAlongTrajectory(sweep.Plane, startPlane, parallelAxis);
			IList<CurveChain> newProfiles = sweep.Profile.Select(p => MakePreciseConnected(p)).Select(p => p.CreateTransformedCopy(transform)).ToList();

			Point3D? seed = null;
			using (ISolidBody sheet = MakeSheetFromProfileCurves(newProfiles, startPlane))
			{
				IFace face;
				if (sheet != null && sheet.Faces.TryGetSingleMember(out face))
				{
					//断面を平面上に移動させる仕様なので、実態は平面で求めて 後で移動させる
					ILine line = FaceGeometry.NormalLine(face);
					IFrame frame = new Frame(line.Origin, line.Direction);
					transform = Matrix.CreateTransformFromFrameToFrame(frame, Frame.World);

					//重心を計算できたら断面と正しくラインが交差できるようにトラジェクトを補正する
					sheet.Transform(transform);
					seed = transform.Inverse * face.GetCenterOfMass();
				}
			}

			if (!seed.HasValue)
				return new SweepInfoAdvance(sweep.TargetFaces, sweep.Trajectory, newProfiles, startPlane);

			CurveChain newTrajectory = CorrectTrajectory(sweep.Trajectory, seed.Value);
			if (newTrajectory == null)
				return new SweepInfoAdvance(sweep.TargetFaces, sweep.Trajectory, newProfiles, startPlane);

			return new SweepInfoAdvance(sweep.TargetFaces, newTrajectory, newProfiles, GetCorrectedPlane(startPlane, newTrajectory));
		}

		public bool CreateEndBodiesIfPossible()
		{
			// SingleOpen passes this test but has no closed loops, so both entries end up null
			// while the method still returns true. An empty profile counts as MultipleLoop and
			// also passes.
			if (ProfileType == ProfileType.Other || ProfileType == ProfileType.MultipleOpen)
				return false;

			IList<CurveChain> closedLoops = ListHelper.Filter(Profile, curve => curve != null && curve.IsClosed);

			endBodies = new ISolidBody[2];
			DefaultModeler.Modeler.CreateModel();

			for (int index = 0; index < 2; index++)
			{
				IPlane startPlane = null;
				if (index == 0)
					startPlane = new Plane(trajectory.StartPoint, GetStartTangent(trajectory));
				else
					startPlane = new Plane(trajectory.EndPoint, GetEndTangent(trajectory));

				Direction? linePlaneParallelAxis = null;
				IPlane linePlane;
				if (TrimmedCurve.IsPlanarSet(trajectory.Segments, out linePlane))
					linePlaneParallelAxis = linePlane.Direction;

				// Moves the closed loops from the profile plane to a plane at the chosen end,
				// normal to the tangent there. MakeSheetFromProfileCurves turns the sheet's normal
				// to that tangent, so after reversal the start sheet points back along the start
				// tangent.
				Matrix transForm = GetTransformAlongTrajectory(Plane, startPlane, linePlaneParallelAxis);
				IList<CurveChain> newProfiles = new List<CurveChain>();
				foreach (CurveChain chain in closedLoops)
				{
					newProfiles.Add(chain.CreateTransformedCopy(transForm));
				}

				endBodies[index] = MakeSheetFromProfileCurves(newProfiles, startPlane);

				// 作り始めの生成体は反転させます
				if (index == 0 && endBodies[index] != null)
					endBodies[index].Reverse(null);
			}
			return true;
		}

		public static IPlane AlginPlaneXY(ICollection<CurveChain> chains, IPlane plane)
		{
			List<ITrimmedCurve> curves = new List<ITrimmedCurve>();

			foreach (CurveChain chain in chains)
				curves.AddRange(chain.Segments);

			return AlginPlaneXY(curves, plane);
		}

		/// <summary>
		/// Picks a curve with GetBestItem over length. When that curve is a line whose projection
		/// has a direction, rebuilds the plane with X along that direction, flipped to agree with
		/// the old X, and Y as Z × X. The origin is kept. For example, an old X of (1,0,0) and a
		/// projected direction of (−0.7,0.7,0) give a negative dot, so X becomes (0.7,−0.7,0).
		/// </summary>
		public static IPlane AlginPlaneXY(ICollection<ITrimmedCurve> curves, IPlane plane)
		{
			ITrimmedCurve newOriginPointedCurve = curves.GetBestItem(wire => wire.Length);

			ILine newLine = newOriginPointedCurve.GetCurve<ILine>();
			Direction newDirX = (plane.ProjectPoint(newOriginPointedCurve.EndPoint).Point -
				plane.ProjectPoint(newOriginPointedCurve.StartPoint).Point).Direction;
			if (newLine != null && !newDirX.IsZero)
			{
				if (Vector.Dot(newDirX, plane.DirX) < 0)
					newDirX = -newDirX;

				Direction newDirY = Vector.Cross(plane.DirZ, newDirX).Direction;
				return new Plane(plane.Origin, newDirX, newDirY);
			}

			return plane;
		}

		/// <summary>
		/// The first profile becomes a trimmed sheet on the plane, oriented so its normal agrees
		/// with the plane's. Each later closed profile is imprinted on every face. If the first
		/// profile is null or open, no sheet is made and the result is null.
		/// </summary>
		public static ISolidBody MakeSheetFromProfileCurves(IList<CurveChain> profiles, IPlane plane)
		{
			ISolidBody resultBody = null;
			IModel model = DefaultModeler.Modeler.CreateModel();
			for (int i = 0; i < profiles.Count; i++)
			{
				CurveChain p = profiles[i];
				if (p == null || !p.IsClosed)
					continue;

				if (i == 0)
				{
					resultBody = model.CreateTrimmedSheet(plane, profiles[0].Segments, p.Tolerance);
					if (resultBody == null)
						return null;

					IFace targeFace;
					if (resultBody.Faces.TryGetSingleMember(out targeFace))
					{
						// 必ず生成体とプランの法線方法が同じになるように調整
						if (Vector.Dot(FaceGeometry.Normal(targeFace), plane.Direction) < 0)
							resultBody.Reverse(null);
					}
				}
				else if (resultBody != null)
				{
					SubdivideTracker subdivideTracker = new SubdivideTracker();

					foreach (IFace face in resultBody.Faces)
					{
						face.ImprintConnectedCurves(p.Segments, p.Tolerance, subdivideTracker);
					}

					IEdge modifiedEdge;
					// Only the first new edge is examined. The face on the fin that lies on an
					// outer loop is deleted, leaving the other face with the imprinted curve as a
					// hole boundary.
					if (subdivideTracker.NewEdges.TryGetFirstMember(out modifiedEdge))
					{
						IFace deleteFace = null;
						IFin modifiedFin = modifiedEdge.Fins.GetFirstMember();
						IFin modifiedFinOther = modifiedEdge.Fins.GetLastMember();
						if (!modifiedFin.Loop.IsOuter)
							deleteFace = modifiedFinOther.Face;
						else if (!modifiedFinOther.Loop.IsOuter)
							deleteFace = modifiedFin.Face;

						if (deleteFace != null)
						{
							resultBody.DeleteFaces(CollectionHelper.Create(deleteFace), null, null);

							// A body left empty is disposed, and a body reported deleted makes the
							// method return null.
							if (!resultBody.IsDeleted && resultBody.IsEmpty)
								resultBody.Dispose();

							if (resultBody.IsDeleted)
								return null;
						}
					}
				}
			}
			return resultBody;
		}

		/// <summary>
		/// Applies only to two open chains. For each chain, it collects the target faces holding a
		/// segment midpoint, then finds faces adjacent to both groups. Each such face contributes
		/// its section by the profile plane: either its single cut, or the cut whose ends lie
		/// within FitTolerance of a profile end. Exactly two cuts must be found, and merging them
		/// with the chains must give one chain. Otherwise the input is returned.
		/// </summary>
		internal static SweepInfoAdvance TryMakeProfileClosedByConnectInnerOuter(SweepInfoAdvance sweep)
		{
			if (sweep.Profile.Count != 2 || sweep.ProfileType != ProfileType.MultipleOpen)
				return sweep;

			IList<INominalFace>[] faces = new List<INominalFace>[2];
			for (int i = 0; i < sweep.Profile.Count; i++)
			{
				faces[i] = ListHelper.Filter(sweep.TargetFaces, nomFace =>
				{
					foreach (ITrimmedCurve curve in sweep.Profile[i].Segments)
					{
						if (nomFace.ModelerFace.ContainsPoint(curve.MidPoint))
							return true;
					}
					return false;
				});
			}

			IList<INominalFace> commonFaces = new List<INominalFace>();
			foreach (INominalFace aa in ConnectivityHelper.GetAdjacentFaces(faces[0]))
			{
				foreach (INominalFace bb in ConnectivityHelper.GetAdjacentFaces(faces[1]))
				{
					if (aa == bb)
						commonFaces.Add(aa);
				}
			}

			if (commonFaces.Count == 0)
				return sweep;

			PlanarSection planarSection = SectionManager.DemandPlanarSection(commonFaces[0].Parent, sweep.Plane);
			ICollection<ITrimmedCurve> newProfile = new List<ITrimmedCurve>();
			foreach (INominalFace nfa in commonFaces)
			{
				SectionCut cut;
				IList<SectionCut> resultCuts = planarSection.GetCuts(nfa);
				if (resultCuts.TryGetSingleMember(out cut))
				{
					newProfile.Add(cut.Geometry);
				}
				else
				{
					double nearestCutDistance = double.MaxValue;
					foreach (SectionCut candidateCut in resultCuts)
					{
						double cutDistance = double.MaxValue;
						foreach (Point3D cutEnd in Walk.Over(candidateCut.Geometry.StartPoint, candidateCut.Geometry.EndPoint))
						{
							foreach (CurveChain sp in sweep.Profile)
							{
								foreach (Point3D profileEnd in Walk.Over(sp.StartPoint, sp.EndPoint))
								{
									double dist = Point3D.GetDistanceSquaredOfTwoPoints(cutEnd, profileEnd);
									if (cutDistance > dist)
										cutDistance = dist;
								}
							}
						}

						if (nearestCutDistance > cutDistance)
						{
							nearestCutDistance = cutDistance;
							cut = candidateCut;
						}
					}

					if (nearestCutDistance < Accuracy.FitTolerance * Accuracy.FitTolerance)
						newProfile.Add(cut.Geometry);
				}
			}

			if (newProfile.Count != 2)
				return sweep;

			List<CurveChain> joinProfiles = new List<CurveChain>(sweep.Profile);
			joinProfiles.AddRange(newProfile.Select(curve => new CurveChain(curve, Accuracy.LengthAccuracy)));

			// The merge gap is five times the largest edge precision of the common faces, and
			// never less than five times LengthAccuracy.
			double nominalGap = Accuracy.LengthAccuracy;
			foreach (INominalFace face in commonFaces)
			{
				foreach (INominalEdge edge in face.Edges)
					nominalGap = Math.Max(nominalGap, edge.ModelerEdge.Precision);
			}

			CurveChain mergedProfile;
			if (CurveChain.Merge(joinProfiles, nominalGap * 5).TryGetSingleMember(out mergedProfile))
			{
				return new SweepInfoAdvance(sweep.TargetFaces, sweep.Trajectory, Walk.Over(mergedProfile), sweep.Plane);
			}

			return sweep;
		}

		/// <summary>
		/// Closes the first profile chain with a straight line between its ends. This is done only
		/// when every other chain is closed, and when a face adjacent to both ends of the touching
		/// target faces, excluding those targets, contains both chain ends. The midpoint of the
		/// chain ends must also lie inside that face's body. The closed chain goes first in the new
		/// profile, followed by the others unchanged.
		/// </summary>
		internal static SweepInfoAdvance TryMakeProfileClosedByConnectStartEnd(SweepInfoAdvance sweep)
		{
			// 最初の断面だけが開いていて、他の断面は閉じている場合に限る
			bool first = true;
			foreach (CurveChain link in sweep.Profile)
			{
				if (first)
				{
					if (link.IsClosed)
						return sweep;

					first = false;
				}
				else if (!link.IsClosed)
					return sweep;
			}

			// 最初の断面に接するサーフェッスを抽出する
			IList<INominalFace> profileTouch = ListHelper.Filter(sweep.TargetFaces, nomFace =>
			{
				foreach (ITrimmedCurve curve in sweep.Profile[0].Segments)
				{
					//交差した部分にこんなフェイスが含まれている場合があるので
					if (nomFace.ModelerFace.ContainsPoint(curve.MidPoint))
						return true;
				}
				return false;
			});

			// 2つ未満の場合は処理しない
			if (profileTouch.Count < 2) return sweep;

			//最初と最後は起点と終点を共有している可能性が高いもの...
			ICollection<INominalFace> facesFirstAndLast = CollectionHelper.GetCommonValues(profileTouch[0].AdjacentFaces,
				profileTouch.GetLastMember().AdjacentFaces);

			//サンプルのデータはなぜか精度が収束できないのでトポロジー的には繋がらない
			//そのため指定したターゲットフェイスの中に隣接リストを削除しているフェイスで繋がらなくしている
			CollectionHelper.RemoveRange(facesFirstAndLast, sweep.TargetFaces);
			if (facesFirstAndLast.Count == 0)
				return sweep;

			//　断面の結合 実施するかトポロジーで判断する
			bool executeMakeProfileClosed = false;
			Point3D firstEnd = sweep.Profile[0].EndPoint;
			Point3D last = sweep.Profile[0].StartPoint;
			var myddle = (firstEnd + last) * 0.50;

			IBodyForm parent = (IBodyForm)facesFirstAndLast.GetFirstMember().Parent.Form;

			//ターゲットフェイスに挟まれたスペース内に編集する面が含まれているか問題ない点
			if (parent.Body.ContainsPoint(myddle))
			{
				foreach (INominalFace nomFace in facesFirstAndLast)
				{
					if (nomFace.ModelerFace.ContainsPoint(firstEnd)
						&& nomFace.ModelerFace.ContainsPoint(last))
					{
						executeMakeProfileClosed = true;
						break;
					}
				}
			}

			if (!executeMakeProfileClosed)
				return sweep;

			// Rebuilt with the first chain's tolerance. If the segments and closing line split
			// into several chains, the input is returned.
			List<CurveChain> curves = new List<CurveChain>(CurveChain.Create(
				new List<ITrimmedCurve>(sweep.Profile[0].Segments)
						{ new LineSegment(firstEnd, last) }, sweep.Profile[0].Tolerance));

			if (curves.Count != 1)
				return sweep;

			first = true;
			foreach (CurveChain chain in sweep.Profile)
			{
				if (first)
				{
					// 先程一体化した断面は飛ばします
					first = false;
					continue;
				}
				else
					curves.Add(chain);
			}

			return new SweepInfoAdvance(sweep.TargetFaces, sweep.Trajectory, curves, sweep.Plane);
		}

		/// <summary>
		/// Merges broken chains with a tolerance of 5 × FitTolerance. If several chains remain but
		/// fewer than before, that partial merge is returned. A single open chain with more than
		/// one segment and an end gap below ten times the largest edge precision is closed by
		/// moving the first or the last line's end from one chain end to the other. An open result
		/// returns the input, discarding the merge.
		/// </summary>
		internal static SweepInfoAdvance TryMakeProfileClosed(SweepInfoAdvance sweep)
		{
			if (sweep.Profile.Count < 1 || sweep.ProfileType == ProfileType.SingleLoop)
				return sweep;

			double fitTolerance = Accuracy.FitTolerance;

			//ちぎれた断面線を一つにまとめる
			ICollection<CurveChain> merged = CurveChain.Merge(new List<CurveChain>(sweep.Profile), fitTolerance * 5);

			//一つになったので終わるが....
			CurveChain singleProfile;
			if (!merged.TryGetSingleMember(out singleProfile))
			{
				if (merged.Count < sweep.Profile.Count)
					return new SweepInfoAdvance(sweep.TargetFaces, sweep.Trajectory, merged, sweep.Plane);
				else
					return sweep;
			}

			if (!singleProfile.IsClosed)
			{
				double value = Point3D.GetDistanceOfTwoPoints(singleProfile.StartPoint, singleProfile.EndPoint);
				double nominalGap = Accuracy.LengthAccuracy;
				foreach (INominalFace face in sweep.TargetFaces)
				{
					foreach (INominalEdge edge in face.Edges)
						nominalGap = Math.Max(nominalGap, edge.ModelerEdge.Precision);
				}

				IList<ITrimmedCurve> curves = singleProfile.Segments;
				if (curves.Count > 1 && value < nominalGap * 10)
				{
					// Walk.Over here yields the first and last indices only, the segments that
					// touch the chain ends. For example, a first line from chain start S to P
					// becomes a line from chain end E to P, which closes the loop.
					foreach (int i in Walk.Over(0, curves.Count - 1))
					{
						ITrimmedCurve curve = curves[i];
						if (curve.GetCurve<ILine>() != null)
						{
							Point3D start = curve.StartPoint;
							Point3D end = curve.EndPoint;

							//線分だけは直線一択にしているようだ..
							if (start == singleProfile.StartPoint)
								start = singleProfile.EndPoint;
							else if (start == singleProfile.EndPoint)
								start = singleProfile.StartPoint;
							else if (end == singleProfile.StartPoint)
								end = singleProfile.EndPoint;
							else if (end == singleProfile.EndPoint)
								end = singleProfile.StartPoint;

							curve = new LineSegment(start, end);
							curves[i] = curve;

							//変更した値で、内部チェックさせた結合CurveChainを作成
							singleProfile = CurveChain.Create(curves, singleProfile.Tolerance).GetFirstMember();
							break;
						}
					}
				}
			}

			if (!singleProfile.IsClosed)
				return sweep;

			else
				return new SweepInfoAdvance(sweep.TargetFaces, sweep.Trajectory, Walk.Over(singleProfile), sweep.Plane);
		}

		/// <summary>
		/// Projects the plane origin onto the trajectory and builds a plane there, normal to the
		/// tangent. The plane's other axes are not kept.
		/// </summary>
		private static IPlane GetCorrectedPlane(IPlane plane, CurveChain trajectory)
		{
			ICurveEvaluation eval = trajectory.ProjectPoint(plane.Origin);
			return new Plane(eval.Point, eval.Tangent);
		}

		/// <summary>
		/// Keeps every outer chain. Inner segments coincident with any outer segment are removed,
		/// and the rest are rebuilt into chains, which are added only when their count equals the
		/// inner chain count. For example, an inner rectangle sharing one edge with the outer one
		/// becomes one open chain and is added. The Set drops repeated chains.
		/// </summary>
		private static IEnumerable<CurveChain> GetCleanProfile(IList<CurveChain> outer, IList<CurveChain> inner)
		{
			// 重複した線を内側の線から清算して返す
			Set<ITrimmedCurve> innerSets = new Set<ITrimmedCurve>();
			foreach (CurveChain ccc in inner)
				innerSets.AddRange(ccc.Segments);

			IList<ITrimmedCurve> duplicatedCurves = ListHelper.Filter(innerSets, curve =>
			{
				foreach (CurveChain chain in outer)
				{
					foreach (ITrimmedCurve oo in chain.Segments)
					{
						if (TrimmedCurve.AreCoincident(oo, curve))
							return true;
					}
				}
				return false;
			});

			Set<CurveChain> cleaned = new Set<CurveChain>(outer);
			if (duplicatedCurves.Count == 0)
				cleaned.AddRange(inner);
			else
			{
				innerSets.RemoveRange(duplicatedCurves);

				ICollection<CurveChain> collection = CurveChain.Create(innerSets, Accuracy.LengthAccuracy);
				if (collection.Count == inner.Count)
					cleaned.AddRange(collection);
			}

			return cleaned;
		}
	}
}
