/*
 * Parses text to int, for example "12" gives 12, while null, "abc" or "99999999999" give 0.
 */
namespace EvreTix.Common
{
    public static class DataConverter
    {
        /// <summary>
        /// 转为整数，空或非数字时为 0
        /// </summary>
        public static int CLng(string input)
        {
            int result;
            return int.TryParse(input, out result) ? result : 0;
        }
    }
}
