/*
 * Keeps one shared layout configuration of header/footer, caption, item and group settings, and
 * persists it as UTF-8 JSON in a subfolder of the user's application-data folder. Instance() loads
 * it lazily under a lock through LoadSettings. LoadSettings reads and deserializes the file, then
 * passes the result through MergeDefaults and ApplyMinimumSizes. If there is no file, or it fails
 * to read or is rejected, LoadSettings builds the defaults from CreateDefaults instead. Either way
 * the result goes into the static cache and SaveSettings immediately writes it back, so the file
 * on disk always holds the normalized form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Script.Serialization;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>
    /// All state lives in the static cache, so every caller of Instance() shares and mutates the
    /// same LayoutConfig object, and SaveSettings writes whatever that object holds at the time.
    /// </summary>
    public static class LayoutStore
    {
        /// <summary>
        /// Guards only the first load in Instance(); the other methods assign the cache without
        /// taking it.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Null until the first Instance() call or until LoadSettings or ResetSettings runs; once
        /// loaded it is never set back to null.
        /// </summary>
        private static LayoutConfig _cache;

        /// <summary>
        /// Recomputed on every load and save, so the storage folder is re-created if it was deleted
        /// while the program runs.
        /// </summary>
        private static string SettingsFilePath()
        {
            try
            {
                var thuMucUngDung = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                var thuMucLuuTru = Path.Combine(thuMucUngDung, StringTable.QB());
                // Directory.CreateDirectory must run before any write, because File.WriteAllText
                // does not create missing folders.
                if (!Directory.Exists(thuMucLuuTru))
                    Directory.CreateDirectory(thuMucLuuTru);
                return Path.Combine(thuMucLuuTru, StringTable.Qb());
            }
            catch
            {
                // If resolving or creating the folder throws, the bare file name is returned,
                // which the file APIs resolve against the process's current working directory.
                return StringTable.Qb();
            }
        }

        /// <summary>
        /// Double-checked lazy initialization: the outer check skips the lock once a config exists.
        /// The inner check stops a second thread that waited on the lock from loading a second
        /// time.
        /// </summary>
        public static LayoutConfig Instance()
        {
            {
                if (_cache == null)
                {
                    lock (_lock)
                    {
                        if (_cache == null)
                        {
                            // LoadSettings always assigns the cache before it returns normally, so
                            // the value returned below is non-null unless building the defaults
                            // throws.
                            LoadSettings();
                        }
                    }
                }
                return _cache;
            }
        }

        /// <summary>
        /// Replaces the cache on every call, not only the first, and rewrites the file each time,
        /// including when the defaults are used.
        /// </summary>
        public static void LoadSettings()
        {
            var duongDan = SettingsFilePath();
            if (File.Exists(duongDan))
            {
                try
                {
                    var noiDungJson = File.ReadAllText(duongDan, Encoding.UTF8);
                    var boLuuTru = new JavaScriptSerializer();
                    var cauHinh = boLuuTru.Deserialize<LayoutConfig>(noiDungJson);
                    // A file that deserializes to null, or whose HeaderFooters list is null or
                    // empty, is treated like a missing file, and the defaults then overwrite it on
                    // disk.
                    if (cauHinh != null && cauHinh.HeaderFooters != null && cauHinh.HeaderFooters.Count > 0)
                    {
                        // Merging comes before the minimum-size pass, so loaded entries with sizes
                        // of zero or below, such as properties absent from the JSON that keep
                        // their zero float value, get filled in. Merging also restores default
                        // entries the file lacks.
                        MergeDefaults(cauHinh);
                        ApplyMinimumSizes(cauHinh);
                        // The cache must be assigned before SaveSettings, because SaveSettings
                        // serializes Instance(). With a null cache it would start a nested load
                        // instead of writing this config.
                        _cache = cauHinh;
                        SaveSettings();
                        return;
                    }
                }
                catch { }
            }
            // nếu không có file hoặc lỗi → dùng mặc định
            _cache = CreateDefaults();
            ApplyMinimumSizes(_cache);
            SaveSettings();
        }

        /// <summary>
        /// Normalizes a loaded config in place: it rewrites some item Group and Description values,
        /// then fills each of the four lists with the default entries whose key is missing. Entries
        /// already present are kept unchanged, and defaults are only appended at the end. For
        /// example, if a saved file has 10 of the 14 default item names, the other 4 default items
        /// are added after the saved ones.
        /// </summary>
        public static void MergeDefaults(LayoutConfig config)
        {
            if (config == null)
                return;
            var macDinh = CreateDefaults();

            if (config.Items != null)
            {
                foreach (var item in config.Items)
                {
                    // An item whose Group equals any of these seven table values has its Group
                    // replaced by the single value used as the Group of every default item.
                    if (item.Group == StringTable.QC() || item.Group == StringTable.Qc() || item.Group == StringTable.QD() ||
                        item.Group == StringTable.Qd() || item.Group == StringTable.QE() || item.Group == StringTable.Qe() ||
                        item.Group == StringTable.QF())
                    {
                        item.Group = StringTable.pn();
                    }
                    if (item.Description != null)
                    {
                        // The replacements run one after another, so text produced by an earlier
                        // Replace is searched by the later ones. The eighth value maps to a
                        // different replacement than the other seven.
                        item.Description = item.Description
                            .Replace(StringTable.QC(), StringTable.pn())
                            .Replace(StringTable.Qc(), StringTable.pn())
                            .Replace(StringTable.QD(), StringTable.pn())
                            .Replace(StringTable.Qd(), StringTable.pn())
                            .Replace(StringTable.QE(), StringTable.pn())
                            .Replace(StringTable.Qe(), StringTable.pn())
                            .Replace(StringTable.QF(), StringTable.pn())
                            .Replace(StringTable.Qf(), StringTable.A());
                    }
                }
            }

            // Deserialization can set a list to null when the JSON holds null, so each list is
            // recreated before defaults are merged into it.
            if (config.Items == null)
                config.Items = new List<ItemSettings>();
            // Null or empty names are left out of the set, so they never block a default entry
            // from being added.
            var itemNames = new HashSet<string>();
            foreach (var item in config.Items)
            {
                if (!string.IsNullOrEmpty(item.Name))
                    itemNames.Add(item.Name);
            }
            // Items are matched by Name only; the set is updated as defaults are added, so a name
            // repeated among the defaults is added only once.
            foreach (var item in macDinh.Items)
            {
                if (!itemNames.Contains(item.Name))
                {
                    config.Items.Add(item);
                    itemNames.Add(item.Name);
                }
            }

            // Header/footer entries are matched by Title.
            if (config.HeaderFooters == null)
                config.HeaderFooters = new List<HeaderFooterSettings>();
            var headerFooterTitles = new HashSet<string>();
            foreach (var headerFooter in config.HeaderFooters)
            {
                if (!string.IsNullOrEmpty(headerFooter.Title))
                    headerFooterTitles.Add(headerFooter.Title);
            }
            foreach (var headerFooter in macDinh.HeaderFooters)
            {
                if (!headerFooterTitles.Contains(headerFooter.Title))
                {
                    config.HeaderFooters.Add(headerFooter);
                    headerFooterTitles.Add(headerFooter.Title);
                }
            }

            // Caption entries are matched by their Caption text.
            if (config.Captions == null)
                config.Captions = new List<CaptionSettings>();
            var captionNames = new HashSet<string>();
            foreach (var caption in config.Captions)
            {
                if (!string.IsNullOrEmpty(caption.Caption))
                    captionNames.Add(caption.Caption);
            }
            foreach (var caption in macDinh.Captions)
            {
                if (!captionNames.Contains(caption.Caption))
                {
                    config.Captions.Add(caption);
                    captionNames.Add(caption.Caption);
                }
            }

            // Groups are matched by Name.
            if (config.Groups == null)
                config.Groups = new List<GroupInfo>();
            var groupNames = new HashSet<string>();
            foreach (var group in config.Groups)
            {
                if (!string.IsNullOrEmpty(group.Name))
                    groupNames.Add(group.Name);
            }
            foreach (var group in macDinh.Groups)
            {
                if (!groupNames.Contains(group.Name))
                {
                    config.Groups.Add(group);
                    groupNames.Add(group.Name);
                }
            }
        }

        /// <summary>
        /// Replaces every size that is zero or negative with a fixed minimum and leaves positive
        /// sizes untouched. For example, a header/footer loaded with TitleSize 0 and FooterSize -1
        /// ends with TitleSize 12 and FooterSize 13, while a TitleSize of 10.5 stays 10.5. Null
        /// lists are skipped.
        /// </summary>
        public static void ApplyMinimumSizes(LayoutConfig config)
        {
            if (config == null)
                return;

            if (config.HeaderFooters != null)
            {
                foreach (var headerFooter in config.HeaderFooters)
                {
                    if (headerFooter.TitleSize <= 0f)
                        headerFooter.TitleSize = 12f;
                    if (headerFooter.HeaderSize <= 0f)
                        headerFooter.HeaderSize = 12f;
                    if (headerFooter.FooterSize <= 0f)
                        headerFooter.FooterSize = 13f;
                    if (headerFooter.NotesSize <= 0f)
                        headerFooter.NotesSize = 12f;
                }
            }

            if (config.Captions != null)
            {
                foreach (var caption in config.Captions)
                {
                    if (caption.CaptionSize <= 0f)
                        caption.CaptionSize = 14f;
                    if (caption.SummarySize <= 0f)
                        caption.SummarySize = 14f;
                    if (caption.RemarkSize <= 0f)
                        caption.RemarkSize = 13f;
                    if (caption.CommentSize <= 0f)
                        caption.CommentSize = 13f;
                }
            }

            // Items use 14 for all three of Weight, Rank and Priority.
            if (config.Items != null)
            {
                foreach (var item in config.Items)
                {
                    if (item.Weight <= 0f)
                        item.Weight = 14f;
                    if (item.Rank <= 0f)
                        item.Rank = 14f;
                    if (item.Priority <= 0f)
                        item.Priority = 14f;
                }
            }

            if (config.Groups != null)
            {
                foreach (var group in config.Groups)
                {
                    // Groups take 12 for the primary size and 11 for the secondary size.
                    if (group.PrimarySize <= 0f)
                        group.PrimarySize = 12f;
                    if (group.SecondarySize <= 0f)
                        group.SecondarySize = 11f;
                }
            }
        }
  
      /// <summary>
      /// Writes the current cache, or first loads it if none exists, over the settings file. Any
      /// failure is swallowed, so the in-memory config stays in use even when nothing is written.
      /// </summary>
      public static void SaveSettings()
        {
            try
            {
                var duongDan = SettingsFilePath();
                var boLuuTru = new JavaScriptSerializer();
                var noiDungJson = boLuuTru.Serialize(Instance());
                File.WriteAllText(duongDan, noiDungJson, Encoding.UTF8);
            }
            catch { }
        }

        /// <summary>
        /// Discards the cached config, including any merged or edited entries, and overwrites the
        /// file with fresh defaults.
        /// </summary>
        public static void ResetSettings()
        {
            _cache = CreateDefaults();
            SaveSettings();
        }
        
        /// <summary>
        /// Builds a new config on each call, so the entries MergeDefaults appends are new objects
        /// and are not shared with the cache or with earlier calls. It holds 9 header/footer
        /// entries, 4 captions, 14 items and 6 groups.
        /// </summary>
        public static LayoutConfig CreateDefaults()
        {
            var goc = new LayoutConfig();

            goc.HeaderFooters.Add(new HeaderFooterSettings { Title = StringTable.QG(), Subtitle = StringTable.Qg(), Author = StringTable.ph(), HeaderText = StringTable.cP(), FooterText = StringTable.QH(), Notes = StringTable.Fj() });
            goc.HeaderFooters.Add(new HeaderFooterSettings { Title = StringTable.Qh(), Subtitle = StringTable.QI(), Author = StringTable.cS(), HeaderText = StringTable.ci(), FooterText = StringTable.Qi(), Notes = StringTable.ct() });
            goc.HeaderFooters.Add(new HeaderFooterSettings { Title = StringTable.QJ(), Subtitle = StringTable.Qj(), Author = StringTable.A(), HeaderText = StringTable.cS(), FooterText = StringTable.Qi(), Notes = StringTable.FJ() });
            goc.HeaderFooters.Add(new HeaderFooterSettings { Title = StringTable.QK(), Subtitle = StringTable.Qk(), Author = StringTable.A(), HeaderText = StringTable.QL(), FooterText = StringTable.Qi(), Notes = StringTable.Ql() });
            goc.HeaderFooters.Add(new HeaderFooterSettings { Title = StringTable.QM(), Subtitle = StringTable.Qm(), Author = StringTable.QL(), HeaderText = StringTable.QN(), FooterText = StringTable.Qi(), Notes = StringTable.Qn() });
            goc.HeaderFooters.Add(new HeaderFooterSettings { Title = StringTable.QO(), Subtitle = StringTable.Qo(), Author = StringTable.QP(), HeaderText = StringTable.Qp(), FooterText = StringTable.gy(), Notes = StringTable.QQ() });
            goc.HeaderFooters.Add(new HeaderFooterSettings { Title = StringTable.Qq(), Subtitle = StringTable.QR(), Author = StringTable.QP(), HeaderText = StringTable.Qr(), FooterText = StringTable.gy(), Notes = StringTable.FF() });
            goc.HeaderFooters.Add(new HeaderFooterSettings { Title = StringTable.QS(), Subtitle = StringTable.Qs(), Author = StringTable.QP(), HeaderText = StringTable.QT(), FooterText = StringTable.gy(), Notes = StringTable.FF() });
            goc.HeaderFooters.Add(new HeaderFooterSettings { Title = StringTable.Qt(), Subtitle = StringTable.QU(), Author = StringTable.QP(), HeaderText = StringTable.Qu(), FooterText = StringTable.gy(), Notes = StringTable.QV() });

            goc.Captions.Add(new CaptionSettings { Caption = StringTable.Qv(), Label = StringTable.QW(), Tag = StringTable.Qw(), Summary = StringTable.QX(), Remark = StringTable.gy(), Comment = StringTable.Qx() });
            goc.Captions.Add(new CaptionSettings { Caption = StringTable.QY(), Label = StringTable.Qy(), Tag = StringTable.Qw(), Summary = StringTable.QZ(), Remark = StringTable.gy(), Comment = StringTable.Qz() });
            goc.Captions.Add(new CaptionSettings { Caption = StringTable.qA(), Label = StringTable.qa(), Tag = StringTable.Qw(), Summary = StringTable.qB(), Remark = StringTable.gy(), Comment = StringTable.Qx() });
            goc.Captions.Add(new CaptionSettings { Caption = StringTable.qb(), Label = StringTable.qC(), Tag = StringTable.qB(), Summary = StringTable.qc(), Remark = StringTable.gy(), Comment = StringTable.qD() });

            goc.Items.Add(new ItemSettings { Name = StringTable.qd(), Description = StringTable.qE(), Category = StringTable.Cv(), Code = StringTable.Cv(), Group = StringTable.pn(), Extra = StringTable.qe() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qF(), Description = StringTable.qf(), Category = StringTable.qG(), Code = StringTable.EB(), Group = StringTable.pn(), Extra = StringTable.qg() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qH(), Description = StringTable.qh(), Category = StringTable.qI(), Code = StringTable.qI(), Group = StringTable.pn(), Extra = StringTable.qi() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qJ(), Description = StringTable.qj(), Category = StringTable.qK(), Code = StringTable.qK(), Group = StringTable.pn(), Extra = StringTable.qk() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qL(), Description = StringTable.ql(), Category = StringTable.qM(), Code = StringTable.qm(), Group = StringTable.pn(), Extra = StringTable.qN() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qn(), Description = StringTable.qO(), Category = StringTable.qo(), Code = StringTable.qo(), Group = StringTable.pn(), Extra = StringTable.qP() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qp(), Description = StringTable.qQ(), Category = StringTable.Cv(), Code = StringTable.Cv(), Group = StringTable.pn(), Extra = StringTable.qq() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qR(), Description = StringTable.qr(), Category = StringTable.qS(), Code = StringTable.Cw(), Group = StringTable.pn(), Extra = StringTable.qs() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qT(), Description = StringTable.qt(), Category = StringTable.qU(), Code = StringTable.Ed(), Group = StringTable.pn(), Extra = StringTable.qu() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qV(), Description = StringTable.qv(), Category = StringTable.qW(), Code = StringTable.EE(), Group = StringTable.pn(), Extra = StringTable.qw() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qX(), Description = StringTable.qx(), Category = StringTable.qY(), Code = StringTable.EF(), Group = StringTable.pn(), Extra = StringTable.qy() });
            goc.Items.Add(new ItemSettings { Name = StringTable.qZ(), Description = StringTable.qz(), Category = StringTable.RA(), Code = StringTable.Ee(), Group = StringTable.pn(), Extra = StringTable.Ra() });
            goc.Items.Add(new ItemSettings { Name = StringTable.RB(), Description = StringTable.Rb(), Category = StringTable.RC(), Code = StringTable.Rc(), Group = StringTable.pn(), Extra = StringTable.RD() });
            goc.Items.Add(new ItemSettings { Name = StringTable.Rd(), Description = StringTable.RE(), Category = StringTable.Re(), Code = StringTable.Ee(), Group = StringTable.pn(), Extra = StringTable.RF() });

            goc.Groups.Add(new GroupInfo { Name = StringTable.Rf(), Label = StringTable.RG(), Description = StringTable.Rg() });
            goc.Groups.Add(new GroupInfo { Name = StringTable.RH(), Label = StringTable.Rh(), Description = StringTable.RI() });
            goc.Groups.Add(new GroupInfo { Name = StringTable.Ri(), Label = StringTable.RJ(), Description = StringTable.Rj() });
            goc.Groups.Add(new GroupInfo { Name = StringTable.RK(), Label = StringTable.Rk(), Description = StringTable.RL() });
            goc.Groups.Add(new GroupInfo { Name = StringTable.Rl(), Label = StringTable.RM(), Description = StringTable.Rm() });
            goc.Groups.Add(new GroupInfo { Name = StringTable.RN(), Label = StringTable.Rn(), Description = StringTable.RO() });

            // None of the initializers above set a size, so this pass gives every default entry
            // its minimum sizes.
            ApplyMinimumSizes(goc);
            return goc;
        }
    }

    /// <summary>
    /// Root object that is serialized to and from the settings file. Its four lists are what
    /// MergeDefaults matches by key and ApplyMinimumSizes walks.
    /// </summary>
    public class LayoutConfig
    {
        public List<HeaderFooterSettings> HeaderFooters { get; set; }
        public List<CaptionSettings> Captions { get; set; }
        public List<ItemSettings> Items { get; set; }
        public List<GroupInfo> Groups { get; set; }

        /// <summary>
        /// Starting with empty lists lets CreateDefaults call Add directly. A deserialized instance
        /// keeps these lists unless the JSON sets them to null.
        /// </summary>
        public LayoutConfig()
        {
            HeaderFooters = new List<HeaderFooterSettings>();
            Captions = new List<CaptionSettings>();
            Items = new List<ItemSettings>();
            Groups = new List<GroupInfo>();
        }
    }

    /// <summary>
    /// A named group entry; MergeDefaults matches it by Name, and ApplyMinimumSizes sets both sizes
    /// when they are zero or below.
    /// </summary>
    public class GroupInfo
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        public float PrimarySize { get; set; }
        public float SecondarySize { get; set; }
    }
}
