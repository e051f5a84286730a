/*
 * Pairs a player attribute name with its value, both as strings.
 */
namespace MELNOVIK.Model
{
    public  class EmailSSNvalidator
        {
         public string PlayerAttribute { get; set; }
         public string PlayerAttributeValue { get; set; }
           
         }
}
