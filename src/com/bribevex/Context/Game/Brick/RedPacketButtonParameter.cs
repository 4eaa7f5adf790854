/*
 * Bundles two public boolean flags in a plain mutable object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace com.bribevex.Context.Game.Brick
{
    public class RedPacketButtonParameter
    {
        public bool IsCanPlayRedPacketAnimation;

        public bool IsRefreshButton;
    }
}
