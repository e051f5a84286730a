/*
 * States for a contest pick's selection and its mandatory status.
 */
namespace MELNOVIK.ViewModels.Contests
{
  public enum PickSelectionType
  {
    Selected,
    Unselected,
    Disabled
  }

  public enum MandatoryPickStatus
  {
    Optional,
    Mandatory,
    MandatorySelected
  }

}
