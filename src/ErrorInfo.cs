using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;

namespace DALNELOR.TheThucVanBan
{
    /// <summary>
    /// Bundles seven settable string properties; nothing here validates them or links one to
    /// another.
    /// </summary>
    public class ErrorInfo
    {
        public string Type { get; set; }
        public string Target { get; set; }
        public string Code { get; set; }
        public string Desc { get; set; }
        public string Expected { get; set; }
        public string Actual { get; set; }
        public string Location { get; set; }

        /// <summary>
        /// Expected, Actual and Location default to empty strings, so callers that omit them read
        /// "" rather than null; the first four arguments are stored exactly as passed, including
        /// null.
        /// </summary>
        public ErrorInfo(string type, string target, string code, string desc, string expected = "", string actual = "", string location = "")
        {
            this.Type = type;
            this.Target = target;
            this.Code = code;
            this.Desc = desc;
            this.Expected = expected;
            this.Actual = actual;
            this.Location = location;
        }
    }
}
