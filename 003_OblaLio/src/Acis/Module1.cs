/*
 * Turns native split and merge notifications for faces and edges into calls on the active managed
 * tracker, and dumps a lattice of points and index pairs as Scheme definitions. Most of the
 * remaining methods are thin pointer adapters: each casts its argument to another struct type at
 * the same address and passes it to a helper, reads the pointer stored in a helper's result, or
 * computes an element address from a base pointer and a position. The tracker handlers share one
 * gate: an active EntityTracking, a tracker that wants raw events, and the interface's own Track
 * flag. Face and edge wrappers are looked up only once every check has passed.
 */
using System;
using System.Globalization;
using System.IO;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using static global::Module1;

namespace Acis
{
	internal partial class Module1
	{
		/// <summary>
		/// Reports that originalFace was split and produced fragmentFace, passing the fragment as
		/// the only member of the fragment collection; nothing happens unless every check below
		/// passes.
		/// </summary>
		internal unsafe static void vbi(ManagedRawEventHandler* a, FACE* originalFace, FACE* fragmentFace)
		{
			// Null means no tracking session is active, so the notification is dropped without any
			// wrapper lookup.
			EntityTracking entityTracking = EntityTracking.ActiveInstance();
			if (entityTracking != null)
			{
				ITracker tracker = entityTracking.Tracker;
				// WantRawEvents is a tracker-wide switch checked before the per-interface cast, so
				// a tracker can turn off every raw handler in this file at once.
				if (tracker != null && tracker.WantRawEvents)
				{
					ISplitFaceTracker splitFaceTracker = tracker as ISplitFaceTracker;
					// The tracker may implement some of the tracker interfaces and not others; the
					// 'as' cast yields null for a tracker without split-face support, which skips
					// the call.
					if (splitFaceTracker != null && splitFaceTracker.TrackSplitFace)
					{
						// The callback takes a collection, so the single fragment is wrapped in a
						// one-element array before CollectionHelper.Create.
						IFace[] array = new IFace[1];
						array[0] = Face.GetFace(fragmentFace);
						splitFaceTracker.OnSplitFace(Face.GetFace(originalFace), CollectionHelper.Create<IFace>(array));
					}
				}
			}
		}

		/// <summary>
		/// The edge counterpart of vbi: originalEdge is reported as split into a one-element
		/// collection holding fragmentEdge, behind the same tracking, raw-event and TrackSplitEdge
		/// checks.
		/// </summary>
		internal unsafe static void vbj(ManagedRawEventHandler* a, EDGE* originalEdge, EDGE* fragmentEdge)
		{
			EntityTracking entityTracking = EntityTracking.ActiveInstance();
			if (entityTracking != null)
			{
				ITracker tracker = entityTracking.Tracker;
				if (tracker != null && tracker.WantRawEvents)
				{
					ISplitEdgeTracker splitEdgeTracker = tracker as ISplitEdgeTracker;
					if (splitEdgeTracker != null && splitEdgeTracker.TrackSplitEdge)
					{
						IEdge[] array = new IEdge[1];
						array[0] = Edge.GetEdge(fragmentEdge);
						splitEdgeTracker.OnSplitEdge(Edge.GetEdge(originalEdge), CollectionHelper.Create<IEdge>(array));
					}
				}
			}
		}

		/// <summary>
		/// Reports a merge in which consumedFace was absorbed into resultFace; the consumed face
		/// goes in a one-element source collection and resultFace is the single target, so the
		/// argument order is the reverse of vbi.
		/// </summary>
		internal unsafe static void vbk(ManagedRawEventHandler* a, FACE* consumedFace, FACE* resultFace)
		{
			EntityTracking entityTracking = EntityTracking.ActiveInstance();
			if (entityTracking != null)
			{
				ITracker tracker = entityTracking.Tracker;
				if (tracker != null && tracker.WantRawEvents)
				{
					IMergeFaceTracker mergeFaceTracker = tracker as IMergeFaceTracker;
					if (mergeFaceTracker != null && mergeFaceTracker.TrackMergeFace)
					{
						IFace[] array = new IFace[1];
						array[0] = Face.GetFace(consumedFace);
						mergeFaceTracker.OnMergeFace(CollectionHelper.Create<IFace>(array), Face.GetFace(resultFace));
					}
				}
			}
		}

		/// <summary>
		/// The edge form of vbk: consumedEdge becomes the one-element source collection and
		/// resultEdge the target of OnMergeEdge.
		/// </summary>
		internal unsafe static void vbl(ManagedRawEventHandler* a, EDGE* consumedEdge, EDGE* resultEdge)
		{
			EntityTracking entityTracking = EntityTracking.ActiveInstance();
			if (entityTracking != null)
			{
				ITracker tracker = entityTracking.Tracker;
				if (tracker != null && tracker.WantRawEvents)
				{
					IMergeEdgeTracker mergeEdgeTracker = tracker as IMergeEdgeTracker;
					if (mergeEdgeTracker != null && mergeEdgeTracker.TrackMergeEdge)
					{
						IEdge[] array = new IEdge[1];
						array[0] = Edge.GetEdge(consumedEdge);
						mergeEdgeTracker.OnMergeEdge(CollectionHelper.Create<IEdge>(array), Edge.GetEdge(resultEdge));
					}
				}
			}
		}

		/// <summary>
		/// Treats one old/new face pair as both a split (old produced new) and a merge (old
		/// absorbed into new), firing whichever of the two the tracker has enabled; with both
		/// enabled the split callback runs first.
		/// </summary>
		internal unsafe static void vbm(ManagedRawEventHandler* a, FACE* oldFace, FACE* newFace)
		{
			EntityTracking entityTracking = EntityTracking.ActiveInstance();
			if (entityTracking != null)
			{
				ITracker tracker = entityTracking.Tracker;
				if (tracker != null && tracker.WantRawEvents)
				{
					ISplitFaceTracker splitFaceTracker = tracker as ISplitFaceTracker;
					// Both flags are computed up front, so the face wrappers are looked up only
					// when at least one callback will fire, and then only once for both.
					bool flag = splitFaceTracker != null && splitFaceTracker.TrackSplitFace;
					IMergeFaceTracker mergeFaceTracker = tracker as IMergeFaceTracker;
					bool flag2 = mergeFaceTracker != null && mergeFaceTracker.TrackMergeFace;
					if (flag || flag2)
					{
						// The two wrappers are shared by both callbacks, so the split and merge
						// trackers receive the same IFace objects for this event.
						IFace face = Face.GetFace(oldFace);
						IFace face2 = Face.GetFace(newFace);
						if (flag)
						{
							IFace[] array = new IFace[1];
							array[0] = face2;
							splitFaceTracker.OnSplitFace(face, CollectionHelper.Create<IFace>(array));
						}
						if (flag2)
						{
							IFace[] array2 = new IFace[1];
							array2[0] = face;
							mergeFaceTracker.OnMergeFace(CollectionHelper.Create<IFace>(array2), face2);
						}
					}
				}
			}
		}

		/// <summary>
		/// The edge counterpart of vbm: one old/new edge pair is reported as a split and/or a
		/// merge, depending on which edge interfaces the tracker implements and enables.
		/// </summary>
		internal unsafe static void vbn(ManagedRawEventHandler* a, EDGE* oldEdge, EDGE* newEdge)
		{
			EntityTracking entityTracking = EntityTracking.ActiveInstance();
			if (entityTracking != null)
			{
				ITracker tracker = entityTracking.Tracker;
				if (tracker != null && tracker.WantRawEvents)
				{
					ISplitEdgeTracker splitEdgeTracker = tracker as ISplitEdgeTracker;
					bool flag = splitEdgeTracker != null && splitEdgeTracker.TrackSplitEdge;
					IMergeEdgeTracker mergeEdgeTracker = tracker as IMergeEdgeTracker;
					bool flag2 = mergeEdgeTracker != null && mergeEdgeTracker.TrackMergeEdge;
					if (flag || flag2)
					{
						IEdge edge = Edge.GetEdge(oldEdge);
						IEdge edge2 = Edge.GetEdge(newEdge);
						if (flag)
						{
							IEdge[] array = new IEdge[1];
							array[0] = edge2;
							splitEdgeTracker.OnSplitEdge(edge, CollectionHelper.Create<IEdge>(array));
						}
						if (flag2)
						{
							IEdge[] array2 = new IEdge[1];
							array2[0] = edge;
							mergeEdgeTracker.OnMergeEdge(CollectionHelper.Create<IEdge>(array2), edge2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Subtracts one before calling adng and adds one to its result; for example _Value 8
		/// passes 7 and returns adng(7) + 1.
		/// </summary>
		internal static uint vbo(ulong _Value)
		{
			return adng(_Value - 1UL) + 1U;
		}

		/// <summary>
		/// Reinterprets the exception pointer as std.runtime_error at the same address, with no
		/// offset adjustment, and hands it to actk.
		/// </summary>
		internal static unsafe void vbq(cereal.Exception* a)
		{
			actk((std.runtime_error*)a);
		}

		/// <summary>
		/// Writes three Scheme definitions to a fixed file path: a list of (position x y z) forms,
		/// a list of index pairs, and a radius. The StreamWriter constructor creates or overwrites
		/// the file, so each call replaces the previous dump.
		/// </summary>
		internal static void writeLatticeToScheme(Point3D[] positions, Pair<int, int>[] edges, double radius)
		{
			StreamWriter streamWriter = new StreamWriter("c:\\temp\\lattice.scm");
			// The opening "(list" is closed by the "))" written after the loop, so an empty
			// positions array still yields a valid empty list.
			streamWriter.WriteLine("(define positions (list");
			for (int i = 0; i < positions.Length; i++)
			{
				// Numbers are formatted with the invariant culture, so the output reads back as
				// Scheme numbers whatever the current culture.
				streamWriter.WriteLine("\t(position " + positions[i].X.ToString(CultureInfo.InvariantCulture) + " " + positions[i].Y.ToString(CultureInfo.InvariantCulture) + " " + positions[i].Z.ToString(CultureInfo.InvariantCulture) + ")");
			}
			// WriteLine appends its own newline after the embedded "\n", leaving a blank line
			// between definitions.
			streamWriter.WriteLine("))\n");
			streamWriter.WriteLine("(define edges (list");
			for (int j = 0; j < edges.Length; j++)
			{
				// Each pair is written as its two indices separated by a space, for example a pair
				// (0, 3) gives a tab followed by "0 3"; the indices are meant to refer to
				// positions in the list above.
				streamWriter.WriteLine("\t" + edges[j].First + " " + edges[j].Second);
			}
			streamWriter.WriteLine("))\n");
			// The radius uses the invariant culture for the same reason as the coordinates, so 0.5
			// is written as "0.5" and never with a comma.
			streamWriter.WriteLine("(define radius " + radius.ToString(CultureInfo.InvariantCulture) + ")\n");
			// Close flushes the buffered text; without it the file could be left truncated.
			streamWriter.Close();
		}

		/// <summary>
		/// Returns the pointer stored in the first field of the object that acnm returns for a, not
		/// the address of that field.
		/// </summary>
		internal static unsafe int* vbz(std.ts* a)
		{
			return *(int**)acnm((std.vx*)a);
		}

		/// <summary>
		/// Same pattern as vbz: dereferences the alpk result once, giving the stored
		/// bs3_curve_def** value.
		/// </summary>
		internal static unsafe bs3_curve_def** vcb(std.bkn* a)
		{
			return *(bs3_curve_def***)alpk((std.bmv*)a);
		}

		/// <summary>
		/// _Val is first passed through adpb and the result goes to vce along with the same a.
		/// </summary>
		internal static unsafe void vcd(std.bkn* a, bs3_curve_def** _Val)
		{
			vce(a, adpb(_Val));
		}

		internal static unsafe void vcg(std.bkn* a)
		{
			veg(a);
		}

		/// <summary>
		/// Computes the element address with a fixed 16-byte stride from the base pointer stored at
		/// alpm's result; for example _Pos 3 gives base + 48. No bounds check is made, so _Pos must
		/// stay within the range that base covers.
		/// </summary>
		internal static unsafe std.bkp* vci(std.bkm* a, ulong _Pos)
		{
			std.bkp** b = (std.bkp**)alpm((std.bmw*)a);
			return (std.bkp*)((byte*)*b + (long)(_Pos * 16UL));
		}

		internal static unsafe void vck(std.bkm* a, std.bkp* _Val)
		{
			vcl(a, adpg(_Val));
		}

		internal static unsafe void vcn(std.bkm* a)
		{
			veo(a);
		}

		internal static unsafe void vcq(std.bkq* a)
		{
			ver(a);
		}

		internal static unsafe void vcs(std.bkr* a)
		{
			vet(a);
		}

		internal static unsafe void vcu(std.bks* a)
		{
			vev(a);
		}

		internal static unsafe void vcx(std.bkt* a)
		{
			vex(a);
		}

		internal static unsafe std.bkv* vda(std.bkl* a)
		{
			return adnm((std.blz*)a);
		}

		internal static unsafe void vdb(std.bkl* a, std.bku* _First, std.bku* _Last)
		{
		}

		internal static unsafe void vdf(std.bkl* a)
		{
			vfc(a);
		}

		internal static unsafe void vdi(std.bko* a)
		{
			vfl(a);
		}

		/// <summary>
		/// Element address with an 8-byte stride from the base pointer stored at alpq's result;
		/// _Pos 2 gives base + 16, and _Pos 0 gives the same value as vdn.
		/// </summary>
		internal static unsafe ulong* vdk(std.bkw* a, ulong _Pos)
		{
			ulong** b = (ulong**)alpq((std.bnj*)a);
			return (ulong*)((byte*)*b + (long)(_Pos * 8UL));
		}

		/// <summary>
		/// Returns the base pointer itself, matching vdk with position 0.
		/// </summary>
		internal static unsafe ulong* vdn(std.bkw* a)
		{
			return *(ulong**)alpq((std.bnj*)a);
		}

		internal static unsafe void vdo(std.bkw* a)
		{
			vft(a);
		}

		/// <summary>
		/// Same 8-byte stride as vdk but over FACE* slots, so _Pos 4 gives the slot 32 bytes past
		/// the stored base.
		/// </summary>
		internal static unsafe FACE** vdq(std.ala* a, ulong _Pos)
		{
			FACE*** b = (FACE***)adon((std.atq*)a);
			return (FACE**)((byte*)*b + (long)(_Pos * 8UL));
		}

		internal static unsafe void vdt(std.ala* a)
		{
			vfy(a);
		}

		/// <summary>
		/// Unlike vcb, this returns the address of the field that holds the pointer, not the stored
		/// pointer, so a caller can write through it.
		/// </summary>
		internal static unsafe bs3_curve_def*** vea(std.bkn* a)
		{
			return (bs3_curve_def***)alpk((std.bmv*)a);
		}

		internal static unsafe bs3_curve_def*** aldh(std.bkn* a)
		{
			return (bs3_curve_def***)adnp((std.bmv*)a);
		}

		internal static unsafe std.blr* veb(std.bkn* a)
		{
			return adnp((std.bmv*)a);
		}

		internal static unsafe std.bls* ved(std.bkn* a)
		{
			return adnq((std.bmv*)a);
		}

		/// <summary>
		/// The adnp result is viewed as std._Container_base0 and passed to abqf; vfx, vge, vgh,
		/// vgk, vgn, vgq, vgs, vgw and vgy follow the same pattern with their own helpers.
		/// </summary>
		internal static unsafe void vee(std.bkn* a)
		{
			abqf((std._Container_base0*)adnp((std.bmv*)a));
		}

		internal static unsafe void vef(std.bkn* a, bs3_curve_def** _First, bs3_curve_def** _Last)
		{
		}

		internal static unsafe void veh(std.bkn* a, bs3_curve_def** _First, bs3_curve_def** _Last)
		{
			// Passes the [_First, _Last) range together with the adnq result of a to adpu; vfz,
			// vgf, vgi, vgl, vgo, vgr, vgu, vgx and vgz pair their ranges with their own helpers
			// in the same way.
			adpu(_First, _Last, adnq((std.bmv*)a));
		}

		internal static unsafe std.bkp** vek(std.bkm* a)
		{
			return (std.bkp**)alpm((std.bmw*)a);
		}

		internal static unsafe std.blt* vel(std.bkm* a)
		{
			return adns((std.bmw*)a);
		}

		internal static unsafe std.blu* vem(std.bkm* a)
		{
			return adnt((std.bmw*)a);
		}

		internal static unsafe void ven(std.bkm* a, std.bkp* _First, std.bkp* _Last)
		{
		}

		internal static unsafe std.blv* veq(std.bkq* a)
		{
			return adnv((std.bmx*)a);
		}

		internal static unsafe std.blw* ves(std.bkr* a)
		{
			return adnx((std.bna*)a);
		}

		internal static unsafe std.blx* veu(std.bks* a)
		{
			return adnz((std.bnd*)a);
		}

		internal static unsafe std.bly* vew(std.bkt* a)
		{
			return adob((std.bng*)a);
		}

		internal static unsafe std.bku** vez(std.bkl* a)
		{
			return (std.bku**)alps((std.blz*)a);
		}

		internal static unsafe std.bmc* vfa(std.bkl* a)
		{
			return adof((std.blz*)a);
		}

		/// <summary>
		/// vfh and aldu look alike but call different helpers, alpt and adoh, and so can return
		/// different addresses for the same a.
		/// </summary>
		internal static unsafe std.bkw** vfh(std.bko* a)
		{
			return (std.bkw**)alpt((std.bnl*)a);
		}

		internal static unsafe std.bkw** aldu(std.bko* a)
		{
			return (std.bkw**)adoh((std.bnl*)a);
		}

		internal static unsafe std.bmd* vfi(std.bko* a)
		{
			return adoh((std.bnl*)a);
		}

		internal static unsafe std.bkx* vfj(std.bko* a)
		{
			return adoi((std.bnl*)a);
		}

		internal static unsafe std.bkx* aldw(std.bko* a)
		{
			return alpu((std.bnl*)a);
		}

		internal static unsafe ulong** vfq(std.bkw* a)
		{
			return (ulong**)alpq((std.bnj*)a);
		}

		internal static unsafe std.bme* vfr(std.bkw* a)
		{
			return adod((std.bnj*)a);
		}

		internal static unsafe std.bmf* vfs(std.bkw* a)
		{
			return adoe((std.bnj*)a);
		}

		internal static unsafe FACE*** vfv(std.ala* a)
		{
			return (FACE***)adon((std.atq*)a);
		}

		internal static unsafe std.aqv* vfw(std.ala* a)
		{
			return adon((std.atq*)a);
		}

		internal static unsafe void vfx(std.ala* a)
		{
			abqf((std._Container_base0*)adon((std.atq*)a));
		}

		internal static unsafe void vfz(std.ala* a, FACE** _First, FACE** _Last)
		{
			adpv(_First, _Last, adou((std.atq*)a));
		}

		internal static unsafe std.blr* aldi(std.bkn* a)
		{
			return alpk((std.bmv*)a);
		}

		internal static unsafe std.blt* aldm(std.bkm* a)
		{
			return alpm((std.bmw*)a);
		}

		internal static unsafe void vge(std.bkm* a)
		{
			abqf((std._Container_base0*)adns((std.bmw*)a));
		}

		internal static unsafe void vgf(std.bkm* a, std.bkp* _First, std.bkp* _Last)
		{
			adpw(_First, _Last, adnt((std.bmw*)a));
		}

		internal unsafe static std.bmy* vgg(std.bkq* a)
		{
			return adoq((std.bmx*)a);
		}

		internal unsafe static void vgh(std.bkq* a)
		{
			abqf((std._Container_base0*)adnv((std.bmx*)a));
		}

		internal unsafe static void vgi(std.bkq* a, std.bmz* _First, std.bmz* _Last)
		{
			adpx(_First, _Last, adoq((std.bmx*)a));
		}

		internal unsafe static std.bnb* vgj(std.bkr* a)
		{
			return ador((std.bna*)a);
		}

		internal unsafe static void vgk(std.bkr* a)
		{
			abqf((std._Container_base0*)adnx((std.bna*)a));
		}

		internal unsafe static void vgl(std.bkr* a, std.bnc* _First, std.bnc* _Last)
		{
			adpy(_First, _Last, ador((std.bna*)a));
		}

		internal unsafe static std.bne* vgm(std.bks* a)
		{
			return ados((std.bnd*)a);
		}

		internal unsafe static void vgn(std.bks* a)
		{
			abqf((std._Container_base0*)adnz((std.bnd*)a));
		}

		internal unsafe static void vgo(std.bks* a, std.bnf* _First, std.bnf* _Last)
		{
			adpz(_First, _Last, ados((std.bnd*)a));
		}

		internal unsafe static std.bnh* vgp(std.bkt* a)
		{
			return adot((std.bng*)a);
		}

		internal unsafe static void vgq(std.bkt* a)
		{
			abqf((std._Container_base0*)adob((std.bng*)a));
		}

		internal unsafe static void vgr(std.bkt* a, std.bni* _First, std.bni* _Last)
		{
			adqa(_First, _Last, adot((std.bng*)a));
		}

		internal unsafe static std.bku** aldr(std.bkl* a)
		{
			return (std.bku**)adof((std.blz*)a);
		}

		internal unsafe static std.bmc* alds(std.bkl* a)
		{
			return alps((std.blz*)a);
		}

		internal unsafe static std.bkv* aldd(std.bkl* a)
		{
			return alpj((std.blz*)a);
		}

		internal unsafe static void vgs(std.bkl* a)
		{
			abqf((std._Container_base0*)adof((std.blz*)a));
		}

		internal unsafe static void vgu(std.bkl* a, std.bku* _First, std.bku* _Last)
		{
			adqb(_First, _Last, adnm((std.blz*)a));
		}

		/// <summary>
		/// Forwards a source range and destination to adqe with the adnm result; vhb and viw make
		/// the same call, viw also returning adqe's result.
		/// </summary>
		internal unsafe static void vgv(std.bkl* a, std.bku* _First, std.bku* _Last, std.bku* _Dest)
		{
			adqe(_First, _Last, _Dest, adnm((std.blz*)a));
		}

		internal unsafe static std.bmd* aldv(std.bko* a)
		{
			return alpt((std.bnl*)a);
		}

		internal unsafe static void vgw(std.bko* a)
		{
			abqf((std._Container_base0*)adoh((std.bnl*)a));
		}

		internal unsafe static void vgx(std.bko* a, std.bkw* _First, std.bkw* _Last)
		{
			adqc(_First, _Last, alpu((std.bnl*)a));
		}

		internal unsafe static std.bme* aldz(std.bkw* a)
		{
			return alpq((std.bnj*)a);
		}

		internal unsafe static void vgy(std.bkw* a)
		{
			abqf((std._Container_base0*)adod((std.bnj*)a));
		}

		internal unsafe static void vgz(std.bkw* a, ulong* _First, ulong* _Last)
		{
			adqd(_First, _Last, adoe((std.bnj*)a));
		}

		internal unsafe static std.aqt* vha(std.ala* a)
		{
			return adou((std.atq*)a);
		}

		internal unsafe static void vhb(std.bkl* a, std.bku* _First, std.bku* _Last, std.bku* _Dest, std.gg __unnamed003)
		{
			adqe(_First, _Last, _Dest, adnm((std.blz*)a));
		}

		/// <summary>
		/// Euclidean distance between two points given as coordinates; for example (0,0,0) to
		/// (3,4,0) gives differences 3, 4 and 0, squares summing to 25, and a result of 5. Argument
		/// order does not matter, since each difference is squared.
		/// </summary>
		internal static double vhc(double x0, double y0, double z0, double x1, double y1, double z1)
		{
			double num = x1 - x0;
			double num2 = y1 - y0;
			double num3 = z1 - z0;
			return global::System.Math.Sqrt(num2 * num2 + num * num + num3 * num3);
		}

		/// <summary>
		/// Returns its argument unchanged; vhg does the same for bs3_curve_def**.
		/// </summary>
		internal unsafe static int* vhf(int* _Ptr)
		{
			return _Ptr;
		}

		internal unsafe static bs3_curve_def** vhg(bs3_curve_def** _Ptr)
		{
			return _Ptr;
		}

		/// <summary>
		/// Returns whatever adqk returns for the range, destination and alpu result; vht, via and
		/// vlg use the same shape with their own helpers.
		/// </summary>
		internal unsafe static std.bkw* vhl(std.bko* a, std.bkw* _First, std.bkw* _Last, std.bkw* _Dest)
		{
			std.bkx* b = alpu((std.bnl*)a);
			return adqk(_First, _Last, _Dest, b);
		}

		internal unsafe static void vhs(std.bkn* a, bs3_curve_def** _First, bs3_curve_def** _Last, bs3_curve_def** _Dest)
		{
			adql(_First, _Last, _Dest, adnq((std.bmv*)a));
		}

		internal unsafe static bs3_curve_def** vht(std.bkn* a, bs3_curve_def** _First, bs3_curve_def** _Last, bs3_curve_def** _Dest)
		{
			std.bls* b = adnq((std.bmv*)a);
			return adql(_First, _Last, _Dest, b);
		}

		internal unsafe static std.bkp** aldl(std.bkm* a)
		{
			return (std.bkp**)adns((std.bmw*)a);
		}

		internal unsafe static void vhz(std.bkm* a, std.bkp* _First, std.bkp* _Last, std.bkp* _Dest)
		{
			adqm(_First, _Last, _Dest, adnt((std.bmw*)a));
		}

		internal unsafe static std.bkp* via(std.bkm* a, std.bkp* _First, std.bkp* _Last, std.bkp* _Dest)
		{
			std.blu* b = adnt((std.bmw*)a);
			return adqm(_First, _Last, _Dest, b);
		}

		internal unsafe static std.bmz** vie(std.bkq* a)
		{
			return (std.bmz**)adnv((std.bmx*)a);
		}

		internal unsafe static void vif(std.bkq* a, std.bmz* _First, std.bmz* _Last)
		{
		}

		/// <summary>
		/// Forwards _Dest and _Count with the adoq result to adqn and returns adqn's result; vip
		/// and viz follow the same shape with adot/adqo and adou/adqp.
		/// </summary>
		internal unsafe static std.bmz* vig(std.bkq* a, std.bmz* _Dest, ulong _Count, std._Value_init_tag __unnamed002)
		{
			std.bmy* b = adoq((std.bmx*)a);
			return adqn(_Dest, _Count, b);
		}

		internal unsafe static std.bni** vin(std.bkt* a)
		{
			return (std.bni**)adob((std.bng*)a);
		}

		internal unsafe static void vio(std.bkt* a, std.bni* _First, std.bni* _Last)
		{
		}

		internal unsafe static std.bni* vip(std.bkt* a, std.bni* _Dest, ulong _Count, std._Value_init_tag __unnamed002)
		{
			std.bnh* b = adot((std.bng*)a);
			return adqo(_Dest, _Count, b);
		}

		internal unsafe static std.bku* viw(std.bkl* a, std.bku* _First, std.bku* _Last, std.bku* _Dest)
		{
			std.bkv* b = adnm((std.blz*)a);
			return adqe(_First, _Last, _Dest, b);
		}

		internal unsafe static ulong** aldy(std.bkw* a)
		{
			return (ulong**)adod((std.bnj*)a);
		}

		internal unsafe static void viy(std.ala* a, FACE** _First, FACE** _Last)
		{
		}

		internal unsafe static FACE** viz(std.ala* a, FACE** _Dest, ulong _Count, std._Value_init_tag __unnamed002)
		{
			std.aqt* b = adou((std.atq*)a);
			return adqp(_Dest, _Count, b);
		}

		internal unsafe static SPAposition* vjc(std.km* a, SPAposition* _First, SPAposition* _Last, SPAposition* _Dest)
		{
			std.qc* b = acdw((std.mj*)a);
			return adqq(_First, _Last, _Dest, b);
		}

		internal unsafe static std.bls* aldj(std.bkn* a)
		{
			return alpl((std.bmv*)a);
		}

		internal unsafe static void vjd(std.bkn* a, bs3_curve_def** _First, bs3_curve_def** _Last, bs3_curve_def** _Dest, std.gg __unnamed003)
		{
			adql(_First, _Last, _Dest, adnq((std.bmv*)a));
		}

		internal unsafe static std.blu* aldn(std.bkm* a)
		{
			return alpn((std.bmw*)a);
		}

		internal unsafe static void vjf(std.bkm* a, std.bkp* _First, std.bkp* _Last, std.bkp* _Dest, std.gg __unnamed003)
		{
			adqm(_First, _Last, _Dest, adnt((std.bmw*)a));
		}

		internal unsafe static std.bmz** alek(std.bkq* a)
		{
			return (std.bmz**)alpo((std.bmx*)a);
		}

		internal unsafe static std.bni** alem(std.bkt* a)
		{
			return (std.bni**)alpp((std.bng*)a);
		}

		internal unsafe static std.bmf* alea(std.bkw* a)
		{
			return alpr((std.bnj*)a);
		}

		internal unsafe static FACE*** alec(std.ala* a)
		{
			return (FACE***)alpv((std.atq*)a);
		}

		internal unsafe static std.blv* aldo(std.bkq* a)
		{
			return alpo((std.bmx*)a);
		}

		internal unsafe static std.bly* aldp(std.bkt* a)
		{
			return alpp((std.bng*)a);
		}

		internal unsafe static std.aqv* aled(std.ala* a)
		{
			return alpv((std.atq*)a);
		}

		/// <summary>
		/// Runs vkp on a, then frees 24 bytes at a only when bit 0 of A_0 is set; A_0 = 1 frees,
		/// A_0 = 0 only runs vkp. The same address is returned either way, so after a call with bit
		/// 0 set the caller must not dereference it.
		/// </summary>
		internal unsafe static void* vjp(std.bni* a, uint A_0)
		{
			vkp(a);
			if ((A_0 & 1U) != 0U)
			{
				delete((void*)a, 24UL);
			}
			return (void*)a;
		}

		/// <summary>
		/// Same flag rule as vjp, with vft as the first step and a 24-byte delete when bit 0 of A_0
		/// is set.
		/// </summary>
		internal unsafe static void* vjq(std.bkw* a, uint A_0)
		{
			vft(a);
			if ((A_0 & 1U) != 0U)
			{
				delete((void*)a, 24UL);
			}
			return (void*)a;
		}

		internal unsafe static void vjt(std.bsh* a)
		{
			vkl(a);
		}

		internal unsafe static void vju(std.bsi* a)
		{
			vkm(a);
		}

		internal unsafe static void vjy(std.bkq* a, std.bmz* _First, std.bmz* _Last, std.bmz* _Dest)
		{
			adrf(_First, _Last, _Dest, adoq((std.bmx*)a));
		}

		internal unsafe static void vkd(std.bkt* a, std.bni* _First, std.bni* _Last, std.bni* _Dest)
		{
			adrg(_First, _Last, _Dest, adot((std.bng*)a));
		}

		internal unsafe static void vkf(std.bni* a)
		{
			vkp(a);
		}

		internal unsafe static void vkj(std.ala* a, FACE** _First, FACE** _Last, FACE** _Dest)
		{
			adrh(_First, _Last, _Dest, adou((std.atq*)a));
		}

		/// <summary>
		/// Both helpers' results are taken first, abqf runs on the list, and only then do vlb and
		/// vlc each read the pointer stored at the start of the list, so they see its value after
		/// abqf.
		/// </summary>
		internal unsafe static void vkm(std.bsi* a)
		{
			std.bsm* rhs = adre((std.bss*)a);
			std.bsl* list = adrd((std.bss*)a);
			abqf((std._Container_base0*)list);
			vlb(rhs, *(std.bsx**)list);
			vlc(rhs, *(std.bsx**)list);
		}

		internal unsafe static std.bmy* aleg(std.bkq* a)
		{
			return alpw((std.bmx*)a);
		}

		internal unsafe static void vkn(std.bkq* a, std.bmz* _First, std.bmz* _Last, std.bmz* _Dest, std.nd __unnamed003)
		{
			adrf(_First, _Last, _Dest, adoq((std.bmx*)a));
		}

		internal unsafe static std.bnh* aleh(std.bkt* a)
		{
			return alpx((std.bng*)a);
		}

		internal unsafe static void vko(std.bkt* a, std.bni* _First, std.bni* _Last, std.bni* _Dest, std.gg __unnamed003)
		{
			adrg(_First, _Last, _Dest, adot((std.bng*)a));
		}

		internal unsafe static std.aqt* alei(std.ala* a)
		{
			return alpy((std.atq*)a);
		}

		internal unsafe static void vkq(std.ala* a, FACE** _First, FACE** _Last, FACE** _Dest, std.gg __unnamed003)
		{
			adrh(_First, _Last, _Dest, adou((std.atq*)a));
		}

		internal unsafe static std.bsj* vkr(std.bsh* a)
		{
			return adrb((std.bsr*)a);
		}

		internal unsafe static std.bsk* vks(std.bsh* a)
		{
			return adrc((std.bsr*)a);
		}

		internal unsafe static void vkt(std.bsh* a)
		{
			abqf((std._Container_base0*)adrb((std.bsr*)a));
		}

		internal unsafe static void vku(std.bsh* a, std.bkh* _First, std.bkh* _Last)
		{
			adri(_First, _Last, adrc((std.bsr*)a));
		}

		internal unsafe static std.bsl* vkv(std.bsi* a)
		{
			return adrd((std.bss*)a);
		}

		internal unsafe static std.bsm* vkw(std.bsi* a)
		{
			return adre((std.bss*)a);
		}

		internal unsafe static std.bsn* vkx(std.bni* a)
		{
			return adqz((std.bsq*)a);
		}

		internal unsafe static std.bso* vky(std.bni* a)
		{
			return adra((std.bsq*)a);
		}

		internal unsafe static void vkz(std.bni* a)
		{
			abqf((std._Container_base0*)adqz((std.bsq*)a));
		}

		internal unsafe static void vla(std.bni* a, LOOP** _First, LOOP** _Last)
		{
			adrj(_First, _Last, adra((std.bsq*)a));
		}

		internal unsafe static ulong* vlg(std.bkw* a, ulong* _First, ulong* _Last, ulong* _Dest)
		{
			std.bmf* b = adoe((std.bnj*)a);
			return adrx(_First, _Last, _Dest, b);
		}

		internal unsafe static void vlo(std.bni* a, std.bni* _Right, std.gg __unnamed001)
		{
			vlu(a, _Right);
		}

		/// <summary>
		/// Initialises a through adsd with a default tag value and _Al, then passes _Count and _Val
		/// to vmc; a is returned so the call can be chained.
		/// </summary>
		internal unsafe static std.bsh* vlp(std.bsh* a, ulong _Count, std.bkh* _Val, std.bsk* _Al)
		{
			std._One_then_variadic_args_t one_then_variadic_args_t = default(std._One_then_variadic_args_t);
			adsd((std.bsr*)a, one_then_variadic_args_t, _Al);
			vmc(a, _Count, _Val);
			return a;
		}

		internal unsafe static std.bsm* alet(std.bsi* a)
		{
			return alqc((std.bss*)a);
		}

		/// <summary>
		/// Same two-step pattern as vlp: adse with a default tag and _Al, then vlv, then a is
		/// returned.
		/// </summary>
		internal unsafe static std.bsi* vlq(std.bsi* a, std.btp* _Al)
		{
			std._One_then_variadic_args_t one_then_variadic_args_t = default(std._One_then_variadic_args_t);
			adse((std.bss*)a, one_then_variadic_args_t, _Al);
			vlv(a);
			return a;
		}

		internal unsafe static float* vlr(std.bsd* a)
		{
			return adrw(adrv((std.btr*)a));
		}

		/// <summary>
		/// Copies the pointer stored at the adrd result into the first word of b, then calls abxr
		/// with a null second argument; vly and vma pass a list pointer there instead.
		/// </summary>
		internal unsafe static std.bkh* vlw(std.bsi* a, std.bkh* b)
		{
			std.bsx** ptr = (std.bsx**)adrd((std.bss*)a);
			*(std.bsx**)b = *ptr;
			abxr((std._Iterator_base0*)b, null);
			return b;
		}

		internal unsafe static float* vlx(std.bto* a)
		{
			return adrw(adrv((std.btr*)a));
		}

		/// <summary>
		/// Stores _Pnode in the first word of a and passes _Plist to abxr; vma does the same for
		/// std.bkg.
		/// </summary>
		internal unsafe static std.bkh* vly(std.bkh* a, std.bsx* _Pnode, std.bsl* _Plist)
		{
			*(std.bsx**)a = _Pnode;
			abxr((std._Iterator_base0*)a, (void*)_Plist);
			return a;
		}

		internal unsafe static std.bsx** vlz(std.bsi* a)
		{
			return (std.bsx**)adrd((std.bss*)a);
		}

		internal unsafe static std.bkg* vma(std.bkg* a, std.bsx* _Pnode, std.bsl* _Plist)
		{
			*(std.bsx**)a = _Pnode;
			abxr((std._Iterator_base0*)a, (void*)_Plist);
			return a;
		}

		internal unsafe static std.bkh** vmg(std.bsh* a)
		{
			return (std.bkh**)adrb((std.bsr*)a);
		}

		/// <summary>
		/// vmm is called only when _Newcapacity exceeds vmo(a); vmn then runs with the same value,
		/// so a request equal to vmo(a) goes straight to vmn.
		/// </summary>
		internal unsafe static void vmh(std.bsh* a, ulong _Newcapacity)
		{
			if (_Newcapacity > vmo(a))
			{
				vmm();
			}
			vmn(a, _Newcapacity);
		}

		internal unsafe static std.bkh* vmi(std.bsh* a, std.bkh* _Dest, ulong _Count, std.bkh* _Val)
		{
			std.bsk* rhs = adrc((std.bsr*)a);
			return adsl(_Dest, _Count, _Val, rhs);
		}

		internal unsafe static std.bkh** aley(std.bsh* a)
		{
			return (std.bkh**)alpz((std.bsr*)a);
		}

		/// <summary>
		/// The std.bkg overload of vlw reads its pointer through alqb where the std.bkh overload
		/// uses adrd; both pass null to abxr.
		/// </summary>
		internal unsafe static std.bkg* vlw(std.bsi* a, std.bkg* b)
		{
			std.bsx** ptr = (std.bsx**)alqb((std.bss*)a);
			*(std.bsx**)b = *ptr;
			abxr((std._Iterator_base0*)b, null);
			return b;
		}

		internal unsafe static std.bsj* aleq(std.bsh* a)
		{
			return alpz((std.bsr*)a);
		}

		internal unsafe static std.bsk* aler(std.bsh* a)
		{
			return alqa((std.bsr*)a);
		}

		internal unsafe static std.bsx** alew(std.bsi* a)
		{
			return (std.bsx**)alqb((std.bss*)a);
		}

		internal unsafe static std.bsl* ales(std.bsi* a)
		{
			return alqb((std.bss*)a);
		}

		/// <summary>
		/// Compares only the first 8 bytes of each object, the stored pointer value; vmu is its
		/// exact negation.
		/// </summary>
		internal unsafe static bool vmr(std.bkg* a, std.bkg* _Right)
		{
			return *(long*)a != *(long*)_Right;
		}

		/// <summary>
		/// Treats the first 8 bytes of a as an address and returns the point 16 bytes past it; a
		/// stored value of 1000 gives 1016. vmy and vna apply the same offset to std.bki and
		/// std.bkj.
		/// </summary>
		internal unsafe static std.btn* vmt(std.bkg* a)
		{
			return (std.btn*)(*(long*)a + 16L);
		}

		internal unsafe static bool vmu(std.bkg* a, std.bkg* _Right)
		{
			return *(long*)a == *(long*)_Right;
		}

		internal unsafe static std.btn* vmy(std.bki* a)
		{
			return (std.btn*)(*(long*)a + 16L);
		}

		internal unsafe static std.btn* vna(std.bkj* a)
		{
			return (std.btn*)(*(long*)a + 16L);
		}
	}
}
