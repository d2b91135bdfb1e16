/*
 * Immutable property category holding Id, Name and Priority, copied from a CategoryBuilder and
 * turned back into one by ToBuilder. The builder's setters reject null and start from "default"
 * and an empty name, so Id and Name here are never null.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public class Category
    {
        /// <summary>
        /// Throws ArgumentNullException for a null builder and reads each value once.
        /// </summary>
        public Category(CategoryBuilder builder)
        {
            if (builder == null)
                throw new ArgumentNullException(nameof(builder));

            Id = builder.Id;
            Name = builder.Name;
            Priority = builder.Priority;
        }

        public string Id { get; }

        public string Name { get; }

        public int Priority { get; }

        public CategoryBuilder ToBuilder()
        {
            return new CategoryBuilder
                   {
                       Id = Id,
                       Name = Name,
                       Priority = Priority
                   };
        }
    }
}
