/*
 * Checks how the grid works out the page's document type from the first literal among the page's
 * controls. IdentifyDocumentType is called and DocumentType is read, both by reflection.
 */
using System.Reflection;
using System.Web.UI;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	public class DocumentTypeTests
	{
		/// <summary>
		/// Matching ignores case. XHTML 1.0 Strict maps to Xhtml11Strict, a doctype with no public
		/// id gives Other, and markup with no doctype gives DefaultMissing.
		/// </summary>
		[Theory]
		[InlineData("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"x\">\n<html>", RenderDtdType.Xhtml10Transitional)]
		[InlineData("<!doctype HTML PUBLIC \"-//W3C//DTD XHTML 1.1//EN\">", RenderDtdType.Xhtml11Strict)]
		[InlineData("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\">", RenderDtdType.Xhtml11Strict)]
		[InlineData("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Frameset//EN\">", RenderDtdType.Html40Frameset)]
		[InlineData("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0//EN\">", RenderDtdType.Html40Strict)]
		[InlineData("<!DOCTYPE html>", RenderDtdType.Other)]
		[InlineData("<html><!-- no doctype -->", RenderDtdType.DefaultMissing)]
		public void FirstLiteralOfThePageDecidesTheDocumentType(string markup, RenderDtdType expected)
		{
			var grid = TestGrid.Create();
			var page = new Page();
			// The literal is added before the grid, so it is the first literal the grid sees on
			// the page.
			page.Controls.Add(new LiteralControl(markup));
			page.Controls.Add(grid);

			typeof(UltraWebGrid).GetMethod("IdentifyDocumentType", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { page });

			var actual = typeof(UltraWebGrid).GetProperty("DocumentType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(grid);
			Assert.Equal(expected, actual);
		}
	}
}
