/*
 * Names the kind of source behind a primary location, with None as the zero default.
 */
using MELNOVIK.Model.Geolocation;

namespace MELNOVIK.ServiceModel.GeoComply
{
  public enum GCC_PrimaryLocation
  {
    None = 0,
    GPS = 1,
    WIFI = 2,
    GSM = 3,
    IP = 4
  }
}
