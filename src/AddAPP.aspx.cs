/*
 * Adds or edits an app record. On first load with an ID query value, Page_Load fills the form from
 * bll.Select. Button1_Click copies the form into model, checks the name or the target content,
 * then inserts or updates and writes a config.xml. An app is tied either to a node picked in
 * LstNodes (Type 0) or to a content ID typed in TxtCom (Type 1), chosen by whether Hids.Value is
 * 0. createXMLFile reads the form controls plus model.Furl, so it must run after Button1_Click has
 * set Furl.
 */
using System;
using System.Data;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;
using System.Xml;

public partial class manage_APP_AddAPP : CustomerPageAction
{
    B_App bll = new B_App();
    /// <summary>
    /// Starts as a blank M_App on every request, so the add path fills an empty record; the edit
    /// path replaces it with the stored one.
    /// </summary>
    M_App model = new M_App();
    B_Node b_Node = new B_Node();
    B_Content b_content = new B_Content();
    DataTable dt = new DataTable();
    /// <summary>
    /// Set only in Page_Load on first load, so it is 0 on postback; that is why Button1_Click
    /// parses the ID query value again.
    /// </summary>
    int ID;
    protected void Page_Load(object sender, EventArgs e)
    {
        B_Admin.CheckIsLogged();
        if (!IsPostBack)
        {
            ID = DataConverter.CLng(Request.QueryString["ID"]);
            model = bll.Select(ID);
            // The node list is bound before the edit fields are filled, so LstNodes.SelectedValue
            // can be set afterward.
            dt = b_Node.GetNodeListContainXML(0);
            LstNodes.DataSource = dt;
            LstNodes.DataTextField = "NodeName";
            LstNodes.DataValueField = "NodeID";
            LstNodes.DataBind();
            if (Request.QueryString["ID"] != null)
            {
                TextAppName.Text = model.AppName;
                // Type 0 means NodeID is a node shown in the list; any other Type puts NodeID into
                // TxtCom as a content ID.
                if (model.Type == 0)
                {
                    LstNodes.SelectedValue = model.NodeID.ToString();
                }
                else
                {
                    TxtCom.Text = model.NodeID.ToString();
                }
                Clearimg.Text = model.Clearimg;
                Thumbnails.Text = model.Thumbnails;
                Author.Text = model.Author;
                Description.Text = model.Description;
                Furl.Value = model.Furl;
                ColorDefault.Text = model.Colors;
                Label1.Text = "修改";
            }

        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.QueryString["ID"] != null)
        {
            int id = DataConverter.CLng(Request.QueryString["ID"]);
            // On edit the stored record is reloaded, so fields not on the form, such as AddTime,
            // keep their saved values before the form values overwrite the rest.
            model = bll.Select(id);
        }
        model.AppName = TextAppName.Text;
        model.Thumbnails = Thumbnails.Text;
        model.Clearimg = Clearimg.Text;
        model.Description = Description.Text;
        model.Colors = ColorDefault.Text;
        model.Author = Author.Text;
        // Rebuilt on every save from year, month, day, hour, minute and second appended with no
        // padding or separator, so an edit also points the app at a new folder; for example hour
        // 9, minute 5, second 30 contribute "9530".
        model.Furl = "/App/" + System.DateTime.Now.Year + System.DateTime.Now.Month + System.DateTime.Now.Day + System.DateTime.Now.Hour + System.DateTime.Now.Minute + System.DateTime.Now.Second;
        if (Request.QueryString["ID"] != null)
        {
            // Hids.Value picks the link kind; Convert.ToInt32 throws if it is empty or not a
            // number.
            if (Convert.ToInt32(Hids.Value) == 0)
            {
                model.NodeID = Convert.ToInt32(LstNodes.SelectedValue);
                model.Type = 0;
                bll.Update(model);
                createXMLFile();
                function.JsAlert("修改成功！", "TemplateSetOfficial.aspx?type=" + Request["type"]);
            }
            else
            {
                // A content ID is accepted only when b_content.Sel returns a row for it; otherwise
                // an error is shown and nothing is saved.
                dt = b_content.Sel(DataConverter.CLng(TxtCom.Text));
                if (dt.Rows.Count > 0 && dt != null)
                {
                    model.NodeID = Convert.ToInt32(TxtCom.Text);
                    model.Type = 1;
                    bll.Update(model);
                    createXMLFile();
                    function.JsAlert("修改成功！", "TemplateSetOfficial.aspx?type=" + Request["type"]);
                }
                else
                {
                    LblNewMessage.Text = "<font color=red>该内容不存在！</font>";
                }
            }

        }
        else
        {
            if (TextAppName.Text.Trim() != null && TextAppName.Text.Trim() != "")
            {
                // A new app needs a non-blank name that no stored record has; any row from
                // SelByAppName blocks the insert.
                DataTable dtss = bll.SelByAppName(TextAppName.Text.Trim());
                if (dtss.Rows.Count > 0)
                {
                    LblMessage.Text = "<font color=red>此应用名称已存在，请重新输入！</font>";
                }
                else
                {
                    if (Convert.ToInt32(Hids.Value) == 0)
                    {
                        // An empty list selection stops here, before Convert.ToInt32 would fail on
                        // it.
                        if (string.IsNullOrEmpty(LstNodes.SelectedValue))
                        {
                            LblNewMessage.Text = "<font color=red>请选择栏目ID</font>";
                            return;
                        }

                        model.NodeID = Convert.ToInt32(LstNodes.SelectedValue);
                        model.AppName = TextAppName.Text.Trim();
                        // AddTime is set only on insert; updates keep the value loaded by
                        // bll.Select.
                        model.AddTime = System.DateTime.Now;
                        model.Type = 0;
                        bll.Insert(model);
                        createXMLFile();
                        // The script alerts and then sends the browser to the list page; the label
                        // reset below only affects the page rendered behind it.
                        Response.Write("<script>alert('添加成功！！！');location.href='TemplateSetOfficial.aspx';</script>");
                        LblMessage.Text = "";
                    }
                    else
                    {
                        dtss = b_content.Sel(DataConverter.CLng(TxtCom.Text));
                        if (dtss.Rows.Count > 0 && dtss != null)
                        {
                            model.NodeID = Convert.ToInt32(TxtCom.Text);
                            model.AppName = TextAppName.Text.Trim();
                            model.AddTime = System.DateTime.Now;
                            model.Type = 1;
                            bll.Insert(model);
                            createXMLFile();
                            Response.Write("<script>alert('添加成功！！！');location.href='TemplateSetOfficial.aspx';</script>");
                            LblMessage.Text = "";
                        }
                        else
                        {
                            LblNewMessage.Text = "<font color=red>该内容不存在！</font>";
                        }
                    }

                }
            }
            else
            {
                LblMessage.Text = "<font color=red>请输入应用名称</font>";
            }
        }
    }

    /// <summary>
    /// Writes a widget config.xml in the W3C widgets namespace, with the gap prefix declared on the
    /// root. It fills name, description, author, icon and splash from the current form values, and
    /// icon and splash text are "/UploadFiles/" plus the stored file name. The file goes in the
    /// application base folder joined with model.Furl; CreateDirectory makes that folder when
    /// missing.
    /// </summary>
    public void createXMLFile()
    {
        XmlDocument _doc = new XmlDocument();
        _doc.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><widget xmlns =\"http://www.w3.org/ns/widgets\" xmlns:gap = \"http://phonegap.com/ns/1.0\"   id= \"com.phonegap.example\"  version= \"1.0.0\"></widget>");
        XmlElement _widget = _doc.DocumentElement;

        // Children are created in the root's namespace so they serialize without an empty xmlns
        // declaration.
        XmlElement _name = _doc.CreateElement("name", _widget.NamespaceURI);
        _name.InnerText = TextAppName.Text;
        _widget.AppendChild(_name);

        _name = _doc.CreateElement("description", _widget.NamespaceURI);
        _name.InnerText = Description.Text;
        _widget.AppendChild(_name);

        _name = _doc.CreateElement("author", _widget.NamespaceURI);
        _name.InnerText = Author.Text;
        _widget.AppendChild(_name);

        _name = _doc.CreateElement("icon", _widget.NamespaceURI);
        _name.InnerText = "/UploadFiles/" + Thumbnails.Text;
        _name.SetAttribute("src", "icons/icon.png");
        // The role attribute goes into the gap namespace, looked up from the prefix declared on
        // the root.
        _name.SetAttribute("role", _widget.GetNamespaceOfPrefix("gap"), "default");
        _widget.AppendChild(_name);

        // Uses the qualified name gap:splash with the same namespace looked up from the root.
        _name = _doc.CreateElement("gap:splash", _widget.GetNamespaceOfPrefix("gap"));
        _name.InnerText = "/UploadFiles/" + Clearimg.Text;
        _widget.AppendChild(_name);
        string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + model.Furl;
        System.IO.Directory.CreateDirectory(path);
        string p = path + "/config.xml";
        _doc.Save(p);
    }
}
