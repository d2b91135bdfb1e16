namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.EntityAttributes
{
  /// <summary>
  /// The values types for entity attributes
  /// </summary>
  public enum EntityAttributeType
  {
    /// <summary>
    /// Sting value. Value stored in <see cref="EntityAttribute.StringValue"/>
    /// </summary>
    String,

    /// <summary>
    /// Integer value. Value stored in <see cref="EntityAttribute.IntegerValue"/>
    /// </summary>
    Integer,

    /// <summary>
    /// Double value. Value stored in <see cref="EntityAttribute.DoubleValue"/>
    /// </summary>
    Double,

    /// <summary>
    /// Date value. Value stored in <see cref="EntityAttribute.DateTimeValue"/>
    /// </summary>
    Date,

    /// <summary>
    /// Catalog entry index value. Value stored in <see cref="EntityAttribute.IntegerValue"/>
    /// </summary>
    CatalogEntryIndex
  }
}
