/*
 * Pairs a help URL with an image URL; GCC_ErrorMessage carries one.
 */
namespace MELNOVIK.ServiceModel.GeoComply
{
    //Legacy
    public class GCC_ErrorImages
    {
        public string HelpUrl { get; set; }
        public string ImageUrl { get; set; }
    }
}
