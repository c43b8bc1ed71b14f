/*
 * Builds a navigation page for a logged-in administrator that lists the content items of one node.
 * Page_Load reads NodeID from the query string before calling RepNodeBind. RepNodeBind loads the
 * node's content list into the Egv repeater, using empty status and title filters and type 1.
 * Page_Load then sets the page title from the app record selected by ID. GetTitle and GetT format
 * titles for the repeater template through BaseClass.CheckInjection, and GetTitle wraps each title
 * in a link to Content.aspx that carries the current app ID forward.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using EvreTix.Common;
using EvreTix.BLL;
using EvreTix.Model;

public partial class App_demos_docs_nav : System.Web.UI.Page, IRequiresSessionState
{
    protected Label Label1;
    protected Repeater Egv;
    protected HtmlForm form1;

    B_Content cll = new B_Content();
    DataTable dt = new DataTable();
    B_Model mll = new B_Model();
    M_ModelInfo mml = new M_ModelInfo();
    B_Node no = new B_Node();
    B_App bll = new B_App();
    M_App map = new M_App();
    /// <summary>
    /// Assigned from the query string in Page_Load on every request, postbacks included;
    /// RepNodeBind and GetTitle both read it.
    /// </summary>
    String NodeID = "";
    String stat = "";
    String title = "";
    int type = 1;
    int ID;

    protected void Page_Load(object sender, EventArgs e)
    {
        B_Admin.CheckIsLogged();
        // Must be set before RepNodeBind runs, because RepNodeBind converts it to a number for the
        // node and content queries.
        NodeID = Request.QueryString["NodeID"];
        RepNodeBind();
        ID = DataConverter.CLng(Request.QueryString["ID"]);
        DataTable dt = bll.Sel(ID);
        if (dt.Rows.Count > 0)
        {
            this.Title = dt.Rows[0]["AppName"].ToString();
        }
    }
    /// <summary>
    /// 绑定左侧栏目
    /// </summary>
    private void RepNodeBind()
    {
        no.GetNodeXML(DataConverter.CLng(NodeID));
        // The empty stat and title strings and type 1 are the fixed filters for the listing.
        DataTable dt = cll.GetContentList(DataConverter.CLng(NodeID), stat, title, type);
        this.Egv.DataSource = dt;
        this.Egv.DataBind();
    }
    public string GetTitle(string GID, string NodeID, string Title, string ModelID)
    {
        string str = "";

        if (NodeID == this.NodeID.ToString())
        {
            // The app ID is URL-encoded from the current query string, so each item link keeps the
            // page's app context when it opens Content.aspx in the same frame.
            str = "<a href=\"Content.aspx?GID=" + GID + "&modeid=" + ModelID + "&NodeID=" + NodeID + "&ID=" + HttpUtility.UrlEncode(Request.QueryString["ID"]) + "\"  target='_self'>" + BaseClass.CheckInjection(Title) + "</a>";
        }
        else
        {
            str = "<a href=\"Content.aspx?GID=" + GID + "&modeid=" + ModelID + "&NodeID=" + NodeID + "&ID=" + HttpUtility.UrlEncode(Request.QueryString["ID"]) + "\"  target='_self'>" + BaseClass.CheckInjection(Title) + "</a>";
        }
        return str;
    }
    public string GetT(string Title)
    {
        string str = "";
        if (NodeID == NodeID.ToString())
        {
            // Only the CheckInjection-processed title is returned, with no link markup around it.
            str = BaseClass.CheckInjection(Title);
        }
        else
        {
            str = BaseClass.CheckInjection(Title);
        }
        return str;
    }   
    /// <summary>
    /// 调用应用
    /// </summary>
    protected string GetColor()
    {
        int ID = DataConverter.CLng(Request.QueryString["ID"]);
        // Each call queries the app record again and overwrites the field dt.
        dt = bll.Sel(ID);
        string data = "";
        if (dt.Rows.Count > 0 && dt.Rows[0]["Colors"] != null)
        {
            data = dt.Rows[0]["Colors"].ToString();
        }
        return data;
    }
    protected string GetID()
    {
        int ID = DataConverter.CLng(Request.QueryString["ID"]);
        dt = bll.Sel(ID);
        string data = "";
        if (dt.Rows.Count > 0 && dt.Rows[0]["NodeID"] != null)
        {
            // Returns the NodeID stored on the app record as text, or an empty string when no app
            // matches.
            data = dt.Rows[0]["NodeID"].ToString();
        }
        return data;
    }
}
