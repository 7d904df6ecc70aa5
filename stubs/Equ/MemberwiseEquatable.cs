/*
 * Stand-in for the Equ package's MemberwiseEquatable<TSelf>, which no registry here serves: two
 * objects are equal when they have the same runtime type and every instance field, declared on
 * that type or any base type, holds equal values. Fields that hold sequences (other than strings)
 * compare element by element. It declares no public instance members, so JSON-serialized
 * subclasses carry nothing of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Equ
{
    public abstract class MemberwiseEquatable<TSelf> : IEquatable<TSelf> where TSelf : class
    {
        private IEnumerable<object> FieldValues()
        {
            for (var type = GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    yield return field.GetValue(this);
                }
            }
        }

        private static bool ValueEquals(object a, object b)
        {
            if (a is IEnumerable sa && !(a is string) && b is IEnumerable sb)
            {
                return sa.Cast<object>().SequenceEqual(sb.Cast<object>());
            }
            return Equals(a, b);
        }

        public bool Equals(TSelf other)
        {
            var that = other as MemberwiseEquatable<TSelf>;
            if (ReferenceEquals(that, null) || that.GetType() != GetType())
            {
                return false;
            }
            return ReferenceEquals(this, that) || FieldValues().Zip(that.FieldValues(), ValueEquals).All(equal => equal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TSelf);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return FieldValues().Aggregate(GetType().GetHashCode(),
                    (hash, value) => hash * 31 + (value == null || (value is IEnumerable && !(value is string)) ? 0 : value.GetHashCode()));
            }
        }

        public static bool operator ==(MemberwiseEquatable<TSelf> left, MemberwiseEquatable<TSelf> right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right as TSelf);
        }

        public static bool operator !=(MemberwiseEquatable<TSelf> left, MemberwiseEquatable<TSelf> right)
        {
            return !(left == right);
        }
    }
}
