/*
 * Renders an app's photo detail page for a logged-in administrator. On the first request it reads
 * the model, node and app IDs from the query string. It then loads the node's first content row
 * and binds that row's item data to DetailsView1, and sets the title label from the app record.
 * GetColor and GetID are called from the markup; each one queries the app record again by the same
 * ID and stores it in the shared dt field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.BLL;

public partial class App_PhotoLook : System.Web.UI.Page, IRequiresSessionState
{
    protected Label labTitle;
    protected DetailsView DetailsView1;
    protected HiddenField HdnModelID;
    protected HtmlForm form1;

    B_ModelField bfield = new B_ModelField();
    B_Content bc = new B_Content();
    B_Node bn = new B_Node();
    B_Role RLL = new B_Role();
    B_Comment bco = new B_Comment();
    B_Model bm = new B_Model();
    B_Admin babll = new B_Admin();
    B_NodeRole bNr = new B_NodeRole();
    B_User buser = new B_User();
    B_App bll = new B_App();
    DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        B_Admin.CheckIsLogged();
        if (!IsPostBack)
        {
            // A missing or empty modeid becomes "0", which triggers the error message; the value
            // is kept in HdnModelID so postbacks can still read it.
            string ModelId = string.IsNullOrEmpty(Request.QueryString["modeid"]) ? "0" : Request.QueryString["modeid"];
            if (ModelId == "0")
            {
                function.WriteErrMsg("参数出错");
            }
            HdnModelID.Value = ModelId;
            int NodeId = Convert.ToInt32(Request.QueryString["NodeID"]);
            int ID = DataConverter.CLng(Request.QueryString["ID"]);
            // This local dt hides the field dt, so the app row loaded here is not reused by
            // GetColor or GetID.
            DataTable dt = bll.Sel(ID);
            //========读取节点DataTable
            DataTable Ndt = bc.Sel("NodeID=" + NodeId, "GeneralID");
            //========根据表名和GeneralID读取内容DataTable并绑定
            if (Ndt.Rows.Count > 0 && Ndt != null)
            {
                // The content table name and GeneralID are taken from the first matching row only,
                // so any later rows for the node are ignored.
                DataTable Cdt = bc.GetContentByItems(Ndt.Rows[0]["TableName"].ToString(), Convert.ToInt32(Ndt.Rows[0]["GeneralID"]));
                if (Cdt != null && Cdt.Rows.Count > 0)
                {
                    DetailsView1.DataSource = Cdt.DefaultView;
                    DetailsView1.DataBind();
                }
            }
            if (dt.Rows.Count > 0)
            {
                this.labTitle.Text = dt.Rows[0]["AppName"].ToString();
            }
        }
    }
    /// <summary>
    /// 调用应用
    /// </summary>
    protected string GetColor()
    {
        int ID = DataConverter.CLng(Request.QueryString["ID"]);
        // The app row is fetched again on each call and left in the field dt.
        dt = bll.Sel(ID);
        string data = "";
        if (dt.Rows.Count > 0 && dt.Rows[0]["Colors"] != null)
        {
            data = dt.Rows[0]["Colors"].ToString();
        }
        // Returns an empty string when no app row matches the ID.
        return data;
    }
    protected string GetID()
    {
        int ID = DataConverter.CLng(Request.QueryString["ID"]);
        dt = bll.Sel(ID);
        string data = "";
        if (dt.Rows.Count > 0 && dt.Rows[0]["NodeID"] != null)
        {
            // Returns the app's NodeID as text, or an empty string when no record matches.
            data = dt.Rows[0]["NodeID"].ToString();
        }
        return data;
    }
}
