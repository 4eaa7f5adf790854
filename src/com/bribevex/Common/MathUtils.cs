using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IFix.Core;

namespace com.bribevex.Common
{ 
    public static class MathUtils
    {
        public const Int16 ShortInvalid  = -1;
        public const int IntOne = 1;
        public const int IntInvalid = -1;
        public const int IntMaxValue = 2147483647;
        public const int IntZero = 0;
        public const int IntTen = 10;
        public const long IntThousand = 1000;

        public const uint UIntInvalid = 0xFFFFFFFF;
        public const uint UIntZero = 0;

        public const long LongInvalid = -1;
        public const long LongZero = 0;

        public const ulong ULongInvalid = 0xFFFFFFFFFFFFFFFF;
        public const ulong ULongZero = 0;

        public const float FloatOne = 1.0f;
        public const float FloatMinusOne = -1.0f;
        public const float FloatInvalid = -1.0f;
        public const float FloatZero = 0.0f;
        public const float FloatHalf = 0.5f;

        public const float FloatOnePercent = 0.01f;
        public const float FloatOneQianPercent = 0.001f;
        public const float FloatOneWanPercent = 0.0001f;

        public const double DoubleInvalid = -1.0;
        public const double DoubleZero = 0.0;

        public const int True = 1;
        public const int False = 0;

        public const long BytesPerKb = 1024;
        public const long KbPerMb = 1024;
        public const long BytesPerMb = 1024 * 1024;
        public const float KbPerByte = 1.0f / 1024.0f;
        public const float MbPerKb = 1.0f / 1024.0f;
        public const float MbPerByte = 1.0f / (1024.0f * 1024.0f);

        public const float CircleDegree = 360;
        public const float HalfCircleDegree = 180;

        #region 整数与布尔相关

        /// <summary>
        /// 获取某个int值的某个比特位
        /// </summary>
        /// <param name="src"></param>
        /// <param name="mask"></param>
        /// <returns></returns>
        public static int GetIntSomeBit(int src, int mask)
        {
            // mask is a bit index, not a mask. For example, src 6 with mask 1 returns 1, because 6
            // is 0b110.
            return (src >> mask) & 1;
        }

        /// <summary>
        /// 设置某个int值的某个比特位
        /// </summary>
        /// <param name="src"></param>
        /// <param name="mask"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static int SetIntSomeBit(ref int src, int mask, bool flag)
        {
            if (!flag)
            {
                // This clears bit number mask. For example, src 6 with mask 1 becomes 4. The
                // result is both written back through ref and returned.
                return src = src & ~(1 << mask);
            }
            else
            {
                // This sets bit number mask. For example, src 4 with mask 0 becomes 5.
                return src = src | (1 << mask);
            }
        }

        /// <summary>
        /// 判断两个浮点数是否相等
        /// </summary>
        /// <param name="sdouble"></param>
        /// <param name="ddouble"></param>
        /// <returns></returns>
        [IDTag(1)]
        public static bool IsEqual(this double sdouble, double ddouble)
        {
            // The tolerance is Mathf.Epsilon, the smallest positive float, so this is close to an
            // exact comparison and not a relative tolerance.
            return (sdouble - ddouble <= UnityEngine.Mathf.Epsilon && sdouble - ddouble >= -UnityEngine.Mathf.Epsilon);
        }

        /// <summary>
        /// 判断两个浮点数是否相等
        /// </summary>
        /// <param name="sfloat"></param>
        /// <param name="dfloat"></param>
        /// <returns></returns>
        [IDTag(0)]
        public static bool IsEqual(this float sfloat, float dfloat)
        {
            // Differences from rounding, such as 0.1f + 0.2f against 0.3f, usually exceed
            // Mathf.Epsilon and compare unequal.
            return (sfloat - dfloat <= UnityEngine.Mathf.Epsilon && sfloat - dfloat >= -UnityEngine.Mathf.Epsilon);
        }

        /// <summary>
        /// 整数转bool类型
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IntToBool(this int value)
        {
            // Only exactly 1 maps to true. Any other nonzero value, such as 2 or -1, gives false.
            return value == 1;
        }
        /// <summary>
        /// bool类型转整形
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int BoolToInt(this bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>
        /// 将string 转为float
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float StringToFloat(this string value)
        {
            return Convert.ToSingle(value);
        }


        /// <summary>
        /// 取随机值（两个浮点数，左取右舍）
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        [IDTag(1)]
        public static float Random(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>
        /// 取随机值（两个整数，左取右舍）
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        [IDTag(0)]
        public static int Random(int min, int max)
        {
            // The int overload excludes max, so Random(0, n) returns an index in [0, n-1]. The
            // float overload includes both ends.
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>
        /// 取随机值
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static T Random<T>(List<T> values)
        {
            if (values == null || values.Count <= 0)
                return default(T);
            int index = MathUtils.Random(0, values.Count);
            return values[index];
        }


        public static List<T> Random<T>(List<T> values, int count)
        {
            // Invalid input, or count greater than the list size, returns the same list instance
            // unchanged rather than a new list.
            if (values == null || count <= 0 || values.Count <= 0 || values.Count < count)
                return values;

            List<T> vList = new List<T>();
            while (vList.Count < count)
            {
                int index = MathUtils.Random(0, values.Count);
                vList.Add(values[index]);
                // This removes each picked element from the caller's list so it cannot be picked
                // twice. The input list loses count elements.
                values.RemoveAt(index);
            }

            return vList;
        }


        /// <summary>
        /// 取随机值（左取右舍）
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static T Random<T>(params T[] values)
        {
            if (values == null || values.Length == 0)
                return default(T);

            int index = MathUtils.Random(0, values.Length);
            return values[index];
        }

        /// <summary>
        /// 取随机值
        /// float[x] = (min); float[y] = (max)
        /// </summary>
        /// <param name="ranges"></param>
        /// <returns></returns>
        [IDTag(2)]
        public static float Random(UnityEngine.Vector2[] ranges)
        {
            if (ranges == null || ranges.Length == 0)
                return 0.0f;
            int index = Random(0, ranges.Length);
            // Each Vector2 holds x as min and y as max. A range is chosen uniformly first, then a
            // value inside it, so ranges are not weighted by their width.
            return Random(ranges[index].x, ranges[index].y);
        }

        #endregion

        #region 运算相关
        /// <summary>
        /// 检测short是否溢出
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsShortAddOverflow(this Int16 a, Int16 b)
        {
            var result = (short)(a + b);
            // The sum is cast back to short so it wraps as 16 bits. Overflow is reported only when
            // a and b share a sign and the sum's sign differs from a's. For example, 30000 + 10000
            // wraps to -25536.
            return ((a ^ b) >= 0) && ((a ^ result) < 0);
        }

        /// <summary>
        /// a+b不会超过最大值
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Int16 SafeAddShort(this Int16 a, Int16 b)
        {
            // Any flagged overflow yields Int16.MaxValue, including a negative overflow such as
            // -30000 + -10000, which therefore returns a positive value rather than
            // Int16.MinValue.
            return IsShortAddOverflow(a, b) ? Int16.MaxValue : (short)(a + b);
        }

        /// <summary>
        /// 检测int是否溢出
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsIntAddOverflow(this int a, int b)
        {
            var result = a + b;
            // In an unchecked context a + b wraps, so a sign flip relative to a, when a and b
            // share a sign, signals overflow. For example, int.MaxValue + 1 wraps to int.MinValue,
            // whose sign differs from a's.
            return ((a ^ b) >= 0) && ((a ^ result) < 0);
        }

        /// <summary>
        /// a+b不会超过最大值
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static int SafeAddInt(this int a, int b)
        {
            // Both positive and negative overflow return IntMaxValue, so two large negative inputs
            // give a positive result.
            return IsIntAddOverflow(a, b) ? IntMaxValue : a + b;
        }

        /// <summary>
        /// 检测long是否溢出
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static bool IsLongAddOverflow(this Int64 a, Int64 b)
        {
            var result = a + b;
            // This uses the same sign test as the int version, relying on unchecked 64-bit
            // wraparound.
            return ((a ^ b) >= 0) && ((a ^ result) < 0);
        }

        /// <summary>
        /// a+b不会超过最大值
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Int64 SafeAddLong(this Int64 a, Int64 b)
        {
            // Both positive and negative overflow return Int64.MaxValue.
            return IsLongAddOverflow(a, b) ? Int64.MaxValue : a + b;
        }


        /// <summary>
        /// 安全除法（整形），默认分母为 0 时返回 0
        /// </summary>
        /// <param name="numerator">分子</param>
        /// <param name="denominator">分母</param>
        /// <returns></returns>
        public static int SafeDivideInt(this int numerator, int denominator)
        {
            return denominator != 0 ? numerator / denominator : 0;
        }

        /// <summary>
        /// 安全除法（长整形），默认分母为 0 时 返回 0
        /// </summary>
        /// <param name="numerator">分子</param>
        /// <param name="denominator">分母</param>
        /// <returns></returns>
        public static Int64 SafeDivideLong(this Int64 numerator, Int64 denominator)
        {
            return denominator != 0L ? numerator / denominator : 0L;
        }

        /// <summary>
        /// 安全除法（浮点型），默认分母为 0 时返回 0
        /// </summary>
        /// <param name="numerator">分子</param>
        /// <param name="denominator">分母</param>
        /// <returns></returns>
        public static float SafeDivideFloat(this float numerator, float denominator)
        {
            // A denominator within Mathf.Epsilon of zero counts as zero and yields 0 instead of
            // Infinity or NaN.
            return !denominator.IsEqual(FloatZero) ? numerator / denominator : FloatZero;
        }

        /// <summary>
        /// 安全除法（双精度型），默认分母为 0 时返回 0
        /// </summary>
        /// <param name="numerator">分子</param>
        /// <param name="denominator">分母</param>
        /// <returns></returns>
        public static double SafeDivideDouble(this double numerator, double denominator)
        {
            // The double check compares against the float Mathf.Epsilon, so only denominators
            // within about 1.4e-45 of zero return 0.
            return !denominator.IsEqual(DoubleZero) ? numerator / denominator : DoubleZero;
        }


        /// <summary>
        /// 将数值限制在一个范围内
        /// </summary>
        /// <param name="value"></param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        [IDTag(0)]
        public static float MinMax(this float value, float left, float right)
        {
            float min, max;
            if (left < right)
            {
                min = left;
                max = right;
            }
            else
            {
                min = right;
                max = left;
            }
            // The bounds may come in either order. value 5 with (10, 0) clamps into [0, 10] and
            // returns 5.
            return Math.Min(Math.Max(value, min), max);
        }

        [IDTag(1)]
        public static long MinMax(this long value, long left, long right)
        {
            long min, max;
            if (left < right)
            {
                min = left;
                max = right;
            }
            else
            {
                min = right;
                max = left;
            }
            if (value < min)
                value = min;
            if (value > max)
                value = max;
            return value;
        }

        [IDTag(2)]
        public static int MinMax(this int value, int left, int right)
        {
            // Clamped in int, so values above 2^24 in magnitude keep every digit.
            return Math.Clamp(value, Math.Min(left, right), Math.Max(left, right));
        }
        #endregion

        #region 数值精度
        /// <summary>
        /// 保存精度(常用于位置)
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="precision">精度</param>
        /// <returns></returns>
        [IDTag(0)]
        public static float HoldPrecision(this float value, int precision)
        {
            // Math.Round uses banker's rounding by default. For example, 2.5 rounded to 0 digits
            // gives 2. The value is widened to double and narrowed back.
            return (float)Math.Round(value, precision);
        }
        /// <summary>
        /// 保存精度(常用于位置)
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="precision">精度</param>
        /// <returns></returns>
        [IDTag(1)]
        public static UnityEngine.Vector2 HoldPrecision(this UnityEngine.Vector2 value, int precision)
        {
            return new UnityEngine.Vector2(value.x.HoldPrecision(precision), value.y.HoldPrecision(precision));
        }

        /// <summary>
        /// 保存精度(常用于位置)
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="precision">精度</param>
        /// <returns></returns>
        [IDTag(2)]
        public static UnityEngine.Vector3 HoldPrecision(this UnityEngine.Vector3 value, int precision)
        {
            return new UnityEngine.Vector3(value.x.HoldPrecision(precision), value.y.HoldPrecision(precision), value.z.HoldPrecision(precision));
        }
        /// <summary>
        /// 保存精度(常用于位置)
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="precision">精度</param>
        /// <returns></returns>
        [IDTag(3)]
        public static UnityEngine.Vector4 HoldPrecision(this UnityEngine.Vector4 value, int precision)
        {
            return new UnityEngine.Vector4(value.x.HoldPrecision(precision), value.y.HoldPrecision(precision), value.z.HoldPrecision(precision), value.w.HoldPrecision(precision));
        }

        /// <summary>
        /// 判断区间
        /// </summary>
        /// <param name="value">被判断数</param>
        /// <param name="leftValue">左区间</param>
        /// <param name="rightValue">右区间</param>
        /// <returns></returns>
        public static bool IsBetweenTwo(this float value, float leftValue, float rightValue)
        {
            if (value.IsEqual(leftValue) || value.IsEqual(rightValue))
                return true;
            // This is true when value lies strictly between the two bounds in either order, since
            // exactly one difference is positive. Matches within Epsilon of either bound were
            // accepted above.
            return (value - leftValue > 0.0f) ^ (value - rightValue > 0.0f);
        }

        /// <summary>
        /// 是否为奇数
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public static bool IsOdd(int n)
        {
            // n & 1 is 1 for odd negatives as well, because two's complement keeps the low bit.
            // For example, -3 is odd.
            return Convert.ToBoolean(n & 1);
        }

        /// <summary>
        /// 计算正弦值。
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="angle">角度</param>
        public static float Sin(this float value, float angle)
        {
            // The input angle is in degrees and is converted to radians. For example, 90 degrees
            // gives π/2, so 2f.Sin(90) returns 2.
            double radian = (Math.PI * angle) / HalfCircleDegree;
            return (float)(value * Math.Sin(radian));
        }

        /// <summary>
        /// 计算余弦值。
        /// </summary>
        /// <param name="value">数值</param>
        /// <param name="angle">角度</param>
        public static float Cos(this float value, float angle)
        {
            double radian = (Math.PI * angle) / HalfCircleDegree;
            return (float)(value * Math.Cos(radian));
        }

        /// <summary>
        /// 计算他们的相对角度
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="endPos"></param>
        /// <returns></returns>
        public static double AngleOfPoint(this UnityEngine.Vector2 startPos, UnityEngine.Vector2 endPos)
        {
            // The result is in degrees within (-180, 180], measured counterclockwise from +x. For
            // example, (0,0) to (0,1) gives 90. Identical points give 0.
            return (Math.Atan2(endPos.y - startPos.y, endPos.x - startPos.x) * HalfCircleDegree / Math.PI);
        }
        #endregion
    }
}
