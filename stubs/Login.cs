// Stand-ins for the outside login interfaces (Zenlelio.WELVIREL.PiWeb.Api.Common); the library only passes them on.
namespace Zenlelio.WELVIREL.PiWeb.Api.Common.Client
{
    public interface ILoginRequestHandler
    {
    }
}

namespace Zenlelio.WELVIREL.PiWeb.Api.Common.Utilities
{
    public interface ICredential
    {
    }
}
