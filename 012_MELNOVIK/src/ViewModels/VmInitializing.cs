namespace MELNOVIK.ViewModels
{
    public class VmInitializing : VmMain
    {
    }
}
