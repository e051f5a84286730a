/*
 * Holds a person's name parts; FullName is stored on its own and is not built from the other
 * parts.
 */
namespace MELNOVIK.Model.Sports
{
    public class Name
    {
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string PreferredName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
    }
}
