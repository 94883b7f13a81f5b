/*
 * Tests an editor web control in three ways: how it renders, how it reads postback data, and what
 * it offers the designer. Rendering should give a hidden textarea with HTML-encoded text and an
 * iframe whose src carries the control ID and style. Postback should replace Text only when the
 * posted value differs.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web.UI;
using Xunit;

namespace eWebEditorExt.UI.Tests
{
	public class ControlTests
	{
		/// <summary>
		/// Renders into a string through HtmlTextWriter so the tests can compare exact markup.
		/// </summary>
		static string Render(eWebEditorExt editor)
		{
			var text = new StringWriter();
			editor.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		[Fact]
		public void RendersEncodedTextareaAndEditorFrame()
		{
			// The closing textarea tag inside Text checks that encoding stops the value from
			// ending the textarea early.
			var editor = new eWebEditorExt { ID = "body", Text = "<b>x</b></textarea>" };
			Assert.Equal("<textarea name=\"body\" id=\"body\" style=\"display:none;\">&lt;b&gt;x&lt;/b&gt;&lt;/textarea&gt;</textarea>\n"
				+ "<iframe src=\"eWebEditorExt/jc_editor/ewebeditor.htm?id=body&style=blue\" frameborder=\"0\" scrolling=\"no\" width=\"100%\" HEIGHT=\"350px\"></iframe>", Render(editor));

			// Path, style, width and height each replace a default seen in the first render.
			editor.eWebEditorExtPath = "/ed/";
			editor.eWebEditorExtStyle = "red";
			editor.Width = "600";
			editor.Height = "200";
			Assert.Contains("<iframe src=\"/ed/jc_editor/ewebeditor.htm?id=body&style=red\" frameborder=\"0\" scrolling=\"no\" width=\"600\" HEIGHT=\"200\">", Render(editor));
		}

		[Fact]
		public void PostbackReplacesTextOnlyWhenChanged()
		{
			var editor = new eWebEditorExt { ID = "body", Text = "old" };
			IPostBackDataHandler handler = editor;
			Assert.False(handler.LoadPostData("body", new NameValueCollection { { "body", "old" } }));
			Assert.Equal("old", editor.Text);
			Assert.True(handler.LoadPostData("body", new NameValueCollection { { "body", "<p>new</p>" } }));
			Assert.Equal("<p>new</p>", editor.Text);
			// A missing key counts as a change and sets Text to an empty string.
			Assert.True(handler.LoadPostData("body", new NameValueCollection()));
			Assert.Equal("", editor.Text);
		}

		[Fact]
		public void DesignerOffersStyleNamesInDocumentedOrder()
		{
			var converter = TypeDescriptor.GetProperties(new eWebEditorExt())["eWebEditorExtStyle"].Converter;
			Assert.True(converter.GetStandardValuesSupported());
			// The list is not exclusive, so the designer also accepts style names that are not in
			// it.
			Assert.False(converter.GetStandardValuesExclusive());
			Assert.Equal(new[] { "blue", "coolblue", "light", "popup", "mini", "gray", "3d", "red", "yellow" },
				converter.GetStandardValues().Cast<string>());
		}
	}
}
