// Replacement for Wintellect.PowerCollections.Pair<TFirst,TSecond> (Power Collections library): a value pair.
using System;
using System.Collections.Generic;

namespace Wintellect.PowerCollections
{
    /// <summary>Two values held together; equal when both members are equal, ordered by First then Second.</summary>
    public struct Pair<TFirst, TSecond> : IComparable<Pair<TFirst, TSecond>>
    {
        public TFirst First;
        public TSecond Second;

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public bool Equals(Pair<TFirst, TSecond> other)
        {
            return EqualityComparer<TFirst>.Default.Equals(First, other.First)
                && EqualityComparer<TSecond>.Default.Equals(Second, other.Second);
        }

        public override bool Equals(object obj)
        {
            return obj is Pair<TFirst, TSecond> other && Equals(other);
        }

        public override int GetHashCode()
        {
            int first = First == null ? 0x61E04917 : First.GetHashCode();
            int second = Second == null ? 0x198ED6A3 : Second.GetHashCode();
            return unchecked(first * 397) ^ second;
        }

        public int CompareTo(Pair<TFirst, TSecond> other)
        {
            int result = Comparer<TFirst>.Default.Compare(First, other.First);
            if (result != 0)
            {
                return result;
            }
            return Comparer<TSecond>.Default.Compare(Second, other.Second);
        }
    }
}
