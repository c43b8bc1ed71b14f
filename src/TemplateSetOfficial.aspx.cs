/*
 * Lists apps as a grid of HTML cards, eight per page in rows of four, each with view, edit and
 * delete links, plus paging links below. Page_Load first handles a posted delete. GetTitle then
 * builds the grid markup into templatelist and calls Page_list to set the paging labels, links and
 * page drop-down. Both methods take the current page from the posted DropDownList1 value when
 * present, else from the CurrentPage query value, so they agree on the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Common;
using EvreTix.Model;

public partial class App_TemplateSetOfficial : System.Web.UI.Page
{
    

    protected void Page_Load(object sender, EventArgs e)
    {
        B_Admin.CheckIsLogged();
        id = DataConverter.CLng(Request.Form["delete"]);
        // A delete runs only when the posted token equals this session's ID; GetTitle renders that
        // token into every card's delete form. Deleting before GetTitle keeps the removed app out
        // of the grid built below.
        if (Request.Form["delete"] != null && Request.Form["token"] == Session.SessionID)
        {
            bll.Del(id);
        }
        GetTitle();
    }
    M_App mll = new M_App();
    B_App bll = new B_App();
    DataTable Dat = new DataTable();
    DataSet tableset = new DataSet();
    B_Content bcon = new B_Content();
    int id;
    /// <summary>
    /// 获取数据列
    /// </summary>
    public void GetTitle()
    {
        DataTable dt = bll.Sel();
        // Each card sits in a 25%-wide cell, which matches four cells per row.
        string biaotou = "<td width=\"25%\">@tables</td>";
        // @Thumbnail, @tempname, @author and @action are replaced for each row below.
        string template = "<table width=\"156\" height=\"210\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\" class=\"Template_box\">\r\n              <tr>\r\n                    <td><table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                    <tr>\r\n                      <td align=\"center\" bgcolor=\"#FFFFFF\"><table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                          <tr>\r\n                            <td height=\"130\" align=\"center\">@Thumbnail</td>\r\n                          </tr>\r\n                          <tr>\r\n                            <td height=\"59\" align=\"center\" valign=\"top\"><p style='line-height:16px;'> 名称：@tempname</p>\r\n                                <p style='line-height:16px;'> 作者：@author</p>\r\n                                 <p style='line-height:16px;'>@action</p>\r\n                            </td>\r\n                          </tr>\r\n                        </table></td>\r\n                    </tr>\r\n                  </table></tr>\r\n\t\t\t\t  </table></td>";
        string tablelist = "<tr class=\"tdbg\" align=\"center\" style=\"height: 230px;\">@table</tr>";
        string btablelist = "";

        if (dt != null && dt.Rows.Count > 0)
        {
            // A missing or zero page becomes page 1.
            int currpage = DataConverter.CLng(Request.Form["DropDownList1"] ?? Request.QueryString["CurrentPage"]); //获取当前页数
            int pagesize = 8;//每页显示数量
            if (currpage == 0)
                currpage = 1;
            int startindex;
            int lastindex;
            // Example: page 2 at 8 per page covers rows 8 to 15; with 11 rows, lastindex is
            // clamped from 16 to 11, so rows 8 to 10 are shown.
            startindex = (currpage - 1) * pagesize;
            lastindex = currpage * pagesize;
            if (lastindex > dt.Rows.Count)
                lastindex = dt.Rows.Count;

            // Page_list only sets the paging controls; the loop below reads dt.Rows directly by
            // index.
            Page_list(dt, "", pagesize);
            string btables = "";//表格体
            // Counts cells in the current row starting at 1; it is set to 0 when a row closes and
            // brought back to 1 by the increment at the loop end.
            int i = 1;
            for (int j = startindex; j < lastindex; j++)//循环数据库取出每页需要显示的数据
            {
                // Database values are HTML-encoded before they go into attributes or text.
                string Thumbnail = template.Replace("@Thumbnail", "<a  class=\"lightbox\"  alt=\"点击大图预览\"  href='/uploadfiles/" + HttpUtility.HtmlEncode(dt.Rows[j]["Clearimg"].ToString()) + "' title='" + HttpUtility.HtmlEncode(dt.Rows[j]["AppName"].ToString()) + "'> <img  onmouseover=\"this.style.border='1px solid #9ac7f0';\" onmouseout=\"this.style.border='1px solid #eeeeee';\"  alt=\"点击大图预览\"  onerror=\"this.onerror=null;this.src='/Images/nopic.gif'\" style=\"width:124px;height:111px;\" src='/uploadfiles/" + HttpUtility.HtmlEncode(dt.Rows[j]["Thumbnails"].ToString()) + "'></a>");
                string tempname = Thumbnail.Replace("@tempname", HttpUtility.HtmlEncode(dt.Rows[j]["AppName"].ToString()));
                // An empty Author shows a fixed placeholder name instead.
                if (dt.Rows[j]["Author"].ToString() == "")
                {
                    tempname = tempname.Replace("@author", "匿名");
                }
                else
                {
                    tempname = tempname.Replace("@author", HttpUtility.HtmlEncode(dt.Rows[j]["Author"].ToString()));
                }
                // The delete button posts the row ID as its value along with the session token
                // that Page_Load checks; the edit link passes ID, Type and NodeID to AddAPP.aspx.
                string cell = tempname.Replace("@action", "<a  rel=\"lightbox\"  alt=\"点击大图预览\"  href='/uploadfiles/" + HttpUtility.HtmlEncode(dt.Rows[j]["Clearimg"].ToString()) + "' title='" + HttpUtility.HtmlEncode(dt.Rows[j]["AppName"].ToString()) + "'> <img  alt=\"点击大图预览\" src='/App_Themes/AdminDefaultTheme/images/glassover.jpg'></a><a href='Default.aspx?NodeID=" + HttpUtility.HtmlEncode(dt.Rows[j]["NodeID"].ToString()) + "&ID=" + HttpUtility.HtmlEncode(dt.Rows[j]["ID"].ToString()) + "' target='_blank'>浏览</a> <a href='AddAPP.aspx?ID=" + HttpUtility.HtmlEncode(dt.Rows[j]["ID"].ToString()) + "&Type=" + HttpUtility.HtmlEncode(dt.Rows[j]["Type"].ToString()) + " &NodeID=" + HttpUtility.HtmlEncode(dt.Rows[j]["NodeID"].ToString()) + "' style='margin:0px 5px;'>修改</a><form method='post' style='display:inline' onsubmit=\"return confirm('确定删除？')\"><input type='hidden' name='token' value='" + Session.SessionID + "'/><button name='delete' value='" + HttpUtility.HtmlEncode(dt.Rows[j]["ID"].ToString()) + "'><img src='../../Images/no.gif' alt='删除'/></button></form><br/><a href='https://build.phonegap.com/plans/free-adobeid' target='_blank' style='margin:0px 5px;'>PhoneGap</a><a href='http://app.shellbuilder.example/Apps/WebShell/' target='_blank' >追信</a>");
                // A row closes once it holds pagesize / 2 = 4 cells.
                if (i == pagesize / 2)
                {
                    btables = btables + biaotou.Replace("@tables", cell);
                    btablelist = btablelist + tablelist.Replace("@table", btables);
                    btables = "";
                    i = 0;
                }
                else
                {
                    btables = btables + biaotou.Replace("@tables", cell);
                }
                // On the page's last item, a partly filled row is padded with empty cells and
                // closed. Example: 6 items leave i = 2 in the second row, so 2 blanks are added.
                // If that item just closed a row, i is 0 and nothing is added.
                if (j == lastindex - 1)
                {
                    if (i > 0)
                    {
                        int blanks = pagesize / 2 - i;
                        for (int k = 0; k < blanks; k++)
                        {
                            btables = btables + biaotou.Replace("@tables", "");
                        }
                        btablelist = btablelist + tablelist.Replace("@table", btables);
                    }
                }
                i++;
            }
            templatelist.Text = btablelist;
        }

    }

    /// <summary>
    /// Sets the paging controls for Cll: total count, current page, page count, first, previous,
    /// next and last links, and the drop-down of page numbers.
    /// </summary>
    public void Page_list(DataTable Cll, string order, int pagesize)
    {   // pagesize是每页显示条数
        int currPage;
        if (Request.Form["DropDownList1"] != null)
        {
            currPage = DataConverter.CLng(Request.Form["DropDownList1"]);
        }
        else
        {
            currPage = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        if (currPage <= 0)
        {
            currPage = 1;
        }
        PagedDataSource MypagedDataSource = new PagedDataSource();
        Cll.DefaultView.Sort = order;
        MypagedDataSource.DataSource = Cll.DefaultView;
        MypagedDataSource.AllowPaging = true;

        if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
        {
            MypagedDataSource.PageSize = Convert.ToInt32(Request.QueryString["txtPage"]);
        }
        if (Request.Form["txtPage"] != null && Request.Form["txtPage"] != "")
        {
            MypagedDataSource.PageSize = Convert.ToInt32(Request.Form["txtPage"]);
        }
        // Assigned last, so pagesize decides PageCount and the link values even when txtPage was
        // given.
        MypagedDataSource.PageSize = pagesize;//设置datatable每页显示数量
        MypagedDataSource.CurrentPageIndex = currPage - 1;//设置datatable分页当前页
        Allnum.Text = Cll.DefaultView.Count.ToString();
        // PageCount rounds up, so 11 rows at 8 per page give 2 pages.
        int MyPageCount = MypagedDataSource.PageCount;
        int prevpage = currPage - 1;
        int nextpage = currPage + 1;
        int endpage = MyPageCount;
        // On or past the last page, the next link points to the last page and is disabled.
        if (MyPageCount <= currPage)
        {
            nextpage = MyPageCount;
            this.Downpage.Enabled = false;
        }
        else
        {
            this.Downpage.Enabled = true;
        }
        // Previous from page 1 becomes 0, which the parsing above maps back to page 1; the
        // first-page link uses 0 the same way. The links write Currentpage, and query keys match
        // without regard to case.
        if (prevpage <= 0)
        {
            prevpage = 0;
            this.Prevpage.Enabled = false;
        }
        else
        {
            this.Prevpage.Enabled = true;
        }

        Toppage.Text = "<a href=?Currentpage=0&txtPage=" + MypagedDataSource.PageSize + ">首页</a>";
        Prevpage.Text = "<a href=?Currentpage=" + prevpage.ToString() + "&txtPage=" + MypagedDataSource.PageSize + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + nextpage.ToString() + "&txtPage=" + MypagedDataSource.PageSize + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + endpage.ToString() + "&txtPage=" + MypagedDataSource.PageSize + ">尾页</a>";
        Nowpage.Text = currPage.ToString();
        PageSize.Text = MyPageCount.ToString();

        // Filled only on first load, so the page numbers are not added again on each postback.
        if (!Page.IsPostBack)//当第一次加载页面时，绑定DropDownList控件
        {
            for (int i = 1; i <= MyPageCount; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }
    }
}
