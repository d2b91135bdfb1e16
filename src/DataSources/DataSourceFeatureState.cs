/*
 * Support states for a data source feature; Unknown has value 0 and so is the enum's default.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
    public enum DataSourceFeatureState
    {
        Unknown,

        Unsupported,

        Supported,

        UnsupportedVersion
    }
}
