/*
 * Defines a teardown contract; ViewModelBase implements it by deactivating its messenger
 * recipient.
 */
namespace MELNOVIK.Ioc
{
    public interface ICleanup
    {
        void Cleanup();
    }
}
