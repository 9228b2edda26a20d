using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using DALNELOR.TheThucVanBan;
using Microsoft.Win32;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace TheThucVanBan.Tests
{
    /// <summary>Trả lời thay người dùng các hộp thoại (MessageBox, form modal) và đọc nội dung của chúng.</summary>
    public static class Ui
    {
        /// <summary>
        /// Chạy action; hộp thoại thông báo nào hiện ra thì được trả lời bằng answer và ghi lại "tiêu đề|nội dung".
        /// Form modal khác: onForm (nếu có) được gọi một lần với form đó, không thì form được đóng bằng answer.
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action, Action<Form> onForm = null)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread while action waits inside a modal loop.
            // That is how dialogs opened by action get answered.
            var timer = new Timer { Interval = 30 };
            timer.Tick += delegate
            {
                // The forms are copied first, because closing a form changes OpenForms during
                // enumeration.
                foreach (Form form in new List<Form>(CollectionOf(Application.OpenForms)))
                {
                    if (!form.Modal || !form.Visible) continue;
                    // Message boxes are recognised by the private msgbox_text field. Forms without
                    // it count as other modal forms.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text == null && onForm != null)
                    {
                        // The handled set makes onForm run once per form even though the timer
                        // keeps ticking. BeginInvoke runs it after this tick returns.
                        if (handled.Add(form)) form.BeginInvoke(onForm, form);
                        continue;
                    }
                    // When onForm is null, forms without the field are recorded too, as the title
                    // followed by "|" and empty text.
                    seen.Add(form.Text + "|" + (text != null ? text.GetValue(form) : null));
                    // Setting DialogResult on a modal form closes it.
                    form.DialogResult = answer;
                }
            };
            timer.Start();
            // The timer is stopped even if action throws, so it cannot answer dialogs opened by
            // later tests.
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return seen;
        }

        private static IEnumerable<Form> CollectionOf(FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        public static T Get<T>(object owner, string field)
        {
            // Only private instance fields are found. An unknown name makes GetField return null,
            // and the call then throws.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Xoá cấu hình đã lưu (Registry và file JSON) để mỗi test bắt đầu từ mặc định.</summary>
        public static void ResetStoredSettings()
        {
            // Failures are ignored so a first run with nothing stored still resets.
            try { Registry.CurrentUser.DeleteSubKeyTree(StringTables.StringTable.SettingsKeyPath(), false); } catch { }
            string dir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringTables.StringTable.QB());
            try { System.IO.File.Delete(System.IO.Path.Combine(dir, StringTables.StringTable.Qb())); } catch { }
            // Deleting the stored files does not reset values already held in memory, so the
            // defaults are also set here.
            AppSettings.StandardMode(Toggle.Off);
            AppSettings.SaveRulerCheckOptions(false, 0);
            AppSettings.SaveFontSize(13f);
            AppSettings.ResetDefaults();
            LayoutStore.ResetSettings();
        }
    }
}
