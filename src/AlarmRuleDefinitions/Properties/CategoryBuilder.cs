/*
 * Mutable builder for Category. It starts with Id "default", an empty Name and Priority 0, and the
 * Id and Name setters throw ArgumentNullException on null. ToImmutable copies the current values
 * into a new Category.
 */
using System;

namespace Zenlelio.WELVIREL.PiWeb.Common.Domain.Immutable.Core.AlarmRuleDefinitions.Properties
{
    public class CategoryBuilder
    {
        private string _Id = "default";
        private string _Name = string.Empty;

        public string Id
        {
            get => _Id;
            set => _Id = value ?? throw new ArgumentNullException(nameof(value));
        }

        public string Name
        {
            get => _Name;
            set => _Name = value ?? throw new ArgumentNullException(nameof(value));
        }

        public int Priority { get; set; }

        public Category ToImmutable()
        {
            return new Category(this);
        }
    }
}
