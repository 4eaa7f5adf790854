/*
 * Two-valued enum with False as 0 and True as 1, so it casts directly to and from those integers.
 */
using UnityEngine;
using DataPacker;

namespace com.bribevex.Common
{
    public enum BoolEnum
    {
        False = 0,
        True = 1,
    }
}
