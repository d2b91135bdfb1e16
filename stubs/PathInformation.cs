// Stand-in for the outside inspection-plan path types (Zenlelio.WELVIREL.PiWeb.Api.DataService.Rest).
using System;
using System.Linq;

namespace Zenlelio.WELVIREL.PiWeb.Api.DataService.Rest
{
    public enum InspectionPlanEntity
    {
        Part,
        Characteristic,
        Group
    }

    /// <summary>
    /// One element of a path: its entity type and its name.
    /// </summary>
    public sealed class PathElement : IEquatable<PathElement>
    {
        public PathElement(InspectionPlanEntity type, string value)
        {
            Type = type;
            Value = value;
        }

        public InspectionPlanEntity Type { get; }

        public string Value { get; }

        public bool Equals(PathElement other)
        {
            return other != null && Type == other.Type && Value == other.Value;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PathElement);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Type, Value);
        }
    }

    /// <summary>
    /// A path from the root of the inspection plan; the root has no elements.
    /// </summary>
    public sealed class PathInformation : IEquatable<PathInformation>
    {
        private readonly PathElement[] _Elements;

        public PathInformation(params PathElement[] elements)
        {
            _Elements = elements ?? Array.Empty<PathElement>();
        }

        public int Count => _Elements.Length;

        public PathElement this[int index] => _Elements[index];

        public bool IsRoot => Count == 0;

        /// <summary>
        /// The last element's name; null for the root.
        /// </summary>
        public string Name => IsRoot ? null : _Elements[Count - 1].Value;

        /// <summary>
        /// The last element's type; Part for the root.
        /// </summary>
        public InspectionPlanEntity Type => IsRoot ? InspectionPlanEntity.Part : _Elements[Count - 1].Type;

        /// <summary>
        /// The path up to and including its last part element.
        /// </summary>
        public PathInformation ParentPartPath
        {
            get
            {
                var lastPart = Array.FindLastIndex(_Elements, element => element.Type == InspectionPlanEntity.Part);
                return new PathInformation(_Elements.Take(lastPart + 1).ToArray());
            }
        }

        public bool Equals(PathInformation other)
        {
            return other != null && _Elements.SequenceEqual(other._Elements);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PathInformation);
        }

        public override int GetHashCode()
        {
            return _Elements.Aggregate(17, (hash, element) => unchecked(hash * 31 + element.GetHashCode()));
        }
    }
}
