/*
 * Prepares the page for adding an hw record and hands its posted form to the save page. On first
 * load, each row from mynsort.GetAllSort becomes one line of JavaScript in the Want literal, and
 * the sort_id drop-down gets its sort entries. The button then moves the request to
 * ad_addhwsave.aspx, which reads the same form fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace eshop
{
    public class ad_addhw : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal Want;
        protected System.Web.UI.WebControls.DropDownList sort_id;
        protected System.Web.UI.WebControls.DropDownList Nsort_id;
        protected System.Web.UI.WebControls.Literal Group;
        protected System.Web.UI.WebControls.Button myButton;
        Nsort mynsort = new Nsort();

        /// <summary>
        /// Response.Redirect ends the response, so a request without admin_name in session never
        /// reaches the list building below.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (Session["admin_name"]==null)
            Response.Redirect("ad_login.aspx");
            // Built only on the first request, because both Want.Text and the drop-down are
            // appended to rather than reset.
            if (!this.IsPostBack)
            {
                DataTable dt=new DataTable();
                dt=mynsort.GetAllSort();
                // t_id holds the last sort_id added to the drop-down, starting from a fixed
                // string, so a run of adjacent rows of one sort adds a single item.
                string t_id="21232F297A57A5A743894A0E4A801FC";
                for (int i = 0; i < dt.Rows.Count; i++) 
                {
                    DataRow dr;
                    dr = dt.Rows[i];
                    // Example: a row with sort_id 3 and Nsort_id 7 emits Group[Groupcount++] = new
                    // Array("3","7",sortName,NsortName); the two names are JavaScript-escaped so
                    // quotes inside them keep the string literals intact.
                    Want.Text=Want.Text+string.Format("Group[Groupcount++] = new Array(\"{0}\",\"{1}\",\"{2}\",\"{3}\");\n",dr["sort_id"].ToString(),dr["Nsort_id"].ToString(),HttpUtility.JavaScriptStringEncode(dr["sort_name"].ToString()),HttpUtility.JavaScriptStringEncode(dr["Nsort_name"].ToString()));

                    // An item is added only when no existing item has this sort_id as its text and
                    // the sort_id differs from the last one added.
                    if (sort_id.Items.FindByText(dr["sort_id"].ToString())==null && t_id!=dr["sort_id"].ToString() ) 
                    {
                        sort_id.Items.Add(new ListItem(dr["sort_name"].ToString(),dr["sort_id"].ToString()));
                        t_id=dr["sort_id"].ToString();
                    }
                }
            }
        }

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.myButton.Click += new System.EventHandler(this.myButton_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Server.Transfer runs ad_addhwsave.aspx within this same request, so that page's Request
        /// lookups see the fields posted here.
        /// </summary>
        private void myButton_Click(object sender, System.EventArgs e)
        {
            Server.Transfer("ad_addhwsave.aspx");
        }
    }
}
