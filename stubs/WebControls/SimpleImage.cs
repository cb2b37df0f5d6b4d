// Stand-in for the maker's web-control library: an image with
// its url, alternate text and size, which renders itself as an img element.
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>An image shown by a control.</summary>
	public class SimpleImage
	{
		public string AlternateText { get; set; }
		public Unit Height { get; set; }
		public string Url { get; set; }
		public Unit Width { get; set; }

		/// <summary>Writes the image as an img element; the size goes into its style.</summary>
		public void Render(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Src, this.Url);
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.AlternateText ?? string.Empty);
			if (!this.Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.Width.ToString());
			if (!this.Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.Height.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}
	}
}
