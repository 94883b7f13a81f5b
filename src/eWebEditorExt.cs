/*
 * Renders a rich-text editor as a hidden textarea carrying the HTML-encoded Text, followed by an
 * iframe that loads the editor page. Settings and text live in ViewState, and each getter falls
 * back to a default when its key is unset. On postback, ASP.NET hands the value posted under the
 * textarea's name, which is UniqueID, to LoadPostData, and that value replaces Text. The nested
 * converter supplies the style names offered in the designer's property grid.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Specialized;


namespace eWebEditorExt.UI
{
	///
	/// eWebEditor.NET 编辑器 服务器端控件
	///
	[
	DefaultProperty("Text"), 
	ToolboxData("<{0}:eWebEditorExt runat=server></{0}:eWebEditorExt>")
	]
	public class eWebEditorExt : System.Web.UI.Control, IPostBackDataHandler
	{

		/// 
		/// 编辑器文件存放路径
		/// 
		[
		Bindable(true),
		Category("eWebEditorExt"),
		DefaultValue("eWebEditorExt/"),
		Description("编辑器文件存放路径"),
		Localizable(true)
		]
		public string eWebEditorExtPath 
		{
			get 
			{
				// A missing ViewState entry yields null, so the default applies until a value is
				// set; assigning null brings the default back.
				string s = (string) ViewState["eWebEditorExtPath"];
				return (s == null) ? "eWebEditorExt/" : s;
			}

			set 
			{
				ViewState["eWebEditorExtPath"] = value;
			}
		}
	    

		/// 
		/// 编辑器样式
		///   当前公布了9种预置样式(默认style=blue): 
		///   序号 style值 样式名称
		///	   0 blue          蓝调
		///	   1 coolblue      酷蓝
		///		 2 light         原白
		///	   3 popup         流行
		///	   4 mini          迷你(图片很小的)
		///   5 gray          灰白
		///	   6 3d            立体
		///	   7 red           洋红
		///	   8 yellow        橙黄
		/// 
		[
		Bindable(true),
		Category("eWebEditorExt"),
		DefaultValue("blue"),
		Description("编辑器样式"),
		Localizable(true),
		TypeConverter(typeof(eWebEditorStyleList))
		]
		public string eWebEditorExtStyle
		{
			get 
			{
				string s = (string) ViewState["eWebEditorExtStyle"];
				return (s == null) ? "blue" : s;
			}

			set 
			{
				ViewState["eWebEditorExtStyle"] = value;
			}
		}


		/// 
		/// 编辑器宽度
		/// 
		[
		Bindable(true),
		Category("eWebEditorExt"),
		DefaultValue("100%"),
		Description("编辑器宽度"),
		Localizable(true)
		]
		public string Width
		{
			get 
			{
				string s = (string) ViewState["Width"];
				return (s == null) ? "100%" : s;
			}

			set 
			{
				ViewState["Width"] = value;
			}
		}

		/// 
		/// 编辑器高度
		/// 
		[
		Bindable(true),
		Category("eWebEditorExt"),
		DefaultValue("350px"),
		Description("编辑器高度"),
		Localizable(true)
		]
		public string Height
		{
			get 
			{
				string s = (string) ViewState["Height"];
				return (s == null) ? "350px" : s;
			}

			set 
			{
				ViewState["Height"] = value;
			}
		}

		/// 
		/// 编辑器文本
		/// 
		[
		Bindable(true),
		Category("eWebEditorExt"),
		DefaultValue(""),
		Description("编辑器文本"),
		Localizable(true)
		]
		public string Text
		{
			get 
			{
				// Reads the text from ViewState, returning an empty string rather than null when
				// nothing has been stored yet.
				if (! object.Equals(ViewState["eWebEdotorText"], null) ) 
					return (string) ViewState["eWebEdotorText"];
				else
					return "";
			}

			set 
			{
				ViewState["eWebEdotorText"] = value;
			}
		}
 

// ----------------------------------------------------------

		 
		#region IPostBackDataHandler 成员

		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
		{
			// The key is the control's UniqueID, because Render names the textarea with it. If
			// that field is absent from the post, postedText is null; it then differs from the ""
			// returned for unset Text, so Text is set to null and the method returns true.
			string postedText = postCollection[postDataKey];

			// String inequality here compares contents, so an unchanged post leaves ViewState
			// alone and reports no change.
			if (postedText != Text)
			{
				Text = postedText;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Has an empty body, so a true result from LoadPostData leads to no event for page code.
		/// </summary>
		public void RaisePostDataChangedEvent()
		{
		}
		#endregion

		#region 重载
		protected override void Render(System.Web.UI.HtmlTextWriter writer) 
		//以 textarea 方式输入
		{
			// HtmlEncode keeps markup in Text as literal textarea content. With the defaults and a
			// UniqueID of "Editor1", the iframe src becomes
			// "eWebEditorExt/jc_editor/ewebeditor.htm?id=Editor1&style=blue", with width "100%"
			// and height "350px". The path is joined without adding a slash, so it must end in
			// one.
			writer.Write("<textarea name=\"" + this.UniqueID + "\" id=\"" + this.UniqueID + "\" style=\"display:none;\">" + HttpUtility.HtmlEncode(Text) + "</textarea>\n");

			// 产生 ewebeditor 编辑器
			writer.Write("<iframe src=\"" + eWebEditorExtPath + "jc_editor/ewebeditor.htm?id="  + UniqueID + "&style=" + eWebEditorExtStyle + "\" frameborder=\"0\" scrolling=\"no\" width=\"" + Width + "\" HEIGHT=\"" + Height + "\"></iframe>");
		}
		#endregion

		#region eWebEditorStyleList 类定义: Styles 下拉列表
		public class eWebEditorStyleList : StringConverter //自定义控件属性类型的扩展以支持VS.NET可视化属性编辑
		/// 
		/// eWebEditorStyleList
		/// 
		/// 当前公布了9种预置样式(默认style=blue): 
		///   序号 style值 样式名称
		///	   0 blue          蓝调
		///	   1 coolblue      酷蓝
		///		 2 light         原白
		///	   3 popup         流行
		///	   4 mini          迷你(图片很小的)
		///   5 gray          灰白
		///	   6 3d            立体
		///	   7 red           洋红
		///	   8 yellow        橙黄
		/// 
		{
			//Overrides the GetStandardValuesSupported method of TypeConverter.
			public override bool GetStandardValuesSupported(ITypeDescriptorContext context) 
			{
				// Returning true makes the designer show a drop-down list for properties that use
				// this converter.
				return true;
			}

			//Overrides the GetStandardValues method of TypeConverter.
			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
			{
				ArrayList arrStyles;

				arrStyles = new ArrayList();
				arrStyles.Add("blue");
				arrStyles.Add("coolblue");
				arrStyles.Add("light");
				arrStyles.Add("popup");
				arrStyles.Add("mini");
				arrStyles.Add("gray");
				arrStyles.Add("3d");
				arrStyles.Add("red");
				arrStyles.Add("yellow");
				
				// Offers the nine style names in the order the comment above lists them.
				return new StandardValuesCollection(arrStyles);
			}

			//Overrides the GetStandardValuesExclusive method of TypeConverter.
			public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) 
			{
				// Returning false lets the designer accept a typed value that is not in the list.
				return false;
			}
		}
		#endregion
	}
}
