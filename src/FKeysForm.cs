using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace FKeys
{
	/// <summary>
	/// The pad: one button per entry of the current layout, each sending its keystrokes.
	/// </summary>
	public class FKeysForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;		//required by designer
		private System.Windows.Forms.ContextMenuStrip cmsPad;
		private System.Windows.Forms.ToolStripMenuItem miEdit;
		private System.Windows.Forms.ToolStripMenuItem miAdd;
		private System.Windows.Forms.ToolStripMenuItem miDelete;
		private System.Windows.Forms.ToolStripMenuItem miReorder;
		private System.Windows.Forms.ToolStripMenuItem miLayouts;
		private System.Windows.Forms.ToolStripMenuItem miNewLayout;
		private System.Windows.Forms.ToolStripMenuItem miDeleteLayout;
		private System.Windows.Forms.ToolStripSeparator tssLayouts;
		private System.Windows.Forms.ToolStripMenuItem miSetup;

		//data for processing window
		private RegInfo regInfo;

		public FKeysForm()
		{
			InitializeComponent();
			regInfo = new RegInfo();
			regInfo.ReadRegistry();
			Location = new System.Drawing.Point(regInfo.X, regInfo.Y);
			DrawButtons();
		}

		/// <summary>
		/// WS_EX_NOACTIVATE: a click on the pad leaves the focus with the window the keys are for.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= 0x08000000;
				return cp;
			}
		}

		/// <summary>
		/// Lay out one button per entry of the current layout, in the slots that Reorder draws
		/// </summary>
		private void DrawButtons()
		{
			while(Controls.Count > 0){Controls[0].Dispose();}
			for(int i = 0; i < regInfo.Names.Length;i++)
			{
				Button btn = new Button();
				btn.Location = new Point(i%regInfo.Columns*regInfo.ButtonWidth, i/regInfo.Columns*regInfo.ButtonHeight);
				btn.Size = new Size(regInfo.ButtonWidth, regInfo.ButtonHeight);
				btn.Text = regInfo.Names[i];
				btn.BackColor = regInfo.ButtonColor(i);
				btn.Font = regInfo.ButtonFont(i);
				btn.Tag = i;
				btn.ContextMenuStrip = cmsPad;
				btn.Click += new System.EventHandler(this.btnKey_Click);
				Controls.Add(btn);
			}
			ClientSize = new System.Drawing.Size(regInfo.Columns*regInfo.ButtonWidth,
				(regInfo.Names.Length+regInfo.Columns-1)/regInfo.Columns*regInfo.ButtonHeight);
			TopMost = regInfo.OnTop;
			Text = "FKeys - " + regInfo.Layout;
		}

		/// <summary>
		/// Copy the buttons into a new RegInfo of count entries, leaving out the one at skip
		/// </summary>
		private RegInfo CopyButtons(int count, int skip)
		{
			RegInfo info = new RegInfo(count);
			info.Columns = regInfo.Columns;
			info.ButtonWidth = regInfo.ButtonWidth;
			info.ButtonHeight = regInfo.ButtonHeight;
			for(int i = 0, j = 0; i < regInfo.Names.Length && j < count;i++)
			{
				if(i == skip){continue;}
				info.Names[j] = regInfo.Names[i];
				info.Actions[j] = regInfo.Actions[i];
				info.Colors[j] = regInfo.Colors[i];
				info.FontNames[j] = regInfo.FontNames[i];
				info.FontSizes[j] = regInfo.FontSizes[i];
				info.FontStyles[j] = regInfo.FontStyles[i];
				j++;
			}
			return info;
		}

		/// <summary>
		/// Make the buttons of info the pad's own, write them to the registry and redraw
		/// </summary>
		private void SaveButtons(RegInfo info)
		{
			regInfo.Names = info.Names;
			regInfo.Actions = info.Actions;
			regInfo.Colors = info.Colors;
			regInfo.FontNames = info.FontNames;
			regInfo.FontSizes = info.FontSizes;
			regInfo.FontStyles = info.FontStyles;
			regInfo.WriteRegistry();
			DrawButtons();
		}

		/// <summary>
		/// Send the button's keystrokes to the window that has the focus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnKey_Click(object sender, System.EventArgs e)
		{
			SendKeys.Send(regInfo.Actions[(int)((Button)sender).Tag]);
		}

		/// <summary>
		/// Offer the button items only on a button, and list the layouts
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmsPad_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			miEdit.Enabled = miDelete.Enabled = cmsPad.SourceControl is Button;
			miDeleteLayout.Enabled = !string.Equals(regInfo.Layout, "Default", StringComparison.OrdinalIgnoreCase);
			while(miLayouts.DropDownItems.Count > 3){miLayouts.DropDownItems.RemoveAt(3);}
			foreach(string name in regInfo.Layouts)
			{
				ToolStripMenuItem mi = new ToolStripMenuItem(name, null, new System.EventHandler(this.miLayout_Click));
				mi.Checked = string.Equals(name, regInfo.Layout, StringComparison.OrdinalIgnoreCase);
				miLayouts.DropDownItems.Add(mi);
			}
		}

		/// <summary>
		/// Edit the button under the pointer
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miEdit_Click(object sender, System.EventArgs e)
		{
			EditButton dlg = new EditButton(ref regInfo, (int)cmsPad.SourceControl.Tag);
			if(dlg.ShowDialog(this) == DialogResult.OK){SaveButtons(regInfo);}
		}

		/// <summary>
		/// Append a button with the defaults that InitRegistry writes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miAdd_Click(object sender, System.EventArgs e)
		{
			int n = regInfo.Names.Length;
			RegInfo info = CopyButtons(n + 1, -1);
			info.Names[n] = "F" + (n + 1);
			info.Actions[n] = "{F" + (n + 1) + "}";
			info.Colors[n] = "FFF0F0F0";
			info.FontNames[n] = System.Drawing.SystemFonts.DefaultFont.Name;
			info.FontSizes[n] = System.Drawing.SystemFonts.DefaultFont.Size.ToString();
			info.FontStyles[n] = System.Drawing.SystemFonts.DefaultFont.Style.ToString();
			SaveButtons(info);
		}

		/// <summary>
		/// Delete the button under the pointer
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miDelete_Click(object sender, System.EventArgs e)
		{
			SaveButtons(CopyButtons(regInfo.Names.Length - 1, (int)cmsPad.SourceControl.Tag));
		}

		/// <summary>
		/// Reorder a copy of the buttons; OK makes the new order the pad's own
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miReorder_Click(object sender, System.EventArgs e)
		{
			RegInfo info = CopyButtons(regInfo.Names.Length, -1);
			Reorder dlg = new Reorder(ref info);
			if(dlg.ShowDialog(this) == DialogResult.OK){SaveButtons(info);}
		}

		/// <summary>
		/// Select the chosen layout and show it
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miLayout_Click(object sender, System.EventArgs e)
		{
			Registry.SetValue(regInfo.RootPath, "Layout", ((ToolStripMenuItem)sender).Text);
			regInfo.ReadRegistry();
			DrawButtons();
		}

		/// <summary>
		/// Make a layout of the current buttons and settings under a new name
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miNewLayout_Click(object sender, System.EventArgs e)
		{
			LayoutName dlg = new LayoutName();
			if(dlg.ShowDialog(this) != DialogResult.OK || dlg.LayoutText.Length == 0){return;}
			regInfo.Layout = dlg.LayoutText;
			regInfo.NewLayout();
			regInfo.ReadRegistry();
			DrawButtons();
		}

		/// <summary>
		/// Delete the current layout; Default is shown after
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miDeleteLayout_Click(object sender, System.EventArgs e)
		{
			regInfo.DeleteLayout(regInfo.Layout);
			DrawButtons();
		}

		/// <summary>
		/// Set columns, button size and always on top
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void miSetup_Click(object sender, System.EventArgs e)
		{
			Setup dlg = new Setup(ref regInfo);
			if(dlg.ShowDialog(this) == DialogResult.OK){SaveButtons(regInfo);}
		}

		/// <summary>
		/// Store the window's place, so the next start opens there
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FKeysForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			regInfo.X = Location.X;
			regInfo.Y = Location.Y;
			regInfo.WriteRegistry();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmsPad = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.miAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.miDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.miReorder = new System.Windows.Forms.ToolStripMenuItem();
			this.miLayouts = new System.Windows.Forms.ToolStripMenuItem();
			this.miNewLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.miDeleteLayout = new System.Windows.Forms.ToolStripMenuItem();
			this.tssLayouts = new System.Windows.Forms.ToolStripSeparator();
			this.miSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsPad.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmsPad
			// 
			this.cmsPad.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miEdit,
            this.miAdd,
            this.miDelete,
            this.miReorder,
            this.miLayouts,
            this.miSetup});
			this.cmsPad.Name = "cmsPad";
			this.cmsPad.Opening += new System.ComponentModel.CancelEventHandler(this.cmsPad_Opening);
			// 
			// miEdit
			// 
			this.miEdit.Name = "miEdit";
			this.miEdit.Text = "Edit Button...";
			this.miEdit.Click += new System.EventHandler(this.miEdit_Click);
			// 
			// miAdd
			// 
			this.miAdd.Name = "miAdd";
			this.miAdd.Text = "Add Button";
			this.miAdd.Click += new System.EventHandler(this.miAdd_Click);
			// 
			// miDelete
			// 
			this.miDelete.Name = "miDelete";
			this.miDelete.Text = "Delete Button";
			this.miDelete.Click += new System.EventHandler(this.miDelete_Click);
			// 
			// miReorder
			// 
			this.miReorder.Name = "miReorder";
			this.miReorder.Text = "Reorder...";
			this.miReorder.Click += new System.EventHandler(this.miReorder_Click);
			// 
			// miLayouts
			// 
			this.miLayouts.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miNewLayout,
            this.miDeleteLayout,
            this.tssLayouts});
			this.miLayouts.Name = "miLayouts";
			this.miLayouts.Text = "Layouts";
			// 
			// miNewLayout
			// 
			this.miNewLayout.Name = "miNewLayout";
			this.miNewLayout.Text = "New Layout...";
			this.miNewLayout.Click += new System.EventHandler(this.miNewLayout_Click);
			// 
			// miDeleteLayout
			// 
			this.miDeleteLayout.Name = "miDeleteLayout";
			this.miDeleteLayout.Text = "Delete Layout";
			this.miDeleteLayout.Click += new System.EventHandler(this.miDeleteLayout_Click);
			// 
			// tssLayouts
			// 
			this.tssLayouts.Name = "tssLayouts";
			// 
			// miSetup
			// 
			this.miSetup.Name = "miSetup";
			this.miSetup.Text = "Setup...";
			this.miSetup.Click += new System.EventHandler(this.miSetup_Click);
			// 
			// FKeysForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(140, 80);
			this.ContextMenuStrip = this.cmsPad;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.Name = "FKeysForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FKeys";
			this.TopMost = true;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FKeysForm_FormClosed);
			this.cmsPad.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
