/*
 * Sends an unauthenticated request to the forms login page; the true argument ends the response so
 * the caller's page stops there.
 */
using System.Web;
using System.Web.Security;

namespace EvreTix.BLL
{
    public class B_Admin
    {
        /// <summary>
        /// 未登录时转到登录页并结束输出
        /// </summary>
        public static void CheckIsLogged()
        {
            HttpContext context = HttpContext.Current;
            if (!context.Request.IsAuthenticated)
            {
                context.Response.Redirect(FormsAuthentication.LoginUrl, true);
            }
        }
    }
}
