/*
 * Builds a fixed list of fifteen sample entries from StringTable accessors and puts their names
 * into a dropdown. Selecting an entry loads its page images into a scrolling preview panel as
 * stacked, centered picture boxes. The images come from embedded resources first and disk files
 * second. Prev and Next only move the dropdown index, so they reach the preview through the same
 * SelectedIndexChanged handler. Zoom and Fit Width change the shared currentZoom field and reload
 * the current entry. Open first looks for the PDF in fixed disk folders, then extracts the
 * embedded copy to a temp folder and opens it through the shell.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Collections.Generic;
using System.Reflection;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>
    /// COM-visible control - dropdown list + Prev/Next preview page
    /// </summary>
    [System.Runtime.InteropServices.Guid("D8E5F92A-4B3C-4E1D-9F2A-8C7E6D5B4A3B")]
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("DALNELOR.TheThucVanBan.SampleViewerControl")]
    public class SampleViewerControl : UserControl
    {
        /// <summary>
        /// Position i in this list matches item i in cboSamples, because the dropdown is filled
        /// from it in order; every handler indexes this list with the dropdown's SelectedIndex.
        /// </summary>
        private List<SampleItem> sampleList;
        private ComboBox cboSamples;
        private Button btnNext;
        private Button btnPrev;
        private Button btnOpenPdf;
        private Button btnFitWidth;
        private Button btnZoomIn;
        private Button btnZoomOut;
        /// <summary>
        /// Holds either one picture box per loaded page or a single docked label; LoadPreviewImage
        /// empties it before every refill.
        /// </summary>
        private Panel previewPanel;

        private Microsoft.Office.Interop.Word.Application wordApp;

        /// <summary>
        /// One selectable sample; ResourceName and PreviewResourceNames are manifest resource
        /// names, while PdfFileName drives every disk lookup.
        /// </summary>
        public class SampleItem
        {
            public string Name { get; set; }
            /// <summary>
            /// Also serves as the temp file name when the PDF is extracted, and its name without
            /// extension is the base name for disk preview images.
            /// </summary>
            public string PdfFileName { get; set; }
            public string Description { get; set; }
            public string Summary { get; set; }
            // Pdf resource path inside embedded assembly
            public string ResourceName { get; set; }
            // Preview image resource path(s) inside embedded assembly (pages)
            public string[] PreviewResourceNames { get; set; }
        }

        /// <summary>
        /// InitializeData must run first because InitializeComponent fills the dropdown from
        /// sampleList.
        /// </summary>
        public SampleViewerControl()
        {
            InitializeData();
            InitializeComponent();
            if (cboSamples.Items.Count > 0)
            {
                // Setting the index raises SelectedIndexChanged, so the fifth sample's preview
                // loads during construction; the list must hold at least five entries for this
                // index to be valid.
                cboSamples.SelectedIndex = 4;
            }
        }

        /// <summary>
        /// Stores the Word application object passed in by the hosting form.
        /// </summary>
        public void SetWordApp(Microsoft.Office.Interop.Word.Application app)
        {
            wordApp = app;
        }

        /// <summary>
        /// Each entry takes all its text from StringTable; the last entry lists two preview
        /// resources, so it shows two pages, and every other entry lists one.
        /// </summary>
        private void InitializeData()
        {
            sampleList = new List<SampleItem>
            {
                new SampleItem {
                    Name = StringTable.Ro(),
                    PdfFileName = StringTable.RP(),
                    Description = StringTable.Rp(),
                    Summary = StringTable.RQ(),
                    ResourceName = StringTable.Rq(),
                    PreviewResourceNames = new[] { StringTable.RR() }
                },
                new SampleItem {
                    Name = StringTable.Rr(),
                    PdfFileName = StringTable.RS(),
                    Description = StringTable.Rs(),
                    Summary = StringTable.RT(),
                    ResourceName = StringTable.Rt(),
                    PreviewResourceNames = new[] { StringTable.RU() }
                },
                new SampleItem {
                    Name = StringTable.Ru(),
                    PdfFileName = StringTable.RV(),
                    Description = StringTable.Rv(),
                    Summary = StringTable.RW(),
                    ResourceName = StringTable.Rw(),
                    PreviewResourceNames = new[] { StringTable.RX() }
                },
                new SampleItem {
                    Name = StringTable.Rx(),
                    PdfFileName = StringTable.RY(),
                    Description = StringTable.Ry(),
                    Summary = StringTable.RZ(),
                    ResourceName = StringTable.Rz(),
                    PreviewResourceNames = new[] { StringTable.rA() }
                },
                new SampleItem {
                    Name = StringTable.ra(),
                    PdfFileName = StringTable.rB(),
                    Description = StringTable.rb(),
                    Summary = StringTable.rC(),
                    ResourceName = StringTable.rc(),
                    PreviewResourceNames = new[] { StringTable.rD() }
                },
                new SampleItem {
                    Name = StringTable.rd(),
                    PdfFileName = StringTable.rE(),
                    Description = StringTable.re(),
                    Summary = StringTable.rF(),
                    ResourceName = StringTable.rf(),
                    PreviewResourceNames = new[] { StringTable.rG() }
                },
                new SampleItem {
                    Name = StringTable.rg(),
                    PdfFileName = StringTable.rH(),
                    Description = StringTable.rh(),
                    Summary = StringTable.rI(),
                    ResourceName = StringTable.ri(),
                    PreviewResourceNames = new[] { StringTable.rJ() }
                },
                new SampleItem {
                    Name = StringTable.rj(),
                    PdfFileName = StringTable.rK(),
                    Description = StringTable.rk(),
                    Summary = StringTable.rL(),
                    ResourceName = StringTable.rl(),
                    PreviewResourceNames = new[] { StringTable.rM() }
                },
                new SampleItem {
                    Name = StringTable.rm(),
                    PdfFileName = StringTable.rN(),
                    Description = StringTable.rn(),
                    Summary = StringTable.rO(),
                    ResourceName = StringTable.ro(),
                    PreviewResourceNames = new[] { StringTable.rP() }
                },
                new SampleItem {
                    Name = StringTable.rp(),
                    PdfFileName = StringTable.rQ(),
                    Description = StringTable.rq(),
                    Summary = StringTable.rR(),
                    ResourceName = StringTable.rr(),
                    PreviewResourceNames = new[] { StringTable.rS() }
                },
                new SampleItem {
                    Name = StringTable.rs(),
                    PdfFileName = StringTable.rT(),
                    Description = StringTable.rt(),
                    Summary = StringTable.rU(),
                    ResourceName = StringTable.ru(),
                    PreviewResourceNames = new[] { StringTable.rV() }
                },
                new SampleItem {
                    Name = StringTable.rv(),
                    PdfFileName = StringTable.rW(),
                    Description = StringTable.rw(),
                    Summary = StringTable.rX(),
                    ResourceName = StringTable.rx(),
                    PreviewResourceNames = new[] { StringTable.rY() }
                },
                new SampleItem {
                    Name = StringTable.ry(),
                    PdfFileName = StringTable.rZ(),
                    Description = StringTable.rz(),
                    Summary = StringTable.SA(),
                    ResourceName = StringTable.Sa(),
                    PreviewResourceNames = new[] { StringTable.SB() }
                },
                new SampleItem {
                    Name = StringTable.Sb(),
                    PdfFileName = StringTable.SC(),
                    Description = StringTable.Sc(),
                    Summary = StringTable.SD(),
                    ResourceName = StringTable.Sd(),
                    PreviewResourceNames = new[] { StringTable.SE() }
                },
                new SampleItem {
                    Name = StringTable.Se(),
                    PdfFileName = StringTable.SF(),
                    Description = StringTable.Sf(),
                    Summary = StringTable.SG(),
                    ResourceName = StringTable.Sg(),
                    PreviewResourceNames = new[] {
                        StringTable.SH(),
                        StringTable.Sh()
                    }
                }
            };
        }

        /// <summary>
        /// Builds a blue header, a toolbar and a fill preview panel, adding them in the reverse of
        /// their visual order so the header docks topmost, the toolbar below it, and the preview
        /// fills the rest. Prev and Next change SelectedIndex only when it stays in range, so the
        /// first and last samples are hard stops. Zoom Out and Zoom In pass -0.15 and +0.15 to
        /// AdjustZoom. On resize, the preview panel re-centers each picture box but keeps its left
        /// edge at least 15 pixels in.
        /// </summary>
        private void InitializeComponent()
        {
            this.Font = new Font(StringTable.iI(), 9F, FontStyle.Regular);
            this.BackColor = Color.White;
            this.Dock = DockStyle.Fill;

            // Top Header Panel (Title and description)
            Panel headerPanel = new Panel {
                Dock = DockStyle.Top,
                Height = 65,
                BackColor = Color.FromArgb(16, 110, 190),
                Padding = new Padding(12, 10, 12, 10)
            };

            Label lblTitle = new Label {
                Text = StringTable.SI(),
                Font = new Font(StringTable.iI(), 11F, FontStyle.Bold),
                ForeColor = Color.White,
                Location = new Point(12, 10),
                AutoSize = true
            };

            Label lblDesc = new Label {
                Text = StringTable.Si(),
                Font = new Font(StringTable.iI(), 8.5F, FontStyle.Regular),
                ForeColor = Color.FromArgb(220, 235, 255),
                Location = new Point(13, 35),
                AutoSize = true
            };

            headerPanel.Controls.Add(lblTitle);
            headerPanel.Controls.Add(lblDesc);

            // Control Toolbar Panel (Dropdown and buttons)
            Panel toolbarPanel = new Panel {
                Dock = DockStyle.Top,
                Height = 100,
                BackColor = Color.FromArgb(245, 247, 250),
                Padding = new Padding(10, 6, 10, 6)
            };

            // "Chọn mẫu xem trước" label
            Label lblSelect = new Label {
                Text = StringTable.SJ(),
                Font = new Font(StringTable.iI(), 9F, FontStyle.Bold),
                ForeColor = Color.FromArgb(40, 40, 40),
                Location = new Point(10, 6),
                AutoSize = true
            };

            // ComboBox chọn mẫu
            cboSamples = new ComboBox {
                DropDownStyle = ComboBoxStyle.DropDownList,
                Font = new Font(StringTable.iI(), 9.5F, FontStyle.Regular),
                Location = new Point(10, 26),
                Width = 600,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right // Auto resize
            };
            foreach (var item in sampleList)
            {
                cboSamples.Items.Add(item.Name);
            }
            cboSamples.SelectedIndexChanged += CboSamples_SelectedIndexChanged;

            // Flow Layout Panel để chứa các nút căn chỉnh ngang, không bị chồng chéo
            FlowLayoutPanel actionFlow = new FlowLayoutPanel
            {
                Location = new Point(10, 58),
                Height = 36,
                Width = 600,
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                WrapContents = false,
                AutoScroll = true,
                Margin = new Padding(0),
                Padding = new Padding(0)
            };

            // Prev button
            btnPrev = CreateToolButton(StringTable.Sj());
            btnPrev.Click += (s, e) => {
                if (cboSamples.SelectedIndex > 0)
                    cboSamples.SelectedIndex--;
            };

            // Next button
            btnNext = CreateToolButton(StringTable.SK());
            btnNext.Click += (s, e) => {
                if (cboSamples.SelectedIndex < cboSamples.Items.Count - 1)
                    cboSamples.SelectedIndex++;
            };

            // Zoom Out button
            btnZoomOut = CreateToolButton(StringTable.Sk());
            btnZoomOut.Click += (s, e) => {
                AdjustZoom(-0.15f);
            };

            // Zoom In button
            btnZoomIn = CreateToolButton(StringTable.SL());
            btnZoomIn.Click += (s, e) => {
                AdjustZoom(0.15f);
            };

            // Fit Width button
            btnFitWidth = CreateToolButton(StringTable.Sl());
            btnFitWidth.Click += (s, e) => {
                FitToWidth();
            };

            // Open PDF button (blue primary style)
            btnOpenPdf = new Button {
                Text = StringTable.SM(),
                Font = new Font(StringTable.iI(), 9F, FontStyle.Bold),
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Height = 28,
                Padding = new Padding(8, 0, 8, 0),
                BackColor = Color.FromArgb(16, 110, 190),
                ForeColor = Color.White,
                FlatStyle = FlatStyle.Flat,
                Cursor = Cursors.Hand,
                Margin = new Padding(2, 0, 4, 0),
                UseVisualStyleBackColor = false
            };
            btnOpenPdf.FlatAppearance.BorderSize = 0;
            btnOpenPdf.Click += BtnOpenPdf_Click;

            actionFlow.Controls.Add(btnPrev);
            actionFlow.Controls.Add(btnNext);
            actionFlow.Controls.Add(btnZoomOut);
            actionFlow.Controls.Add(btnZoomIn);
            actionFlow.Controls.Add(btnFitWidth);
            actionFlow.Controls.Add(btnOpenPdf);

            toolbarPanel.Controls.Add(lblSelect);
            toolbarPanel.Controls.Add(cboSamples);
            toolbarPanel.Controls.Add(actionFlow);

            // Preview Content Panel
            previewPanel = new Panel {
                Dock = DockStyle.Fill,
                AutoScroll = true,
                BackColor = Color.FromArgb(225, 230, 238),
                Padding = new Padding(15)
            };

            // Khi thay đổi kích thước Panel, tự động điều chỉnh vị trí ảnh ở trung tâm
            previewPanel.Resize += (s, e) => {
                int viewWidth = previewPanel.ClientSize.Width;
                foreach (Control ctrl in previewPanel.Controls)
                {
                    if (ctrl is PictureBox pb)
                    {
                        // Cập nhật lại vị trí thẳng hàng trung tâm
                        pb.Left = Math.Max(15, (viewWidth - pb.Width) / 2);
                    }
                }
            };

            this.Controls.Add(previewPanel);
            this.Controls.Add(toolbarPanel);
            this.Controls.Add(headerPanel);
        }

        /// <summary>
        /// Runs for dropdown changes made by the user, by Prev and Next, and by the constructor, so
        /// every preview load starts here or in the zoom methods.
        /// </summary>
        private void CboSamples_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, which this guard skips.
            if (cboSamples.SelectedIndex < 0 || cboSamples.SelectedIndex >= sampleList.Count) return;

            var item = sampleList[cboSamples.SelectedIndex];

            // Load preview from embedded or disk images
            LoadPreviewImage(item);
        }

        /// <summary>
        /// Tries four base folders in order and returns the first one where fileName exists, so an
        /// earlier folder wins over a later one that holds the same file.
        /// </summary>
        private string GetPdfPath(string fileName)
        {
            // The folder of the executing assembly is the base for the second and third
            // candidates.
            string asmDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string[] searchPaths = new string[]
            {
                StringTable.Sm(), // Current working directory
                System.IO.Path.Combine(asmDir, StringTable.SN()),
                System.IO.Path.Combine(asmDir, StringTable.Sn(), StringTable.SN()),
                System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.SN())
            };

            foreach (string path in searchPaths)
            {
                string fullPath = System.IO.Path.Combine(path, fileName);
                if (File.Exists(fullPath)) return fullPath;
            }
            // Null when no candidate exists; BtnOpenPdf_Click checks for this before moving on to
            // the embedded copy.
            return null;
        }

        /// <summary>
        /// Searches the same folder order as GetPdfPath, but inside a subfolder, and stops at the
        /// first folder with a match.
        /// </summary>
        private List<string> GetPreviewImagePaths(string pdfFileName)
        {
            List<string> paths = new List<string>();
            // For a PdfFileName of "mau01.pdf" the base name is "mau01", and every image file name
            // is built from it.
            string baseName = System.IO.Path.GetFileNameWithoutExtension(pdfFileName);
            string asmDir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            string[] searchPaths = new string[]
            {
                StringTable.SO(), // Current working directory
                System.IO.Path.Combine(asmDir, StringTable.SN(), StringTable.So()),
                System.IO.Path.Combine(asmDir, StringTable.Sn(), StringTable.SN(), StringTable.So()),
                System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StringTable.SN(), StringTable.So())
            };

            foreach (string dir in searchPaths)
            {
                // Missing folders are skipped and are not treated as errors.
                if (Directory.Exists(dir))
                {
                    // First page, then optional second page
                    string page1Path = System.IO.Path.Combine(dir, baseName + StringTable.SP());
                    // The second page is checked only after the first page is found, so a lone
                    // second-page file is never used.
                    string page2Path = System.IO.Path.Combine(dir, baseName + StringTable.Sp());
                    if (File.Exists(page1Path))
                    {
                        paths.Add(page1Path);
                        if (File.Exists(page2Path))
                        {
                            paths.Add(page2Path);
                        }
                        // Returning here means later folders are not consulted, even if they hold
                        // more pages.
                        return paths;
                    }

                    // Single preview page fallback
                    string singlePath = System.IO.Path.Combine(dir, baseName + StringTable.SQ());
                    if (File.Exists(singlePath))
                    {
                        paths.Add(singlePath);
                        return paths;
                    }
                }
            }
            // An empty list tells LoadImagesForSample that no disk preview exists.
            return paths; // Empty if not found
        }

        /// <summary>
        /// Returns new Bitmap objects that the caller owns. Disk images are tried only when no
        /// embedded page loaded at all, so one good embedded page hides every disk image.
        /// </summary>
        private List<Image> LoadImagesForSample(SampleItem item)
        {
            List<Image> loadedPages = new List<Image>();

            // 1. Load high-resolution pages from Embedded Resources first (EXE)
            if (item.PreviewResourceNames != null && item.PreviewResourceNames.Length > 0)
            {
                var assembly = Assembly.GetExecutingAssembly();
                foreach (string resName in item.PreviewResourceNames)
                {
                    try
                    {
                        // A missing resource yields a null stream and is skipped; any other
                        // failure is swallowed per resource, so the remaining pages still load.
                        using (Stream stream = assembly.GetManifestResourceStream(resName))
                        {
                            if (stream != null)
                            {
                                byte[] buffer = new byte[stream.Length];
                                stream.Read(buffer, 0, buffer.Length);
                                using (MemoryStream ms = new MemoryStream(buffer))
                                using (Image srcImg = Image.FromStream(ms))
                                {
                                    // Image.FromStream needs its stream to stay open for the
                                    // image's lifetime; copying into a new Bitmap cuts that link,
                                    // so the streams can be disposed here.
                                    Bitmap page = new Bitmap(srcImg);
                                    loadedPages.Add(page);
                                }
                            }
                        }
                    }
                    catch { }
                }
            }

            // 2. Fallback to physical disk images if embedded not found
            if (loadedPages.Count == 0)
            {
                // Reached only when the entry has no preview resource names or none of them
                // loaded.
                var physicalPaths = GetPreviewImagePaths(item.PdfFileName);
                if (physicalPaths != null)
                {
                    foreach (string path in physicalPaths)
                    {
                        if (File.Exists(path))
                        {
                            try
                            {
                                // Reading all bytes first and copying into a Bitmap keeps the file
                                // from staying locked while it is shown.
                                byte[] bytes = File.ReadAllBytes(path);
                                using (MemoryStream ms = new MemoryStream(bytes))
                                using (Image srcImg = Image.FromStream(ms))
                                {
                                    Bitmap page = new Bitmap(srcImg);
                                    loadedPages.Add(page);
                                }
                            }
                            catch { }
                        }
                    }
                }
            }

            return loadedPages;
        }

        /// <summary>
        /// Scale factor shared by every load and kept across selection changes; 1.0 means the
        /// panel's usable width, and AdjustZoom keeps it between 0.4 and 2.5.
        /// </summary>
        private float currentZoom = 1.0f;

        /// <summary>
        /// Disposes the current images, then removes the controls by disposing index 0 until none
        /// remain. Disposing a control removes it from its parent, which a foreach over the same
        /// collection could not do. It then rebuilds the preview at currentZoom, and any failure
        /// leaves the panel as far as it got.
        /// </summary>
        private void LoadPreviewImage(SampleItem item)
        {
            try
            {
                // Clear existing previews and dispose references to images to prevent memory/lock leaks
                foreach (Control c in previewPanel.Controls)
                {
                    // The image is detached before Dispose so the picture box never paints a
                    // disposed image.
                    if (c is PictureBox pb && pb.Image != null)
                    {
                        try
                        {
                            Image oldImg = pb.Image;
                            pb.Image = null;
                            oldImg.Dispose();
                        }
                        catch { }
                    }
                }
                while (previewPanel.Controls.Count > 0) previewPanel.Controls[0].Dispose();

                // Load page images (Embedded or Disk)
                List<Image> pages = LoadImagesForSample(item);

                // With no pages, a centered italic label fills the panel instead.
                if (pages == null || pages.Count == 0)
                {
                    Label label = new Label {
                        Text = StringTable.Sq(),
                        ForeColor = Color.DimGray,
                        Font = new Font(StringTable.iI(), 10F, FontStyle.Italic),
                        TextAlign = ContentAlignment.MiddleCenter,
                        Dock = DockStyle.Fill
                    };
                    previewPanel.Controls.Add(label);
                }
                else
                {
                    // The first page starts 15 pixels down, matching the panel padding.
                    int yOffset = 15;
                    // Subtracts 15 pixels on each side; a width under 300, as before the panel is
                    // laid out, falls back to 550. For example, a client width of 620 gives 590,
                    // while 250 gives 220 and becomes 550.
                    int viewWidth = previewPanel.ClientSize.Width - 30;
                    if (viewWidth < 300) viewWidth = 550;

                    for (int i = 0; i < pages.Count; i++)
                    {
                        try
                        {
                            Image img = pages[i];
                            // At a usable width of 590 and zoom 1.15 the page is 678 wide;
                            // anything under 200 is raised to 200.
                            int desiredWidth = (int)(viewWidth * currentZoom);
                            if (desiredWidth < 200) desiredWidth = 200;
                            // Keeps the page's aspect ratio: a 1240 by 1754 image at width 590
                            // gets height 1754*590/1240 = 834 after truncation.
                            int desiredHeight = (int)((float)img.Height * desiredWidth / img.Width);

                            // Centers horizontally, but a page wider than the panel starts at 15;
                            // with a client width of 620 and a page 678 wide, (620-678)/2 is -29,
                            // so the page starts at 15.
                            PictureBox pb = new PictureBox {
                                Image = img,
                                SizeMode = PictureBoxSizeMode.Zoom,
                                Size = new Size(desiredWidth, desiredHeight),
                                Location = new Point(Math.Max(15, (previewPanel.ClientSize.Width - desiredWidth) / 2), yOffset),
                                BorderStyle = BorderStyle.FixedSingle,
                                BackColor = Color.White
                            };
                            previewPanel.Controls.Add(pb);
                            // Each page starts 25 pixels below the previous one, and the panel's
                            // AutoScroll covers the total height.
                            yOffset += desiredHeight + 25; // Space between pages
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Shared look for the white toolbar buttons; the Open button is styled separately.
        /// </summary>
        private Button CreateToolButton(string text)
        {
            Button btn = new Button {
                Text = text,
                Font = new Font(StringTable.iI(), 9F, FontStyle.Regular),
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Height = 28,
                Padding = new Padding(6, 0, 6, 0),
                BackColor = Color.White,
                ForeColor = Color.FromArgb(30, 30, 30),
                FlatStyle = FlatStyle.Flat,
                Cursor = Cursors.Hand,
                Margin = new Padding(0, 0, 4, 0),
                UseVisualStyleBackColor = false
            };
            btn.FlatAppearance.BorderColor = Color.FromArgb(190, 200, 215);
            btn.FlatAppearance.BorderSize = 1;
            return btn;
        }

        // Điều chỉnh tỉ lệ phóng to/thu nhỏ ảnh xem trước thực (Zoom In/Out)
        private void AdjustZoom(float delta)
        {
            // Steps build up in float, so values are close to but not exactly multiples of 0.15.
            currentZoom += delta;
            // Starting at 1.0, four Zoom Out clicks give about 0.85, 0.70, 0.55 and 0.40, and
            // further clicks stay at 0.4.
            if (currentZoom < 0.4f) currentZoom = 0.4f;
            if (currentZoom > 2.5f) currentZoom = 2.5f;

            // Reload preview image on current selection
            if (cboSamples.SelectedIndex >= 0)
            {
                // The rebuild uses the new zoom for every page of the current sample.
                LoadPreviewImage(sampleList[cboSamples.SelectedIndex]);
            }
        }

        // Phục hồi tỉ lệ mặc định (Fit Width)
        private void FitToWidth()
        {
            // Restores the scale at which each page spans the panel's usable width.
            currentZoom = 1.0f;

            // Reload preview image on current selection
            if (cboSamples.SelectedIndex >= 0)
            {
                LoadPreviewImage(sampleList[cboSamples.SelectedIndex]);
            }
        }

        /// <summary>
        /// Tries the disk copy first, then the embedded copy, and warns when neither exists; any
        /// exception is shown with its message.
        /// </summary>
        private void BtnOpenPdf_Click(object sender, EventArgs e)
        {
            if (cboSamples.SelectedIndex < 0 || cboSamples.SelectedIndex >= sampleList.Count) return;

            var item = sampleList[cboSamples.SelectedIndex];
            try
            {
                // First, look for physical disk file
                string path = GetPdfPath(item.PdfFileName);
                // A non-empty path from GetPdfPath means the file was found there.
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    // UseShellExecute lets the operating system open the PDF with its associated
                    // application rather than run it as a program.
                    ProcessStartInfo psi = new ProcessStartInfo(path) { UseShellExecute = true };
                    Process.Start(psi);
                    return;
                }

                // If not found, extract from Embedded Resources (EXE)
                if (!string.IsNullOrEmpty(item.ResourceName))
                {
                    var assembly = Assembly.GetExecutingAssembly();
                    using (Stream stream = assembly.GetManifestResourceStream(item.ResourceName))
                    {
                        if (stream != null)
                        {
                            // Extract to a fixed temp directory in %TEMP% so Windows can locate it
                            string tempDir = Path.Combine(Path.GetTempPath(), StringTable.SR());
                            // Creates the shared temp subfolder on first use.
                            if (!Directory.Exists(tempDir))
                            {
                                Directory.CreateDirectory(tempDir);
                            }
                            // The same temp name is reused each time, so later opens overwrite or
                            // reuse this file.
                            string tempPath = Path.Combine(tempDir, item.PdfFileName);

                            // If the temp file already exists and is identical size, skip re-extracting
                            try
                            {
                                // Extracts only when the temp file is missing or its length
                                // differs from the resource; a file of matching length is reused
                                // as it is.
                                if (!File.Exists(tempPath) || new FileInfo(tempPath).Length != stream.Length)
                                {
                                    byte[] data = new byte[stream.Length];
                                    stream.Read(data, 0, data.Length);
                                    File.WriteAllBytes(tempPath, data);
                                }
                            }
                            catch { /* best effort */ }

                            // Runs even if the write above failed, because that failure was
                            // swallowed.
                            ProcessStartInfo psi = new ProcessStartInfo(tempPath) { UseShellExecute = true };
                            Process.Start(psi);
                            return;
                        }
                    }
                }

                // Reached when the file is not on disk and the entry has no resource name or its
                // resource stream is null.
                MessageBox.Show(
                    StringTable.Sr() + item.PdfFileName,
                    StringTable.gb(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Covers exceptions from both branches, including folder creation and
                // Process.Start.
                MessageBox.Show(
                    StringTable.SS() + ex.Message,
                    StringTable.gb(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }
    }
}
