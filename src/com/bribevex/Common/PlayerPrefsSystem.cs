/*
 * Wraps Unity PlayerPrefs as a singleton with typed accessors for int, float and string values and
 * for arrays of them. Every public setter and getter passes through the generic SetValue and
 * GetValue, which choose the PlayerPrefs call from the value's type. Arrays are stored as one key
 * per element, named by appending the index to the base key. Setters flush with PlayerPrefs.Save
 * unless told not to, and array setters defer that flush until every element is written.
 */
using UnityEngine;
using IFix.Core;

namespace com.bribevex.Common
{
    public class PlayerPrefsSystem : Singleton<PlayerPrefsSystem>
    {
        /// <summary>
        /// 清空PlayerPrefs缓存
        /// </summary>
        public void Clear()
        {
            // Removes every PlayerPrefs key, including the settings GameRecord stores through this
            // class.
            PlayerPrefs.DeleteAll();
        }

        /// <summary>
        /// 存储
        /// </summary>
        public void Save()
        {
            PlayerPrefs.Save();
        }

        /// <summary>
        /// 删除单个属性
        /// </summary>
        public void DeletePref(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

        /// <summary>
        /// 检查一个属性是否存在
        /// </summary>
        public bool HasPref(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        #region 使用方法SetType(key, value)、GetType(key, defaultValue)

        /// <summary>
        /// 设置一个int数据类型值
        /// </summary>
        public void SetInt(string key, int value, bool isSaveImmediately = true)
        {
            SetValue(key, value, isSaveImmediately);
        }
        /// <summary>
        /// 得到一个int类型属性
        /// </summary>
        public int GetInt(string key, int defaultValue = -1)
        {
            // With the default argument, a missing key reads as -1.
            return GetValue(key, defaultValue);
        }

        /// <summary>
        /// 设置一个float类型属性
        /// </summary>
        public void SetFloat(string key, float value, bool isSaveImmediately = true)
        {
            SetValue(key, value, isSaveImmediately);
        }
        /// <summary>
        /// 得到一个float类型属性
        /// </summary>
        public float GetFloat(string key, float defaultValue = 0f)
        {
            return GetValue(key, defaultValue);
        }

        /// <summary>
        /// 设置一个string类型属性
        /// </summary>
        public void SetString(string key, string value, bool isSaveImmediately = true)
        {
            SetValue(key, value, isSaveImmediately);
        }
        /// <summary>
        /// 得到一个string类型属性
        /// </summary>
        public string GetString(string key, string defaultValue = "")
        {
            // Goes through GetValue<object> and casts the result back; the default's runtime type
            // still routes the call to PlayerPrefs.GetString.
            return (string)GetValue<object>(key, defaultValue);
        }
        #endregion

        /// <summary>
        /// 设置一个list类型的值对象
        /// </summary>
        [IDTag(0)]
        public void SetValueList(string key, int[] value,bool isSaveImmediately=true)
        {
             // Each element goes under the key plus its index; the element count itself is not
             // stored.
             SetValueArray(key, value, isSaveImmediately);
        }

        /// <summary>
        /// 得到一个list类型的值对象
        /// </summary>
        [IDTag(0)]
        public int[] GetValueList(string key,int count, int defaultValue = -1)
        {
            // The caller must supply count, e.g. key "lv" with count 3 reads "lv0", "lv1" and
            // "lv2", and unwritten slots come back as defaultValue.
            return GetValueArray(key, count, defaultValue);
        }


        /// <summary>
        /// 设置一个list类型的值对象
        /// </summary>
        [IDTag(1)]
        public void SetValueList(string key, float[] value, bool isSaveImmediately = true)
        {
            SetValueArray(key, value, isSaveImmediately);
        }

        /// <summary>
        /// 得到一个list类型的值对象
        /// </summary>
        [IDTag(1)]
        public float[] GetValueList(string key, int count, float defaultValue = 0f)
        {
            return GetValueArray(key, count, defaultValue);
        }

        /// <summary>
        /// 设置一个list类型的值对象
        /// </summary>
        [IDTag(2)]
        public void SetValueList(string key, string[] value, bool isSaveImmediately = true)
        {
            SetValueArray(key, value, isSaveImmediately);
        }

        /// <summary>
        /// 得到一个list类型的值对象
        /// </summary>
        [IDTag(2)]
        public string[] GetValueList(string key, int count, string defaultValue = "")
        {
            return GetValueArray(key, count, defaultValue);
        }

        #region 泛型的Set_Get
        private void SetValue<T>(string key, T value, bool isSaveImmediately = true)
        {
            var type = typeof(T);
            // Types other than int, float and string write nothing, but the save below still runs.
            if (typeof(int) == type)
            {
                PlayerPrefs.SetInt(key, (int)(object)value);
            }
            else if (typeof(float) == type)
            {
                PlayerPrefs.SetFloat(key, (float)(object)value);
            }
            else if (typeof(string) == type)
            {
                PlayerPrefs.SetString(key, (string)(object)value);
            }
            if (isSaveImmediately)
                Save();
        }

        private T GetValue<T>(string key, T defaultValue)
        {
            var result = (object)defaultValue;
            // The type comes from the default value at runtime rather than from T, which lets
            // GetString call this with T as object.
            var type = defaultValue.GetType();
            if (typeof(int) == type)
            {
                result = PlayerPrefs.GetInt(key, (int)(object)defaultValue);
            }
            else if (typeof(float) == type)
            {
                result = PlayerPrefs.GetFloat(key, (float)(object)defaultValue);
            }
            else if (typeof(string) == type)
            {
                result = PlayerPrefs.GetString(key, (string)(object)defaultValue);
            }
            // For any other type the default is returned unchanged.
            return (T)result;
        }

        private void SetValueArray<T>(string key, T[] value, bool isSaveImmediately = true)
        {
            if (value == null) return;
            for (int i = 0; i < value.Length; i++)
            {
                // Per-element flushes are suppressed so Save runs at most once per array, e.g. key
                // "lv" with {5, 7} writes "lv0"=5 and "lv1"=7.
                SetValue(key + i, value[i], false);
            }
            if (isSaveImmediately)
                Save();
        }
        private T[] GetValueArray<T>(string key,int count, T defaultValue)
        {
            // A zero or negative count yields null rather than an empty array.
            if (count <= 0) return null;
            var result = new T[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = GetValue(key + i, defaultValue);
            }
            return result;
        }
        #endregion
    }
}
