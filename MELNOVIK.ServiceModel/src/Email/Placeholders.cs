/*
 * Holds twenty numbered string slots, Field1 through Field20; the class gives them no meaning
 * beyond their position, so what each slot stands for is set by the code that fills and reads
 * them.
 */
namespace MELNOVIK.ServiceModel.Email
{
    public class Placeholders
    {
        /// <summary>
        /// There is no indexer or collection over these slots, so each one is read or written by
        /// its own property name.
        /// </summary>
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string Field9 { get; set; }
        public string Field10 { get; set; }
        public string Field11 { get; set; }
        public string Field12 { get; set; }
        public string Field13 { get; set; }
        public string Field14 { get; set; }
        public string Field15 { get; set; }
        public string Field16 { get; set; }
        public string Field17 { get; set; }
        public string Field18 { get; set; }
        public string Field19 { get; set; }
        public string Field20 { get; set; }
    }
}
