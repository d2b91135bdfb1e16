/*
 * Names five attribute data kinds: alphanumeric, integer, float, date-time and catalog.
 */
namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Configuration
{
    public enum AttributeDataType
    {
        AlphaNumeric,
        Integer,
        Float,
        DateTime,
        Catalog
    }
}
