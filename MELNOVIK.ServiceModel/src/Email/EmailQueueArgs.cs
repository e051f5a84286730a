/*
 * Data for queuing an email: the recipient's first and last name and address, a byte purpose value
 * and a booking id.
 */
namespace MELNOVIK.ServiceModel.Email
{
    public class EmailQueueArgs
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public byte Purpose { get; set; }

        public int BookID { get; set; } // This is booking code ref

        public string ToAddress { get; set; }
    }

}
