/*
 * Keeps a thumbnail of one drawing sheet together with the sheet's width, height and zero-based
 * index, and moves it in and out of document packages. SaveAndDisposeImage writes the thumbnail as
 * XML into a storage of the package's sheet-thumbnail part, with the bitmap carried as base64
 * bytes through the Stream property. Load reads every storage of that part back and attaches the
 * owning package, which FullFileName and SameFileAs then rely on. Find scans one directory for
 * packages by licence- and runtime-dependent extensions, FindAll repeats this over the
 * drawing-format search path, and CompareTo gives the order used when sorting.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Drawing
{
	public class DrawingSheetImage : IComparable<DrawingSheetImage>
	{
		private double height;
		private double width;
		private Image image;
		/// <summary>
		/// Set only by Load; null for thumbnails built in memory from a live sheet, so FullFileName
		/// is empty for them.
		/// </summary>
		private IDocPackage package;
		/// <summary>
		/// -1 marks an index that is not yet known; Load treats a negative value after
		/// deserialization as missing and recovers it from the storage name.
		/// </summary>
		private int index = -1;
		
		private DrawingSheetImage()
		{
		}
		
		/// <summary>
		/// Size and index are read from the sheet once, so later changes to the sheet are not
		/// reflected; the image reference is stored as given.
		/// </summary>
		public DrawingSheetImage(IDrawingSheet sheet, Image image)
		{
			height = sheet.Height;
			width = sheet.Width;
			index = sheet.Index;
			this.image = image;
		}
		
		public double Height
		{
			get { return height; }
			set { height = value; }
		}
		public double Width
		{
			get { return width; }
			set { width = value; }
		}
		public int SheetIndex
		{
			get { return index; }
			set { index = value; }
		}
		
		public Image Thumbnail
		{
			get { return image; }
		}
		
		public IDocPackage Package
		{
			get { return package; }
		}
		
		public string FullFileName
		{
			get
			{
				if (package != null)
				{
					return package.Path;
				}
				return string.Empty;
			}
		}
		
		public string PartName
		{
			// One-based storage name: SheetIndex 0 gives "sheet1", and Load parses the text after
			// these five letters back into the index.
			get { return "sheet" + (SheetIndex + 1); }	
		}
		
		public bool SameFileAs(DrawingSheetImage other)
		{
			if (this == other)
			{
				return true;
			}
			if (other == null)
			{
				return false;
			}
			// Image returned by the loader accompanies the package.
			// Internal images (i.e. in a selection dialog) return null
			if (package == null || other.package == null)
			{
				return false;
			}
			// Two instances of the same template.
			return string.Equals(FullFileName, other.FullFileName, StringComparison.OrdinalIgnoreCase);
		}
		
		/// <summary>
		/// Matches a path either directly or after resolving it through TryFindFormat, so a bare
		/// template name can still match this thumbnail's package path; both comparisons ignore
		/// case.
		/// </summary>
		public bool SameFileAs(string other)
		{
			if (string.IsNullOrEmpty(other))
			{
				return false;
			}
			if (string.Equals(FullFileName, other, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			// The second comparison runs only when TryFindFormat found a file, and by then other
			// holds the resolved full path.
			if (TryFindFormat(other, out other) && string.Equals(FullFileName, other, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Serialized as base64 so the bitmap travels inside the XML; the getter encodes the
		/// current image in the user's thumbnail format on every read and returns null once the
		/// image is gone.
		/// </summary>
		[XmlElement(DataType = "base64Binary")]
		public byte[] Stream
		{
			get
			{
				if (image == null)
				{
					return null;
				}
				using (MemoryStream stream = new MemoryStream())
				{
					image.Save(stream, UserSettings.Default.ThumbnailStorageFormat);
					return stream.ToArray();
				}
			}
			set
			{
				// Null or empty input leaves any existing image untouched.
				if (value != null && value.Length != 0)
				{
					using (MemoryStream stream = new MemoryStream(value))
					using (Image loaded = Image.FromStream(stream))
					{
						// Copying into a new Bitmap lets the stream and the loaded image be
						// disposed here, since an image from Image.FromStream needs its stream
						// kept open for its lifetime.
						image = new Bitmap(loaded);
					}
				}
			}
		}
		
		private static XmlSerializer<DrawingSheetImage> XmlSerializer
		{
			get { return new XmlSerializer<DrawingSheetImage>(); }
		}
		
		/// <summary>
		/// When the part yields no storage, nothing is written and the image is kept; otherwise
		/// Thumbnail and Stream both return null afterwards.
		/// </summary>
		public void SaveAndDisposeImage(IDocPackagePart part)
		{
			DocPackageStorage storage = part.GetStorage(this.PartName, true);
			if (storage == null)
			{
				return;
			}
			using (Stream outputStream = storage.Open(FileMode.Create, FileAccess.Write))
			{
				// Must run before the image is released, because serialization reads Stream, which
				// encodes the image.
				XmlSerializer.Serialize(outputStream, this);
			}
			// using captures the reference on entry, so the original bitmap is still disposed
			// after the field is cleared; a null image is skipped.
			using (image)
			{
				image = null;
			}
		}
		
		/// <summary>
		/// Returns null when the storage is absent, cannot be opened or deserializes to nothing.
		/// </summary>
		private static DrawingSheetImage Load(IDocPackagePart part, string name)
		{
			DocPackageStorage storage = part.GetStorage(name, false);
			if (storage == null)
			{
				return null;
			}
			using (Stream fileStream = storage.Open(FileMode.Open, FileAccess.Read))
			{
				if (fileStream == null)
				{
					return null;
				}
				DrawingSheetImage result = XmlSerializer.Deserialize(fileStream);
				if (result != null)
				{
					result.package = part.Package;
					int index;
					// For a storage named "sheet3" the text after the first five characters is
					// "3", which gives SheetIndex 2.
					if (result.SheetIndex < 0 && int.TryParse(name.Substring(5), out index))
					{
						result.SheetIndex = index - 1;
					}
				}
				return result;
			}
		}
		
		/// <summary>
		/// A null package gives the shared empty list; storages that fail to load are skipped, and
		/// the part is disposed before the list is returned.
		/// </summary>
		public static IList<DrawingSheetImage> Load(IDocPackage package)
		{
			if (package == null)
			{
				return EmptyList<DrawingSheetImage>.Default;
			}
			LazyList<DrawingSheetImage> imageList = new LazyList<DrawingSheetImage>();
			using (IDocPackagePart part = package.GetPart(DocPackagePartId.SheetThumbnail))
			{
				if (part != null)
				{
					foreach(string name in part.StorageNames)
					{
						DrawingSheetImage image = Load(part, name);
						if (image != null)
						{
							imageList.Add(image);
						}
					}
				}
			}
			return imageList.List;
		}
		
		public static IList<DrawingSheetImage> Load(string path)
		{
			// The package is disposed on return, while each loaded image keeps its reference for
			// FullFileName and CompareTo.
			using (IDocPackage package = FilePackageDatabase.Instance.OpenPackage(path, FileMode.Open, FileAccess.Read))
			{
				return Load(package);
			}
		}
		
		public static IList<DrawingSheetImage> Find(string dir)
		{
			LazyList<DrawingSheetImage> imageList = new LazyList<DrawingSheetImage>();
			// Called by FindPackages for each matching package; appends that package's thumbnails
			// to the list shared by all three scans.
			Predicate<IDocPackage> loader = package =>
				{
					imageList.AddRange(Load(package));
					return false;
				};
			if (License.Instance.IsGardaTra)
			{
				SearchScope scope = new SearchScope(dir, "*.rsdocx", SearchOption.TopDirectoryOnly);
				FilePackageDatabase.Instance.FindPackages(scope, loader);
			}
			else
			{
				SearchScope scope;
				if (RuntimeHelper.IsDisco)
				{
					scope = new SearchScope(dir, "*.dsco", SearchOption.TopDirectoryOnly);
				}
				else if (RuntimeHelper.IsParasolidOblaLio)
				{
					scope = new SearchScope(dir, "*.scdocx", SearchOption.TopDirectoryOnly);
				}
				else
				{
					scope = new SearchScope(dir, "*.scdoc", SearchOption.TopDirectoryOnly);
				}
				FilePackageDatabase.Instance.FindPackages(scope, loader);
			}
			// An OEM extension adds another top-level scan of the same directory on top of the
			// branch above.
			if (!string.IsNullOrEmpty(FileName.OemFileExtension))
			{
				SearchScope scope = new SearchScope(dir, "*" + FileName.OemFileExtension, SearchOption.TopDirectoryOnly);
				FilePackageDatabase.Instance.FindPackages(scope, loader);
			}
			return imageList.List;
		}
		
		public static IList<DrawingSheetImage> FindAll()
		{
			return FindAll(false);
		}
		
		/// <summary>
		/// Directories are visited in search-path order and their results concatenated; when
		/// sorting is requested, it uses CompareTo.
		/// </summary>
		private static IList<DrawingSheetImage> FindAll(bool sort)
		{
			List<DrawingSheetImage> result = new List<DrawingSheetImage>();
			foreach (string path in LoadDocumentWorker.DrawingFormatSearchPath)
			{
				result.AddRange(Find(path));
			}
			if (sort)
			{
				result.Sort();
			}
			return result;
		}
		
		public static IList<DrawingSheetImage> FindAllSorted()
		{
			return FindAll(true);
		}
		
		/// <summary>
		/// Probes each search-path directory in order and returns the first file that exists;
		/// nameAndPath is empty whenever false is returned.
		/// </summary>
		public static bool TryFindFormat(string name, out string nameAndPath)
		{
			nameAndPath = string.Empty;
			if (string.IsNullOrEmpty(name))
			{
				return false;
			}
			// A name without an extension gets the default file extension before lookup; the
			// IsGardaTra licence then swaps ".scdoc" for ".rsdocx".
			if (!Path.HasExtension(name))
			{
				name += FileName.OblaLioFileExtension;
			}
			if (License.Instance.IsGardaTra)
			{
				name = name.Replace(".scdoc", ".rsdocx");
			}
			foreach (string path in LoadDocumentWorker.DrawingFormatSearchPath)
			{
				string combinedPath = Path.Combine(path, name);
				if (File.Exists(combinedPath))
				{
					nameAndPath = combinedPath;
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Orders by width, then height, treating values within the Accuracy.EqualLengths tolerance
		/// as equal, then by file name, full path and sheet index; a null other sorts first. For
		/// example, two sheets of equal width with heights 0.297 and 0.420 sort by height, smaller
		/// first. The name and path steps are skipped unless both images have a package.
		/// </summary>
		public int CompareTo(DrawingSheetImage other)
		{
			int val;
			if (other == null)
			{
				return 1;
			}
			if (!Accuracy.EqualLengths(Width, other.Width))
			{
				return Width.CompareTo(other.Width);
			}
			if (!Accuracy.EqualLengths(Height, other.Height))
			{
				return Height.CompareTo(other.Height);
			}
			IDocPackage thisPackage = this.Package;
			IDocPackage otherPackage = other.Package;
			if (thisPackage != null && otherPackage != null)
			{
				string thisName = Path.GetFileName(thisPackage.Path);
				string otherName = Path.GetFileName(otherPackage.Path);
				if ((val = string.Compare(thisName, otherName, StringComparison.OrdinalIgnoreCase)) != 0)
				{
					return val;
				}
				if ((val = string.Compare(thisPackage.Path, otherPackage.Path, StringComparison.OrdinalIgnoreCase)) != 0)
				{
					return val;
				}
			}
			return SheetIndex.CompareTo(other.SheetIndex);
		}
		
	}
}
