namespace A {
    public class Record {
        public string FirstValue { get; set; }

        public string SecondValue { get; set; }

        public string ThirdValue { get; set; }

        public string FourthValue { get; set; }

        public string FifthValue { get; set; }

        public string SixthValue { get; set; }

        public string SeventhValue { get; set; }

        public Record(string first, string second, string third, string fourth, string fifth = "", string sixth = "", string seventh = "") {
            FirstValue = first;
            SecondValue = second;
            ThirdValue = third;
            FourthValue = fourth;
            FifthValue = fifth;
            SixthValue = sixth;
            SeventhValue = seventh;
        }
    }
}
