/*
 * Pairs a free-text address with a Position from the geolocation model.
 */
namespace MELNOVIK.ServiceModel.Geolocation
{
    using Model.Geolocation;

    public class AddressPosition
    {
        public string Address { get; set; }  
        public Position Position { get; set; } 
    }
}
