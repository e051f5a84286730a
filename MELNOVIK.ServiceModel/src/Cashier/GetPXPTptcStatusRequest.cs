/*
 * Request naming the single PXP transaction whose status is wanted.
 */
namespace MELNOVIK.ServiceModel.Cashier
{
    public class GetPXPTptcStatusRequest
    {
        public long TptcId { get; set; }
    }
}
