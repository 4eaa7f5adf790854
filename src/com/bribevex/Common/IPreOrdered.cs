/*
 * Pairs a current value with the previous one; T is covariant.
 */
using UnityEngine;
using DataPacker;

namespace com.bribevex.Common
{
    public interface IPreOrdered<out T>
    {
        T Current { get; }

        T Pre { get; }
    }
}
