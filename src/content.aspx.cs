/*
 * Shows one content item together with the list of items under the same node, for a logged-in
 * user. Page_Load finds the item by the GID query value, fills the title, fills the body text from
 * the item's own table, and fills the node name. It then sets the page title from the app record
 * named by the ID query value and binds the node's item list. NodeID, which Page_Load stores, is
 * what RepNodeBind and GetTitle read, so Page_Load must run first. GetTitle builds item links, and
 * GetColor and GetID each fetch the app again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class App_content : System.Web.UI.Page
{
  
    B_Content cll = new B_Content();
    DataTable dt = new DataTable();
    B_Model mll = new B_Model();
    M_ModelInfo mml = new M_ModelInfo();
    B_Node no = new B_Node();
    B_App bll = new B_App();
    M_App map = new M_App();
    string GID = "";
    string ModelID = "";
    string TableName = "";
    string NodeID = "";
    /// <summary>
    /// stat "99" and the empty title are passed unchanged to GetContentList as list filters; type
    /// stays 0.
    /// </summary>
    string stat = "99", title = "";
    int type;
    int ID;
  
    protected void Page_Load(object sender, EventArgs e)
    {
        B_Admin.CheckIsLogged();
        GID = Request.QueryString["GID"];
        ModelID = Request.QueryString["modeid"];
        cll.GetCommonData(DataConverter.CLng(GID));
        DataTable dtc = cll.Sel(DataConverter.CLng(GID));
        if (dtc.Rows.Count > 0)
        {
            Titles.Text = dtc.Rows[0]["Title"].ToString();
            // TableName names the table that GetContentByItems reads the body text from.
            TableName = dtc.Rows[0]["TableName"].ToString();
            NodeID = dtc.Rows[0]["NodeID"].ToString();
            DataTable dtcc = cll.GetContentByItems(TableName, DataConverter.CLng(GID));
            if (dtcc.Rows.Count > 0)
            {
                content.Text = dtcc.Rows[0]["content"].ToString();
            }

            M_Node mnXML = no.GetNodeXML(DataConverter.CLng(NodeID));

            NodeName.Text = mnXML.NodeName;
        }
        ID = DataConverter.CLng(Request.QueryString["ID"]);
        DataTable dtble = bll.Sel(ID);
        if (dtble.Rows.Count > 0)
        {
            // This sets the Page.Title property from the app's AppName.
            Title = dtble.Rows[0]["AppName"].ToString();
        }
        // If no content row was found, NodeID is still "" when the list is bound.
        RepNodeBind();
    }
    private void RepNodeBind()
    {
        M_Node mnXML = no.GetNodeXML(DataConverter.CLng(NodeID));
        DataTable dtc = cll.GetContentList(DataConverter.CLng(NodeID), stat, title, type);
        Egv.DataSource = dtc;
        Egv.DataBind();
    }
    public string GetTitle(string GID, string NodeID, string Title, string ModelID)
    {
        string returns = "";
        if (NodeID == this.NodeID.ToString())
        {
            // Only Title goes through BaseClass.CheckInjection. The ID is read again from the
            // query and converted with DataConverter.CLng.
            returns = "<a href=\"Content.aspx?GID=" + GID + "&modeid=" + ModelID + "&NodeID=" + NodeID + "&ID=" + DataConverter.CLng(Request.QueryString["ID"]) + "\"  target='_self'>" + BaseClass.CheckInjection(Title) + "</a>";
        }
        else
        {
            returns = "<a href=\"Content.aspx?GID=" + GID + "&modeid=" + ModelID + "&NodeID=" + NodeID + "&ID=" + DataConverter.CLng(Request.QueryString["ID"]) + "\"   target='_self'>" + BaseClass.CheckInjection(Title) + "</a>";
        }
        return returns;
    }
    protected string GetColor()
    {
        int AppID = DataConverter.CLng(Request.QueryString["ID"]);
        // Each call queries the app again and replaces the shared dt field.
        dt = bll.Sel(AppID);
        string rid = "";
        if (dt.Rows.Count > 0 && dt.Rows[0]["Colors"] != null)
        {
            rid = dt.Rows[0]["Colors"].ToString();
        }
        // Returns "" when no app row is found.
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
