/*
 * Pairs a card id with its status, both kept as plain strings.
 */
namespace MELNOVIK.Model.Sports
{
    public class CardNumbers
    {
        public string CardID { get; set; }
        public string CardStatus { get; set; }
    }
}
