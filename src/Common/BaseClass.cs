/*
 * HTML-encodes text through HttpUtility, so characters like < and & display literally.
 */
using System.Web;

namespace EvreTix.Common
{
    public static class BaseClass
    {
        /// <summary>
        /// 使文本可以安全地放在 HTML 中
        /// </summary>
        public static string CheckInjection(string text)
        {
            return HttpUtility.HtmlEncode(text);
        }
    }
}
