using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace WebGrid.Tests
{
	/// <summary>
	/// Builds grids behind the licence check: the grid is allocated uninitialised, its
	/// constructor runs on it and is refused, and the tests go on with that object.
	/// </summary>
	internal static class TestGrid
	{
		internal static UltraWebGrid Create(string id = "grid")
		{
			var grid = (UltraWebGrid)FormatterServices.GetUninitializedObject(typeof(UltraWebGrid));
			ConstructorInfo ctor = typeof(UltraWebGrid).GetConstructor(Type.EmptyTypes);
			var refusal = Assert.Throws<TargetInvocationException>(() => ctor.Invoke(grid, null));
			Assert.IsType<LicenseException>(refusal.InnerException);
			grid.ID = id;
			return grid;
		}

		/// <summary>A page holding a form with the grid, with an HttpContext for a GET of /Default.aspx.</summary>
		internal static Page PageWith(UltraWebGrid grid, string query = "")
		{
			// Mono's Page needs the application's paths once an HttpContext is current.
			AppDomain.CurrentDomain.SetData(".appVPath", "/");
			AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
			HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", "http://127.0.0.1/Default.aspx", query), new HttpResponse(new StringWriter()));
			var page = new Page { AppRelativeVirtualPath = "~/Default.aspx" };
			var form = new HtmlForm { ID = "form1" };
			page.Controls.Add(form);
			form.Controls.Add(grid);
			return page;
		}

		/// <summary>Runs the page for one request as a host does (there Response.End ends the thread) and gives what it wrote.</summary>
		internal static string Request(Page page, string query)
		{
			StringWriter answer = new StringWriter();
			HttpContext.Current = new HttpContext(new HttpRequest("Default.aspx", "http://127.0.0.1/Default.aspx", query), new HttpResponse(answer));
			typeof(HttpContext).GetMethod("BeginTimeoutPossible", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(HttpContext.Current, null);
			page.ProcessRequest(HttpContext.Current);
			HttpContext.Current.Response.Flush();
			return answer.ToString();
		}

		/// <summary>
		/// A page whose grid, after the setup, binds the example page's data on the first request
		/// (in the page's Load, as a page does); later requests post back to it.
		/// </summary>
		internal static UltraWebGrid OnPage(Action<UltraWebGrid> setup)
		{
			UltraWebGrid grid = Create();
			Page page = PageWith(grid);
			page.Load += (s, e) =>
			{
				setup(grid);
				ExampleData.Bind(grid);
				if (!page.IsPostBack)
					grid.DataBind();
			};
			return grid;
		}

		/// <summary>A page's state fields, its view state and event validation, as a query.</summary>
		internal static string StateOf(string html)
		{
			return string.Join("&", Regex.Matches(html, "name=\"(__[A-Z]+)\" id=\"__[A-Z]+\" value=\"([^\"]*)\"").Cast<Match>()
				.Select(m => m.Groups[1].Value + "=" + HttpUtility.UrlEncode(m.Groups[2].Value)));
		}

		internal static void Invoke(object target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.Invoke(target, args);
		}
	}
}
