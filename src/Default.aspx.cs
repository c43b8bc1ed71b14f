/*
 * Shows one app's page. After the login check, it redirects to Photolook.aspx when the NodeID
 * query value matches the NodeID of any content row returned for ModelID=3. Otherwise it binds a
 * paged node list and gives the markup the app's name, color and node ID. Nothing after the
 * content lookup runs when that lookup returns no rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;
public partial class App_Default : System.Web.UI.Page
{
    B_App bll = new B_App();
    B_Content bcon = new B_Content();
    M_App mll = new M_App();
    DataTable dt = new DataTable();
    B_Node nodeBll = new B_Node();
    protected void Page_Load(object sender, EventArgs e)
    {
        B_Admin.CheckIsLogged();
        DataTable bcons = bcon.Sel("ModelID=3", "GeneralID");
        int ID = 0;
        // A missing NodeID reads as null, which passes this test, and Convert.ToInt32(null)
        // returns 0; an empty value skips parsing. Both cases leave ID at 0.
        if (Request.QueryString["NodeID"] != "")
        {
            ID = Convert.ToInt32(Request.QueryString["NodeID"]);
        }
        if (bcons != null && bcons.Rows.Count > 0)
        {
            for (int n = 0; n < bcons.Rows.Count; n++)
            {
                if (bcons.Rows[n]["NodeID"].ToString().Equals(ID.ToString()))
                {
                    // Response.Redirect ends the response here, so the rest of the loop and the
                    // binding below don't run.
                    Response.Redirect("Photolook.aspx?modeid=3&NodeID=" + ID + "&ID=" + DataConverter.CLng(Request.QueryString["ID"]));
                }
            }

            int AppID = DataConverter.CLng(Request.QueryString["ID"]);
            dt = bll.Sel(AppID);
            if (!IsPostBack)
            {
                if (dt.Rows.Count > 0)
                {
                    Label1.Text = HttpUtility.HtmlEncode(dt.Rows[0]["AppName"].ToString());
                    Title = dt.Rows[0]["AppName"].ToString();
                }
                DataBind();
            }
        }
    }
    /// <summary>
    /// CurrentPageIndex stays at 0, so only the first 10 nodes are bound.
    /// </summary>
    private void DataBind(string key = "")
    {
        PagedDataSource p = new PagedDataSource();
        p.DataSource = nodeBll.GetAllList().DefaultView;
        p.AllowPaging = true;
        p.PageSize = 10;
        nodeRepeater.DataSource = p;
        nodeRepeater.DataBind();
    }
    /// <summary>
    /// Each call queries bll.Sel again for the ID query value and returns an empty string when no
    /// row is found.
    /// </summary>
    protected string GetColor()
    {
        int AppID = DataConverter.CLng(Request.QueryString["ID"]);
        dt = bll.Sel(AppID);
        string rid = "";
        if (dt.Rows.Count > 0 && dt.Rows[0]["Colors"] != null)
        {
             rid = dt.Rows[0]["Colors"].ToString();
        }
        return rid;
    }
    protected string GetID()
    {
        int AppID = DataConverter.CLng(Request.QueryString["ID"]);
        dt = bll.Sel(AppID);
        string rid = "";
        if (dt.Rows.Count > 0 && dt.Rows[0]["NodeID"] != null)
        {
            rid = dt.Rows[0]["NodeID"].ToString();
        }
        return rid;
    }
}
