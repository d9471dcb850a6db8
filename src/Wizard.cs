/*
 * Builds a key command string, starting from the text it is given and appending one key for each
 * Add to Command click; the result is read through Command. Each group turns its Alt, Shift and
 * Ctrl boxes into the prefixes %, + and ^, always in that order, placed ahead of the key.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FKeys
{
	/// <summary>
	/// Summary description for Wizard.
	/// </summary>
	public  class Wizard : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;			//required by designer
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TextBox tbCommand;
		private System.Windows.Forms.Label lblCommand;
		private System.Windows.Forms.CheckBox cbAltRegularKey;
		private System.Windows.Forms.GroupBox gbEnter;
		private System.Windows.Forms.Button btnRegularKey;
		private System.Windows.Forms.TextBox tbRegularKey;
		private System.Windows.Forms.CheckBox cbCtrlRegularKey;
		private System.Windows.Forms.CheckBox cbShiftRegularKey;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListBox lbSpecialKey;
		private System.Windows.Forms.Button btnSpecialKey;
		private System.Windows.Forms.CheckBox cbCtrlSpecialKey;
		private System.Windows.Forms.CheckBox cbShiftSpecialKey;
		private System.Windows.Forms.CheckBox cbAltSpecialKey;

		public Wizard(string sz)
		{
			InitializeComponent();
			// The given command is kept, so Add clicks extend it rather than replace it.
			tbCommand.Text = sz;
		}

		/// <summary>
		/// The command built so far
		/// </summary>
		public string Command
		{
			// Reads the textbox as it stands, so edits typed by hand are included.
			get{return tbCommand.Text;}
		}

		/// <summary>
		/// Add value to Command textbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnRegularKey_Click(object sender, System.EventArgs e)
		{
			string sz = "";
			if(cbAltRegularKey.Checked){sz += "%";}
			if(cbShiftRegularKey.Checked){sz += "+";}
			if(cbCtrlRegularKey.Checked){sz += "^";}
			// The typed text is appended as is; with Shift and Ctrl checked and key a, this adds
			// +^a.
			sz += tbRegularKey.Text;
			tbCommand.Text += sz;
		}

		/// <summary>
		/// Add value to Command textbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSpecialKey_Click(object sender, System.EventArgs e)
		{
			string sz = "";
			if(cbAltSpecialKey.Checked){sz += "%";}
			if(cbShiftSpecialKey.Checked){sz += "+";}
			if(cbCtrlSpecialKey.Checked){sz += "^";}
			// The list entry goes in braces, so Alt with F4 adds %{F4}; with nothing selected the
			// list text is empty and {} is added.
			sz = sz + "{" + lbSpecialKey.Text + "}";
			tbCommand.Text += sz;			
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
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tbCommand = new System.Windows.Forms.TextBox();
			this.lblCommand = new System.Windows.Forms.Label();
			this.cbAltRegularKey = new System.Windows.Forms.CheckBox();
			this.gbEnter = new System.Windows.Forms.GroupBox();
			this.btnRegularKey = new System.Windows.Forms.Button();
			this.tbRegularKey = new System.Windows.Forms.TextBox();
			this.cbCtrlRegularKey = new System.Windows.Forms.CheckBox();
			this.cbShiftRegularKey = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lbSpecialKey = new System.Windows.Forms.ListBox();
			this.btnSpecialKey = new System.Windows.Forms.Button();
			this.cbCtrlSpecialKey = new System.Windows.Forms.CheckBox();
			this.cbShiftSpecialKey = new System.Windows.Forms.CheckBox();
			this.cbAltSpecialKey = new System.Windows.Forms.CheckBox();
			this.gbEnter.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(181, 298);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 30);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(429, 298);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 30);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// tbCommand
			// 
			this.tbCommand.Location = new System.Drawing.Point(61, 76);
			this.tbCommand.Name = "tbCommand";
			this.tbCommand.Size = new System.Drawing.Size(589, 22);
			this.tbCommand.TabIndex = 2;
			// 
			// lblCommand
			// 
			this.lblCommand.AutoSize = true;
			this.lblCommand.Location = new System.Drawing.Point(58, 57);
			this.lblCommand.Name = "lblCommand";
			this.lblCommand.Size = new System.Drawing.Size(69, 16);
			this.lblCommand.TabIndex = 3;
			this.lblCommand.Text = "Command";
			// 
			// cbAltRegularKey
			// 
			this.cbAltRegularKey.AutoSize = true;
			this.cbAltRegularKey.Location = new System.Drawing.Point(24, 21);
			this.cbAltRegularKey.Name = "cbAltRegularKey";
			this.cbAltRegularKey.Size = new System.Drawing.Size(44, 20);
			this.cbAltRegularKey.TabIndex = 4;
			this.cbAltRegularKey.Text = "Alt";
			this.cbAltRegularKey.UseVisualStyleBackColor = true;
			// 
			// gbEnter
			// 
			this.gbEnter.Controls.Add(this.btnRegularKey);
			this.gbEnter.Controls.Add(this.tbRegularKey);
			this.gbEnter.Controls.Add(this.cbCtrlRegularKey);
			this.gbEnter.Controls.Add(this.cbShiftRegularKey);
			this.gbEnter.Controls.Add(this.cbAltRegularKey);
			this.gbEnter.Location = new System.Drawing.Point(61, 159);
			this.gbEnter.Name = "gbEnter";
			this.gbEnter.Size = new System.Drawing.Size(242, 107);
			this.gbEnter.TabIndex = 5;
			this.gbEnter.TabStop = false;
			this.gbEnter.Text = "Enter Regular Key";
			// 
			// btnRegularKey
			// 
			this.btnRegularKey.Location = new System.Drawing.Point(136, 30);
			this.btnRegularKey.Name = "btnRegularKey";
			this.btnRegularKey.Size = new System.Drawing.Size(100, 50);
			this.btnRegularKey.TabIndex = 8;
			this.btnRegularKey.Text = "Add to Command";
			this.btnRegularKey.UseVisualStyleBackColor = true;
			this.btnRegularKey.Click += new System.EventHandler(this.btnRegularKey_Click);
			// 
			// tbRegularKey
			// 
			this.tbRegularKey.Location = new System.Drawing.Point(99, 44);
			this.tbRegularKey.Name = "tbRegularKey";
			this.tbRegularKey.Size = new System.Drawing.Size(31, 22);
			this.tbRegularKey.TabIndex = 7;
			// 
			// cbCtrlRegularKey
			// 
			this.cbCtrlRegularKey.AutoSize = true;
			this.cbCtrlRegularKey.Location = new System.Drawing.Point(24, 73);
			this.cbCtrlRegularKey.Name = "cbCtrlRegularKey";
			this.cbCtrlRegularKey.Size = new System.Drawing.Size(48, 20);
			this.cbCtrlRegularKey.TabIndex = 6;
			this.cbCtrlRegularKey.Text = "Ctrl";
			this.cbCtrlRegularKey.UseVisualStyleBackColor = true;
			// 
			// cbShiftRegularKey
			// 
			this.cbShiftRegularKey.AutoSize = true;
			this.cbShiftRegularKey.Location = new System.Drawing.Point(24, 47);
			this.cbShiftRegularKey.Name = "cbShiftRegularKey";
			this.cbShiftRegularKey.Size = new System.Drawing.Size(54, 20);
			this.cbShiftRegularKey.TabIndex = 5;
			this.cbShiftRegularKey.Text = "Shift";
			this.cbShiftRegularKey.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lbSpecialKey);
			this.groupBox1.Controls.Add(this.btnSpecialKey);
			this.groupBox1.Controls.Add(this.cbCtrlSpecialKey);
			this.groupBox1.Controls.Add(this.cbShiftSpecialKey);
			this.groupBox1.Controls.Add(this.cbAltSpecialKey);
			this.groupBox1.Location = new System.Drawing.Point(371, 159);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(279, 107);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Enter Special Key";
			// 
			// lbSpecialKey
			// 
			this.lbSpecialKey.FormattingEnabled = true;
			this.lbSpecialKey.ItemHeight = 16;
			this.lbSpecialKey.Items.AddRange(new object[] {
            "F1",
            "F2",
            "F3",
            "F4",
            "F5",
            "F6",
            "F7",
            "F8",
            "F9",
            "F10",
            "F11",
            "F12",
            "PGDN",
            "PGUP",
            "ENTER",
            "ESC",
            "TAB",
            "INSERT",
            "BREAK",
            "BACKSPACE",
            "DELETE",
            "DOWN",
            "UP",
            "ADD",
            "RIGHT",
            "LEFT",
            "SUBTRACT",
            "MULTIPLY",
            "DIVIDE",
            "HOME",
            "END"});
			this.lbSpecialKey.Location = new System.Drawing.Point(96, 21);
			this.lbSpecialKey.Name = "lbSpecialKey";
			this.lbSpecialKey.Size = new System.Drawing.Size(73, 84);
			this.lbSpecialKey.TabIndex = 9;
			// 
			// btnSpecialKey
			// 
			this.btnSpecialKey.Location = new System.Drawing.Point(175, 31);
			this.btnSpecialKey.Name = "btnSpecialKey";
			this.btnSpecialKey.Size = new System.Drawing.Size(100, 50);
			this.btnSpecialKey.TabIndex = 8;
			this.btnSpecialKey.Text = "Add to Command";
			this.btnSpecialKey.UseVisualStyleBackColor = true;
			this.btnSpecialKey.Click += new System.EventHandler(this.btnSpecialKey_Click);
			// 
			// cbCtrlSpecialKey
			// 
			this.cbCtrlSpecialKey.AutoSize = true;
			this.cbCtrlSpecialKey.Location = new System.Drawing.Point(24, 73);
			this.cbCtrlSpecialKey.Name = "cbCtrlSpecialKey";
			this.cbCtrlSpecialKey.Size = new System.Drawing.Size(48, 20);
			this.cbCtrlSpecialKey.TabIndex = 6;
			this.cbCtrlSpecialKey.Text = "Ctrl";
			this.cbCtrlSpecialKey.UseVisualStyleBackColor = true;
			// 
			// cbShiftSpecialKey
			// 
			this.cbShiftSpecialKey.AutoSize = true;
			this.cbShiftSpecialKey.Location = new System.Drawing.Point(24, 47);
			this.cbShiftSpecialKey.Name = "cbShiftSpecialKey";
			this.cbShiftSpecialKey.Size = new System.Drawing.Size(54, 20);
			this.cbShiftSpecialKey.TabIndex = 5;
			this.cbShiftSpecialKey.Text = "Shift";
			this.cbShiftSpecialKey.UseVisualStyleBackColor = true;
			// 
			// cbAltSpecialKey
			// 
			this.cbAltSpecialKey.AutoSize = true;
			this.cbAltSpecialKey.Location = new System.Drawing.Point(24, 21);
			this.cbAltSpecialKey.Name = "cbAltSpecialKey";
			this.cbAltSpecialKey.Size = new System.Drawing.Size(44, 20);
			this.cbAltSpecialKey.TabIndex = 4;
			this.cbAltSpecialKey.Text = "Alt";
			this.cbAltSpecialKey.UseVisualStyleBackColor = true;
			// 
			// Wizard
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(714, 350);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.gbEnter);
			this.Controls.Add(this.lblCommand);
			this.Controls.Add(this.tbCommand);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Name = "Wizard";
			this.Text = "Wizard";
			this.TopMost = true;
			this.gbEnter.ResumeLayout(false);
			this.gbEnter.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
