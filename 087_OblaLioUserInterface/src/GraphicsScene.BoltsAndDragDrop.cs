/*
 * Renders bolts as translucent solids and thick wireframe lines, draws single bolts with selection
 * colouring, handles file drag-and-drop for both Windows Forms and WPF hosts, and gathers
 * physics-condition render data. DrawBolts walks the render list's visible bolts in up to three
 * passes, switching transforms per render part, and then puts back the render, blend and depth
 * states it found; both wireframe paths get their geometry from CreateBoltPolyLines. The drag
 * handlers pick a Copy or None effect and, when every dragged file matches the application's
 * filter, preselect what lies under the cursor. On drop, plain file lists or
 * FileGroupDescriptor/FileContents streams become paths passed to the static GraphicsSceneDragDrop
 * event. GetPhysicsConditionsRenderItems builds a PhysicsRootItem from the host window's active
 * physics root, or returns PhysicsRootItem.Empty.
 */
using DxWrapper;
using Microsoft.Win32;
using OblaLio;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Exception = System.Exception;

namespace OblaLio.UserInterface
{
	public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
	{
		/// <summary>
		/// Up to three passes share one thick-line session: an optional solid pass when
		/// boltGraphics is Solid, a brightened wireframe pass, and, unless the technique is
		/// ConvertZ, a wireframe pass in the items' own colours. The entry depth, blend and render
		/// states are captured first and restored at the end.
		/// </summary>
		internal void DrawBolts(RenderList renderList, BoltGraphics boltGraphics)
		{
			// Brightens a wire colour to lightness 0.95 and opaque alpha. A near-grey colour
			// (saturation below 0.0001) keeps its saturation and gets a fixed hue of 120; any
			// other colour gets full saturation. For example, Magenta becomes a lightness-0.95,
			// saturation-1 colour with alpha 255.
			Color AdjustColor(Color orig)
			{
				ColorHls color = orig;
				color.Light = 0.95f;
				if (color.Saturation < 0.0001)
				{
					color.Hue = (float)(4f * 30f);
				}
				else
				{
					color.Saturation = 1f;
				}
				return Color.FromArgb(255, color);
			}

			// Saved here so the exact entry states can be restored after all passes, whatever
			// states the passes set in between.
			int depthState = Gx.Device.DepthState;
			int blendState = Gx.Device.BlendState;
			// Under ConvertZ the blend state is left as it was, and the last wireframe pass is
			// skipped as well.
			if (Device.TechniqueInternal != Technique.ConvertZ)
				Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
			Gx.Device.SetDepthState(Device.DepthState2);
			// renderPart and xf track which part's transform is currently pushed, so a push
			// happens only when consecutive items belong to different parts.
			RenderPartItem renderPart = null;
			bool xf = false;
			// SetRenderState returns the previous state, which is restored at the end.
			int rs = Gx.Device.SetRenderState(Device.RenderStateBiasN64Slope0Cullnone);

			int cnt = renderList.visibleBoltCnt;
			if (boltGraphics == BoltGraphics.Solid)
			{
				// Solid bolts are drawn at alpha 90 of 255 over the scene, so the wireframe drawn
				// next stays visible through them.
				int alpha = 90;
				for (int i = 0; i < cnt; ++i)
				{
					RenderBoltItem item = renderList.visibleBoltItems[i];
					IBoltProperties props = item.bolt.GetProperties();
					// Bolts whose properties are null are skipped in every pass.
					if (props != null)
					{
						var color = AppearanceHelper.GetColor(item.bolt, VisualOverrides);
						DrawBoltSolid(item, props, Color.FromArgb(alpha, color));
					}
				}
			}
			Gx.Device.BeginThickLine(true, isClipping, hostWindow.IsClipViewSet);
			for (int i = 0; i < cnt; ++i)
			{
				RenderBoltItem item = renderList.visibleBoltItems[i];
				IBoltProperties props = item.bolt.GetProperties();
				if (props != null)
				{
					// On a part change, lines already queued are flushed before the old transform
					// is popped, and again before a non-identity transform is pushed. That way
					// each batch is emitted under the part it belongs to, and identity parts need
					// no push at all.
					if (renderPart != item.item)
					{
						if (xf)
						{
							Gx.Device.FlushThickLine();
							PopTransform();
						}
						renderPart = item.item;
						xf = !renderPart.TransformIsIdentity;
						if (xf)
						{
							Gx.Device.FlushThickLine();
							PushTransform();
							SetTransform(renderPart.Transform);
						}
					}
					// The first wireframe pass uses brightened colours at weight -6.5; the last
					// pass redraws the same lines at -5.0 in the unadjusted colours.
					Color color = AdjustColor(item.wireColor);
					Color headColor = AdjustColor(Color.Magenta);
					DrawBoltWireframe(item, props, -6.5, boltGraphics, color, headColor);
				}
			}
			Gx.Device.FlushThickLine();
			Gx.Device.SetDepthState(Device.DepthState0);
			// Pops the transform left pushed by the last item of the pass, if that item's part was
			// not identity.
			if (xf)
			{
				PopTransform();
			}
			// This pass repeats the transform bookkeeping from scratch, starting with no part,
			// under DepthState2 again.
			if (Device.TechniqueInternal != Technique.ConvertZ)
			{
				cnt = renderList.visibleBoltCnt;
				Gx.Device.SetDepthState(Device.DepthState2);
				renderPart = null;
				xf = false;
				for (int i = 0; i < cnt; ++i)
				{
					RenderBoltItem item = renderList.visibleBoltItems[i];
					IBoltProperties props = item.bolt.GetProperties();
					if (props != null)
					{
						if (renderPart != item.item)
						{
							if (xf)
							{
								Gx.Device.FlushThickLine();
								PopTransform();
							}
							renderPart = item.item;
							xf = !renderPart.TransformIsIdentity;
							if (xf)
							{
								Gx.Device.FlushThickLine();
								PushTransform();
								SetTransform(renderPart.Transform);
							}
						}
						DrawBoltWireframe(item, props, -5.0, boltGraphics, item.wireColor, Color.Magenta);
					}
				}
				Gx.Device.FlushThickLine();
				Gx.Device.SetDepthState(Device.DepthState0);
				if (xf)
				{
					PopTransform();
				}
			}
			Gx.Device.EndThickLine();
			Gx.Device.SetRenderState(rs);
			Gx.Device.SetBlendState(blendState);
			Gx.Device.SetDepthState(depthState);
		}

		/// <summary>
		/// Draws the bolt as a 3D body from head to tail, using the shaft diameter and head size
		/// from the properties and the bolt's blind flag.
		/// </summary>
		private void DrawBoltSolid(RenderBoltItem item, IBoltProperties props, Color color)
		{
			DrawBolt3D(item.bolt.Head, item.bolt.Tail, props.Diameter, props.HeadDiameter, props.HeadHeight,
				item.bolt.IsBlind, color,
				DepthBuffer.Depth, true, false, true);
		}

		/// <summary>
		/// Nothing is drawn when CreateBoltPolyLines returns null, meaning head or tail is unset.
		/// Only the first polyline, the shaft, takes color; every later polyline takes headColor.
		/// </summary>
		private void DrawBoltWireframe(RenderBoltItem item, IBoltProperties props, double weight, BoltGraphics boltGraphics, Color color, Color headColor)
		{
			var polylines = CreateBoltPolyLines(item.bolt, props, boltGraphics);
			if (polylines == null)
				return;
			int i = 0;
			foreach (var polyline in polylines)
			{
				if (i == 0)
					Gx.Device.DrawThickPolyLine(polyline, weight, color);
				else
					Gx.Device.DrawThickPolyLine(polyline, weight, headColor);
				i++;
			}
		}

		/// <summary>
		/// Returns null if head or tail is unset. Otherwise the first element is always the
		/// head-to-tail shaft. Only when addHeadTail is true and the style is not Solid are six
		/// spokes added at the head, plus six at the tail for a non-blind bolt: 13 polylines in
		/// total, or 7 for a blind bolt.
		/// </summary>
		public static IList<Point3D[]> CreateBoltPolyLines(IBolt bolt, IBoltProperties props, BoltGraphics boltGraphics, bool addHeadTail = false)
		{
			var head = bolt.Head;
			var tail = bolt.Tail;
			if (!head.IsSet || !tail.IsSet)
				return null;
			double headDiameter = props.HeadDiameter;
			double headHeight = props.HeadHeight;
			List<Point3D[]> polylines = new List<Point3D[]> { new Point3D[] { head, tail } };
			if (boltGraphics != BoltGraphics.Solid && addHeadTail)
			{
				var dir = (tail - head).Direction;
				// Spoke radius vector: half the head diameter along some direction perpendicular
				// to the shaft. With headDiameter 10 and headHeight 4, each head spoke ends 5 from
				// the axis and 4 behind the head, against the shaft direction.
				var r = dir.ArbitraryPerpendicular * headDiameter / 2;
				var vd = -dir * headHeight;
				int n1 = 6;
				for (int i = 0; i < n1; ++i)
				{
					// Spoke i is rotated i·60° about the shaft (2π/6 per step), which spreads the
					// six spokes evenly around the axis.
					var vec = dir.RotateVector(r, i * 2 * Math.PI / n1) + vd;
					polylines.Add(new Point3D[] { head, head + vec });
				}
				if (!bolt.IsBlind)
				{
					for (int i = 0; i < n1; ++i)
					{
						// Tail spokes use the opposite axial offset, so they lean out past the
						// tail instead of back along the shaft.
						var vec = dir.RotateVector(r, i * 2 * Math.PI / n1) + -vd;
						polylines.Add(new Point3D[] { tail, tail + vec });
					}
				}
			}
			return polylines;
		}

		/// <summary>
		/// Called without addHeadTail, so each bolt yields only its shaft polyline. The colour and
		/// drawing path are chosen from the selection style: primary highlight, other highlight, or
		/// plain and custom styles.
		/// </summary>
		internal void DrawBoltCurve(IBolt bolt, Color boltColor, Color headColor, SelectionStyle selectionStyle, BoltGraphics boltGraphics)
		{
			// Index 0, the shaft, keeps the caller's boltColor; any later polyline takes
			// headColor.
			Color GetColor(int x)
			{
				if (x > 0)
					return headColor;
				return boltColor;
			}
			IBoltProperties props = bolt.GetProperties();
			if (props != null)
			{
				var polylines = CreateBoltPolyLines(bolt, props, boltGraphics);
				if (polylines == null)
					return;
				int wireColorCnt = 0;
				foreach (var polyline in polylines)
				{
					// boltColor is overwritten per polyline, and the colour branches below read
					// the overwritten value.
					boltColor = GetColor(wireColorCnt);
					wireColorCnt++;

					// Secondary selection is judged from the host window's next selection type
					// flags, not from selectionStyle. When set, the highlight branches start from
					// SecondarySelectionColor instead of the bolt colour.
					bool isSecondarySelection = (((HostWindow.NextSelectionType) & SelectionType.Secondary) != SelectionType.None);
					// A primary highlight is drawn only when the preselection has changed, through
					// CustomLine at weight 1.5, depth -9 and alpha 120 with lightness 0.5. The pen
					// is in effect only for the Draw call inside its using block.
					if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && IsPreselectionChanged)
					{
						DxWrapper.Vector3[] pts = ConvertObject.ToDirectX(polyline, 0);
						ColorHls color = isSecondarySelection ? SecondarySelectionColor : boltColor;
						color.Light = 0.5f;
						if (color.Saturation < 0.0001)
						{
							color.Hue = (float)(4f * 30f);
						}
						else
						{
							color.Saturation = 0.75f;
						}
						float weight = 1.5f;
						float depth = -9f;
						int preview = -1;

						Color boltDrawColor = Color.FromArgb(120, color);
						using (var pen = new CustomLine.Pen(CustomLine, depth, preview, weight, false))
							CustomLine.Draw(pts, boltDrawColor);
					}
					else if (selectionStyle.IsHighlight && IsPreselectionChanged)
					{
						DxWrapper.Vector3[] pts = ConvertObject.ToDirectX(polyline, 0);
						ColorHls color = isSecondarySelection ? SecondarySelectionColor : boltColor;
						color.Light = 0.6f;
						if (color.Saturation < 0.0001)
						{
							color.Hue = (float)(4f * 30f);
						}
						else
						{
							color.Saturation = 0.75f;
						}
						float weight = 1.5f;
						float depth = -9f;
						int preview = -1;

						Color boltDrawColor = Color.FromArgb(120, color);
						using (var pen = new CustomLine.Pen(CustomLine, depth, preview, weight, false))
							CustomLine.Draw(pts, boltDrawColor);
					}
					else
					{
						// Plain and custom styles are drawn as a single thick line in its own
						// Begin/End session, at depth -9 and alpha 130.
						Gx.Device.BeginThickLine(false, false, false);
						ColorHls color;
						bool changeLight = false;
						// The custom highlight colour is resolved in order: the style's own
						// colour, then the scene's HighlightColor, then the bolt colour. The
						// result is then lightened.
						if (selectionStyle.IsCustomHighlight)
						{
							if (selectionStyle.Color.IsEmpty)
							{
								if (HighlightColor.IsEmpty)
								{
									color = boltColor;
								}
								else
								{
									color = HighlightColor;
								}
							}
							else
							{
								color = selectionStyle.Color;
							}
							changeLight = true;
						}
						else if (selectionStyle.IsSecondary)
						{
							// Secondary selection uses light blue as is, with no lightness or
							// saturation change.
							color = Color.LightBlue;
						}
						else
						{
							color = boltColor;
							changeLight = true;
						}
						if (changeLight)
						{
							// Lightness 0.75 with saturation 0.875; near-grey colours keep their
							// saturation and get hue 120, as in the other branches.
							color.Light = 0.75f;
							if (color.Saturation < 0.0001)
							{
								color.Hue = (float)(4f * 30f);
							}
							else
							{
								color.Saturation = 0.875f;
							}
						}
						float depth = -9f;
						Color boltDrawColor = Color.FromArgb(130, color);
						Gx.Device.DrawThickPolyLine(polyline, depth, boltDrawColor);
						Gx.Device.EndThickLine();
					}
				}
			}
		}

		public static event EventHandler<GraphicsSceneDragDropEventArgs> GraphicsSceneDragDrop;

		/// <summary>
		/// Forwards the setting to whichever surface is in use, the WPF image or the Forms host.
		/// Nothing is touched when the value is unchanged.
		/// </summary>
		public bool AllowDragDrop
		{
			get { return allowDragDrop; }
			set
			{
				if (allowDragDrop != value)
				{
					allowDragDrop = value;
					if (wpfInterop)
						wpfImage.AllowDrop = allowDragDrop;
					else
						host.AllowDrop = allowDragDrop;
				}
			}
		}

		private void OnGraphicsSceneDragDrop(GraphicsSceneDragDropEventArgs args)
		{
			if (GraphicsSceneDragDrop != null)
				GraphicsSceneDragDrop(this, args);
		}

		/// <summary>
		/// File lists and FileGroupDescriptor data are always accepted as Copy. Integer data is
		/// accepted only when the current session's scripting context has a feature-track
		/// environment. Anything else, or any exception while checking, gives None.
		/// </summary>
		internal void OnDragEnter(System.Windows.Forms.DragEventArgs dragEvent)
		{
			if (dragEvent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				dragEvent.Effect = DragDropEffects.Copy;
			}
			else
			if (dragEvent.Data.GetDataPresent("FileGroupDescriptor"))
			{
				dragEvent.Effect = DragDropEffects.Copy;
			}
			else
			{
				try
				{
					if (Session.Current.ScriptingContext?.FeatureTrackEnvironment != null)
					{
						if (dragEvent.Data.GetDataPresent(typeof(int)))
						{
							dragEvent.Effect = DragDropEffects.Copy;
						}
						else
						{
							dragEvent.Effect = DragDropEffects.None;
						}
					}
					else
					{
						dragEvent.Effect = DragDropEffects.None;
					}
				}
				catch (Exception)
				{
					dragEvent.Effect = DragDropEffects.None;
				}
			}
		}
		/// <summary>
		/// Raising the event is deferred with BeginInvoke so handlers run after this drag callback
		/// returns. For plain file drops the file list is read inside the deferred delegate.
		/// Descriptor drops are written to disk before deferring, and nothing is raised when that
		/// fails.
		/// </summary>
		internal void OnDragDrop(System.Windows.Forms.DragEventArgs dragEvent)
		{
			if (dragEvent.Data.GetData(DataFormats.FileDrop) != null)
			{
				BeginInvoke((MethodInvoker)delegate
				{
					var files = (string[])dragEvent.Data.GetData(DataFormats.FileDrop);
					OnGraphicsSceneDragDrop(new GraphicsSceneDragDropEventArgs(files, HostWindow));
				});
			}
			else if (dragEvent.Data.GetDataPresent("FileGroupDescriptor"))
			{
				var fileNames = HandleOutlookDrop(dragEvent);
				if (fileNames != null)
				{
					BeginInvoke((MethodInvoker)delegate
					{
						OnGraphicsSceneDragDrop(new GraphicsSceneDragDropEventArgs(fileNames, HostWindow));
					});
				}
			}
		}

		/// <summary>
		/// When a file filter is configured and every dragged file's extension is in it, the item
		/// under the cursor is preselected as the drag moves. The effect is then chosen by the same
		/// rules as OnDragEnter.
		/// </summary>
		internal void OnDragOver(System.Windows.Forms.DragEventArgs dragEvent)
		{
			if (Session.ApplicationContext?.DragDropFileFilter != null && dragEvent.Data.GetData(DataFormats.FileDrop) != null)
			{
				try
				{
					// Extensions and filter entries are both lower-cased, and filter entries are
					// trimmed. For example, with the filter ".stp; .IGS" the file "A.STP" matches,
					// while a single "b.txt" blocks preselection for the whole drag.
					var files = ((string[])dragEvent.Data.GetData(DataFormats.FileDrop)).Select(p => Path.GetExtension(p).ToLower());
					var valid = Session.ApplicationContext.DragDropFileFilter.Split(';').Select(e => e.Trim().ToLower());
					if (files.All(e => valid.Contains(e)))
					{
						// Screen coordinates from the Forms event are converted to client
						// coordinates before the cursor ray is built. The ray is stored in
						// SavedCursorRay, and the hit test reads it back through CursorRay.
						Point pt = PointToClient(new Point(dragEvent.X, dragEvent.Y));
						SavedCursorRay = GetCursorRay(pt.X, pt.Y);
						var hit = HostWindow.GetPreselectionHit(this, this.CursorRay);
						HostWindow.SetPreselection(hit);
					}
				}
				catch (Exception) { }
			}

			if (dragEvent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				dragEvent.Effect = DragDropEffects.Copy;
			}
			else if (dragEvent.Data.GetDataPresent("FileGroupDescriptor"))
			{
				dragEvent.Effect = DragDropEffects.Copy;
			}
			else
			{
				try
				{
					if (Session.Current.ScriptingContext?.FeatureTrackEnvironment != null)
					{
						if (dragEvent.Data.GetDataPresent(typeof(int)))
						{
							dragEvent.Effect = DragDropEffects.Copy;
						}
						else
						{
							dragEvent.Effect = DragDropEffects.None;
						}
					}
					else
					{
						dragEvent.Effect = DragDropEffects.None;
					}
				}
				catch (Exception)
				{
					dragEvent.Effect = DragDropEffects.None;
				}
			}
		}

		/// <summary>
		/// Takes the name from the descriptor bytes starting at offset 76 up to the first zero
		/// byte, one char per byte. It writes the FileContents stream to that name in the temp
		/// folder. The result is a one-element path array, or null on any exception, which is
		/// logged to Trace.
		/// </summary>
		public static string[] HandleOutlookDrop(System.Windows.Forms.DragEventArgs dragEvent)
		{
			try
			{
				Stream memStream = (Stream)dragEvent.Data.GetData("FileGroupDescriptor");
				byte[] fileGroupDescriptor = new byte[2048];
				memStream.Read(fileGroupDescriptor, 0, 2048);

				StringBuilder fileName = new StringBuilder("");
				for (int i = 76; fileGroupDescriptor[i] != 0; i++)
					fileName.Append(Convert.ToChar(fileGroupDescriptor[i]));
				memStream.Close();

				// This throws for names that resolve outside the temp folder, and the catch below
				// turns that into a null result.
				string path = GetTempDropPath(fileName.ToString());

				var anyFileMemStream = (MemoryStream)dragEvent.Data.GetData("FileContents", true);
				byte[] att = new byte[anyFileMemStream.Length];
				anyFileMemStream.Position = 0;
				anyFileMemStream.Read(att, 0, (int)anyFileMemStream.Length);
				var write_stream = new FileStream(path, FileMode.Create);
				write_stream.Write(att, 0, att.Length);
				write_stream.Close();

				// Null also results when the file is not present after writing.
				return File.Exists(path) ? new string[] { path } : null;
			}
			catch (Exception error)
			{
				System.Diagnostics.Trace.WriteLine("Error handling Outlook drop: " + error.Message);
				return null;
			}
		}

		/// <summary>
		/// Reduces the name to its final component and joins it to the full temp path. The resolved
		/// directory must equal the temp folder, compared case-insensitively with trailing
		/// separators removed, otherwise IOException is thrown. For example, "..\x.dat" becomes
		/// "x.dat" inside the temp folder.
		/// </summary>
		private static string GetTempDropPath(string fileName)
		{
			string tempPath = Path.GetFullPath(Path.GetTempPath());
			string path = Path.GetFullPath(Path.Combine(tempPath, Path.GetFileName(fileName)));
			if (!string.Equals(Path.GetDirectoryName(path), tempPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
				throw new IOException("Invalid attachment file name: " + fileName);
			return path;
		}

		/// <summary>
		/// WPF counterpart of OnDragEnter with the same acceptance rules, setting Effects instead
		/// of Effect.
		/// </summary>
		void WpfInterop.OnDragEnter(System.Windows.DragEventArgs dragEvent)
		{
			if (dragEvent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				dragEvent.Effects = System.Windows.DragDropEffects.Copy;
			}
			else if (dragEvent.Data.GetDataPresent("FileGroupDescriptor"))
			{
				dragEvent.Effects = System.Windows.DragDropEffects.Copy;
			}
			else
			{
				try
				{
					if (Session.Current.ScriptingContext?.FeatureTrackEnvironment != null)
					{
						if (dragEvent.Data.GetDataPresent(typeof(int)))
						{
							dragEvent.Effects = System.Windows.DragDropEffects.Copy;
						}
						else
						{
							dragEvent.Effects = System.Windows.DragDropEffects.None;
						}
					}
					else
					{
						dragEvent.Effects = System.Windows.DragDropEffects.None;
					}
				}
				catch (Exception)
				{
					dragEvent.Effects = System.Windows.DragDropEffects.None;
				}
			}
		}
		/// <summary>
		/// WPF counterpart of OnDragOver: the same filter-driven preselection and effect rules,
		/// with the cursor position taken relative to relativeTo.
		/// </summary>
		void WpfInterop.OnDragOver(System.Windows.DragEventArgs dragEvent, System.Windows.IInputElement relativeTo)
		{
			if (Session.ApplicationContext?.DragDropFileFilter != null && dragEvent.Data.GetData(DataFormats.FileDrop) != null)
			{
				try
				{
					var files = ((string[])dragEvent.Data.GetData(DataFormats.FileDrop)).Select(p => Path.GetExtension(p).ToLower());
					var valid = Session.ApplicationContext.DragDropFileFilter.Split(';').Select(e => e.Trim().ToLower());
					if (files.All(e => valid.Contains(e)))
					{
						var pos = dragEvent.GetPosition(relativeTo);
						// The WPF position is already relative to relativeTo, so it is used
						// directly.
						Point pt = new Point((int)pos.X, (int)pos.Y);
						SavedCursorRay = GetCursorRay(pt.X, pt.Y);
						var hit = HostWindow.GetPreselectionHit(this, this.CursorRay);
						HostWindow.SetPreselection(hit);
					}
				}
				catch (Exception) { }
			}

			if (dragEvent.Data.GetDataPresent(DataFormats.FileDrop))
			{
				dragEvent.Effects = System.Windows.DragDropEffects.Copy;
			}
			else if (dragEvent.Data.GetDataPresent("FileGroupDescriptor"))
			{
				dragEvent.Effects = System.Windows.DragDropEffects.Copy;
			}
			else
			{
				try
				{
					if (Session.Current.ScriptingContext?.FeatureTrackEnvironment != null)
					{
						if (dragEvent.Data.GetDataPresent(typeof(int)))
						{
							dragEvent.Effects = System.Windows.DragDropEffects.Copy;
						}
						else
						{
							dragEvent.Effects = System.Windows.DragDropEffects.None;
						}
					}
					else
					{
						dragEvent.Effects = System.Windows.DragDropEffects.None;
					}
				}
				catch (Exception)
				{
					dragEvent.Effects = System.Windows.DragDropEffects.None;
				}
			}
		}

		/// <summary>
		/// WPF counterpart of OnDragDrop: the same deferral through BeginInvoke, with descriptor
		/// drops extracted by HandleOutlookDropWpf.
		/// </summary>
		void WpfInterop.OnDragDrop(System.Windows.DragEventArgs dragEvent)
		{
			if (dragEvent.Data.GetData(DataFormats.FileDrop) != null)
			{
				BeginInvoke((MethodInvoker)delegate
				{
					var files = (string[])dragEvent.Data.GetData(DataFormats.FileDrop);
					OnGraphicsSceneDragDrop(new GraphicsSceneDragDropEventArgs(files, HostWindow));
				});
			}
			else if (dragEvent.Data.GetDataPresent("FileGroupDescriptor"))
			{
				var fileNames = HandleOutlookDropWpf(dragEvent);
				if (fileNames != null)
				{
					BeginInvoke((MethodInvoker)delegate
					{
						OnGraphicsSceneDragDrop(new GraphicsSceneDragDropEventArgs(fileNames, HostWindow));
					});
				}
			}
		}

		/// <summary>
		/// Performs the same steps as HandleOutlookDrop, reading from WPF drag data, with the same
		/// null-on-failure result.
		/// </summary>
		public static string[] HandleOutlookDropWpf(System.Windows.DragEventArgs dragEvent)
		{
			try
			{
				Stream memStream = (Stream)dragEvent.Data.GetData("FileGroupDescriptor");
				byte[] fileGroupDescriptor = new byte[2048];
				memStream.Read(fileGroupDescriptor, 0, 2048);

				StringBuilder fileName = new StringBuilder("");
				for (int i = 76; fileGroupDescriptor[i] != 0; i++)
					fileName.Append(Convert.ToChar(fileGroupDescriptor[i]));
				memStream.Close();

				string path = GetTempDropPath(fileName.ToString());

				var anyFileMemStream = (MemoryStream)dragEvent.Data.GetData("FileContents", true);
				byte[] att = new byte[anyFileMemStream.Length];
				anyFileMemStream.Position = 0;
				anyFileMemStream.Read(att, 0, (int)anyFileMemStream.Length);
				var write_stream = new FileStream(path, FileMode.Create);
				write_stream.Write(att, 0, att.Length);
				write_stream.Close();

				return File.Exists(path) ? new string[] { path } : null;
			}
			catch (Exception error)
			{
				System.Diagnostics.Trace.WriteLine("Error handling Outlook drop: " + error.Message);
				return null;
			}
		}

		/// <summary>
		/// Returns PhysicsRootItem.Empty when there is no active root or nothing qualifies. A new
		/// item is built once any displayable condition, contact pair or local fidelity exists; its
		/// collections stay at their defaults when empty.
		/// </summary>
		public static PhysicsRootItem GetPhysicsConditionsRenderItems(IHostWindow hostWindow)
		{
			PhysicsRootItem item = PhysicsRootItem.Empty;
			IPhysicsRoot root = hostWindow.ActivePhysicsRoot;
			if (root != null)
			{
				bool isItemCreated = false;

				var conditions = new List<PhysicsConditionRenderItem>();
				foreach (IPhysicsConditionDisplay condition in root.PhysicsConditions)
				{
					if (condition.HasDisplay)
					{
						PhysicsConditionRenderItem renderItem = new PhysicsConditionRenderItem(condition);
						PcGraphics graphics;
						// Each displayable condition carries the graphics resolved for it in this
						// host window.
						GetGraphics(hostWindow, condition, out graphics);
						renderItem.graphics = graphics;
						conditions.Add(renderItem);
						isItemCreated = true;
					}
				}

				var activeContacts = new Dictionary<IPhysicsConditionDisplay, PhysicsContactRenderItem[]>();
				var allContacts = new Dictionary<IPhysicsConditionDisplay, IPhysicsConditionDisplay[]>();

				int index = 0;
				IPhysicsConditionDisplay lastSource = null;
				PhysicsContactRenderItem[] contactItems = null;
				// Active contacts are grouped by their parent condition of pair type Contact. Each
				// group's array is sized from that parent's LocationPairs count and filled in list
				// order. This relies on pairs of one parent appearing consecutively, since a
				// parent seen again later would be added to the dictionary twice and Add throws.
				if (root.ContactPairs.Count > 0)
				{
					isItemCreated = true;
					Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces;
					// hiddenFaces stays null when this window has no hidden-face entry, and the
					// face checks below then rely only on body visibility.
					GraphicsSceneContext.HiddenFacesInternal.TryGetValue(hostWindow, out hiddenFaces);
					foreach (IPhysicsConditionDisplay condition in root.ContactPairs)
					{
						IPhysicsConditionDisplay src = (IPhysicsConditionDisplay)((IEvaluation)condition).Parent;
						if (src.PairType != PairType.Contact)
							continue;
						if (condition.LocationPairs.Count > 0)
						{
							if (lastSource != src)
							{
								index = 0;
								lastSource = src;
								contactItems = new PhysicsContactRenderItem[lastSource.LocationPairs.Count];
								activeContacts.Add(lastSource, contactItems);
							}

							PhysicsContactRenderItem renderItem = new PhysicsContactRenderItem(condition);
							// Starts from the number of evaluations on both sides of the first
							// location pair and subtracts each face that is hidden or whose body
							// is invisible. Non-face evaluations always count. For example, one
							// hidden face on side 1 and one visible face on side 2 gives 2 − 1 =
							// 1, so the pair stays visible.
							int visiblePairs = condition.LocationPairs[0].Side1Evals.Count + condition.LocationPairs[0].Side2Evals.Count;
							foreach (IEvaluation eval in condition.LocationPairs[0].Side1Evals)
							{
								INominalFace nominalFace = eval as INominalFace;
								if (nominalFace != null)
								{
									HashSet<INominalFace> hidden;
									if ((hiddenFaces != null) && hiddenFaces.TryGetValue(nominalFace.Parent, out hidden) && hidden.Contains(nominalFace))
									{
										visiblePairs--;
									}
									else
									{
										if (!AppearanceHelper.IsVisible(nominalFace.Parent, null))
											visiblePairs--;
									}
								}
							}
							foreach (IEvaluation eval in condition.LocationPairs[0].Side2Evals)
							{
								INominalFace nominalFace = eval as INominalFace;
								if (nominalFace != null)
								{
									HashSet<INominalFace> hidden;
									if ((hiddenFaces != null) && hiddenFaces.TryGetValue(nominalFace.Parent, out hidden) && hidden.Contains(nominalFace))
									{
										visiblePairs--;
									}
									else
									{
										if (!AppearanceHelper.IsVisible(nominalFace.Parent, null))
											visiblePairs--;
									}
								}
							}
							if (visiblePairs == 0)
								renderItem.Visible = false;

							contactItems[index++] = renderItem;
						}
					}
				}

				// Unfiltered pairs are grouped by parent in the same way. A group is stored when
				// the parent changes, and the last group is stored after the loop.
				if (root.UnfilteredContactPairs.Count > 0)
				{
					lastSource = null;
					var pairs = new List<IPhysicsConditionDisplay>();
					foreach (IPhysicsConditionDisplay condition in root.UnfilteredContactPairs)
					{
						IPhysicsConditionDisplay src = (IPhysicsConditionDisplay)((IEvaluation)condition).Parent;
						if (src.PairType != PairType.Contact)
							continue;
						if (condition.LocationPairs.Count > 0)
						{
							if (lastSource != src)
							{
								if (lastSource != null)
								{
									isItemCreated = true;
									allContacts.Add(lastSource, pairs.ToArray());
									pairs.Clear();
								}
								lastSource = src;
							}
							pairs.Add(condition);
						}
					}
					if (lastSource != null)
					{
						isItemCreated = true;
						allContacts.Add(lastSource, pairs.ToArray());
					}
				}

				IEnumerable<IPhysicsLocalFidelity> localFidelities = root.GetLocalFidelities();
				if (localFidelities.Count() > 0)
					isItemCreated = true;

				if (isItemCreated)
				{
					item = new PhysicsRootItem();
					item.root = root;

					if (conditions.Count > 0)
						item.conditions = conditions.ToArray();
					if (activeContacts.Count > 0)
						item.activeContacts = activeContacts;
					if (allContacts.Count > 0)
						item.allContacts = allContacts;

					// Maps every location of each local fidelity with a positive size back to that
					// fidelity. When two fidelities share a location, the later one in enumeration
					// order wins.
					if (localFidelities.Count() > 0)
					{
						IEvalContext evalContext = hostWindow.EvalContext;
						Dictionary<IEvaluation, IPhysicsLocalFidelity> lookup = new Dictionary<IEvaluation, IPhysicsLocalFidelity>();
						foreach (IPhysicsLocalFidelity localFidelity in localFidelities)
						{
							if (localFidelity.GetSize() > 0.0)
							{
								foreach (IEvaluation eval in localFidelity.GetLocations(evalContext))
								{
									lookup[eval] = localFidelity;
								}
							}
						}
						if (lookup.Count > 0)
							item.localFidelities = lookup;
					}
				}
			}
			return item;
		}
	}
}
