/*
 * Outcome of the environment dialog: canceled, or an environment chosen.
 */
namespace MELNOVIK.ViewModels
{
 public enum EnvironmentDialogModalResult
 {
  Canceled,
  Environment
 }
}
