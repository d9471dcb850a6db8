/*
 * Asks for a layout name in a modal dialog. OK and Cancel only close it with their DialogResult.
 * The caller checks for OK and then reads LayoutText, which is the text box content exactly as
 * typed and untrimmed, so an empty box comes back as an empty string for the caller to reject.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FKeys
{
	/// <summary>
	/// Ask for the name of a new layout.
	/// </summary>
	public class LayoutName : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;		//required by designer
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblLayout;
		private System.Windows.Forms.TextBox tbLayout;

		public LayoutName()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The name entered
		/// </summary>
		public string LayoutText
		{
			// Still readable after ShowDialog returns, because ShowDialog does not dispose the
			// form.
			get{return tbLayout.Text;}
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
			this.lblLayout = new System.Windows.Forms.Label();
			this.tbLayout = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(20, 60);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 30);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(180, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 30);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblLayout
			// 
			this.lblLayout.AutoSize = true;
			this.lblLayout.Location = new System.Drawing.Point(20, 22);
			this.lblLayout.Name = "lblLayout";
			this.lblLayout.Size = new System.Drawing.Size(50, 16);
			this.lblLayout.Text = "Layout";
			// 
			// tbLayout
			// 
			this.tbLayout.Location = new System.Drawing.Point(80, 19);
			this.tbLayout.Name = "tbLayout";
			this.tbLayout.Size = new System.Drawing.Size(180, 22);
			this.tbLayout.TabIndex = 0;
			// 
			// LayoutName
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(280, 110);
			this.Controls.Add(this.tbLayout);
			this.Controls.Add(this.lblLayout);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Name = "LayoutName";
			this.Text = "New Layout";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
