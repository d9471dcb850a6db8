/*
 * Edits one button's entry of a RegInfo in place as a modal dialog. The constructor loads the
 * name, action, colour and font at index nButton into the text boxes and into the colour and font
 * dialogs. Wizard can replace the action text, and the Colour and Font buttons change what those
 * dialogs hold. Only btnOK_Click writes back, into the same arrays at nButton and as strings, so
 * Cancel leaves regInfo as it was.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FKeys
{
	/// <summary>
	/// Edit the name, action, colour and font of one button.
	/// </summary>
	public class EditButton : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;		//required by designer
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lblAction;
		private System.Windows.Forms.TextBox tbAction;
		private System.Windows.Forms.Button btnWizard;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.ColorDialog cdColor;
		private System.Windows.Forms.FontDialog fdFont;

		//data for processing window
		private RegInfo regInfo;
		/// <summary>
		/// Index into each RegInfo array; it has to be below Names.Length, since the constructor
		/// reads at it and OK writes at it.
		/// </summary>
		private int nButton;

		public EditButton(ref RegInfo info, int index)
		{
			regInfo = info;
			nButton = index;
			InitializeComponent();
			tbName.Text = regInfo.Names[nButton];
			tbAction.Text = regInfo.Actions[nButton];
			// Seeding the dialogs with the current colour and font means that pressing OK without
			// opening them stores the same values again.
			cdColor.Color = regInfo.ButtonColor(nButton);
			fdFont.Font = regInfo.ButtonFont(nButton);
		}

		/// <summary>
		/// Build the action in the Wizard
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnWizard_Click(object sender, System.EventArgs e)
		{
			Wizard wizard = new Wizard(tbAction.Text);
			// The current action is handed to Wizard, and its Command replaces the text only when
			// Wizard closes with OK.
			if(wizard.ShowDialog(this) == DialogResult.OK){tbAction.Text = wizard.Command;}
		}

		/// <summary>
		/// Choose the button's colour
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnColor_Click(object sender, System.EventArgs e)
		{
			cdColor.ShowDialog(this);
		}

		/// <summary>
		/// Choose the button's font
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnFont_Click(object sender, System.EventArgs e)
		{
			fdFont.ShowDialog(this);
		}

		/// <summary>
		/// Store the button, written the way InitRegistry writes its defaults
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			regInfo.Names[nButton] = tbName.Text;
			regInfo.Actions[nButton] = tbAction.Text;
			// Eight hex digits, alpha first: Color.Red becomes FFFF0000, the same form as the
			// FFF0F0F0 that Add Button writes.
			regInfo.Colors[nButton] = cdColor.Color.ToArgb().ToString("X8");
			regInfo.FontNames[nButton] = fdFont.Font.Name;
			// Size and style are stored as ToString text, for example 12 and "Bold, Italic" for a
			// 12-point bold italic font.
			regInfo.FontSizes[nButton] = fdFont.Font.Size.ToString();
			regInfo.FontStyles[nButton] = fdFont.Font.Style.ToString();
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
			this.lblName = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.lblAction = new System.Windows.Forms.Label();
			this.tbAction = new System.Windows.Forms.TextBox();
			this.btnWizard = new System.Windows.Forms.Button();
			this.btnColor = new System.Windows.Forms.Button();
			this.btnFont = new System.Windows.Forms.Button();
			this.cdColor = new System.Windows.Forms.ColorDialog();
			this.fdFont = new System.Windows.Forms.FontDialog();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(20, 150);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 30);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(280, 150);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 30);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(20, 20);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(45, 16);
			this.lblName.Text = "Name";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(80, 17);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(280, 22);
			this.tbName.TabIndex = 0;
			// 
			// lblAction
			// 
			this.lblAction.AutoSize = true;
			this.lblAction.Location = new System.Drawing.Point(20, 60);
			this.lblAction.Name = "lblAction";
			this.lblAction.Size = new System.Drawing.Size(45, 16);
			this.lblAction.Text = "Action";
			// 
			// tbAction
			// 
			this.tbAction.Location = new System.Drawing.Point(80, 57);
			this.tbAction.Name = "tbAction";
			this.tbAction.Size = new System.Drawing.Size(180, 22);
			this.tbAction.TabIndex = 1;
			// 
			// btnWizard
			// 
			this.btnWizard.Location = new System.Drawing.Point(270, 53);
			this.btnWizard.Name = "btnWizard";
			this.btnWizard.Size = new System.Drawing.Size(90, 30);
			this.btnWizard.TabIndex = 2;
			this.btnWizard.Text = "Wizard...";
			this.btnWizard.UseVisualStyleBackColor = true;
			this.btnWizard.Click += new System.EventHandler(this.btnWizard_Click);
			// 
			// btnColor
			// 
			this.btnColor.Location = new System.Drawing.Point(80, 100);
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size(90, 30);
			this.btnColor.TabIndex = 3;
			this.btnColor.Text = "Colour...";
			this.btnColor.UseVisualStyleBackColor = true;
			this.btnColor.Click += new System.EventHandler(this.btnColor_Click);
			// 
			// btnFont
			// 
			this.btnFont.Location = new System.Drawing.Point(180, 100);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(90, 30);
			this.btnFont.TabIndex = 4;
			this.btnFont.Text = "Font...";
			this.btnFont.UseVisualStyleBackColor = true;
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// EditButton
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(380, 200);
			this.Controls.Add(this.btnFont);
			this.Controls.Add(this.btnColor);
			this.Controls.Add(this.btnWizard);
			this.Controls.Add(this.tbAction);
			this.Controls.Add(this.lblAction);
			this.Controls.Add(this.tbName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Name = "EditButton";
			this.Text = "Edit Button";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
