/*
 * Reads document files without changing them to pull out a thumbnail image or the stored length
 * type and scale. GetThumbnail first tries the older layout through OpenOldInputStream, which
 * probes the leading bytes to tell plain XML from a package and repairs empty packages on a temp
 * copy; otherwise it opens the file through the package database and takes its thumbnail part or
 * main document. Each result comes back as one stream whose disposal releases every inner stream,
 * package and temp file, and its binary flag decides between decoding an image and reading base64
 * from XML.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.Serialization;
using System.Text;
using FoundationStandard;
using OblaLio.Collections;
using OblaLio.Numeric;

namespace OblaLio
{
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces", Justification = "They said I needed it for the plugin!")]
    public static class DocFile
    {
         #region Private Types

        /// <summary>
        /// Bundles the mode, access and share flags passed to the FileStream constructor; the
        /// two-argument form defaults sharing to FileShare.None.
        /// </summary>
        private class FileOpenArgs
        {
            public readonly FileMode FileMode;
            public readonly FileAccess FileAccess;
            public readonly FileShare FileShare;
            
            public FileOpenArgs(FileMode mode, FileAccess access, FileShare share)
            {
                this.FileMode = mode;
                this.FileAccess = access;
                this.FileShare = share;
            }
            public FileOpenArgs(FileMode mode, FileAccess access) : this(mode, access, FileShare.None) { }
        }

        /// <summary>
        /// A read-only file stream that, when the file starts with the preamble bytes, also opens
        /// the file as an OldPackage and exposes the main document item through DocumentStream. The
        /// Is...File properties classify the file by whether a package was opened, whether it is
        /// empty and whether it holds the main document item.
        /// </summary>
        private class InputStream : FileStream
        {
            #region Initialization

            /// <summary>
            /// Static, so the open arguments are built once for the type; it is initialized before
            /// any constructor runs, and the base FileStream opens the file with Open, Read access
            /// and Read sharing.
            /// </summary>
            private static readonly FileOpenArgs FileOpenArgs = InputFileOpenArgs;
            public InputStream(string filename)
                : base(filename, FileOpenArgs.FileMode, FileOpenArgs.FileAccess, FileOpenArgs.FileShare)
            {
                // Format probes the header of the file just opened and restores the position, so
                // OldPackage.Create sees the stream at offset 0.
                if (Format == Format.Package)
                {
                    package = OldPackage.Create(this, FileOpenArgs.FileMode, FileOpenArgs.FileAccess);
                    this.subordinate = Package.OpenItemInput(MainDocumentName);
                }
            }
            #endregion

            #region Object overrides

            /// <summary>
            /// Each owned stream is nulled inside its using block, so a second Dispose does not
            /// dispose it again; the document item is released before the package that contains it,
            /// and the file handle last.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (this.Subordinate != null)
                    {
                        using (this.Subordinate)
                        {
                            this.subordinate = null;
                        }
                    }
                    if (this.Package != null)
                    {
                        using (this.Package)
                        {
                            this.package = null;
                        }
                    }
                }
                
                base.Dispose(disposing);
            }
            #endregion

            #region Properties

            private Stream Subordinate { get { return this.subordinate; } }
            /// <summary>
            /// Returns Unknown for a non-seekable stream, because the probe could not be undone;
            /// Unknown is not Package, so such a file is handled as plain XML with no package.
            /// </summary>
            private Format Format
            {
                get
                {
                    if (!PreserveStreamPosition.MarkSupported(this))
                    {
                        return Format.Unknown;
                    }
                    using (new PreserveStreamPosition(this))
                    {
                        return IsPackageStream(this) ? Format.Package : Format.XmlText;
                    }
                }
            }
            /// <summary>
            /// Package files yield the main document item, plain files the file stream itself; the
            /// document is read from here, not from the InputStream directly.
            /// </summary>
            public Stream DocumentStream
            {
                get { return Subordinate ?? this; }
            }

            private OldPackage Package
            {
                get { return package; }
            }
            /// <summary>
            /// True for a package that opened but holds nothing; OpenOldInputStream repairs these
            /// through a temp copy.
            /// </summary>
            public bool IsXceedFile 
            {
                get { return this.Package != null && Package.IsEmpty; } 
            }

            public bool IsNonPackageFile 
            {
                get { return this.Package == null; }
            }

            /// <summary>
            /// A package holding the main document item is read through the old path.
            /// </summary>
            public bool IsOldPackageFile
            {
                get { return this.Package != null && this.Package.ItemExists(MainDocumentName); }
            }

            /// <summary>
            /// Any other package, one with items but no main document item, is left to the newer
            /// package code; OpenOldInputStream returns null for it.
            /// </summary>
            public bool IsNewPackageFile
            {
                get { return !this.IsNonPackageFile && !this.IsXceedFile && !this.IsOldPackageFile; }
            }
            #endregion

            /// <summary>
            /// Closes the item, then the package, then the file, the same order Dispose uses.
            /// </summary>
            public override void Close()
            {
                if (this.Subordinate != null)
                {
                    this.Subordinate.Close();
                }
                if (this.Package != null)
                {
                    this.Package.Close();
                }
                base.Close();
            }

            private Stream subordinate;
            private OldPackage package;
        }

        /// <summary>
        /// Used for repaired temp copies: it reads like InputStream and deletes its own file once
        /// disposed.
        /// </summary>
        class TempInputStream : InputStream
        {
            private string filename;

            public TempInputStream(string filename)
                : base(filename)
            {
                this.filename = filename;
            }

            protected override void Dispose(bool disposing)
            {
                // The base is disposed first so the file handle is closed before the delete;
                // clearing filename afterwards makes a second Dispose skip the delete.
                base.Dispose(disposing);
                if (string.IsNullOrEmpty(this.filename))
                    return;
                DeleteFile(this.filename);
                this.filename = string.Empty;
            }

            /// <summary>
            /// Any failure to delete is only traced, so cleanup never throws to the caller.
            /// </summary>
            public static void DeleteFile(string filename)
            {
                try
                {
                    File.Delete(filename);
                }
                catch
                {
                    Trace.WriteLine(filename, "Cannot delete temp file");
                }
            }
        }

        /// <summary>
        /// Preserves a streams position by recording it when the class
        /// is created and setting it to it when it is disposed, e.g.
        /// in a using() block.
        /// </summary>
        public class PreserveStreamPosition : IDisposable
        {
            #region Initialization

            /// <summary>
            /// Reading Position here and seeking in Dispose both need a seekable stream, so check
            /// MarkSupported before constructing one.
            /// </summary>
            public PreserveStreamPosition(Stream stream)
            {
                this.stream = stream;
                this.position = this.Stream.Position;
            }
            #endregion

            #region Properties

            private Stream Stream { get { return this.stream; } }
            private long Position { get { return this.position; } }
            #endregion
            
            #region Helpers

            public static bool MarkSupported(Stream stream)
            {
                Argument.IsNotNull("stream", stream);
                return stream.CanSeek;
            }
            #endregion

            #region IDisposable Interface

            /// <summary>
            /// Nulling stream after the seek makes later Dispose calls no-ops, so the position is
            /// restored only once.
            /// </summary>
            public void Dispose()
            {
                if (this.Stream == null)
                {
                    return;
                }
                this.Stream.Seek(this.Position, SeekOrigin.Begin);
                this.stream = null;
            }
            #endregion

            private Stream stream;
            private readonly long position;
        }

        /// <summary>
        /// Forwards every Stream member to an inner stream and, on dispose, also disposes the
        /// package and owner it was given, so one using block on the returned stream releases the
        /// whole chain. The binary flag marks content that GetThumbnailFromStream decodes as an
        /// image rather than as XML.
        /// </summary>
        private class PackageStream : Stream
        {
            #region Initialization

            /// <summary>
            /// Non-binary: the inner stream is XML from which the base64 thumbnail is read.
            /// </summary>
            public PackageStream(IDocPackage package, Stream stream) : this(package, stream, false) {}

            /// <summary>
            /// No package here; owner is the InputStream whose DocumentStream is wrapped, so
            /// disposing this wrapper also closes the package item and the file.
            /// </summary>
            public PackageStream(Stream stream, IDisposable owner) : this(null, stream, false)
            {
                this.owner = owner;
            }

            public PackageStream(IDocPackage package, Stream stream, bool binary)
            {
                this.stream = stream;
                this.package = package;
                this.binary = binary;
            }
            #endregion

            private Stream stream;
            private IDocPackage package;
            private bool binary;
            private IDisposable owner;

            private Stream Stream { get { return this.stream; } }

            public bool IsBinaryStream { get { return this.binary; } }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // using on a null reference skips Dispose, so any of the three may be null;
                    // each is nulled so a repeated Dispose releases nothing twice.
                    using (this.stream)
                    {
                        this.stream = null;
                    }
                    using (this.package)
                    {
                        this.package = null;
                    }
                    using (this.owner)
                    {
                        this.owner = null;
                    }
                }

                base.Dispose(disposing);
            }

            #region Stream Overrides

            public override bool CanRead { get { return this.Stream.CanRead; } }
            public override bool CanSeek { get { return this.Stream.CanSeek; } }
            public override bool CanWrite { get { return this.Stream.CanWrite; } }
            public override void Flush() { this.Stream.Flush(); }
            public override long Length { get { return this.Stream.Length; } }
            public override long Position
            {
                get { return this.Stream.Position; }
                set { this.Stream.Position = value; }
            }
            public override int Read(byte[] buffer, int offset, int count)
            {
                return this.Stream.Read(buffer, offset, count);
            }
            public override long Seek(long offset, SeekOrigin origin)
            {
                return this.Stream.Seek(offset, origin);
            }
            public override void SetLength(long value) { this.Stream.SetLength(value); }
            public override void Write(byte[] buffer, int offset, int count) { this.Stream.Write(buffer, offset, count); }
            #endregion
        }
        #endregion

        #region Public Interface

        /// <summary>
        /// Built fresh on each access; read sharing lets other readers keep the file open at the
        /// same time.
        /// </summary>
        private static FileOpenArgs InputFileOpenArgs
        {
            get { return new FileOpenArgs(FileMode.Open, FileAccess.Read, FileShare.Read); }
        }

        private enum Format
        {
            Unknown = 0,
            XmlText = 1,
            Package = 2
        }

        /// <summary>
        /// Expected leading bytes of a package file; IsPackageStream compares the stream's first
        /// bytes with these in order.
        /// </summary>
        private static readonly IList<byte> ZipPreamble = ListHelper.AsReadOnly<byte>(new byte[] { 0x50, 0x4B, 0x03, 0x04 });

        /// <summary>
        /// Consumes up to four bytes from the current position, so callers restore the position
        /// afterwards. A file shorter than the preamble, or a Read that returns fewer bytes, counts
        /// as not a package.
        /// </summary>
        private static bool IsPackageStream(Stream stream)
        {
            IList<byte> preamble = ZipPreamble;
            int length = preamble.Count;
            byte[] header = new byte[length];
            if (stream.Read(header, 0, length) != length)
            {
                return false;
            }
            for (int ix = 0; ix < length; ix++)
            {
                if (header[ix] != preamble[ix])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens a file through the older layout and returns a stream over its document, or null
        /// when any open fails, the file is a newer-layout package, or an empty package cannot be
        /// repaired. The caller owns the returned stream and must dispose it; for a repaired file
        /// that also deletes the temp copy.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "It already does...")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Fixing old bug in Xceed generated files")]
        public static Stream OpenOldInputStream(string filename)
        {
            InputStream stream;
            // Every exception from opening or probing is swallowed, so a missing or locked file
            // gives null rather than throwing.
            try
            {
                stream = new InputStream(filename);
            }
            catch
            {
                return null;
            }
            // Newer packages are closed here so GetThumbnailStream can reopen the file through the
            // package database.
            if (stream.IsNewPackageFile)
            {
                stream.Close();
                return null;
            }

            // Uncompressed xml files don't have a subordinate
            if (stream.IsXceedFile)
            {
                // Fix the old format by writing out to a temp file
                stream.Close();
                // Kept empty until GetTempFileName succeeds, so the trace in the catch can tell
                // the two failure points apart.
                string tempFileName = string.Empty;
                try
                {
                    // GetTempFileName creates an empty file, which is why Copy is told to
                    // overwrite.
                    tempFileName = Path.GetTempFileName();
                    File.Copy(filename, tempFileName, true);
                    // In case of read-only files, temp was copied with same attrs
                    FileAttributes attrs = File.GetAttributes(tempFileName);
                    // Clears only the read-only bit and keeps the other attributes, so the
                    // in-place repair below can write to the copy.
                    if ((attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        File.SetAttributes(tempFileName, attrs & ~FileAttributes.ReadOnly);
                }
                catch
                {
                    Trace.WriteLine(string.IsNullOrEmpty(tempFileName)
                                        ? "GetTempFileName failure"
                                        : string.Format("Cannot copy to temp file: {0}", tempFileName));
                    return null;
                }
                
                // Fix in-place
                if (!OldPackage.FixXceedFile(tempFileName))
                {
                    // The failed copy is removed here; on success TempInputStream deletes it when
                    // disposed.
                    TempInputStream.DeleteFile(tempFileName);
                    return null;
                }
                // Open through old code, with delete when closed
                stream = new TempInputStream(tempFileName);
            }
            // For package files this is the main document item, wrapped so that disposing it also
            // disposes the file stream that owns it. For plain XML it is the file stream itself.
            return stream.IsNonPackageFile ? stream.DocumentStream : new PackageStream(stream.DocumentStream, stream);
        }

        #endregion

        #region Package Helpers

        /// <summary>
        /// Item name of the main document inside an old-layout package, used both to open it and to
        /// classify the file.
        /// </summary>
        internal static string MainDocumentName
        {
            get { return "/sc/document.xml"; }
        }

        #endregion


        #region Thumbnail Access
        /// <summary>
        /// Returns a stream the caller must dispose, or null. The old layout is tried first; if it
        /// yields null, the package database is used, preferring the thumbnail part as a binary
        /// image and falling back to the main document as XML with an embedded thumbnail. The
        /// package goes to the PackageStream wrapping the part, or is disposed here if neither part
        /// exists.
        /// </summary>
        private static Stream GetThumbnailStream(string path)
        {
            // Try the old method first.
            Stream input = OpenOldInputStream(path);

            // If we did not have luck with the old method.
            if (input == null)
            {
                // Reached only when the old path returned null, so input is still null and is
                // returned unchanged if this path also finds nothing.
                IDocPackage package = FilePackageDatabase.Instance.OpenPackage(path, FileMode.Open, FileAccess.Read);
                if (package != null)
                {
                    Stream preview = DocPackage.OpenDocumentStreamForRead(package, DocPackagePartId.DocThumbnail);
                    if (preview != null)
                    {
                        return new PackageStream(package, preview, true);
                    }
                    else
                    {
                        Stream data = DocPackage.OpenMainDocumentForRead(package);
                        if (data != null)
                        {
                            return new PackageStream(package, data);
                        }
                    }
                    package.Dispose();
                }
            }

            return input;
        }

        /// <summary>
        /// Returns the app-properties part wrapped so disposing it releases the package, or null if
        /// the package or the part cannot be opened; the old layout is not tried.
        /// </summary>
        private static Stream GetAppPropertiesStream(string path)
        {
            // No need to try the old release method, it won't work there.
            IDocPackage package = FilePackageDatabase.Instance.OpenPackage(path, FileMode.Open, FileAccess.Read);
            if (package != null)
            {
                Stream preview = DocPackage.OpenDocumentStreamForRead(package, DocPackagePartId.AppProperties);
                if (preview != null)
                {
                    return new PackageStream(package, preview, true);
                }
                package.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Only streams wrapped with binary set, such as the thumbnail part, are decoded as images;
        /// old-layout streams and main documents go through the XML reader.
        /// </summary>
        private static bool IsBinaryImageStream(Stream input)
        {
            PackageStream packageInput = input as PackageStream;
            return packageInput != null && packageInput.IsBinaryStream;
        }
        
        /// <summary>
        /// Null input gives null, and any exception while reading or decoding also gives null.
        /// </summary>
        private static Image GetThumbnailFromStream(Stream input)
        {
            if (input == null)
            {
                return null;
            }
            try
            {
            if (IsBinaryImageStream(input))
            {
                // The image keeps reading from its stream, so it is given a copy that outlives input.
                MemoryStream copy = new MemoryStream();
                // Copied in 4096-byte chunks until Read returns 0, then rewound so
                // Image.FromStream starts at the first byte; the caller disposes input right after
                // this returns, while the copy stays with the image.
                byte[] chunk = new byte[4096];
                int read;
                while ((read = input.Read(chunk, 0, chunk.Length)) > 0)
                {
                    copy.Write(chunk, 0, read);
                }
                copy.Position = 0;
                Image image = Image.FromStream(copy);
                // Draws a unit label onto the decoded image when its description property carries
                // one of the handled units.
                CheckMarkThumbnail(image);
                
                return image;
            }
            else
            {
                return GetThumbnailFromXmlStream(input);
            }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Prefix marking a description written by AddLengthTypeDescription: ten characters and a
        /// version byte of 1, eleven bytes in all, followed by the unit text.
        /// </summary>
        private static byte[] imageDescriptionV1 = new[]
            {
                (byte) 'S', (byte) 'p', (byte) 'a', (byte) 'c', (byte) 'e', (byte) 'C', (byte) 'l', (byte) 'a', (byte) 'i', (byte) 'm',
                (byte) 1
            };

        // stamp the document's length unit onto the thumbnail for some units
        private static void CheckMarkThumbnail(Image image)
        {
            // Reads the description property, checks the prefix, takes the unit text up to the
            // first zero byte or the end of the value, and for uM, nM and MILS draws a display
            // label in a red box at the lower left; every other case leaves the image untouched.
            // The foreach only locates the property, since each path through its body ends with
            // break.
            const int DescriptionPropertyId = 270;
            foreach(int id in image.PropertyIdList)
            {
                if (id != DescriptionPropertyId)
                {
                    continue;
                }
                PropertyItem item = image.GetPropertyItem(DescriptionPropertyId);
                // At least one byte must follow the prefix, so a value of eleven bytes or fewer
                // holds no unit.
                if (item.Len <= imageDescriptionV1.Length)
                {
                    break;
                }
                int ix;
                for (ix = 0; ix < imageDescriptionV1.Length;ix++)
                {
                    if (item.Value[ix] != imageDescriptionV1[ix])
                    {
                        break;
                    }
                }
                if (ix != imageDescriptionV1.Length)
                {
                    break;
                }
                // Counts unit bytes after the prefix. Example: a 16-byte value of prefix, M, I, L,
                // S and a zero gives len 4, and because ix equals the prefix length after the
                // match loop, GetString reads MILS.
                int len = 0;
                int end = imageDescriptionV1.Length;
                while(end < item.Len)
                {
                    if (item.Value[end] == 0)
                    {
                        break;
                    }
                    len++;
                    end++;
                }
                string text = Encoding.ASCII.GetString(item.Value, ix, len);

                // Only these stored unit names get a label, each with its own display text; null
                // marks every other value.
                switch(text)
                {
                    // Handle the display strings here
                    case "uM":
                        text = "µm";
                        break;
                    case "nM":
                        text = "nm";
                        break;
                    case "MILS":
                        text = "mil";
                        break;
                    default:
                        text = null;
                        break;
                }

                if (text == null)
                {
                    break;
                }

                using (Graphics graphics = Graphics.FromImage(image))
                {
                    graphics.SmoothingMode = SmoothingMode.HighQuality;
                    graphics.CompositingQuality = CompositingQuality.HighQuality;
                    using(Font font = new Font("Tahoma",14.0f))
                    {
                        SizeF textSize = graphics.MeasureString(text,font);
                        // Reasonable text sizes, so no need to downscale in either case.
                        int x = 1; // move off the border a little
                        // The box sits one pixel above row 256 and is two pixels wider than the
                        // measured text, so on a thumbnail 256 pixels tall it lies along the
                        // bottom edge.
                        int y = (int)(256f - textSize.Height - 1.0f); // move off the border a little and to the bottom
                        int w = (int)textSize.Width + 2; // extra for antialiasing border
                        int h = (int)textSize.Height;

                        using (Brush fill = new SolidBrush(Color.FromArgb(220, 255, 50,50)))
                        {
                            graphics.FillRectangle(fill, x, y, w, h);
                        }
                        using (Pen outline = new Pen(Color.FromArgb(255, 255, 100, 100)))
                        {
                            graphics.DrawRectangle(outline, x, y, w, h);
                        }
                        // The text starts one pixel right of the box edge; the break ends the
                        // property search once the label is drawn.
                        graphics.DrawString(text, font, Brushes.White, x + 1, y);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the document's length type into the image's description property as the prefix,
        /// the ASCII text of the type name and a trailing zero byte, the form CheckMarkThumbnail
        /// reads back. Example: a type printing as MILS gives 11 + 4 + 1 = 16 bytes.
        /// </summary>
        public static void AddLengthTypeDescription(Image image,IDocument doc)
        {
            const int DescriptionPropertyId = 270;
            const short StringPropertyType = 2;
            IObjectUnits document = DocumentUnitHelper.GetDocumentUnits(DocManager.Instance.GetContext(doc));
            LengthProperties props = document.Units.LengthProperties;
            byte[] text = Encoding.ASCII.GetBytes(props.Type.ToString());
            // The last byte is never written, so it stays zero from array creation and ends the
            // text for the reader.
            byte[] data = new byte[imageDescriptionV1.Length + text.Length + 1];
            imageDescriptionV1.CopyTo(data,0);
            text.CopyTo(data,imageDescriptionV1.Length);
            // PropertyItem has no public constructor, so an uninitialized instance is created and
            // every field the image needs is set below.
            PropertyItem property = (PropertyItem)FormatterServices.GetUninitializedObject(typeof (PropertyItem));
            // Description
            property.Id = DescriptionPropertyId;
            property.Type = StringPropertyType;
            property.Len = data.Length;
            property.Value = data;
            // Replaces any description property the image already has.
            image.SetPropertyItem(property);
        }

        /// <summary>
        /// Finds the first Thumbnail element, then the next stream element after it, and decodes
        /// that element's base64 content in 4096-byte pieces until none remain; if either element
        /// is missing it returns null. Disposing the reader leaves input open, since
        /// XmlReader.Create with default settings does not close its input.
        /// </summary>
        private static Image GetThumbnailFromXmlStream(Stream input)
        {
            using (XmlReader reader = XmlReader.Create(input))
            {
                if (!reader.ReadToFollowing("Thumbnail"))
                {
                    return null;
                }
                if (!reader.ReadToFollowing("stream"))
                {
                    return null;
                }
                using(System.IO.MemoryStream buffer = new MemoryStream())
                {
                    int count = 0;
                    const int bufferSize = 4096;
                    byte[] raw = new byte[bufferSize];

                    while((count = reader.ReadElementContentAsBase64(raw,0,bufferSize)) > 0)
                    {
                        buffer.Write(raw, 0, count);
                    }
                    // Image.FromStream starts reading at the current position, so it is given a
                    // fresh stream over the written data that stays open with the image.
                    return Image.FromStream(new MemoryStream(buffer.ToArray()));
                }
            }
        }
        #endregion
        /// <summary>
        /// Extract the thumbnail from a file.
        /// </summary>
        /// <param name="fileName">The full path and filename of the file to try.</param>
        /// <returns>Returns an image or null if no image was found or the file was invalid.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", 
            MessageId = "0", Justification = "Its already validated") ]
        public static Image GetThumbnail(string fileName)
        {
            // An empty name is rejected first; a missing file or an unsupported kind returns null
            // instead of throwing.
            StringArgument.IsNotEmpty("fileName", fileName);

            if (!File.Exists(fileName))
                return null;

            // The ttng test compares the lowercased extension, so any letter case matches.
            if (FileName.IsOblaLioFile(fileName, false))
            {
                return GetOblaLioThumbnail(fileName);
            }
            else if (Path.GetExtension(fileName).ToLower() == ".ttng")
            {
                // This tries to find a thumbnail within the package file.
                return TryGetOpenDocumentThumbnail(fileName);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Extract the LengthType from a file.  If there is a problem return string.Empty
        /// </summary>
        /// <param name="fileName">The full path and filename of the file to try.</param>
        /// <returns>Returns a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This method is best effort - unknown errors count as pixels-scale")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "It already does...")]
        public static string GetLengthTypeAsString(string fileName)
        {
            // Reads the text of the first LengthType element in the app-properties part. Empty is
            // returned when the file is missing, IsOblaLioFile is false, the part or element is
            // absent, or any exception occurs; exceptions are only written to the debug or trace
            // output.
            StringArgument.IsNotEmpty("fileName", fileName);
            // this is the default
            string lengthType = string.Empty;   

            try
            {
                if (File.Exists(fileName))
                {
                    if (FileName.IsOblaLioFile(fileName, false))
                    {
                        using (Stream input = GetAppPropertiesStream(fileName))
                        {
                            if (input != null)
                            {
                                using (XmlReader reader = XmlReader.Create(input))
                                {
                                    if (reader.ReadToFollowing("LengthType"))
                                    {
                                        lengthType = reader.ReadElementContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch(SaveLoadException ex)
            {
                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex, fileName + ": "));
            }
            catch(Exception ex)
            {
                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex, fileName + ": "));
            }
            return lengthType;
        }

        /// <summary>
        /// Extract the scale from a file.  If there is a problem return string.Empty
        /// </summary>
        /// <param name="fileName">The full path and filename of the file to try.</param>
        /// <returns>Returns a string.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "This method is best effort - unknown errors count as pixels-scale")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "It already does...")]
        public static string GetLengthScaleAsString(string fileName)
        {
            // Same steps as GetLengthTypeAsString, reading the first LengthScale element instead;
            // the value is returned as text and is not parsed.
            StringArgument.IsNotEmpty("fileName", fileName);
            // this is the default
            string lengthScale = string.Empty;

            try
            {
                if (File.Exists(fileName))
                {
                    if (FileName.IsOblaLioFile(fileName, false))
                    {
                        using (Stream input = GetAppPropertiesStream(fileName))
                        {
                            if (input != null)
                            {
                                using (XmlReader reader = XmlReader.Create(input))
                                {
                                    if (reader.ReadToFollowing("LengthScale"))
                                    {
                                        
                                        lengthScale = reader.ReadElementContentAsString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SaveLoadException ex)
            {
                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex, fileName + ": "));
            }
            catch (Exception ex)
            {
                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex, fileName + ": "));
            }
            return lengthScale;
        }
        /// <summary>
        /// Disposes the thumbnail stream before returning, which also releases any package and
        /// deletes a repaired temp copy; the image survives because it was decoded from its own
        /// in-memory copy. Every exception is logged and gives null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Best-Effort, unknown counts as nothing, because its best tried.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "It already does...")]
        private static Image GetOblaLioThumbnail(string fileName)
        {
            try
            {
                using (Stream input = GetThumbnailStream(fileName))
                {
                    return GetThumbnailFromStream(input);
                }
            }
            catch (SaveLoadException ex)
            {
                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex, fileName + ": "));
                return null;
            }
            catch (Exception ex)
            {
                DebugOrTrace.WriteLine(Debug.FormatExceptionDebugOutput(ex, fileName + ": "));
                return null;
            }
            
        }

        /// <summary>
        /// Get the thumbnail from a .ttng file. This format uses .Net's Package
        /// classes; the first part whose name contains "thumbnail.png" is returned.
        /// </summary>
        /// <param name="fileName">The path to the file.</param>
        /// <returns>An Image or null, if thumbnail is not found.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Untrusted file loading & best effort")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Not a disposable type")]
        [SuppressMessage("Microsoft.Reliability", "CA2202:Do not dispose objects multiple times", Justification = "Not a disposable type")]
        private static Image TryGetOpenDocumentThumbnail(string fileName)
        {
            // Opens the file with the System.IO.Packaging classes and returns the image from the
            // first part, in GetParts order, whose lowercased URI contains thumbnail.png; any
            // exception, including a file that is not a valid package, gives null.
            try
            {
                using (System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    if (package == null)
                        return null;

                    foreach (System.IO.Packaging.PackagePart part in package.GetParts())
                    {
                        if (part.Uri.OriginalString.ToLower().Contains("thumbnail.png"))
                            return Image.FromStream(part.GetStream());
                    }
                }
            }
            catch(Exception)
            {
                // No access / file does not exist / file is corrupt / etc.
                // fine, don't return an image.
            }
            return null; 
        }
    }
}
