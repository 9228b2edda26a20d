/*
 * Holds one record of seven strings, assigned only in the constructor and read back through
 * parameterless accessor methods rather than properties.
 */
namespace DALNELOR.TheThucVanBan {
    public class Record {
        private string typeField;
        public string Type() { return typeField; }

        private string targetField;
        public string Target() { return targetField; }

        private string codeField;
        public string Code() { return codeField; }

        private string descField;
        public string Desc() { return descField; }

        private string expectedField;
        public string Expected() { return expectedField; }

        private string actualField;
        public string Actual() { return actualField; }

        private string locationField;
        public string Location() { return locationField; }

        /// <summary>
        /// Only type, target, code and desc are required; expected, actual and location default to
        /// empty strings when omitted, and no argument is checked for null.
        /// </summary>
        public Record(string type, string target, string code, string desc, string expected = "", string actual = "", string location = "") {
            typeField = type;
            targetField = target;
            codeField = code;
            descField = desc;
            expectedField = expected;
            actualField = actual;
            locationField = location;
        }
    }
}
