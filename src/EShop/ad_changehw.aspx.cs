/*
 * Loads one product, chosen by the hw_id request value, into the edit form's text boxes and radio
 * buttons. On the first load it also fills the two category dropdowns and writes every category
 * pair into the Want literal as JavaScript array statements. On every load it then selects the
 * product's current categories. The button hands the posted form to ad_changehwsave.aspx, which
 * saves the edits. TheSort_id and TheNsort_id carry the product's category ids from Page_Load to
 * DropDownListEval.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace eshop {
	/// <summary>
	/// ad_changehw 的摘要说明。
	/// 【主要功能】编辑商品信息
	/// 【注意省略】省略了添加商品分类的功能，
	/// 省略对输入内容的严格检查，没有限制长度，没有过滤特殊字符
	/// 【综述】编辑商品信息功能
	/// 1）有权限控制，必须登陆后才能浏览此页面
	/// 2）要编辑的商品信息包括：
	/// 商品名称，价钱，大类，子类，是否推荐，是否特价，
	/// 介绍成分，用法用量，详细介绍，厂商，商品编号，商品图片路径
	/// 生产日期，用户类型, 上架时间
	/// 3）以下省略了商品分类的编辑，DropDownListEval方法能够将DropDownList的选项在初始化之后
	/// 自动设置为对应商品所在的类别。
	/// 4）如果修改成功，显示修改成功字符串，否则显示修改失败字符串
	/// 【处理方法】
	/// 1）检查session，确保登陆用户拥有修改信息的权利，否则强制浏览器重定向到登陆页面
	/// 2）Page_Load
	/// 加载并显示现有的信息
	/// 3）myButton_Click
	/// 用转移语句重定向到ad_changehwsave页面，处理编辑信息
	/// </summary>
	public class ad_changehw : System.Web.UI.Page {
		protected System.Web.UI.WebControls.Literal Want;
		protected System.Web.UI.WebControls.DropDownList sort_id;
		protected System.Web.UI.WebControls.DropDownList Nsort_id;
		protected System.Web.UI.WebControls.Literal Group;
		protected System.Web.UI.WebControls.Button myButton;
		protected System.Web.UI.WebControls.TextBox hw_name;
		protected System.Web.UI.WebControls.TextBox hw_content;
		protected System.Web.UI.WebControls.TextBox hw_content2;
		protected System.Web.UI.WebControls.TextBox hw_cash;
		protected System.Web.UI.WebControls.TextBox hw_pic;
		protected System.Web.UI.WebControls.TextBox chubsh;
		protected System.Web.UI.WebControls.TextBox zhuang;
		protected System.Web.UI.WebControls.TextBox yeshu;
		protected System.Web.UI.WebControls.TextBox isbn;
		protected System.Web.UI.WebControls.TextBox pifa;
		protected System.Web.UI.WebControls.TextBox daili;
		protected System.Web.UI.WebControls.TextBox hw_sn;
		protected System.Web.UI.WebControls.TextBox hw_date;
		protected System.Web.UI.WebControls.TextBox kaiben;
		protected System.Web.UI.WebControls.RadioButton tuijian1;
		protected System.Web.UI.WebControls.RadioButton tuijian2;
		protected System.Web.UI.WebControls.RadioButton jia1;
		protected System.Web.UI.WebControls.RadioButton jia2;
		/// <summary>
		/// These are set from the loaded row in Page_Load and then used both to filter
		/// subcategories and to preselect both dropdowns.
		/// </summary>
		protected string TheSort_id;
		protected string TheNsort_id;
		Sort mysort=new Sort();
		Nsort mynsort=new Nsort();
		hw myhw=new hw();
		private void Page_Load(object sender, System.EventArgs e) {
			////////////////////////////////////////////////////////////
			//权限检查 
			if(Session["admin_name"]==null)
				Response.Redirect("ad_login.aspx");
			////////////////////////////////////////////////////////////
			// 在此处放置用户代码以初始化页面 
			try {

				// A missing hw_id or a failed lookup lands in the catch below, which shows the
				// not-found message.
				System.Data.DataRow dr=myhw.GetHw(Request["hw_id"]);

				// Text文本框 
				hw_name.Text=dr["hw_name"].ToString();
				pifa.Text=dr["pifa"].ToString();
				hw_cash.Text=dr["hw_cash"].ToString();
				daili.Text=dr["daili"].ToString();
				hw_sn.Text=dr["hw_sn"].ToString();
				chubsh.Text=dr["chubsh"].ToString();
				kaiben.Text=dr["kaiben"].ToString();
				hw_date.Text=dr["hw_date"].ToString();
				yeshu.Text=dr["yeshu"].ToString();
				isbn.Text=dr["isbn"].ToString();
				zhuang.Text=dr["zhuang"].ToString();
				hw_pic.Text=dr["hw_pic"].ToString();
				// Reverses the Functions.Encode that ad_changehwsave applies before the content is
				// stored.
				hw_content.Text=Functions.Decode(dr["hw_content"].ToString());
				hw_content2.Text=Functions.Decode(dr["hw_content2"].ToString());
				TheSort_id=dr["sort_id"].ToString();
				TheNsort_id=dr["Nsort_id"].ToString();

				// 检查控件 
				if(dr["tuijian"].ToString()=="True")
					tuijian1.Checked=true;
				else
					tuijian2.Checked=true;

				// A bit column converts to the text "True", so any other value, including DBNull,
				// selects the second radio button.
				if(dr["jia"].ToString()=="True")
					jia1.Checked=true;
				else
					jia2.Checked=true;

				// 分类 
				if(!IsPostBack) {
					DataTable dtSort=new DataTable();
					dtSort=mynsort.GetAllSort();
					// This is the starting value for the last category id added, so the first
					// row's id is compared against it.
					string hw_Sort="21232F297A57A5A743894A0E4A801FC";
					string hw_Nsort="21232F297A57A5A743894A0E4A801FC";
					for(int i=0;i<dtSort.Rows.Count;i++) {
						DataRow row=dtSort.Rows[i];

						// 将服务器内存中的大类，小类对信息填写到Want控件的Text属性中 
						// 按照规范，分别是分类图片唯一标号,小类图片的唯一标号，大类的中文名，小类的中文名
						Want.Text+=String.Format("Group[Groupcount++] = new Array(\"{0}\",\"{1}\",\"{2}\",\"{3}\");\n",
							row["sort_id"].ToString(),row["Nsort_id"].ToString(),HttpUtility.JavaScriptStringEncode(row["sort_name"].ToString()) ,HttpUtility.JavaScriptStringEncode(row["Nsort_name"].ToString()));

						// 准备分类信息
						if(Nsort_id.Items.FindByText(row["Nsort_id"].ToString())==null)
						{
							// Subcategories are added only for the product's own category, and a
							// row is skipped when its id matches the one just added.
							if(hw_Nsort!=row["Nsort_id"].ToString()&&TheSort_id==row["sort_id"].ToString()) {
								Nsort_id.Items.Add(new ListItem(row["Nsort_name"].ToString(),row["Nsort_id"].ToString()));
								hw_Nsort=row["Nsort_id"].ToString();
							}
						}
						if(sort_id.Items.FindByText(row["sort_id"].ToString())==null) {
							// Only consecutive repeats are collapsed, so the loop depends on row
							// order. For example, sort ids 1,1,2 give two items, but 1,2,1 give
							// three.
							if(hw_Sort!=row["sort_id"].ToString()) {
								sort_id.Items.Add(new ListItem(row["sort_name"].ToString(),row["sort_id"].ToString()));
								hw_Sort=row["sort_id"].ToString();
							}
						}

					}
				}

				// Runs on postbacks too, so the selection is reset to the stored categories on
				// every request.
				DropDownListEval(TheSort_id,TheNsort_id);
			} catch {
				Response.Write("此信息不存在或者已被删除");
			}
		}

		protected override void OnInit(EventArgs e) {
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

		private void myButton_Click(object sender, System.EventArgs e) {
			
			// Server.Transfer keeps the posted form fields, so the save page reads them through
			// Request. hw_id is passed again in the query string.
			Server.Transfer("ad_changehwsave.aspx?hw_id="+Request["hw_id"].ToString());
		}
        
		/// <summary>
		/// Selects items by stepping SelectedIndex until the value matches. For example, with
		/// values 3,5,7 and a target of 5, index 0 and then index 1 are selected, and the loop
		/// stops. If nothing matches, the last index tried stays selected.
		/// </summary>
		private void DropDownListEval(string TheSort_id, string TheNsort_id)
		{
			int i=0;
			try
			{
				// The bound comes from GetSortCount rather than the item count. If it is larger,
				// the assignment throws, and the empty catch leaves the selection where it
				// stopped.
				for( i=0;i<mysort.GetSortCount();i++)
				{
					this.sort_id.SelectedIndex=i;
					if(this.sort_id.SelectedItem.Value==TheSort_id)
					{
						break;
					}
				}
				// GetNsortBySort's return value is used as the number of subcategory items to step
				// through.
				for( i=0;i<mynsort.GetNsortBySort(TheSort_id);i++)
				{
					this.Nsort_id.SelectedIndex=i;
					if(this.Nsort_id.SelectedItem.Value==TheNsort_id)
					{
						break;
					}
				}
				
			}
			catch
			{
			}
		}
		#region Web 窗体设计器生成的代码
		private void InitializeComponent() {
			this.myButton.Click += new System.EventHandler(this.myButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
