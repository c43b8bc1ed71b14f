/*
 * Answers a logged-in request with plain text: when the strtxt query value holds a content ID, it
 * writes regok if that content record exists and error if it does not.
 */
using System;
using System.Data;
using EvreTix.BLL;
using EvreTix.Model;

public partial class App_CheckCon : System.Web.UI.Page
{
    B_Content b_content = new B_Content();
    DataTable dt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {
        B_Admin.CheckIsLogged();
        // With no strtxt value, the response body stays empty.
        if (!string.IsNullOrEmpty(Request.QueryString["strtxt"]))
        {
            int id = Convert.ToInt32(Request.QueryString["strtxt"]);
            dt = b_content.Sel(id);
            if (dt.Rows.Count > 0 && dt != null)
            {
                Response.Write("regok");
            }
            else
            {
                Response.Write("error");
            }
        }
    }
}
