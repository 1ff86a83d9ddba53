/*
 * Loads material categories into Materials, keyed by category and then by material FullName, and
 * into Images, one horizontal strip of 80-pixel cells per category. ReadDefaults parses embedded
 * resources right away. Read walks the materials folder on a background thread and posts the
 * result to the host's CompleteReadKeyShotMaterials on the host form's thread. During the folder
 * scan, ReadCategories sets matCount, matIndex and imageStrip for each category before ReadFiles
 * recurses. ReadMaterials then draws each material's thumbnail into the next cell of that shared
 * strip.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace OblaLio
{
    public class KeyShot3MaterialsReader
    {
        private MainForm host;
        private string materialsFolder;
        private Thread thread;
        /// <summary>
        /// Number of .mtl files under the current category's folder tree, which sets the strip
        /// width at 80 pixels per file.
        /// </summary>
        private int matCount;
        /// <summary>
        /// Next free cell in imageStrip; each drawn material advances it by one.
        /// </summary>
        private int matIndex;
        /// <summary>
        /// Strip for the category being read; the first material ReadMaterials accepts creates it.
        /// </summary>
        private Image imageStrip;
        /// <summary>
        /// Lower-case substrings that are matched against lower-cased category names.
        /// </summary>
        private HashSet<string> premiumMaterials;
        
        public Dictionary<string, Dictionary<string, IColorMaterial>> Materials;
        public Dictionary<string, Image> Images;
        private Image defaultImage;
        private Pair<string, string>[] defaultCategories;
        private Image[] defaultCategoryImages;

        /// <summary>
        /// A reader of the built-in materials: each category's name and material resource, with its
        /// icon at the same index (see ReadDefaults).
        /// </summary>
        public KeyShot3MaterialsReader(Pair<string, string>[] defaultCategories, Image[] defaultCategoryImages)
        {
            this.defaultCategories = defaultCategories;
            this.defaultCategoryImages = defaultCategoryImages;
        }

        /// <summary>
        /// A reader of the renderer's material folders (see Read), one category a folder, that hands what it
        /// read to the host. Fuzz, the one category the reader names that the built-in set lacks, is the
        /// premium one (chosen): Pro and HD licenses see it.
        /// </summary>
        public KeyShot3MaterialsReader(MainForm host, string materialsFolder, Image defaultImage)
        {
            this.host = host;
            this.materialsFolder = materialsFolder;
            this.defaultImage = defaultImage;
            premiumMaterials = new HashSet<string> { "fuzz" };
            Materials = new Dictionary<string, Dictionary<string, IColorMaterial>>();
            Images = new Dictionary<string, Image>();
        }

        public void ReadDefaults()
        {
            // Both dictionaries are replaced, so a second call does not mix with earlier results.
            Materials = new Dictionary<string, Dictionary<string, IColorMaterial>>();
            Images = new Dictionary<string, Image>();

            for (int index = 0; index < defaultCategories.Length; index++)
            {
                string categoryName = defaultCategories[index].First;

                Dictionary<string, IColorMaterial> catMaterials = new Dictionary<string, IColorMaterial>();
                using (StreamReader sr = new StreamReader(this.GetType().Module.Assembly.GetManifestResourceStream(defaultCategories[index].Second), Encoding.ASCII))
                {
                    // The text before the first "#define" is a shared preamble and every later
                    // piece is one material. For example, "P#define a#define b" is parsed as
                    // "P\n#define  a" and then "P\n#define  b".
                    string[] strobjects = sr.ReadToEnd().Split(new string[] { "#define" }, StringSplitOptions.None);

                    string strload = strobjects[0] + "\n#define ";

                    for (int j = 1; j < strobjects.Length; j++)
                    {
                        ParsedMaterial parsedmat = new MaterialParser(defaultCategories[index].First).Parse(strload + strobjects[j]);
                        if (parsedmat != null)
                        {
                            LuxMaterial material = LuxMaterial.ReadLuxMaterial(parsedmat);
                            // Dictionary.Add throws if a second material in one category has the
                            // same FullName.
                            catMaterials.Add(material.FullName, material);
                        }
                    }
                }

                // A category with no parsed material gets no Materials entry and no image.
                if (catMaterials.Any())
                {
                    Materials.Add(categoryName, catMaterials);
                    
                    // There is one 80 by 80 cell per material, but the single category icon is
                    // stretched over the whole strip, so with 5 materials it covers 400 by 80.
                    Bitmap finalImage = new Bitmap(80 * catMaterials.Count, 80);
                    Rectangle rect = new Rectangle(0, 0, 80 * catMaterials.Count, 80);
                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(finalImage))
                    {
                        // Set the blending algorithm to provide higher quality image stretching (resizing).
                        graphics.SmoothingMode = SmoothingMode.HighQuality;
                        graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        graphics.DrawImage(defaultCategoryImages[index], rect, 0, 0, defaultCategoryImages[index].Width, defaultCategoryImages[index].Height, GraphicsUnit.Pixel);
                    }

                    Images.Add(categoryName, finalImage);
                }
            }
        }

        public void Read()
        {
            // Returns at once; the result reaches the host later through Run.
            thread = new Thread(Run);
            thread.Start();
        }

        private void Run()
        {
            // The scan begins three seconds after the thread starts.
            System.Threading.Thread.Sleep(3000);
            Dictionary<string, Dictionary<string, IColorMaterial>> materials = null;
            Dictionary<string, Image> images = null;

            try
            {
                ReadCategories(materialsFolder, premiumMaterials);
                // Both locals stay null when nothing was read or ReadCategories threw, so the host
                // gets nulls rather than a partial set.
                if (Materials.Count > 0)
                {
                    materials = Materials;
                    images = Images;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }

            // BeginInvoke queues the callback on the host form's thread, which is where the
            // dictionaries are handed over. No callback is queued once the form is disposed.
            if (host != null && !host.IsDisposed)
                host.BeginInvoke(new MethodInvoker(() => host.CompleteReadKeyShotMaterials(materials, images)));
        }

        private bool FilterPremiumMaterials(string category, HashSet<string> premiumMaterials)
        {
            // Returns true to skip a category. A Pro or HD license skips none. Otherwise "Fuzz"
            // lowers to "fuzz", contains the entry and is skipped, while "Metal" is kept.
            return License.Instance.KeyShotPro || License.Instance.KeyShotHD ?
                false :
                premiumMaterials.Any(m => category.ToLower().Contains(m));
        }

        private void ReadCategories(string rootFolder, HashSet<string> premiumMaterials)
        {
            // With no folder, Materials stays empty and Run posts nulls.
            if (string.IsNullOrEmpty(rootFolder))
                return;

            foreach (string dir in Directory.EnumerateDirectories(rootFolder))
            {
                var tokens = dir.Split(Path.DirectorySeparatorChar);
                // The category is the folder's own name, the last segment of its path.
                string category = tokens[tokens.Length - 1].Trim();

                if (FilterPremiumMaterials(category, premiumMaterials))
                    continue;

                // Files are counted before reading so the strip width is known up front. Files
                // skipped later (Fuzz subfolders, Plastic Suede) still reserve a cell, so 10
                // counted and 8 drawn leaves the last two cells blank.
                matCount = CountMaterials(dir);

                if (matCount > 0)
                {
                    imageStrip = null;
                    matIndex = 0;
                    ReadFiles(category, string.Empty, dir);
                    Images.Add(category, imageStrip);
                }
            }
        }

        private int CountMaterials(string rootFolder)
        {
            // Sums the .mtl files in this folder and, recursively, in every subfolder.
            int count = Directory.EnumerateDirectories(rootFolder).Sum(folder => CountMaterials(folder));
            count += Directory.EnumerateFiles(rootFolder, "*.mtl").Count();
            return count;
        }

        private void ReadFiles(string category, string path, string rootFolder)
        {
            // Subfolders are read before this folder's own files, so their thumbnails take the
            // earlier cells.
            foreach (string dir in Directory.EnumerateDirectories(rootFolder))
            {
                var tokens = dir.Split(Path.DirectorySeparatorChar);
                string folder = tokens[tokens.Length - 1].Trim();

                if (!string.IsNullOrEmpty(path))
                    folder = path + "\n" + folder;

                //we do not currently support brush and natural in the fuzz category so these are explicitly excluded
                if (category.Equals("Fuzz") && (folder.Equals("Brush") || folder.Equals("Natural")))
                    continue;

                ReadFiles(category, folder, dir);
            }

            bool newCategory = false;
            Dictionary<string, IColorMaterial> materials;
            // Every folder of one category fills the same dictionary. It is added to Materials by
            // the first call that finds it missing and ends with materials in it.
            if (!Materials.TryGetValue(category, out materials))
            {
                materials = new Dictionary<string, IColorMaterial>();
                newCategory = true;
            }

            foreach (string fileName in Directory.EnumerateFiles(rootFolder, "*.mtl"))
            {
                ReadMaterials(category, path, fileName, materials);
            }

            if (newCategory && materials.Count > 0)
                Materials.Add(category, materials);
        }

        private bool ReadMaterials(string category, string path, string filePath, Dictionary<string, IColorMaterial> materials)
        {
            string fileName = Path.GetFileNameWithoutExtension(filePath);

            //since this isn't a viewable material, we filter it
            if (fileName != null && fileName.StartsWith("Plastic Suede"))
            {
                return false;
            }

            ParsedMaterial parsedmat = new MaterialParser(category, path, filePath).Parse();
            if (parsedmat != null)
            { 
                LuxMaterial material = LuxMaterial.ReadLuxMaterial(parsedmat);
                if (material != null)
                {
                    // Created at the first accepted material, 80 pixels wide per counted file.
                    if (imageStrip == null)
                        imageStrip = new Bitmap(80 * matCount, 80);

                    Rectangle destRect;
                    Bitmap parsedBitmap = parsedmat.Bitmap;
                    if (parsedBitmap != null)
                    {
                        // The thumbnail is first scaled to 80 by 80 and then copied into the cell
                        // at x = 80 × matIndex, so the third material (matIndex 2) lands at x =
                        // 160.
                        using (Bitmap destImage = new Bitmap(80, 80))
                        {
                            destRect = new Rectangle(0, 0, 80, 80);

                            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(destImage))
                            {
                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                graphics.DrawImage(parsedBitmap, destRect, 0, 0, parsedBitmap.Width, parsedBitmap.Height, GraphicsUnit.Pixel);
                            }

                            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(imageStrip))
                            {
                                destRect = new Rectangle(80 * matIndex++, 0, 80, 80);
                                graphics.SmoothingMode = SmoothingMode.HighQuality;
                                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                                graphics.DrawImage(destImage, destRect, 0, 0, destImage.Width, destImage.Height, GraphicsUnit.Pixel);
                            }
                        }
                    }
                    else
                    {
                        using (Bitmap keyshotLogo = Properties.ImageResources.KeyShot3_32)
                        using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(imageStrip))
                        {
                            // Without a bitmap, a 32-pixel logo is centred in the cell, since 24 =
                            // (80 − 32) / 2. For matIndex 2 this gives the rectangle (184, 24, 32,
                            // 32).
                            destRect = new Rectangle(80 * matIndex++ + 24, 24, 32, 32);
                            graphics.SmoothingMode = SmoothingMode.HighQuality;
                            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                            graphics.DrawImage(keyshotLogo, destRect, 0, 0, keyshotLogo.Width, keyshotLogo.Height, GraphicsUnit.Pixel);
                        }
                    }

                    // A duplicate FullName within one category throws here, and the exception ends
                    // the whole scan in Run's catch.
                    materials.Add(material.FullName, material);
                }
            }
            // True when the dictionary holds any material, including ones from earlier files;
            // ReadFiles ignores the value.
            return materials.Count > 0;
        }
    }
}
