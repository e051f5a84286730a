/*
 * Contract for clearing all stored cookies through a platform implementation.
 */
namespace MELNOVIK.Services
{
 public interface IClearCookies
 {
  void ClearAllCookies();
 }
}
