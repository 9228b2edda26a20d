// Host example standing in for Microsoft Word (not Word): loads the add-in the way Word does, builds its ribbon from
// GetCustomUI, calls the callbacks by name with Office's signatures, and shows the document, StatusBar and task panes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DALNELOR.TheThucVanBan;
using Extensibility;
using Microsoft.Office.Core;
using Word = Microsoft.Office.Interop.Word;

namespace WordHost
{
    static class Program
    {
        /// <summary>mono WordHost.exe [văn bản.docx]: mở văn bản (hoặc một văn bản trắng) rồi nạp add-in.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Word.Application app = new Word.Application();
            if (args.Length > 0) app.Documents.Open(args[0]); else app.Documents.Add();
            Application.Run(new HostForm(app));
        }
    }

    /// <summary>Cửa sổ host: ribbon ở trên, văn bản ở giữa, ngăn tác vụ bên phải, thanh trạng thái ở dưới.</summary>
    class HostForm : Form
    {
        static readonly XNamespace ns = "http://schemas.microsoft.com/office/2009/07/customui";
        // Màu tô sáng theo WdColorIndex (0 = không tô)
        static readonly Color[] highlight = { Color.Empty, Color.Black, Color.Blue, Color.Turquoise, Color.Lime, Color.Magenta, Color.Red,
            Color.Yellow, Color.White, Color.DarkBlue, Color.Teal, Color.Green, Color.Purple, Color.DarkRed, Color.Olive, Color.Gray, Color.LightGray };

        readonly Word.Application app;
        readonly DALNELORAddin addin = new DALNELORAddin();
        readonly TaskPaneFactory factory = new TaskPaneFactory();
        readonly RibbonUI ribbon = new RibbonUI();
        readonly List<KeyValuePair<string, Action>> getters = new List<KeyValuePair<string, Action>>(); // (id điều khiển, hỏi lại get-callback)
        readonly Dictionary<CustomTaskPane, Panel> panes = new Dictionary<CustomTaskPane, Panel>();
        readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
        readonly HashSet<string> installed = new HashSet<string>(FontFamily.Families.Select(f => f.Name), StringComparer.OrdinalIgnoreCase);
        readonly DocView view = new DocView { Dock = DockStyle.Fill };
        readonly Panel body = new Panel { Dock = DockStyle.Fill };
        readonly ToolStripStatusLabel status = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        readonly ToolTip tips = new ToolTip();
        Array custom = new object[0];
        bool refreshing;

        public HostForm(Word.Application app)
        {
            this.app = app;
            Size = new Size(1380, 860);
            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, BackColor = Color.FromArgb(240, 240, 240) };
            StatusStrip strip = new StatusStrip();
            strip.Items.Add(status);
            body.Controls.Add(view);
            Controls.Add(body); Controls.Add(bar); Controls.Add(strip);
            factory.Created += DockPane;
            ribbon.Invalidated += Ask;
            try
            {
                // Word passes its COMAddIn object as AddInInst, not null, and after a startup
                // connection also calls OnAddInsUpdate and OnStartupComplete, which this host
                // never calls.
                addin.OnConnection(app, ext_ConnectMode.ext_cm_Startup, null, ref custom);
                addin.CTPFactoryAvailable(factory);
                string xml = addin.GetCustomUI("Microsoft.Word.Document");
                if (xml != null) BuildRibbon(XDocument.Parse(xml).Root, bar);
            }
            catch (Exception e) { Report("OnConnection / GetCustomUI", e); }
            Act(null);

            Timer timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) => ShowStatus();
            timer.Start();
            FormClosing += (s, e) =>
            {
                timer.Stop();
                try { addin.OnBeginShutdown(ref custom); addin.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom); }
                catch (Exception x) { Report("OnBeginShutdown / OnDisconnection", x); }
            };
        }

        // ═══ Ribbon: chỉ những loại điều khiển mà XML của add-in dùng ═══

        void BuildRibbon(XElement ui, FlowLayoutPanel bar)
        {
            foreach (XElement tab in ui.Descendants(ns + "tab"))
            {
                // Every tab is laid out at once, as a title label followed by its groups, whereas
                // Word shows one tab at a time.
                Label title = new Label { Text = Attr(tab, "label"), AutoSize = true, BackColor = Color.White, BorderStyle = BorderStyle.FixedSingle,
                    Padding = new Padding(8, 3, 8, 3), Font = new Font(Font, FontStyle.Bold) };
                bar.Controls.Add(title);
                bar.SetFlowBreak(title, true);
                foreach (XElement group in tab.Elements(ns + "group")) bar.Controls.Add(Group(group));
            }
            Call(Attr(ui, "onLoad"), ribbon);
            Ask(null);
        }

        /// <summary>Một nhóm: mỗi điều khiển lớn một cột, tối đa ba điều khiển nhỏ chồng nhau trong một cột, như Word.</summary>
        Control Group(XElement group)
        {
            GroupBox box = new GroupBox { Text = Attr(group, "label"), AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            FlowLayoutPanel row = Flow(FlowDirection.LeftToRight), col = null;
            row.Location = new Point(4, 18);
            foreach (XElement x in group.Elements())
            {
                Control c = Item(x);
                if (c == null) continue;
                bool large = Attr(x, "size") == "large";
                if (large || col == null || col.Controls.Count >= 3) row.Controls.Add(col = Flow(FlowDirection.TopDown));
                col.Controls.Add(c);
                if (large) col = null;
            }
            box.Controls.Add(row);
            return box;
        }

        Control Item(XElement x)
        {
            string id = Attr(x, "id");
            bool large = Attr(x, "size") == "large" || Attr(x.Parent, "size") == "large";
            switch (x.Name.LocalName)
            {
                case "button":
                    Button b = new Button { AutoSize = true, MinimumSize = large ? new Size(80, 72) : Size.Empty };
                    SetLabel(x, t => b.Text = t);
                    if (Attr(x, "imageMso") != null) tips.SetToolTip(b, "imageMso: " + Attr(x, "imageMso")); // ảnh chỉ là tên
                    Get(x, "getImage", r => tips.SetToolTip(b, "getImage: " + r));
                    b.Click += (s, e) => Act(Attr(x, "onAction"), Ctl(id));
                    return b;
                case "checkBox":
                    CheckBox cb = new CheckBox { AutoSize = true };
                    SetLabel(x, t => cb.Text = t);
                    Get(x, "getPressed", r => cb.Checked = r is bool && (bool)r);
                    cb.CheckedChanged += (s, e) => { if (!refreshing) Act(Attr(x, "onAction"), Ctl(id), cb.Checked); };
                    return cb;
                case "editBox":
                    TextBox tb = new TextBox { Width = TextRenderer.MeasureText(Attr(x, "sizeString") ?? "wwwwwwww", Font).Width + 16 };
                    Get(x, "getText", r => { tb.Text = r as string ?? ""; tb.Modified = false; });
                    EventHandler commit = (s, e) => { if (tb.Modified) { tb.Modified = false; Act(Attr(x, "onChange"), Ctl(id), tb.Text); } };
                    tb.Leave += commit;
                    tb.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.SuppressKeyPress = true; commit(s, e); } };
                    return Labelled(x, tb);
                case "dropDown":
                    ComboBox dd = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 170 };
                    List<string> ids = new List<string>();
                    // Items come only from static item elements; getItemCount, getItemLabel and
                    // getItemID callbacks are never called here, unlike in Word.
                    foreach (XElement item in x.Elements(ns + "item")) { ids.Add(Attr(item, "id")); dd.Items.Add(Attr(item, "label") ?? Attr(item, "id")); }
                    if (ids.Count > 0) dd.SelectedIndex = 0;
                    Get(x, "getSelectedItemIndex", r => dd.SelectedIndex = r is int && (int)r >= 0 && (int)r < ids.Count ? (int)r : -1);
                    dd.SelectedIndexChanged += (s, e) =>
                    {
                        if (!refreshing && dd.SelectedIndex >= 0) Act(Attr(x, "onAction"), Ctl(id), ids[dd.SelectedIndex], dd.SelectedIndex);
                    };
                    return Labelled(x, dd);
                case "splitButton":
                    // Nút chính, và một nút ▾ mở menu các nút còn lại
                    FlowLayoutPanel p = Flow(FlowDirection.LeftToRight);
                    if (x.Element(ns + "button") != null) p.Controls.Add(Item(x.Element(ns + "button")));
                    Button arrow = new Button { Text = "▾", Width = 22, Height = large ? 72 : 23, Margin = new Padding(0, 3, 3, 3) };
                    ContextMenuStrip menu = new ContextMenuStrip();
                    foreach (XElement mb in x.Elements(ns + "menu").Elements(ns + "button"))
                    {
                        ToolStripMenuItem mi = new ToolStripMenuItem();
                        string mid = Attr(mb, "id");
                        SetLabel(mb, t => mi.Text = t);
                        mi.Click += (s, e) => Act(Attr(mb, "onAction"), Ctl(mid));
                        menu.Items.Add(mi);
                    }
                    arrow.Click += (s, e) => menu.Show(arrow, new Point(0, arrow.Height));
                    p.Controls.Add(arrow);
                    return p;
            }
            // Other element types, such as labels, galleries, separators or top-level menus, give
            // null and Group skips them, whereas Word draws them.
            return null;
        }

        Control Labelled(XElement x, Control box)
        {
            FlowLayoutPanel p = Flow(FlowDirection.LeftToRight);
            Label l = new Label { AutoSize = true, Margin = new Padding(3, 7, 3, 0) };
            SetLabel(x, t => l.Text = t);
            p.Controls.Add(l);
            p.Controls.Add(box);
            return p;
        }

        static FlowLayoutPanel Flow(FlowDirection d)
        {
            return new FlowLayoutPanel { FlowDirection = d, WrapContents = false, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = Padding.Empty };
        }

        static string Attr(XElement x, string name) { return x == null ? null : (string)x.Attribute(name); }
        static IRibbonControl Ctl(string id) { return new RibbonControl(id); }

        /// <summary>Nhãn tĩnh (label), rồi getLabel nếu có.</summary>
        void SetLabel(XElement x, Action<string> set)
        {
            set(Attr(x, "label") ?? "");
            Get(x, "getLabel", r => { if (r is string) set((string)r); });
        }

        /// <summary>Ghi nhớ một get-callback của điều khiển; Ask hỏi lại nó.</summary>
        void Get(XElement x, string attr, Action<object> apply)
        {
            string name = Attr(x, attr), id = Attr(x, "id");
            // Get is only called for getLabel, getPressed, getText, getSelectedItemIndex and
            // getImage, so getEnabled, getVisible, getScreentip and similar callbacks are never
            // asked here, while Word calls them.
            if (name != null) getters.Add(new KeyValuePair<string, Action>(id, () => apply(Call(name, Ctl(id)))));
        }

        /// <summary>IRibbonUI.Invalidate (id null) hoặc InvalidateControl(id): hỏi lại các get-callback.</summary>
        void Ask(string id)
        {
            bool was = refreshing;
            refreshing = true;
            // Word only marks invalidated controls and calls their get-callbacks later, when it
            // redraws them; this host asks them at once when the Invalidated event fires.
            try { foreach (KeyValuePair<string, Action> g in getters.ToList()) if (id == null || g.Key == id) g.Value(); }
            finally { refreshing = was; }
        }

        /// <summary>Gọi callback của add-in theo tên, với chữ ký của Office; lỗi hiện trong MessageBox.</summary>
        object Call(string name, params object[] args)
        {
            if (name == null) return null;
            try
            {
                MethodInfo m = addin.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == args.Length);
                if (m == null) throw new MissingMethodException(addin.GetType().FullName, name);
                return m.Invoke(addin, args);
            }
            catch (Exception e) { Report(name, e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); return null; }
        }

        /// <summary>Gọi một callback hành động rồi vẽ lại văn bản, thanh trạng thái và ngăn tác vụ.</summary>
        void Act(string name, params object[] args)
        {
            if (name != null) Call(name, args);
            ShowDocument();
            ShowStatus();
            foreach (KeyValuePair<CustomTaskPane, Panel> kv in panes) { kv.Value.Width = kv.Key.Width; kv.Value.Visible = kv.Key.Visible; }
        }

        void ShowStatus() { status.Text = (app.StatusBar ?? "").Replace("&", "&&"); }

        static void Report(string what, Exception e)
        {
            MessageBox.Show(what + ":\n" + e, "WordHost: callback lỗi", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Ngăn tác vụ: neo bên phải văn bản, ẩn khi Visible = false.</summary>
        void DockPane(CustomTaskPane pane)
        {
            Panel p = new Panel { Dock = DockStyle.Right, Width = pane.Width, Visible = pane.Visible, BorderStyle = BorderStyle.FixedSingle };
            Control content = pane.ContentControl as Control;
            if (content != null) { content.Dock = DockStyle.Fill; p.Controls.Add(content); }
            p.Controls.Add(new Label { Text = pane.Title, Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.Gainsboro });
            body.Controls.Add(p);
            panes[pane] = p;
            pane.VisibleStateChange += x => { p.Width = x.Width; p.Visible = x.Visible; };
        }

        /// <summary>Văn bản đang mở: các ký tự liền nhau cùng định dạng gộp thành một đoạn chạy.</summary>
        void ShowDocument()
        {
            Word.Document doc = app.ActiveDocument;
            Text = (doc != null ? doc.Name + " - " : "") + "WordHost (host example, not Microsoft Word)";
            List<DocView.Run> runs = new List<DocView.Run>();
            string last = null;
            if (doc != null)
                foreach (Word.Range ch in doc.Content.Characters)
                {
                    Word.Font f = ch.Font;
                    string t = ch.Text, name = string.IsNullOrEmpty(f.Name) ? "Times New Roman" : f.Name;
                    float size = f.Size > 0 && f.Size < 1000 ? f.Size : 12f;
                    FontStyle st = (f.Bold != 0 ? FontStyle.Bold : 0) | (f.Italic != 0 ? FontStyle.Italic : 0)
                        | (f.Underline != Word.WdUnderline.wdUnderlineNone ? FontStyle.Underline : 0);
                    int c = (int)f.Color, h = (int)ch.HighlightColorIndex;
                    // Dấu đoạn thành xuống dòng, dấu ô "\r\a" thành " | ", dấu cuối hàng (không thuộc ô nào) thành xuống dòng, '\f' thành một dòng gạch
                    string shown = t == "\r" || t == "\v" ? "\n" : t == "\r\a" ? (ch.Cells.Count == 0 ? "\n" : " | ")
                        : t == "\f" ? "\n" + new string('-', 60) + "\n" : t.Replace("\a", "");
                    string fontKey = name + "|" + size + "|" + st, key = fontKey + "|" + c + "|" + h;
                    if (key == last) { runs[runs.Count - 1].Text += shown; continue; }
                    last = key;
                    Font font;
                    // Phông chưa cài (Times New Roman trên Linux) vẽ bằng phông serif chung: phông thay từng chữ làm lệch dòng chữ có dấu
                    if (!fonts.TryGetValue(fontKey, out font)) fonts[fontKey] = font = new Font(installed.Contains(name) ? name : FontFamily.GenericSerif.Name, size, st);
                    runs.Add(new DocView.Run { Text = shown, Font = font, Back = h > 0 && h < highlight.Length ? highlight[h] : Color.Empty,
                        Fore = c < 0 || c > 0xFFFFFF ? Color.Black : Color.FromArgb(c & 0xFF, (c >> 8) & 0xFF, c >> 16) });
                }
            view.SetRuns(runs);
        }
    }

    /// <summary>Khung xem văn bản chỉ đọc, tự vẽ từng từ: RichTextBox của Mono không vẽ màu tô sáng (SelectionBackColor)
    /// và dàn sai những dòng có nhiều phông, nên host vẽ lấy, xuống dòng theo bề rộng, thẳng hàng theo đường chân chữ.</summary>
    class DocView : Panel
    {
        public class Run { public string Text; public Font Font; public Color Fore, Back; }
        static readonly StringFormat format = new StringFormat(StringFormat.GenericTypographic) { FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap };
        List<Run> runs = new List<Run>();

        public DocView() { DoubleBuffered = true; AutoScroll = true; ResizeRedraw = true; BackColor = Color.White; }
        public void SetRuns(List<Run> r) { runs = r; Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            float x = 10, y = 10, right = ClientSize.Width - 10;
            List<Tuple<string, Run, float, float>> line = new List<Tuple<string, Run, float, float>>(); // (chữ, đoạn chạy, x, rộng)
            Action<Run> flush = run =>
            {
                float ascent = 0, descent = 0;
                foreach (Run r in line.Count > 0 ? line.Select(w => w.Item2) : new[] { run })
                {
                    float h = r.Font.GetHeight(g), a = Ascent(r.Font, g);
                    ascent = Math.Max(ascent, a); descent = Math.Max(descent, h - a);
                }
                foreach (Tuple<string, Run, float, float> w in line)
                {
                    float top = y + ascent - Ascent(w.Item2.Font, g);
                    if (w.Item2.Back != Color.Empty) using (Brush b = new SolidBrush(w.Item2.Back)) g.FillRectangle(b, w.Item3, top, w.Item4, w.Item2.Font.GetHeight(g));
                    using (Brush b = new SolidBrush(w.Item2.Fore)) g.DrawString(w.Item1, w.Item2.Font, b, w.Item3, top, format);
                }
                y += ascent + descent; x = 10; line.Clear();
            };
            Run lastRun = null;
            foreach (Run r in runs)
                foreach (Match m in Regex.Matches(r.Text, @"\n|[^ \n]+ *| +"))
                {
                    if (m.Value == "\n") { flush(r); continue; }
                    float w = g.MeasureString(m.Value, r.Font, PointF.Empty, format).Width;
                    if (x + w > right && line.Count > 0) flush(r);
                    line.Add(Tuple.Create(m.Value, r, x, w));
                    x += w; lastRun = r;
                }
            if (line.Count > 0) flush(lastRun);
            Size size = new Size(0, (int)y + 10);
            if (AutoScrollMinSize != size) AutoScrollMinSize = size;
        }

        static float Ascent(Font f, Graphics g)
        {
            return f.GetHeight(g) * f.FontFamily.GetCellAscent(f.Style) / f.FontFamily.GetLineSpacing(f.Style);
        }
    }
}
