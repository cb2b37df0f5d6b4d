using System.Web.UI;

// The grid's built-in images, served through WebResource.axd (ImageUrls.LocalImgPath).
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblBlank.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblFixedOff.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblFixedOn.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblGroupBy.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblMinus.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblNewrow.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblPimgDn.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblPimgUp.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblPlus.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblSortAsc.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblSortDesc.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblTri.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblTriEdit.gif", "image/gif")]
[assembly: WebResource("Infragistics.WebUI.UltraWebGrid.img.ig_tblUnGroupBy.gif", "image/gif")]
