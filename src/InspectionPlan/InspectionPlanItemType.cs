namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.InspectionPlan
{
  /// <summary>
  /// Item type of an inspection plan
  /// </summary>
  public enum InspectionPlanItemType
  {
    /// <summary>
    /// Represents a part item
    /// </summary>
    Part,

    /// <summary>
    /// Represents a characteristic item
    /// </summary>
    Characteristic
  }
}
