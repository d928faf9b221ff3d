/*
 * Comment page for one product, whose id comes from the id query value; the button transfers to
 * Comment_Save.aspx with that id.
 */
namespace eshop
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///		addly 的摘要说明。
	/// </summary>
    public class addly : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button addlybutton;
        private string hw_id;
        private void Page_Load(object sender, System.EventArgs e)
        {
            ///取得商品编号，若没有商品编号，跳转到首页
            try
            {
                // A missing id makes Trim throw on null. The catch turns that into an empty id,
                // and an empty or blank id sends the visitor to index.aspx.
                hw_id = Request.QueryString["id"].Trim();
            }
            catch
            {
                hw_id = "";
            }
            if (hw_id == "") Response.Redirect("index.aspx");
        }

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
        /// 转到评论处理器
        private void addlybutton_Click(object sender, System.EventArgs e)
        {
            // Page_Load runs first on the postback, so hw_id has already been read from the query
            // string again.
            Server.Transfer("Comment_Save.aspx?id=" + hw_id );
        }
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.addlybutton.Click += new System.EventHandler(this.addlybutton_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion
    }
}
