using System;
using System.Data;
using System.Drawing;
using System.Linq;
using Microsoft.Win32;

namespace FKeys
{
	/// <summary>
	/// Internal class to hold registry entries for the program
	/// </summary>
	public class RegInfo
	{
		/// <summary>
		/// Full hive path for the static Registry.GetValue/SetValue calls; the trailing backslash
		/// lets RootPath + Layout name a layout subkey.
		/// </summary>
		public readonly string RootPath;
		public string Layout;
		public string[] Layouts;	
		public string[] Names;
		public string[] Actions;
		public string[] Colors;
		public string[] FontNames;
		public string[] FontSizes;
		public string[] FontStyles;
		public int ButtonWidth;
		public int ButtonHeight;
		public int Columns;
		public int ScratchCount;
		public int X;
		public int Y;
		public bool OnTop;

		/// <summary>
		/// Constructor for internal use to hold registry entries
		/// </summary>
		public RegInfo() 
		{
			RootPath = @"HKEY_CURRENT_USER\SOFTWARE\ZALMETRO\FKeys\";
			Layout = "Default";
			Layouts = null;
			Names = null;
			Actions = null;
			Colors = null;
			FontNames = null;
			FontSizes = null;
			FontStyles = null;
			ButtonWidth = 40;
			ButtonHeight = 60;
			Columns = 6;
			ScratchCount = 0;
			X = 0;
			Y = 0;
			OnTop = true;
		}

		/// <summary>
		/// Constructor for internal use to hold registry entries
		/// </summary>
		/// <param name="count"></param>
		public RegInfo(int count)
		{
			RootPath = @"HKEY_CURRENT_USER\SOFTWARE\ZALMETRO\FKeys\";
			Layout = "Default";
			Layouts = null;
			// Parallel arrays of one length: index i in each one describes the same button.
			Names = new string[count];
			Actions = new string[count];
			Colors = new string[count];
			FontNames = new string[count];
			FontSizes = new string[count];
			FontStyles = new string[count];
			ButtonWidth = 40;
			ButtonHeight = 60;
			Columns = 6;
			ScratchCount = 0;
			X = 0;
			Y = 0;
			OnTop = true;
		}

		/// <summary>
		/// The colour of button i
		/// </summary>
		public Color ButtonColor(int i)
		{
			// Colors holds 8-digit ARGB hex. Parsing as HexNumber maps values above 7FFFFFFF
			// to negative ints, which FromArgb accepts.
			return Color.FromArgb(int.Parse(Colors[i],System.Globalization.NumberStyles.HexNumber));
		}

		/// <summary>
		/// The font of button i, from FontNames, FontSizes and FontStyles
		/// </summary>
		public Font ButtonFont(int i)
		{
			return new Font(FontNames[i], float.Parse(FontSizes[i]), (FontStyle)Enum.Parse(typeof(FontStyle), FontStyles[i]));
		}

		/// <summary>
		/// Initialize registry entries
		/// </summary>
		public void InitRegistry()
		{
            // Builds SOFTWARE\ZALMETRO\FKeys\Default one level at a time; CreateSubKey opens a key
            // that already exists, so running this again does not fail.
            RegistryKey key;
			key = Registry.CurrentUser;
			key = key.OpenSubKey("SOFTWARE",true);
			key.CreateSubKey("ZALMETRO");
			key = key.OpenSubKey("ZALMETRO",true);
			key.CreateSubKey("FKeys");
			key = key.OpenSubKey("FKeys",true);
			key.CreateSubKey("Default").Close();

			Registry.SetValue(RootPath, "Layout", @"Default");			
			// Values go under the current Layout, and Registry.SetValue creates that key if it is
			// missing. The four entries at each index make up one button.
			Registry.SetValue(RootPath + Layout, "Names", new string[] {"F1","F2","F3","F4"});
            Registry.SetValue(RootPath + Layout, "Actions", new string[] { "{F1}", "{F2}", "{F3}", "{F4}" });
			Registry.SetValue(RootPath + Layout, "Colors", new string[] {"FFF0F0F0","FFF0F0F0","FFF0F0F0","FFF0F0F0"});
            Registry.SetValue(RootPath + Layout, "FontNames", new string[] { System.Drawing.SystemFonts.DefaultFont.Name, System.Drawing.SystemFonts.DefaultFont.Name, System.Drawing.SystemFonts.DefaultFont.Name, System.Drawing.SystemFonts.DefaultFont.Name });
            Registry.SetValue(RootPath + Layout, "FontSizes", new string[] { System.Drawing.SystemFonts.DefaultFont.Size.ToString(), System.Drawing.SystemFonts.DefaultFont.Size.ToString(), System.Drawing.SystemFonts.DefaultFont.Size.ToString(), System.Drawing.SystemFonts.DefaultFont.Size.ToString() });
            Registry.SetValue(RootPath + Layout, "FontStyles", new string[] { System.Drawing.SystemFonts.DefaultFont.Style.ToString(), System.Drawing.SystemFonts.DefaultFont.Style.ToString(), System.Drawing.SystemFonts.DefaultFont.Style.ToString(), System.Drawing.SystemFonts.DefaultFont.Style.ToString() });
            // Numbers are written here as DWORDs but as strings by WriteRegistry; ReadRegistry
            // goes through ToString, so it accepts both.
            Registry.SetValue(RootPath + Layout, "ButtonHeight", 40);
			Registry.SetValue(RootPath + Layout, "ButtonWidth", 70);
			Registry.SetValue(RootPath + Layout, "Columns",2);
			Registry.SetValue(RootPath + Layout, "ScratchCount",0);
			Registry.SetValue(RootPath + Layout, "X",100);
			Registry.SetValue(RootPath + Layout, "Y",100);
			Registry.SetValue(RootPath + Layout, "OnTop",@"True");
		}

		/// <summary>
		/// Write the data to the registry
		/// </summary>
		public void WriteRegistry()
		{	
			Registry.SetValue(RootPath,"Layout", Layout);
		
			// A string[] is stored as a multi-string value, which ReadRegistry casts back to
			// string[].
			Registry.SetValue(RootPath + Layout, "Names", Names);
			Registry.SetValue(RootPath + Layout, "Actions", Actions);
			Registry.SetValue(RootPath + Layout, "Colors", Colors);
			Registry.SetValue(RootPath + Layout, "FontNames", FontNames);
			Registry.SetValue(RootPath + Layout, "FontSizes", FontSizes);
			Registry.SetValue(RootPath + Layout, "FontStyles", FontStyles);
			Registry.SetValue(RootPath + Layout, "ButtonWidth", ButtonWidth.ToString());
			Registry.SetValue(RootPath + Layout, "ButtonHeight", ButtonHeight.ToString());
			Registry.SetValue(RootPath + Layout, "Columns", Columns.ToString());
			Registry.SetValue(RootPath + Layout, "ScratchCount", ScratchCount.ToString());
			Registry.SetValue(RootPath + Layout, "X", X.ToString());
			Registry.SetValue(RootPath + Layout, "Y", Y.ToString());
	        Registry.SetValue(RootPath + Layout, "OnTop", OnTop.ToString());
		}

		/// <summary>
		/// Read the data from the registry
		/// </summary>		
		public void ReadRegistry() 
		{	
			//check the registry version
			UpdateRegistry();
			
			// UpdateRegistry runs first so that an older LastContest value has already been moved
			// into Layout.
			Layout = Registry.GetValue(RootPath,"Layout","Default").ToString();

			Layouts = ReadLayouts();
			// No layout subkeys means a first run or a cleared key, so a Default layout is written
			// and selected.
			if(Layouts == null || Layouts.Length == 0)
			{
				InitRegistry();
				Layout = "Default";
				Layouts = new string[] {"Default"};
			}
			
			//default if missing; a Default that is gone too is created empty, since GetValue
			//returns null, not the defaults below, for a missing key
			if(!Layouts.Contains(Layout, StringComparer.OrdinalIgnoreCase)){Layout = "Default";Registry.CurrentUser.CreateSubKey(@"SOFTWARE\ZALMETRO\FKeys\Default").Close();}
			
			// The defaults apply only when a value is missing. A stored value of another type
			// fails the cast.
			Names = (string[])Registry.GetValue(RootPath + Layout, "Names", new string[4] {"F1","F2","F3","F4"});
            Actions = (string[])Registry.GetValue(RootPath + Layout, "Actions", new string[] { "{F1}", "{F2}", "{F3}", "{F4}" });
            Colors = (string[])Registry.GetValue(RootPath + Layout, "Colors", new string[] { "FFF0F0F0", "FFF0F0F0", "FFF0F0F0", "FFF0F0F0" });
            FontNames = (string[])Registry.GetValue(RootPath + Layout, "FontNames", new string[] { "Microsoft Sans Serif", "Microsoft Sans Serif", "Microsoft Sans Serif", "Microsoft Sans Serif" });
            FontSizes = (string[])Registry.GetValue(RootPath + Layout, "FontSizes", new string[] { "8.25", "8.25", "8.25", "8.25" });
            FontStyles = (string[])Registry.GetValue(RootPath + Layout, "FontStyles", new string[] { "Regular", "Regular", "Regular", "Regular" });
            // A value that is present but not an integer makes int.Parse throw.
            string sz = Registry.GetValue(RootPath + Layout, "ScratchCount", "0").ToString();
			if(sz == null || sz.Length == 0){ScratchCount = 0;}
			else {ScratchCount = int.Parse(sz);}
            sz = Registry.GetValue(RootPath + Layout, "ButtonHeight", "40").ToString();
			if(sz == null || sz.Length == 0){ButtonHeight = 40;}
			else {ButtonHeight = int.Parse(sz);}
            sz = Registry.GetValue(RootPath + Layout, "ButtonWidth", "60").ToString();
			if(sz == null || sz.Length == 0){ButtonWidth = 60;}
			else {ButtonWidth = int.Parse(sz);}
            sz = Registry.GetValue(RootPath + Layout, "Columns", "2").ToString();
			if(sz == null || sz.Length == 0){Columns = 2;}
			else {Columns = int.Parse(sz);}
            sz = Registry.GetValue(RootPath + Layout, "X", "100").ToString();
			if(sz == null || sz.Length == 0){X = 100;}
			else {X = int.Parse(sz);}
            sz = Registry.GetValue(RootPath + Layout, "Y", "100").ToString();
			if(sz == null || sz.Length == 0){Y = 100;}
			else {Y = int.Parse(sz);}
			// Only the exact text "True", which bool.ToString writes, turns OnTop on.
			if(Registry.GetValue(RootPath + Layout, "OnTop",@"True").ToString() == "True"){OnTop = true;}
			else{OnTop = false;}			
		}

		/// <summary>
		/// Update the Registry if needed
		/// </summary>
		public void UpdateRegistry()
		{
			RegistryKey rKey;
			rKey=Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZALMETRO\FKeys",true);
			// Missing keys are rebuilt, and the Version value is not stamped until the next run,
			// which keeps the Layout chosen meanwhile.
			if(rKey == null){InitRegistry();return;}

			//without a stored version, the layout may still be kept under the old LastContest value
			//this code moves it to Layout, keeps Layout where there is none, and records the current version
			if(rKey.GetValue("Version","").ToString().Length == 0)
			{
				Layout = Registry.GetValue(RootPath, "LastContest",Registry.GetValue(RootPath,"Layout","Default")).ToString();
				Registry.SetValue(RootPath, "Layout", Layout);			
				rKey.DeleteValue("LastContest",false);
			}
			
			// Version is stamped on every run, so the LastContest move happens only once.
			rKey.SetValue("Version",System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
			rKey.Close();
		}

		/// <summary>
		/// Return an array of registry layouts
		/// </summary>
		/// <returns></returns>
		public string[] ReadLayouts()
		{
			try
			{
				// If the FKeys key is missing, OpenSubKey returns null and the call on it throws;
				// the catch turns that into null.
				using(RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZALMETRO\FKeys")){return key.GetSubKeyNames();}
			}
			catch{return null;}
		}

		/// <summary>
		/// Create and initialize a new layout
		/// </summary>
		public void NewLayout()
		{	
			// Layout must already hold the new name. WriteRegistry then copies the current buttons
			// and settings into the new layout.
			RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZALMETRO\FKeys",true);
			key.CreateSubKey(Layout,true);
			key.Close();
			Registry.SetValue(RootPath,"Layout", Layout);
			WriteRegistry();
		}
		
		/// <summary>
		/// Delete the named layout
		/// </summary>
		/// <param name="name"></param>
		public void DeleteLayout(string name)
		{			
			// The new array is one shorter, so name must appear in Layouts exactly once.
			string[] newLayouts = new string[Layouts.Length - 1];
			int index = 0;
			for(int i = 0; i < Layouts.Length;i++)
			{
				if(!string.Equals(Layouts[i], name, StringComparison.OrdinalIgnoreCase))
				{
					newLayouts[index] = Layouts[i];
					index++;
				}
			}
			Layouts = newLayouts;
			
			// The selection points back to Default before the reload, so ReadRegistry opens
			// Default next.
			Registry.SetValue(RootPath,"Layout", "Default");

			RegistryKey key = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\ZALMETRO\FKeys",true);
			key.DeleteSubKey(name);
			key.Close();
			ReadRegistry();
		}
	}
}
