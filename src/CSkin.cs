/*
 * CSkin holds a skin: back and fore colors for each kind of Windows Forms control, button border,
 * hover and pressed colors, a button flat style, visual-style switches, and descriptive text such
 * as name, author and notes. Each setting sits in a private field with a default value and is read
 * and written through a plain property. The setters do no checks and raise no change events.
 * XmlSerializer writes only public read/write properties, so SkinHeader, SkinExtention and
 * IsValidSkinForVersion are never stored, and Banner is left out by its XmlIgnore attribute. The
 * stored Version is the only input to IsValidSkinForVersion.
 */
using System;
using System.IO;
using System.Drawing;
using System.Runtime;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ObviTec
{
	public class CSkin
	{
		/// <summary>
		/// Defaults taken from SystemColors are known colors that follow the current Windows
		/// palette, so a freshly built skin matches the system look.
		/// </summary>
		private System.Drawing.Color _buttons = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _labels = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _texts = System.Drawing.SystemColors.Window;
		private System.Drawing.Color _textsf = System.Drawing.SystemColors.WindowText;
		private System.Drawing.Color _panels = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _lists = System.Drawing.SystemColors.Window;
		private System.Drawing.Color _trees = System.Drawing.SystemColors.Window;
		private System.Drawing.Color _checks = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _groups = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _links = System.Drawing.Color.Blue;
		/// <summary>
		/// Color.Empty has IsEmpty set to true and is neither black nor Transparent, so a check on
		/// IsEmpty can tell these unset colors apart from any color a skin chooses.
		/// </summary>
		private System.Drawing.Color _statusbar = System.Drawing.Color.Empty;
		private System.Drawing.Color _toolbar = System.Drawing.Color.Empty;
		private System.Drawing.Color _forms = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _menusf = System.Drawing.SystemColors.MenuText;
		private System.Drawing.Color _menubars = System.Drawing.Color.Empty;
		private string _author = "";
		private string _name = "";
		private string _notes = "";
		private System.Drawing.Color _buttonsf = System.Drawing.SystemColors.ControlText;
		private System.Drawing.Color _labelsf = System.Drawing.SystemColors.ControlText;
		private System.Drawing.Color _checksf = System.Drawing.SystemColors.ControlText;
		private System.Drawing.Color _groupsf = System.Drawing.SystemColors.ControlText;
		private System.Drawing.Color _linksactive = System.Drawing.Color.Red;
		private System.Drawing.Color _listsf = System.Drawing.SystemColors.WindowText;
		private System.Drawing.Color _statusbarf = System.Drawing.SystemColors.ControlText;
		private System.Drawing.Color _toolbarf = System.Drawing.SystemColors.ControlText;
		private System.Drawing.Color _treesf = System.Drawing.SystemColors.WindowText;
		private System.Drawing.Color _combos = System.Drawing.SystemColors.Window;
		private System.Drawing.Color _combosf = System.Drawing.SystemColors.WindowText;
		private System.Drawing.Color _listboxs = System.Drawing.SystemColors.Window;
		private System.Drawing.Color _listboxsf = System.Drawing.SystemColors.WindowText;
		/// <summary>
		/// Standard is the normal FlatStyle of a Windows Forms button, so buttons keep their stock
		/// look unless a skin changes it.
		/// </summary>
		private System.Windows.Forms.FlatStyle _buttonsflatstyle = System.Windows.Forms.FlatStyle.Standard;
		private System.Drawing.Color _treeslines = System.Drawing.Color.Black;
		private System.Drawing.Color _splitter = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _radio = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _radiof = System.Drawing.SystemColors.ControlText;
		private System.Drawing.Color _containers = System.Drawing.Color.Empty;
		private System.Drawing.Color _mainmenusf = System.Drawing.SystemColors.MenuText;
		private System.Drawing.Color _buttonsborders = System.Drawing.Color.Black;
		/// <summary>
		/// A border width of one by default; the property accepts any int, including zero or
		/// negative values.
		/// </summary>
		private int _buttonsbordersize = 1;
		private System.Drawing.Color _buttonshovers = System.Drawing.Color.Empty;
		private System.Drawing.Color _buttonsdowns = System.Drawing.Color.Empty;
		/// <summary>
		/// Only button visuals start switched on; tab and progress visuals start switched off.
		/// </summary>
		private bool _buttonsvisual = true;
		private bool _tabsvisual = false;
		private System.Drawing.Color _progress = System.Drawing.SystemColors.Control;
		private System.Drawing.Color _progressf = System.Drawing.SystemColors.Highlight;
		private bool _progressvisual = false;
		private System.Drawing.Color _progressborders = System.Drawing.Color.Black;
		/// <summary>
		/// Stays null until code assigns it, and deserialization never fills it because Banner is
		/// ignored by XmlSerializer.
		/// </summary>
		private System.Drawing.Image  _banner = null;
		private string _information = "";
		private string _copyright = "";
		private string _file = "";
		/// <summary>
		/// These prefix strings are plain text with trailing spaces kept, so they can sit directly
		/// in front of the author or tool name.
		/// </summary>
		private string _bystring = "Created by : ";
		private string _withstring = "With : ";
		private string _site = "";
		private string _mail = "";
		/// <summary>
		/// Static, so every instance shares the one extension, and there is no setter to change it.
		/// </summary>
		private static string _skinextention = ".rsf";
		/// <summary>
		/// Only a getter is exposed, so XmlSerializer neither writes nor reads this value; each
		/// instance keeps this initializer value.
		/// </summary>
		private string _skinheader = "Skin File - (C) Jordan Fenwick";
		/// <summary>
		/// Starts at 1.0f, so a newly built skin passes IsValidSkinForVersion until another version
		/// is assigned.
		/// </summary>
		private float _version = 1.0f;        
		private string _skinmaker = " ";
		private bool _menuvisual = true;
		private bool _containerVisual = true;
		private bool _toolbarVisual = true;    
		private Color _formBanner = System.Drawing.SystemColors.Highlight ;

		/// <summary>
		/// The field initializers already give every setting its default, so the body is empty.
		/// XmlSerializer also needs a public parameterless constructor to build instances while
		/// reading.
		/// </summary>
		public CSkin()
		{			
			
		}

		/// <summary>
		/// A color setting, distinct from the Banner image property; it defaults to the system
		/// Highlight color.
		/// </summary>
		public Color FormBanner
		{
			get
			{
				return _formBanner;
			}
			set
			{
				_formBanner = value ;
			}
		}

		public Color ButtonsBackColor
		{
			get{return _buttons; }
			set{_buttons = value; }
		}
		public Color ChecksBackColor
		{
			get{return _checks; }
			set{_checks = value; }
		}
		public Color GroupsBackColor
		{
			get{return _groups; }
			set{_groups = value; }
		}
		public Color LabelsBackColor
		{
			get{return _labels; }
			set{_labels = value; }
		}
		public Color LinksForeColor
		{
			get{return _links; }
			set{_links = value; }
		}
		public Color ListsBackColor
		{
			get{return _lists; }
			set{_lists = value; }
		}
		public Color PanelsBackColor
		{
			get{return _panels; }
			set{_panels = value; }
		}
		public Color StatusBarBackColor
		{
			get{return _statusbar; }
			set{_statusbar = value; }
		}
		public Color ToolBarBackColor
		{
			get{return _toolbar; }
			set{_toolbar = value; }
		}
		public Color TreeBackColor
		{
			get{return _trees; }
			set{_trees = value; }
		}
		public Color FormsBackColor
		{
			get{return _forms; }
			set{_forms = value; }
		}
		public Color TextBoxsBackColor
		{
			get{return _texts; }
			set{_texts = value; }
		}
		public Color TextBoxsForeColor
		{
			get{return _textsf; }
			set{_textsf = value; }
		}

		public Color MenuForeColor
		{
			get{return _menusf; }
			set{_menusf = value; }
		}
		public Color MenusBackColor
		{
			get{return _menubars; }
			set{_menubars = value; }
		}
    
		/// <summary>
		/// Name, AuthorName and Notes start as empty strings rather than null. They hold whatever a
		/// setter gives them, null included.
		/// </summary>
		public string Name
		{
			get{return _name; }
			set{_name = value; }
		}
		public string AuthorName
		{
			get{return _author; }
			set{_author = value; }
		}
		public string Notes
		{
			get{return _notes; }
			set{_notes = value; }
		}

		public Color ButtonsForeColor
		{
			get{return _buttonsf; }
			set{_buttonsf = value; }
		}
		public Color LabelsForeColor
		{
			get{return _labelsf; }
			set{_labelsf = value; }
		}
		public Color ChecksForeColor
		{
			get{return _checksf; }
			set{_checksf = value; }
		}        
		public Color RadioBackColor
		{
			get{return _radio; }
			set{_radio = value; }
		}
		public Color RadioForeColor
		{
			get{return _radiof; }
			set{_radiof = value; }
		}  
		public Color GroupsForeColor
		{
			get{return _groupsf; }
			set{_groupsf = value; }
		}
		public Color LinksActiveColor
		{
			get{return _linksactive; }
			set{_linksactive = value; }
		}
		public Color ListsForeColor
		{
			get{return _listsf; }
			set{_listsf = value; }
		}
		public Color StatusBarForeColor
		{
			get{return _statusbarf; }
			set{_statusbarf = value; }
		}
		public Color ToolBarForeColor
		{
			get{return _toolbarf; }
			set{_toolbarf = value; }
		}
		/// <summary>
		/// Fore color for tree views; TreesLinesColor below is a separate setting for the tree
		/// lines.
		/// </summary>
		public Color TreesForColor
		{
			get{return _treesf; }
			set{_treesf = value; }
		}
		public Color TreesLinesColor
		{
			get{return _treeslines; }
			set{_treeslines = value; }
		}  
		public Color ComboBackColor
		{
			get{return _combos; }
			set{_combos = value; }
		}
		public Color ComboForeColor
		{
			get{return _combosf; }
			set{_combosf = value; }
		}  
		public Color ListBoxBackColor
		{
			get{return _listboxs; }
			set{_listboxs = value; }
		} 
		public Color ListBoxForeColor
		{
			get{return _listboxsf; }
			set{_listboxsf = value; }
		}
		public Color ButtonsBorderColor
		{
			get{return _buttonsborders; }
			set{_buttonsborders = value; }
		}
		/// <summary>
		/// There is no range check, so callers that draw borders must handle zero or negative sizes
		/// themselves.
		/// </summary>
		public int ButtonsBorderSize
		{
			get{return _buttonsbordersize; }
			set{_buttonsbordersize = value; }
		}
		public Color ButtonsHoverColor
		{
			get{return _buttonshovers; }
			set{_buttonshovers = value; }
		}
		public Color ButtonsDownColor
		{
			get{return _buttonsdowns; }
			set{_buttonsdowns = value; }
		}
		public bool ButtonsVisualStyle
		{
			get{return _buttonsvisual; }
			set{_buttonsvisual = value; }
		}

		/// <summary>
		/// Holds a Windows Forms FlatStyle value; XmlSerializer writes an enum as the member's
		/// name, so a value read back must be a known FlatStyle member name.
		/// </summary>
		public System.Windows.Forms.FlatStyle ButtonsFlatStyle
		{
			get{return _buttonsflatstyle; }
			set{_buttonsflatstyle = value; }
		}  
		public Color SplitterBackColor
		{
			get{return _splitter; }
			set{_splitter = value; }
		}  
		public bool TabsVisualStyle
		{
			get{return _tabsvisual; }
			set{_tabsvisual = value; }
		}
		public Color ContainerBackColor
		{
			get{return _containers; }
			set{_containers = value; }
		}   
		public Color ProgressBackColor
		{
			get{return _progress; }
			set{_progress = value; }
		}
		public Color ProgressForeColor
		{
			get{return _progressf; }
			set{_progressf = value; }
		}
		public Color MainMenusForeColor
		{
			get{return _mainmenusf; }
			set{_mainmenusf = value; }
		}
		public Color ProgressBorderColor
		{
			get{return _progressborders; }
			set{_progressborders = value; }
		}
		/// <summary>
		/// Read-only, so it is not stored in serialized output, and a loaded skin reports the
		/// constant from the field initializer.
		/// </summary>
		public string SkinHeader
		{
			get{return _skinheader; }
		}  
		/// <summary>
		/// Static and read-only; XmlSerializer skips static members, so the extension never appears
		/// in a skin's XML.
		/// </summary>
		public static string SkinExtention
		{
			get{return _skinextention; }
		}
		/// <summary>
		/// Left out by XmlSerializer, which can't create the abstract Image type.
		/// </summary>
		[XmlIgnore]
		public Image Banner
		{
			get{return _banner; }
			set{_banner = value; }
		}
		public string Information
		{
			get{return _information; }
			set{_information = value; }
		}
		public string CopoyRight
		{
			get{return _copyright; }
			set{_copyright = value; }
		}
		/// <summary>
		/// A plain read/write property, so XmlSerializer writes and reads it together with the
		/// colors.
		/// </summary>
		public string FilePath
		{
			get{return _file; }
			set{_file = value; }
		}
		public string Site
		{
			get{return _site; }
			set{_site = value; }
		}
		public string EMail
		{
			get{return _mail; }
			set{_mail = value; }
		}
		public bool ProgressVisual
		{
			get{return _progressvisual; }
			set{_progressvisual = value; }
		}
		public string BYString
		{
			get{return _bystring; }
			set{_bystring = value; }
		}
		public string WithString
		{
			get{return _withstring; }
			set{_withstring = value; }
		}
		/// <summary>
		/// Serialized with the rest, so a loaded file's value replaces the 1.0f default and decides
		/// IsValidSkinForVersion.
		/// </summary>
		public float Version
		{
			get{return _version; }
			set{_version = value; }
		}
		public string SkinMaker
		{
			get{return _skinmaker; }
			set{_skinmaker = value; }
		}
		/// <summary>
		/// An exact float comparison: 1.0 is exactly representable, so a stored "1" or "1.0" reads
		/// back as 1.0f and passes, while 1.1 or 0.9 fails. No tolerance is applied.
		/// </summary>
		public bool IsValidSkinForVersion
		{
			get{return (_version==1.0f); }
		}

		/// <summary>
		/// MenuVisual, ContainerVisual and ToolBarVisual all default to true and are stored like
		/// the other read/write settings.
		/// </summary>
		public bool MenuVisual
		{
			get{return _menuvisual; }
			set{_menuvisual = value; }
		}
		public bool ContainerVisual
		{
			get{return _containerVisual; }
			set{_containerVisual = value; }
		}
		public bool ToolBarVisual
		{
			get{return _toolbarVisual; }
			set{_toolbarVisual = value; }
		}
   }
}
