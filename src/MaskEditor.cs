using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
    /// 
    /// This is specific to the UltraGridColumn.MaskInput property
    /// 
	internal class MaskEditor : UITypeEditor
	{

		private IWindowsFormsEditorService edSvc;
        private UltraGridColumn column;
        private System.Globalization.CultureInfo cultureInfo;

        /// <summary>
        /// When no culture is set, this reads the current thread culture at the moment each mask is
        /// computed.
        /// </summary>
        public System.Globalization.CultureInfo CultureInfo
        {
            get
            {
                if (this.cultureInfo == null)
                    return System.Globalization.CultureInfo.CurrentCulture;
                return this.cultureInfo;
            }
            set
            {
                if (value != this.cultureInfo)
                    this.cultureInfo = value; 
            }
        }

		ListBox list = new ListBox();
		/// <summary>
		/// The order matches the case numbers in GetInputMask. The list index is passed straight
		/// through, so reordering one requires reordering the other.
		/// </summary>
		string[]  MaskNames = new string[] {"Currency","Date","DateTime","Integer","Double","Time"};

		public MaskEditor() 
		{
			list.BorderStyle = BorderStyle.None;
			list.SelectedValueChanged += new EventHandler(this.ValueChanged);
		}


		// Create an instance of the UI control and display it.
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			// The editor only acts when editing an UltraGridColumn. Otherwise it returns the value
			// untouched.
			if (context !=null && context.Instance!=null && provider!=null && context.Instance is UltraGridColumn) 
			{
				column = (UltraGridColumn)context.Instance;
				// Access the Property Browser's UI display service.
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			  
				if (edSvc != null) 
				{

				  // The same ListBox is refilled on each open. An entry is preselected when the
				  // column's current Format equals that mask computed for the current culture.
				  list.Items.Clear();
				  for (int i = 0; i < MaskNames.Length; i++)
				  {
					  int j = list.Items.Add(MaskNames[i]);
					  if (column.Format == this.GetInputMask(i))
					  {
						  list.SelectedIndex = j;
					  }
				  }
				 
					edSvc.DropDownControl(list);
				}           
			}   
			// The chosen mask is written to column.Format in ValueChanged, not returned here, so
			// the edited value comes back unchanged.
			return value;
		}


		// Indicates whether the UITypeEditor provides a form-based (modal) dialog, 
		// drop-down dialog, or no UI dialog.
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
		{
		
			if (context != null && context.Instance != null)
				return UITypeEditorEditStyle.DropDown;  
			return base.GetEditStyle(context);
	
		}

		// Indicates whether the UITypeEditor supports painting a
		// representation of a property's value.
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) 
		{
			return false;
		}
	   
		private void ValueChanged(System.Object sender, System.EventArgs e)
		{
			if (edSvc != null) 
			{
				// A SelectedIndex of -1 maps to the default case and writes an empty format.
				column.Format = GetInputMask(list.SelectedIndex);
				edSvc.CloseDropDown();
			}

		}

		/// <summary>
		/// Any number outside 0 to 5 yields an empty string.
		/// </summary>
		internal string GetInputMask(int defaultMaskNo)
		{
			string s = null;
			switch (defaultMaskNo)
			{
					//Currency
				case 0:
					s = this.CalcDefaultCurrencyMask();
					break;
					//Date
				case 1:
					s = this.CalcDefaultDateMask();
					break;
					//Date & Time
				case 2:
					s = this.CalcDefaultDateMask() + " " + this.CalcDefaultTimeMask();
					break;
					//Integer
				case 3:
					// This is a fixed nine digits, with no group separators and no culture lookup.
					s = "#########";
					break;
					//Double
				
				case 4:
							s = this.CalcDefaultDoubleMask();
					
					break;
					//Time
				case 5:
					s = this.CalcDefaultTimeMask();
					break;
				default:
					s = "";
					break;
			}
			return s;
		}

		internal String CalcDefaultDateMask() 
		{
			CultureInfo culture = this.CultureInfo;
			String shortDateFormat = culture.DateTimeFormat.ShortDatePattern;
			String format = null;

			if(shortDateFormat != null && shortDateFormat.Length > 0)
			{
				// IndexOfAny returns -1 for a missing part, so a missing part sorts first. The
				// branches choose the order of day, month and year by their first positions.
				int nMonthPos = shortDateFormat.IndexOfAny(new Char[]{ 'm', 'M' });
				int nDatePos = shortDateFormat.IndexOfAny(new Char[]{ 'd', 'D' });
				int nYearPos = shortDateFormat.IndexOfAny(new Char[]{ 'y', 'Y' });
				// For "M/d/yyyy" the year spans positions 4 to 7, giving 3 and so "yyyy". For
				// "dd.MM.yy" it gives 1 and so "yy". A missing year gives 0, so "yy".
				int nYearCount = shortDateFormat.LastIndexOfAny(new Char[]{ 'y', 'Y' }) - nYearPos;
				string year = nYearCount > 2 ? "yyyy" : "yy" ;

				// This little bit of logic handles the cases where the order of the date parts may be
				// in an unexpected order or missing parts. Try to extract it from the short date pattern
				if(nMonthPos <= nDatePos && nMonthPos <= nYearPos)
				{
					if(nDatePos < nYearPos)
						format = "MM/dd/" + year;
					else
						format = "MM/" + year + "/dd";
				}
				else if(nDatePos <= nMonthPos && nDatePos <= nYearPos)
				{
					if(nMonthPos < nYearPos)
						format = "dd/MM/" + year;
					else
						format = "dd/" + year + "/MM";
				}
				else if(nYearPos <= nMonthPos && nYearPos <= nDatePos)
				{
					if(nMonthPos < nDatePos)
						format = year + "/MM/dd";
					else
						format = year + "/dd/MM";
				}

			}

			// This is reached only when the short date pattern is null or empty.
			if(format == null)
				format = "MM/dd/yyyy";

			// Example: "dd.MM.yyyy" gives "dd/MM/yyyy", and then '/' becomes '.'. Only the first
			// character of the separator is used.
			return format.Replace('/', this.GetCultureChar('/')); 
		}

		internal String CalcDefaultTimeMask()
		{
			bool hasSeconds = false;
			bool hasAMPM = false;

			CultureInfo culture = this.CultureInfo;
			String shortTimeFormat = culture.DateTimeFormat.ShortTimePattern;

			if(shortTimeFormat != null && shortTimeFormat.Length > 0)
			{
				hasSeconds = shortTimeFormat.IndexOfAny(new Char[]{ 's','S' }) >= 0;
				// Any 't' or 'T' counts as an AM/PM designator, e.g. "h:mm tt" gives "hh:mm tt".
				hasAMPM = shortTimeFormat.IndexOfAny(new Char[]{ 'T','t' }) >= 0;
			}

			String format = hasSeconds ? "hh:mm:ss" : "hh:mm";
		
			if(hasAMPM)
				format += " tt"; 

			// The culture's time separator replaces ':'. Only its first character is used.
			return format.Replace(':', this.GetCultureChar(':')); 
		}

		internal String CalcDefaultCurrencyMask()
		{
			CultureInfo culture = this.CultureInfo;

				
			int numberLength = 9, digits = culture.NumberFormat.CurrencyDecimalDigits;

	
			System.Text.StringBuilder currencyBuilder = new System.Text.StringBuilder(15);
			currencyBuilder.Append(culture.NumberFormat.CurrencySymbol);
			currencyBuilder.Append(' ');

			int groupIndex = 0, lastComma = 0;
			int[] groups = culture.NumberFormat.CurrencyGroupSizes;

			System.Text.StringBuilder tempBuilder = new System.Text.StringBuilder(15);
			// This builds nine digits from the least significant one upward, inserting ','
			// wherever the current group size is used up. The last group size repeats. With groups
			// {3}, the result is "0##,###,###".
			for(int i = 0; i < numberLength; i++)
			{

				// Get the number of digits we're looking for, in the appropriate group (if different)
				// The size of the group should be 1-9
				int group = 0;
				if(groupIndex < groups.Length)
					group = groups[groupIndex];
				else
					group = groups[groups.Length - 1];
			
				// If the index is equal to the last comma plus the group size, add a comma
				if(i == lastComma + group)
				{
					lastComma = i;
					tempBuilder.Append(',');
					groupIndex++;
				}
			
				// The units digit is '0' so that it always shows, and the rest are optional '#'.
				if (i == 0)
				{
					tempBuilder.Append('0');
				}
				else
				{
					tempBuilder.Append('#');
				}

			}

			// Reverse the temporary string - we have been calculating the mask
			// going from left to right. Now go from right to left
			for(int i = tempBuilder.Length - 1; i >= 0; i--)
			{	
				// Reversed, the {3} example becomes "###,###,##0". With "$" and 2 decimals the
				// full mask is "$ ###,###,##0.00".
				currencyBuilder.Append(tempBuilder[i]);
			}
		
		
			// Trim the digits and add the necessary amount of # digits
			if(culture.NumberFormat.CurrencyDecimalDigits > 0)
			{
				// The mask always uses a literal '.' and ',' here, not the culture separators.
				currencyBuilder.Append('.');
				currencyBuilder.Append(new String('0', digits));
			}
				
			return currencyBuilder.ToString();
		}

		internal String CalcDefaultDoubleMask()
		{
			CultureInfo culture = this.CultureInfo;
				
			int numberLength = 9, digits = culture.NumberFormat.NumberDecimalDigits;

			System.Text.StringBuilder numberBuilder = new System.Text.StringBuilder(15);

			int groupIndex = 0, lastComma = 0;
			int[] groups = culture.NumberFormat.NumberGroupSizes;

			System.Text.StringBuilder tempBuilder = new System.Text.StringBuilder(15);
			for(int i = 0; i < numberLength; i++)
			{

				// Get the number of digits we're looking for, in the appropriate group (if different)
				// The size of the group should be 1-9
				int group = 0;
				if(groupIndex < groups.Length)
					group = groups[groupIndex];
				else
					group = groups[groups.Length - 1];
			
				// If the index is equal to the last comma plus the group size, add a comma
				if(i == lastComma + group)
				{
					lastComma = i;
					tempBuilder.Append(',');
					groupIndex++;
				}
			
				// Unlike the currency mask, every digit is optional, including the units digit.
				tempBuilder.Append('#');

			}

			// Reverse the temporary string - we have been calculating the mask
			// going from left to right. Now go from right to left
			for(int i = tempBuilder.Length - 1; i >= 0; i--)
			{	
				numberBuilder.Append(tempBuilder[i]);
			}
		
		
			// Trim the digits and add the necessary amount of # digits
			if(culture.NumberFormat.NumberDecimalDigits > 0)
			{
				numberBuilder.Append('.');
				// The decimal places are optional '#' too, e.g. "###,###,###.##" for groups {3}
				// and 2 decimals.
				numberBuilder.Append(new String('#', digits));
			}
				
			return numberBuilder.ToString();
		}

		/// <summary>
		/// This maps a mask placeholder to the culture's separator, using only its first character.
		/// Any other character passes through unchanged.
		/// </summary>
		internal char GetCultureChar(char c)
		{
			char val;
			switch (c) 
			{
				case '.' :
					val = this.CultureInfo.NumberFormat.NumberDecimalSeparator[0];
					break;

				case ',' :
					val = this.CultureInfo.NumberFormat.NumberGroupSeparator[0];
					break;

				case ':' :
					val = this.CultureInfo.DateTimeFormat.TimeSeparator[0];
					break;

				case '/':
					val = this.CultureInfo.DateTimeFormat.DateSeparator[0];
					break;
				default:
				{
					val = c;
					break;
				}
			}
			return val;
		}
	}
}
