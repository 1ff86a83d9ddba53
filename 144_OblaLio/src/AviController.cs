using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace OblaLio.Avi
{
    /// <summary>
    /// What a recording captures. Dialog and Window record the control passed to OpenAvi, App the main
    /// form, Screen the screen the main form is on. ActiveWindow, Application and FullScreen are the
    /// names the V9 API uses for the same three.
    /// </summary>
    public enum Record
    {
        Window = 0,
        App = 1,
        Screen = 2,
        Dialog = 3,

        ActiveWindow = Window,
        Application = App,
        FullScreen = Screen
    }

    /// <summary>
    /// Records the graphics window (or the application, or the screen) into an .avi file, one frame each
    /// time a scene paints. The Video for Windows AVIFile API is not available here, so the file is written
    /// directly as a RIFF AVI with one video stream of uncompressed DIB frames ('00db' chunks) and an
    /// idx1 index.
    /// </summary>
    public class AviController
    {
        public delegate void AddFrameEventHandler(bool success, int frameCnt);

        /// <summary>
        /// Raised after each frame that was tried: success is false when the frame could not be written,
        /// frameCnt is the number of frames in the file.
        /// </summary>
        public static event AddFrameEventHandler OnAddFrame;

        /// <summary>
        /// FOURCC codes as little-endian ints ('vids' is 0x73646976).
        /// </summary>
        public static class FourCC
        {
            public const int VIDS = 0x73646976;
            public const int TSCC = 0x63637374;
        }

        private const int AVIF_HASINDEX = 0x10;
        private const int AVIIF_KEYFRAME = 0x10;

        private Form mainForm;
        private FileStream stream;
        private BinaryWriter writer;
        private Record record;
        private Control source;
        private int frameRate;
        private int width;
        private int height;
        private int pixelDepth;
        private int frameBytes;
        private readonly List<int> frameOffsets = new List<int>();

        public bool IsOpen
        {
            get { return writer != null; }
        }

        public int FrameCount
        {
            get { return frameOffsets.Count; }
        }

        /// <summary>
        /// Set while the view changes; the next frame is then not recorded.
        /// </summary>
        public bool SkipNextFrame { get; set; }

        public void Initialize(Form mainForm)
        {
            this.mainForm = mainForm;
        }

        /// <summary>
        /// No video codec manager exists here, so no codec is installed. Keys are codec FOURCCs, values
        /// "name\ndescription".
        /// </summary>
        public Dictionary<int, string> GetInstalledVideoCodecs()
        {
            return new Dictionary<int, string>();
        }

        public bool OpenAvi(string path, bool overwrite, Record record, Control control, int frameRate, int pixelDepth)
        {
            return OpenAvi(path, overwrite, record, control, frameRate, 1.0, pixelDepth, FourCC.TSCC, IntPtr.Zero);
        }

        /// <summary>
        /// Creates the file and writes its headers. handle and options (an AVICOMPRESSOPTIONS block) name
        /// the codec to compress with; no codec is available here, so frames are always written
        /// uncompressed. scale sizes the frames relative to what is captured.
        /// </summary>
        public bool OpenAvi(string path, bool overwrite, Record record, Control control, int frameRate, double scale, int pixelDepth, int handle, IntPtr options)
        {
            if (IsOpen)
                return false;

            this.record = record;
            source = record == Record.Screen ? null : (record == Record.App || control == null ? mainForm : control);
            Size size = source != null ? source.Size : ScreenBounds().Size;
            width = (int)(size.Width * scale);
            height = (int)(size.Height * scale);
            if (width <= 0 || height <= 0)
                return false;

            this.frameRate = Math.Max(1, frameRate);
            this.pixelDepth = pixelDepth == 16 || pixelDepth == 32 ? pixelDepth : 24;
            // DIB rows are padded to 4 bytes.
            frameBytes = (width * this.pixelDepth + 31) / 32 * 4 * height;
            frameOffsets.Clear();
            SkipNextFrame = false;

            try
            {
                stream = new FileStream(path, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write);
            }
            catch (Exception)
            {
                return false;
            }
            writer = new BinaryWriter(stream);
            WriteHeaders();
            return true;
        }

        /// <summary>
        /// Called each time a scene has painted. Adds a frame unless the recording follows another
        /// control or the frame is to be skipped, then raises OnAddFrame.
        /// </summary>
        public void TryAddFrame(Control control)
        {
            if (!IsOpen)
                return;
            if (SkipNextFrame)
            {
                SkipNextFrame = false;
                return;
            }
            if ((record == Record.Window || record == Record.Dialog) && source != mainForm && control != source)
                return;

            bool success = true;
            try
            {
                using (Bitmap frame = new Bitmap(width, height, PixelFormat.Format32bppArgb))
                {
                    using (Bitmap image = Capture())
                    using (Graphics graphics = Graphics.FromImage(frame))
                        graphics.DrawImage(image, 0, 0, width, height);

                    WriteFrame(frame);
                }
            }
            catch (Exception)
            {
                success = false;
            }

            OnAddFrame?.Invoke(success, FrameCount);
        }

        /// <summary>
        /// Writes the index and the final frame count and sizes into the headers, and closes the file.
        /// </summary>
        public void CloseAvi()
        {
            if (!IsOpen)
                return;

            try
            {
                writer.Write(Code("idx1"));
                writer.Write(frameOffsets.Count * 16);
                foreach (int offset in frameOffsets)
                {
                    writer.Write(Code("00db"));
                    writer.Write(AVIIF_KEYFRAME);
                    writer.Write(offset);
                    writer.Write(frameBytes);
                }
                writer.Seek(0, SeekOrigin.Begin);
                WriteHeaders();
            }
            finally
            {
                writer.Close();
                writer = null;
                stream = null;
            }
        }

        private Rectangle ScreenBounds()
        {
            return mainForm != null ? Screen.FromControl(mainForm).Bounds : Screen.PrimaryScreen.Bounds;
        }

        private Bitmap Capture()
        {
            Bitmap image;
            if (source == null)
            {
                Rectangle bounds = ScreenBounds();
                image = new Bitmap(bounds.Width, bounds.Height, PixelFormat.Format32bppArgb);
                using (Graphics graphics = Graphics.FromImage(image))
                    graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
            }
            else
            {
                image = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
                source.DrawToBitmap(image, new Rectangle(Point.Empty, source.Size));
            }
            return image;
        }

        /// <summary>
        /// Appends the frame as a bottom-up DIB of the chosen pixel depth (16 bits is RGB 5-5-5).
        /// </summary>
        private void WriteFrame(Bitmap frame)
        {
            int stride = frameBytes / height;
            byte[] dib = new byte[frameBytes];
            byte[] row = new byte[width * 4];
            BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            try
            {
                for (int y = 0; y < height; y++)
                {
                    Marshal.Copy(data.Scan0 + y * data.Stride, row, 0, row.Length);
                    int at = (height - 1 - y) * stride;
                    for (int x = 0; x < width; x++)
                    {
                        byte b = row[4 * x], g = row[4 * x + 1], r = row[4 * x + 2];
                        if (pixelDepth == 16)
                        {
                            int pixel = (r >> 3) << 10 | (g >> 3) << 5 | b >> 3;
                            dib[at++] = (byte)pixel;
                            dib[at++] = (byte)(pixel >> 8);
                            continue;
                        }
                        dib[at++] = b;
                        dib[at++] = g;
                        dib[at++] = r;
                        if (pixelDepth == 32)
                            dib[at++] = 0;
                    }
                }
            }
            finally
            {
                frame.UnlockBits(data);
            }

            // Index offsets count from the 'movi' code.
            frameOffsets.Add((int)stream.Position - MoviStart);
            writer.Write(Code("00db"));
            writer.Write(frameBytes);
            writer.Write(dib);
        }

        // RIFF header (12) + hdrl list (8 + 192) + movi list header (8): where the 'movi' code stands.
        private const int MoviStart = 12 + 200 + 8;

        /// <summary>
        /// Writes RIFF, hdrl (avih, strl with strh and strf) and the movi list header with the counts
        /// and sizes so far.
        /// </summary>
        private void WriteHeaders()
        {
            int frames = frameOffsets.Count;
            int moviSize = 4 + frames * (8 + frameBytes);
            int indexSize = 8 + frames * 16;

            writer.Write(Code("RIFF"));
            writer.Write(4 + 200 + 8 + moviSize + indexSize);
            writer.Write(Code("AVI "));

            writer.Write(Code("LIST"));
            writer.Write(192);
            writer.Write(Code("hdrl"));

            writer.Write(Code("avih"));
            writer.Write(56);
            writer.Write(1000000 / frameRate);
            writer.Write(frameBytes * frameRate);
            writer.Write(0);
            writer.Write(AVIF_HASINDEX);
            writer.Write(frames);
            writer.Write(0);
            writer.Write(1);
            writer.Write(frameBytes + 8);
            writer.Write(width);
            writer.Write(height);
            writer.Write(new byte[16]);

            writer.Write(Code("LIST"));
            writer.Write(116);
            writer.Write(Code("strl"));

            writer.Write(Code("strh"));
            writer.Write(56);
            writer.Write(FourCC.VIDS);
            writer.Write(0);
            writer.Write(0);
            writer.Write((short)0);
            writer.Write((short)0);
            writer.Write(0);
            writer.Write(1);
            writer.Write(frameRate);
            writer.Write(0);
            writer.Write(frames);
            writer.Write(frameBytes + 8);
            writer.Write(-1);
            writer.Write(frameBytes);
            writer.Write((short)0);
            writer.Write((short)0);
            writer.Write((short)width);
            writer.Write((short)height);

            // BITMAPINFOHEADER of an uncompressed (BI_RGB) bottom-up DIB.
            writer.Write(Code("strf"));
            writer.Write(40);
            writer.Write(40);
            writer.Write(width);
            writer.Write(height);
            writer.Write((short)1);
            writer.Write((short)pixelDepth);
            writer.Write(0);
            writer.Write(frameBytes);
            writer.Write(new byte[16]);

            writer.Write(Code("LIST"));
            writer.Write(moviSize);
            writer.Write(Code("movi"));
        }

        private static int Code(string fourCC)
        {
            return BitConverter.ToInt32(Encoding.ASCII.GetBytes(fourCC), 0);
        }
    }
}
