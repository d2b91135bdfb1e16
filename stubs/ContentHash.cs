// Stand-in for the outside content hash (Zenlelio.WELVIREL.PiWeb.Common.Security.Cryptography.ContentHash).
using System;
using System.Linq;
using System.Security.Cryptography;

namespace Zenlelio.WELVIREL.PiWeb.Common.Security.Cryptography
{
    /// <summary>
    /// A hash of some content, equal by value.
    /// </summary>
    public sealed class ContentHash : IEquatable<ContentHash>
    {
        private readonly byte[] _Hash;

        private ContentHash(byte[] hash)
        {
            _Hash = hash;
        }

        public static ContentHash MakeMd5Hash(byte[] content)
        {
            return new ContentHash(MD5.HashData(content));
        }

        public bool Equals(ContentHash other)
        {
            return other != null && _Hash.SequenceEqual(other._Hash);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ContentHash);
        }

        public override int GetHashCode()
        {
            return BitConverter.ToInt32(_Hash, 0);
        }

        public static bool operator ==(ContentHash left, ContentHash right)
        {
            return left is null ? right is null : left.Equals(right);
        }

        public static bool operator !=(ContentHash left, ContentHash right)
        {
            return !(left == right);
        }
    }
}
