namespace DALNELOR.TheThucVanBan {
    public class Record {
        private string firstField;
        public string FirstValue() { return firstField; }

        private string secondField;
        public string SecondValue() { return secondField; }

        private string thirdField;
        public string ThirdValue() { return thirdField; }

        private string fourthField;
        public string FourthValue() { return fourthField; }

        private string fifthField;
        public string FifthValue() { return fifthField; }

        private string sixthField;
        public string SixthValue() { return sixthField; }

        private string seventhField;
        public string SeventhValue() { return seventhField; }

        public Record(string first, string second, string third, string fourth, string fifth = "", string sixth = "", string seventh = "") {
            firstField = first;
            secondField = second;
            thirdField = third;
            fourthField = fourth;
            fifthField = fifth;
            sixthField = sixth;
            seventhField = seventh;
        }
    }
}
