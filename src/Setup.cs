/*
 * Edits the pad's grid settings in a modal dialog. The constructor copies Columns, ButtonWidth,
 * ButtonHeight and OnTop from the given RegInfo into the controls, and only btnOK_Click copies
 * them back, so Cancel leaves regInfo untouched. The limits set in InitializeComponent bound what
 * comes back: at least one column, up to the control's default maximum of 100, and widths and
 * heights from 1 to 1000.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FKeys
{
	/// <summary>
	/// Set the pad's columns, button size and always on top.
	/// </summary>
	public class Setup : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;		//required by designer
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblColumns;
		private System.Windows.Forms.NumericUpDown nudColumns;
		private System.Windows.Forms.Label lblButtonWidth;
		private System.Windows.Forms.NumericUpDown nudButtonWidth;
		private System.Windows.Forms.Label lblButtonHeight;
		private System.Windows.Forms.NumericUpDown nudButtonHeight;
		private System.Windows.Forms.CheckBox cbOnTop;

		//data for processing window
		private RegInfo regInfo;

		public Setup(ref RegInfo info)
		{
			regInfo = info;
			InitializeComponent();
			// Assigning a Value outside a control's Minimum to Maximum range throws, so a stored
			// width of 1500, for example, would make this constructor fail.
			nudColumns.Value = regInfo.Columns;
			nudButtonWidth.Value = regInfo.ButtonWidth;
			nudButtonHeight.Value = regInfo.ButtonHeight;
			cbOnTop.Checked = regInfo.OnTop;
		}

		/// <summary>
		/// Store the settings
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The minimum of one column keeps the pad's i%Columns and i/Columns layout from
			// dividing by zero.
			regInfo.Columns = (int)nudColumns.Value;
			regInfo.ButtonWidth = (int)nudButtonWidth.Value;
			regInfo.ButtonHeight = (int)nudButtonHeight.Value;
			regInfo.OnTop = cbOnTop.Checked;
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
			this.lblColumns = new System.Windows.Forms.Label();
			this.nudColumns = new System.Windows.Forms.NumericUpDown();
			this.lblButtonWidth = new System.Windows.Forms.Label();
			this.nudButtonWidth = new System.Windows.Forms.NumericUpDown();
			this.lblButtonHeight = new System.Windows.Forms.Label();
			this.nudButtonHeight = new System.Windows.Forms.NumericUpDown();
			this.cbOnTop = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.nudColumns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudButtonWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudButtonHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(20, 170);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 30);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(160, 170);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 30);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblColumns
			// 
			this.lblColumns.AutoSize = true;
			this.lblColumns.Location = new System.Drawing.Point(20, 22);
			this.lblColumns.Name = "lblColumns";
			this.lblColumns.Size = new System.Drawing.Size(60, 16);
			this.lblColumns.Text = "Columns";
			// 
			// nudColumns
			// 
			this.nudColumns.Location = new System.Drawing.Point(150, 20);
			this.nudColumns.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudColumns.Name = "nudColumns";
			this.nudColumns.Size = new System.Drawing.Size(90, 22);
			this.nudColumns.TabIndex = 0;
			// 
			// lblButtonWidth
			// 
			this.lblButtonWidth.AutoSize = true;
			this.lblButtonWidth.Location = new System.Drawing.Point(20, 62);
			this.lblButtonWidth.Name = "lblButtonWidth";
			this.lblButtonWidth.Size = new System.Drawing.Size(85, 16);
			this.lblButtonWidth.Text = "Button Width";
			// 
			// nudButtonWidth
			// 
			this.nudButtonWidth.Location = new System.Drawing.Point(150, 60);
			this.nudButtonWidth.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.nudButtonWidth.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudButtonWidth.Name = "nudButtonWidth";
			this.nudButtonWidth.Size = new System.Drawing.Size(90, 22);
			this.nudButtonWidth.TabIndex = 1;
			// 
			// lblButtonHeight
			// 
			this.lblButtonHeight.AutoSize = true;
			this.lblButtonHeight.Location = new System.Drawing.Point(20, 102);
			this.lblButtonHeight.Name = "lblButtonHeight";
			this.lblButtonHeight.Size = new System.Drawing.Size(90, 16);
			this.lblButtonHeight.Text = "Button Height";
			// 
			// nudButtonHeight
			// 
			this.nudButtonHeight.Location = new System.Drawing.Point(150, 100);
			this.nudButtonHeight.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.nudButtonHeight.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nudButtonHeight.Name = "nudButtonHeight";
			this.nudButtonHeight.Size = new System.Drawing.Size(90, 22);
			this.nudButtonHeight.TabIndex = 2;
			// 
			// cbOnTop
			// 
			this.cbOnTop.AutoSize = true;
			this.cbOnTop.Location = new System.Drawing.Point(20, 135);
			this.cbOnTop.Name = "cbOnTop";
			this.cbOnTop.Size = new System.Drawing.Size(120, 20);
			this.cbOnTop.TabIndex = 3;
			this.cbOnTop.Text = "Always on Top";
			this.cbOnTop.UseVisualStyleBackColor = true;
			// 
			// Setup
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(260, 220);
			this.Controls.Add(this.cbOnTop);
			this.Controls.Add(this.nudButtonHeight);
			this.Controls.Add(this.lblButtonHeight);
			this.Controls.Add(this.nudButtonWidth);
			this.Controls.Add(this.lblButtonWidth);
			this.Controls.Add(this.nudColumns);
			this.Controls.Add(this.lblColumns);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Name = "Setup";
			this.Text = "Setup";
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.nudColumns)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudButtonWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudButtonHeight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
