/*
 * Thin wrappers over Unity's JsonUtility, so its field rules apply both ways; FromJson fills only
 * the serialized fields whose names match JSON keys.
 */
using System;
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// JSON 读写，使用 JsonUtility（公共字段与 [SerializeField] 字段）。
    /// </summary>
    public static class JsonUtil
    {
        public static object ImportFromJsonContent(string jsonContent, Type type)
        {
            return JsonUtility.FromJson(jsonContent, type);
        }

        public static string ToJson(object obj)
        {
            return JsonUtility.ToJson(obj);
        }
    }
}
