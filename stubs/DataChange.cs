// Stand-in for the outside change kind (Zenlelio.WELVIREL.PiWeb.Common.Util.DataChange); no caller names a member.
namespace Zenlelio.WELVIREL.PiWeb.Common.Util
{
    public enum DataChange
    {
    }
}
