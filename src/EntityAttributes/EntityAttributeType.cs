namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes
{
  /// <summary>
  /// The values types for entity attributes
  /// </summary>
  public enum EntityAttributeType
  {
    /// <summary>
    /// String value. Value stored in <see cref="EntityAttribute.GetStringValue"/>
    /// </summary>
    String,

    /// <summary>
    /// Integer value. Value stored in <see cref="EntityAttribute.GetIntegerValue"/>
    /// </summary>
    Integer,

    /// <summary>
    /// Double value. Value stored in <see cref="EntityAttribute.GetDoubleValue"/>
    /// </summary>
    Double,

    /// <summary>
    /// Date value. Value stored in <see cref="EntityAttribute.GetDateValue"/>
    /// </summary>
    Date,

    /// <summary>
    /// Catalog entry index value. Value stored in <see cref="EntityAttribute.GetIntegerValue"/>
    /// </summary>
    CatalogEntryIndex
  }
}
