using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using StringTables;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>
    /// Kiểm tra bản quyền: key đã lưu (Registry HKCU, cùng chỗ với cấu hình) hoặc dùng thử; máy chủ bản quyền quyết định.
    /// </summary>
    public static class ActivationChecks
    {
        /// <summary>Mã máy: băm tên máy, số nhân và hệ điều hành của máy này.</summary>
        public static string GetMachineId()
        {
            // The id changes whenever the machine name, processor count or OS version string
            // changes, so an OS update can produce a different id.
            string source = Environment.MachineName + StringTable.B() + Environment.ProcessorCount + StringTable.B() + Environment.OSVersion.VersionString;
            using (SHA256 sha = SHA256.Create())
            {
                string hex = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(source))).Replace(StringTable.LicenseHexSeparator(), StringTable.A());
                // Only the first 16 characters of the hex text are used, in four groups of four;
                // the rest of the hash is dropped.
                return string.Format(StringTable.LicenseMachineIdFormat(), hex.Substring(0, 4), hex.Substring(4, 4), hex.Substring(8, 4), hex.Substring(12, 4));
            }
        }

        /// <summary>Key đã kích hoạt: đọc người dùng và key đã lưu rồi hỏi máy chủ bản quyền.</summary>
        public static bool TryGetSystemInfo(out string message, out string user, out string key)
        {
            user = StringTable.A(); key = StringTable.A();
            // Registry errors are swallowed, and user and key keep their initial values.
            try
            {
                using (RegistryKey reg = Registry.CurrentUser.OpenSubKey(StringTable.SettingsKeyPath()))
                {
                    if (reg != null)
                    {
                        user = reg.GetValue(StringTable.LicenseUserValueName()) as string ?? StringTable.A();
                        key = reg.GetValue(StringTable.LicenseKeyValueName()) as string ?? StringTable.A();
                    }
                }
            }
            catch { }
            if (user.Length == 0 || key.Length == 0)
            {
                message = StringTable.LicenseNoKey();
                return false;
            }
            // A stored key is checked with the server on every call; nothing is cached here.
            return DALNELOR.Licensing.LicenseServer.Validate(GetMachineId(), user, key, out message);
        }

        /// <summary>Dùng thử: hỏi máy chủ bản quyền cho máy này.</summary>
        public static bool TryGetEnvironmentInfo(out string message, out string user, out string key)
        {
            // Trial mode sends only the machine id; user and key stay at their initial values.
            user = StringTable.A(); key = StringTable.A();
            return DALNELOR.Licensing.LicenseServer.RequestTrial(GetMachineId(), out message);
        }

        /// <summary>Kích hoạt: máy chủ chấp nhận thì lưu người dùng và key.</summary>
        public static bool Activate(string user, string key, out string message)
        {
            // The registry is written only after the server accepts, so a rejected key never
            // overwrites a stored one. Registry write errors are not caught here and reach the
            // caller.
            if (!DALNELOR.Licensing.LicenseServer.Validate(GetMachineId(), user, key, out message)) return false;
            using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(StringTable.SettingsKeyPath()))
            {
                reg.SetValue(StringTable.LicenseUserValueName(), user);
                reg.SetValue(StringTable.LicenseKeyValueName(), key);
            }
            return true;
        }
    }
}
