/*
 * Implements the locator interface but fails every Locate call with an InvalidOperationException.
 */
using System;
using System.Threading.Tasks;
using MELNOVIK.Services;

namespace MELNOVIK.Services
{
    public class MobileServiceLocatorMockClient : IMobileServiceLocatorClient
    {
        public Task<LocateResp> Locate()
        {
            throw new InvalidOperationException("Mock locator client can be used only in debug configuration.");
        }
    }
}
