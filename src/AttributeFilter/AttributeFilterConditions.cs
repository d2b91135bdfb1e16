namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AttributeFilter
{
    /// <summary>
    /// Attribute filter conditions; the domain core only passes them on to the repositories.
    /// </summary>
    public sealed class AttributeFilterConditions
    {
    }
}
