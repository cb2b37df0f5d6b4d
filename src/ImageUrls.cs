using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;

using System.Web.UI.Design;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;


namespace Infragistics.WebUI.UltraWebGrid 
{
    /// <summary>
    /// Defines a collection of images for use by the grid.
    /// </summary>
	public class ImageUrls : IStateManager
	{
		/// <summary>
		/// Owning grid. It is only read to resolve URLs and to raise design-time change events, so
		/// it may stay null (as on a clone), and every use checks it first.
		/// </summary>
		internal UltraWebGrid grid;

        public ImageUrls()
		{
        }

		/// <summary>
		/// The property grid shows this object as an expandable entry, so an empty string keeps its
		/// row label blank.
		/// </summary>
		public override string ToString()
		{
			// cause the designer to just display the name
			return "";
		}
		#region Property Defaults

        /// <summary>
        /// All the user-settable defaults are null, so an unset property reads back as null and
        /// LocalImgPath falls back to the matching IMG_ file name.
        /// </summary>
        internal const string imageDirectoryDefault = null;
        internal const string IMG_blankImage = "ig_tblBlank.gif";
        internal const string IMG_fixedHeaderOffImage = "ig_tblFixedOff.gif";
        internal const string IMG_fixedHeaderOnImage = "ig_tblFixedOn.gif";
        internal const string IMG_groupByImage = "ig_tblGroupBy.gif";
        internal const string IMG_collapseImage = "ig_tblMinus.gif";
        internal const string IMG_newRowImage = "ig_tblNewrow.gif";
        internal const string IMG_groupDownArrow = "ig_tblPimgDn.gif";
        internal const string IMG_groupUpArrow = "ig_tblPimgUp.gif";
        internal const string IMG_expandImage = "ig_tblPlus.gif";
        internal const string IMG_sortAscending = "ig_tblSortAsc.gif";
        internal const string IMG_sortDescending = "ig_tblSortDesc.gif";
        internal const string IMG_currentRowImage = "ig_tblTri.gif";
        internal const string IMG_currentEditRowImage = "ig_tblTriEdit.gif";
        internal const string IMG_unGroupByImage = "ig_tblUnGroupBy.gif";

        internal const string blankImageDefault = null;
        internal const string fixedHeaderOffImageDefault = null;
        internal const string fixedHeaderOnImageDefault = null;
        internal const string groupByImageDefault = null;
        internal const string collapseImageDefault = null;
        internal const string newRowImageDefault = null;
        internal const string groupDownArrowDefault = null;
        internal const string groupUpArrowDefault = null;
        internal const string expandImageDefault = null;
        internal const string sortAscendingDefault = null;
        internal const string sortDescendingDefault = null;
        internal const string currentRowImageDefault = null;
        internal const string currentEditRowImageDefault = null;
        internal const string unGroupByImageDefault = null;

        /// <summary>
        /// Resource-name prefix for images embedded in the assembly. It is joined directly to a
        /// file name, e.g. IMG_Path + "ig_tblPlus.gif".
        /// </summary>
        internal const string IMG_Path = "Infragistics.WebUI.UltraWebGrid.img.";

		#endregion


		#region Properties

		#region ImageDirectory

		/// <summary>
		/// images
		/// </summary>
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue( imageDirectoryDefault )]
		[LocalizedDescription("LD_ImageUrls_P_ImageDirectory")]
		[System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ImageDirectory
		{
			set
			{
				// A null value is ignored rather than stored, so once set the directory cannot be
				// cleared back to null through this setter. An empty string is stored as is,
				// without a slash.
				string s = value;
				if(s == null)
					return;

				// force the use of forward slash as a directory divider
				s = s.Replace('\\', '/');

				// trailing slash
				if(s != null && s.Length > 0 && !s.EndsWith("/"))
					s = GridRendererBase.concat(new StringBuilder(), new string[] { s, "/" });

				// save it
				ViewState[ "ImageDirectory" ] = s;

				// This runs after the value is stored, so the designer sees the new value. At run
				// time (grid null or not in design mode) no event is raised.
				if(grid != null && grid.IsDesign)
					RaiseComponentChanged();
			}

			// Because the setter adds the slash, a stored value is either empty or ends in "/".
			// For example, "images\grid" reads back as "images/grid/".
			get
			{
				// return the value or the default...
				object o = ViewState[ "ImageDirectory" ];
				if (o != null)
					return (string)o;
				#region avoid string duplication
				return imageDirectoryDefault;
				#endregion
			}
		}
		#endregion //ImageDirectory

        // PUBLIC PROPERTIES
        #region Long Image Properties

        #region CollapseImage

        /// <summary>
        /// The filename of the image used for collapsing rows.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(collapseImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_CollapseImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string CollapseImage
        {
            // Unlike ImageDirectory, null is stored here, and only backslashes are normalised. No
            // trailing slash is added because this is a file name or path, not a directory.
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["CollapseImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["CollapseImage"];
                if (o != null)
                    return (string)o;

                return collapseImageDefault;

            }
        }

        /// <summary>
        /// Picks the URL for one grid image. img is the user's value (possibly null) and defImg is
        /// the built-in file name used when img is null or empty.
        /// </summary>
        internal string LocalImgPath(string img, string defImg)
        {
            // Values that start with "/", "./", "../" or "~" are treated as paths of their own and
            // resolved against the grid, ignoring ImageDirectory entirely.
            if (img != null && (img.StartsWith("/") || img.StartsWith("./") || img.StartsWith("../") || img.StartsWith("~")))
            {
                return Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl(img, grid);
            }

            // The embedded resource is used only when nothing is configured at all: no directory,
            // no image, no script directory in config, and a page to ask for the URL.
            if (string.IsNullOrEmpty(ImageDirectory) && string.IsNullOrEmpty(img) && !Infragistics.WebUI.Shared.Util.ClientScript.IsScriptDirectoryDefinedInConfig() && grid != null && grid.Page != null)
            {
                //^the Page.ClientScript.GetWebResourceUrl will fail if they have copied the web.config file from the samples into a new project
                return grid.Page.ClientScript.GetWebResourceUrl(typeof(UltraWebGrid), IMG_Path + (defImg != null ? defImg : string.Empty));
            }

            // An explicitly configured empty image name falls back to the default file, the same
            // as null.
            if (string.IsNullOrEmpty(img))
                img = defImg;

            // This goes through the setter, so it stores "" in view state and, at design time,
            // raises a component change.
            if (ImageDirectory == null)
                ImageDirectory = "";

            // Directory plus file name, e.g. a resolved "images/" + "ig_tblPlus.gif" gives
            // "images/ig_tblPlus.gif".
            return Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(ImageDirectory, grid) + img;
        }

        internal string CollapseImageResolved
        {
            get
            {
                // Each *Resolved property pairs its user value with its own built-in file. Keep
                // these pairings in step when adding images.
                return LocalImgPath(CollapseImage, IMG_collapseImage);
            }
        }
        #endregion

        #region ExpandImage

        /// <summary>
        /// The filename of the image used for expanding rows.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(expandImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_ExpandImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ExpandImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["ExpandImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["ExpandImage"];
                if (o != null)
                    return (string)o;

                return expandImageDefault;

            }
        }

        internal string ExpandImageResolved
        {
            get
            {
                return LocalImgPath(ExpandImage, IMG_expandImage);
            }
        }
        #endregion

        #region CurrentRowImage

        /// <summary>
        /// The filename of the image used to display the current row.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(currentRowImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_CurrentRowImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string CurrentRowImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["CurrentRowImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["CurrentRowImage"];
                if (o != null)
                    return (string)o;

                return currentRowImageDefault;

            }
        }

        internal string CurrentRowImageResolved
        {
            get
            {
                return LocalImgPath(CurrentRowImage, IMG_currentRowImage);
            }
        }
        #endregion


        #region CurrentEditRowImage

        /// <summary>
        /// The filename of the image used to display the current row while it is being edited.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(currentEditRowImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_CurrentEditRowImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string CurrentEditRowImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["CurrentEditRowImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["CurrentEditRowImage"];
                if (o != null)
                    return (string)o;

                return currentEditRowImageDefault;

            }
        }

        internal string CurrentEditRowImageResolved
        {
            get
            {
                return LocalImgPath(CurrentEditRowImage, IMG_currentEditRowImage);
            }
        }
        #endregion

        #region NewRowImage

        /// <summary>
        /// The filename of the image used for adding new rows.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(newRowImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_NewRowImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string NewRowImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["NewRowImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["NewRowImage"];
                if (o != null)
                    return (string)o;

                return newRowImageDefault;

            }
        }

        internal string NewRowImageResolved
        {
            get
            {
                return LocalImgPath(NewRowImage, IMG_newRowImage);
            }
        }

        #endregion

        #region GroupByImage

        /// <summary>
        /// The filename of the image used for the group by area.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(groupByImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_GroupByImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string GroupByImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["GroupByImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["GroupByImage"];
                if (o != null)
                    return (string)o;

                return groupByImageDefault;

            }
        }

        internal string GroupByImageResolved
        {
            get
            {
                return LocalImgPath(GroupByImage, IMG_groupByImage);
            }
        }
        #endregion

        #region UnGroupByImage

        /// <summary>
        /// The filename of the image used in the group by area to remove a grouping.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(unGroupByImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_UnGroupByImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string UnGroupByImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["UnGroupByImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["UnGroupByImage"];
                if (o != null)
                    return (string)o;

                return unGroupByImageDefault;

            }
        }

        internal string UnGroupByImageResolved
        {
            get
            {
                return LocalImgPath(UnGroupByImage, IMG_unGroupByImage);
            }
        }
        #endregion

        #region GroupDownArrow

        /// <summary>
        /// The filename of the image used to indicate grouping (down direction).
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(groupDownArrowDefault)]
        [LocalizedDescription("LD_ImageUrls_P_GroupDownArrow")]
        [System.Web.UI.UrlProperty]
        [Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string GroupDownArrow
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["GroupDownArrow"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["GroupDownArrow"];
                if (o != null)
                    return (string)o;

                return groupDownArrowDefault;

            }
        }

        internal string GroupDownArrowResolved
        {
            get
            {
                return LocalImgPath(GroupDownArrow,IMG_groupDownArrow);
            }
        }
        #endregion

        #region GroupUpArrow

        /// <summary>
        /// The filename of the image used to indicate grouping (up direction).
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(groupUpArrowDefault)]
        [LocalizedDescription("LD_ImageUrls_P_GroupUpArrow")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string GroupUpArrow
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["GroupUpArrow"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["GroupUpArrow"];
                if (o != null)
                    return (string)o;

                return groupUpArrowDefault;

            }
        }

        internal string GroupUpArrowResolved
        {
            get
            {
                return LocalImgPath(GroupUpArrow, IMG_groupUpArrow);
            }
        }
        #endregion

        #region SortAscending

        /// <summary>
        /// The filename of the image used to denote ascending sorting.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(sortAscendingDefault)]
        [LocalizedDescription("LD_ImageUrls_P_SortAscending")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string SortAscending
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["SortAscending"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["SortAscending"];
                if (o != null)
                    return (string)o;

                return sortAscendingDefault;

            }
        }

        internal string SortAscendingResolved
        {
            get
            {
                return LocalImgPath(SortAscending, IMG_sortAscending);
            }
        }
        #endregion

        #region SortDescending

        /// <summary>
        /// The filename of the image used to denote descending sorting.
        /// </summary>
		[System.ComponentModel.NotifyParentProperty(true)]
		[System.ComponentModel.DefaultValue( sortDescendingDefault )]
        [LocalizedDescription("LD_ImageUrls_P_SortDescending")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string SortDescending
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["SortDescending"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["SortDescending"];
                if (o != null)
                    return (string)o;

                return sortDescendingDefault;

            }
        }

        internal string SortDescendingResolved
        {
            get
            {
                return LocalImgPath(SortDescending, IMG_sortDescending);
            }
        }
        #endregion


        #region BlankImage

        /// <summary>
        /// The filename of a blank image used when necessary.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(blankImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_BlankImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string BlankImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["BlankImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["BlankImage"];
                if (o != null)
                    return (string)o;

                return blankImageDefault;

            }
        }

        internal string BlankImageResolved
        {
            get
            {
                return LocalImgPath(BlankImage, IMG_blankImage);
            }
        }
        #endregion

        #region RowLabelBlankImage

        /// <summary>
        /// The filename of the image used for row label cells when a row is not current.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(blankImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_RowLabelBlankImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string RowLabelBlankImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["RowLabelBlankImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["RowLabelBlankImage"];
                if (o != null)
                    return (string)o;

                // It shares blankImageDefault and, when resolved, IMG_blankImage with BlankImage,
                // but it is stored under its own key, so the three can differ.
                return blankImageDefault;

            }
        }

        internal string RowLabelBlankImageResolved
        {
            get
            {
                return LocalImgPath(RowLabelBlankImage, IMG_blankImage);
            }
        }
        #endregion

        #region GridCornerImage

        /// <summary>
        /// The filename of the image used in the upper left corner of the grid.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(blankImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_GridCornerImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string GridCornerImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["GridCornerImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["GridCornerImage"];
                if (o != null)
                    return (string)o;

                // This is another user of the shared blank default, like RowLabelBlankImage.
                return blankImageDefault;

            }
        }

        internal string GridCornerImageResolved
        {
            get
            {
                return LocalImgPath(GridCornerImage, IMG_blankImage);
            }
        }

        #endregion

        #region FixedHeaderOffImage

        /// <summary>
        /// The filename of the image used to denote fixed headers are off.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(fixedHeaderOffImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_FixedHeaderOffImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string FixedHeaderOffImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["FixedHeaderOffImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["FixedHeaderOffImage"];
                if (o != null)
                    return (string)o;

                return fixedHeaderOffImageDefault;

            }
        }

        internal string FixedHeaderOffImageResolved
        {
            get
            {
                return LocalImgPath(FixedHeaderOffImage, IMG_fixedHeaderOffImage);
            }
        }
        #endregion

        #region FixedHeaderOnImage

        /// <summary>
        /// The filename of the image used to denote fixed headers are on.
        /// </summary>
        [System.ComponentModel.NotifyParentProperty(true)]
        [System.ComponentModel.DefaultValue(fixedHeaderOnImageDefault)]
        [LocalizedDescription("LD_ImageUrls_P_FixedHeaderOnImage")]
        [System.Web.UI.UrlProperty]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string FixedHeaderOnImage
        {
            set
            {
                string sVal = value;

                // force the use of forward slash as a directory divider
                if (sVal != null)
                    sVal = sVal.Replace('\\', '/');

                ViewState["FixedHeaderOnImage"] = sVal;

                if (grid != null && grid.IsDesign)
                    RaiseComponentChanged();
            }

            get
            {
                // return the value or the default...
                object o = ViewState["FixedHeaderOnImage"];
                if (o != null)
                    return (string)o;

                return fixedHeaderOnImageDefault;

            }
        }

        internal string FixedHeaderOnImageResolved
        {
            get
            {
                return LocalImgPath(FixedHeaderOnImage, IMG_fixedHeaderOnImage);
            }
        }
        #endregion


        #endregion

        #endregion

		#region Private Methods

		/// <summary>
		/// The callers check grid for null first. Calling this without that check would throw.
		/// </summary>
		private void RaiseComponentChanged()
		{
			grid.RaiseComponentChanged();
		}

		#endregion //Private Methods

		#region Reset
        /// <summary>
        /// Clears the viewstate. 
        /// </summary>
		public void Reset()
		{
			// Dropping the bag makes every property read its default again. The next ViewState
			// access creates a fresh bag and resumes tracking if tracking was on.
			_viewState = null;
		}
		#endregion // Reset

        /// <summary>
        /// Returns a clone of this object.
        /// </summary>
		public ImageUrls Clone()
		{
			// The clone has no grid, so copying into it raises no design-time events. Its view
			// state is not tracking.
			ImageUrls newOne = new ImageUrls();
			newOne.CopyFrom(this);
			return newOne;

		}

		#region CopyFrom
        /// <summary>
        /// Copies the specified imageset
        /// </summary>
        public ImageUrls CopyFrom(ImageUrls passin)
		{
			// Copying onto itself would rewrite every key and raise a change event per property at
			// design time, so it returns early. A null argument throws on the first read.
			if(passin == this)
				return this;

			this.CollapseImage = passin.CollapseImage;
			this.ExpandImage = passin.ExpandImage;
			// If the source directory is null, the setter ignores it and this object keeps its own
			// directory. Every other property is overwritten, including with null.
			this.ImageDirectory = passin.ImageDirectory;
			this.NewRowImage = passin.NewRowImage;
			this.CurrentRowImage = passin.CurrentRowImage;
			this.GroupByImage = passin.GroupByImage;
			this.UnGroupByImage = passin.UnGroupByImage;
			this.GroupDownArrow = passin.GroupDownArrow;
			this.GroupUpArrow = passin.GroupUpArrow;
			this.SortAscending = passin.SortAscending;
			this.SortDescending = passin.SortDescending;
			this.BlankImage = passin.BlankImage;
			this.RowLabelBlankImage = passin.RowLabelBlankImage;
			this.GridCornerImage = passin.GridCornerImage;
			// Each assignment goes through its setter, so at design time a grid-attached target
			// raises one change event per property.
			this.CurrentEditRowImage = passin.CurrentEditRowImage;
			this.FixedHeaderOffImage = passin.FixedHeaderOffImage;
			this.FixedHeaderOnImage = passin.FixedHeaderOnImage;

			return this;
		}
		#endregion //CopyFrom 

		#region IStateManager interface

		// statemanager (using StateBag) support
		private bool _isTrackingViewState;
		/// <summary>
		/// This is created lazily, so an untouched instance saves no state.
		/// </summary>
		private StateBag _viewState;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        /// <summary>
        /// Returns the viewstate collection for this instance.
        /// </summary>
		protected StateBag ViewState
		{
			get 
			{ 
				if (_viewState == null)
				{
					// false gives a case-sensitive StateBag, so the key strings in the getters and
					// setters must match exactly.
					_viewState = new StateBag(false);

					// TrackViewState may have been called before the bag existed. Tracking is
					// applied here so that later writes are recorded as dirty.
					if (_isTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}

				return _viewState; 
			}
		}
		
        /// <summary>
        /// State tracking
        /// </summary>
		/// <value>boolean</value>
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this._isTrackingViewState;
			}
		}
		
        /// <summary>
        /// Restore view-state information from a previous request that was saved with the IStateManager.SaveViewState method.
        /// </summary>
        /// <param name="savedState"></param>
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)ViewState).LoadViewState(savedState);
		}
		
		/// <summary>
		/// Saves changes to the appropriate state properties.
		/// <returns>This call returns an object associated with the start of tracking changes to the property change list.</returns>
		/// </summary>
		object IStateManager.SaveViewState()
		{
		
			if (_viewState != null)
			{
				// Only tracked, changed entries are returned by the StateBag, and null comes back
				// when the bag was never created.
				return ((IStateManager)_viewState).SaveViewState();
			}
			return null;
		}
		
        /// <summary>
        /// Marks the starting point to begin tracking and saving changes to the control as part of the control view state.
        /// </summary>
		void IStateManager.TrackViewState()
		{
			// The flag is kept separately so that a bag created later still starts tracking (see
			// the ViewState getter).
			_isTrackingViewState = true;
			if (_viewState != null)
			{
				((IStateManager)_viewState).TrackViewState();
			}
		}
		#endregion // IStateManager interface
		
	}
}
