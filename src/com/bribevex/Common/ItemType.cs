/*
 * Item kinds by explicit id; no member uses the values 2 to 4.
 */
using UnityEngine;
using DataPacker;

namespace com.bribevex.Common
{
    public enum ItemType
    {
        GOLD = 1,
        RED_PACK_CHIP = 5,//红包碎片
        PHONE_CHIP = 6,//手机碎片
    }
}
