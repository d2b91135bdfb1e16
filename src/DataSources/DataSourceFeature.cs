/*
 * Lists two data source features: notifications and alarms.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.DataSources
{
    public enum DataSourceFeature
    {
        Notifications,

        Alarms
    }
}
