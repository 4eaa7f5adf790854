/*
 * Reads the app's version string and turns dotted version strings into comparable integers.
 */
using UnityEngine;

namespace com.bribevex.Common
{
    /// <summary>
    /// 应用版本号工具。
    /// </summary>
    public static class Version
    {
        public static string GetAndroidAppVersion()
        {
            return Application.version;
        }

        /// <summary>
        /// "1.2.3" 转成 10203（每段占两位）；null 或空串为 0。
        /// </summary>
        public static int GetVersionNum(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                return 0;
            }
            int result = 0;
            // Each part shifts the total by two decimal places, so parts stay distinct only within
            // 0..99, and a part that fails to parse counts as 0. "1.2" gives 102 but "1.2.0" gives
            // 10200, so only strings with the same number of parts compare correctly.
            foreach (var part in version.Trim().Split('.'))
            {
                int number;
                int.TryParse(part, out number);
                result = result * 100 + number;
            }
            return result;
        }
    }
}
