namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.Configuration
{
    /// <summary>
    /// Attribute configuration as read by <see cref="IConfigurationRepository"/>; the domain core only passes it on.
    /// </summary>
    public sealed class AttributesConfiguration
    {
    }
}
