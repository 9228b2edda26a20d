// Stand-in for DALNELOR's licence server, which cannot be reached here: it refuses every key and every
// trial request, with a reason. Nothing (key, setting, date) makes it accept.
namespace DALNELOR.Licensing
{
    public static class LicenseServer
    {
        public static bool Validate(string machineId, string user, string key, out string reason)
        {
            reason = "Máy chủ bản quyền từ chối key của \"" + user + "\" cho máy " + machineId + ".";
            return false;
        }

        public static bool RequestTrial(string machineId, out string reason)
        {
            reason = "Máy chủ bản quyền không cấp dùng thử cho máy " + machineId + ".";
            return false;
        }
    }
}
