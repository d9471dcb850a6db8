/*
 * Lets the user drag a layout's buttons into a new order on a grid laid out like the button grid.
 * Each button has a fixed slot rectangle; MouseDown picks the slot under the cursor, MouseMove
 * drags its rectangle, and MouseUp over another slot rotates the entries between the two slots in
 * every per-button array of the shared RegInfo. nMoving is -1 whenever no drag is under way.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FKeys
{
	/// <summary>
	/// Summary description for Reorder.
	/// </summary>
	public class Reorder : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;		//required by designer
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		//data for processing window
		private RegInfo regInfo;
		private System.Drawing.Rectangle[] rectButtons;
		/// <summary>
		/// Maps display position to slot; it is the identity except inside MouseUp, which shifts it
		/// to compute the new order and then resets it.
		/// </summary>
		private int[] nOrder;
		private int nMovingX;
		private int nMovingY;
		private int nOrigX;
		private int nOrigY;
		private int nMoving = -1;

		public Reorder(ref RegInfo info)
		{
			// Only the reference is kept, so reordering in MouseUp rewrites the arrays of the
			// caller's RegInfo directly.
			regInfo = info;
			InitializeComponent();
			int length = regInfo.Names.Length;
			nOrder = new int[length];
			rectButtons = new System.Drawing.Rectangle[length];
			// Width is the columns plus a 20-pixel margin on each side; height is the rows,
			// rounded up, plus room for the OK and Cancel buttons. Five buttons in 2 columns of 70
			// by 40 give 180 by (5+1)/2*40+90 = 210.
			ClientSize = new System.Drawing.Size(regInfo.Columns*regInfo.ButtonWidth + 40,
				(regInfo.Names.Length+regInfo.Columns-1)/regInfo.Columns*regInfo.ButtonHeight + 90);
			btnOK.Location = new System.Drawing.Point(20,ClientSize.Height-40);
			btnCancel.Location = new System.Drawing.Point(ClientSize.Width-100,ClientSize.Height-40);
			DrawButtons();
		}

		/// <summary>
		/// Draw the buttons at their current square locations
		/// </summary>
		private void DrawButtons()
		{
			for(int i = 0; i < regInfo.Names.Length;i++)
			{
				nOrder[i] = i;
				// Slot i sits in column i%Columns and row i/Columns; with 2 columns of 70 by 40,
				// slot 3 lands at (90, 60). The size is 2 pixels under the cell, leaving a gap.
				Point p = new Point(20 + i%regInfo.Columns*regInfo.ButtonWidth,20 + i/regInfo.Columns * regInfo.ButtonHeight);
				Size s = new Size(regInfo.ButtonWidth-2,regInfo.ButtonHeight-2);
				rectButtons[i] = new System.Drawing.Rectangle(p,s);
			}
		}

		/// <summary>
		/// Draw the buttons
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Reorder_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int x;
            Brush brush;   
            for(x = 0; x < rectButtons.Length;x++)
            {
				brush = new SolidBrush(regInfo.ButtonColor(x));
                e.Graphics.FillRectangle(brush,rectButtons[nOrder[x]]);
				e.Graphics.DrawRectangle(System.Drawing.SystemPens.ActiveBorder,
					rectButtons[nOrder[x]]);
				e.Graphics.DrawString(regInfo.Names[x],SystemFonts.DefaultFont,
					SystemBrushes.ControlText,rectButtons[nOrder[x]].Location);
				brush.Dispose();
            }
		}

		/// <summary>
		/// Check if any buttons were clicked
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Reorder_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			for(int i = 0;i < rectButtons.Length;i++)
			{
				// The first rectangle under the cursor wins; its origin is saved so the button can
				// snap back on release.
				if(rectButtons[nOrder[i]].Contains(e.Location))
				{
					nOrigX = rectButtons[i].X;
					nOrigY = rectButtons[i].Y;
					nMoving = i;
					nMovingX = e.X;
					nMovingY = e.Y;
					break;
				}
			}
		}

		/// <summary>
		/// Move the button if necessary
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Reorder_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(nMoving == -1){return;}
			// Moves by the change since the last event, so the button keeps the offset where it
			// was grabbed.
			rectButtons[nOrder[nMoving]].X += e.X - nMovingX;
			rectButtons[nOrder[nMoving]].Y += e.Y - nMovingY;
			nMovingX = e.X;
			nMovingY = e.Y;
			this.Invalidate();
		}

		/// <summary>
		/// Reorder buttons
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Reorder_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(nMoving == -1){return;}
			int i;
			int newNum;
			string[] tempNames = new string[regInfo.Names.Length];
			string[] tempActions = new string[regInfo.Names.Length];
			string[] tempColors = new string[regInfo.Names.Length];
			string[] tempFontNames = new string[regInfo.Names.Length];
			string[] tempFontSizes = new string[regInfo.Names.Length];
			string[] tempFontStyles = new string[regInfo.Names.Length];

			for(i = 0;i < rectButtons.Length;i++)
			{
				// The dragged rectangle follows the cursor and so contains it; it is skipped to
				// find the slot underneath.
				if(rectButtons[i].Contains(e.Location) && i != nMoving)
				{

					newNum = i;

					// Moving to an earlier slot shifts the entries between one place later; for 4
					// buttons, dropping 3 on 1 turns nOrder from 0,1,2,3 into 0,3,1,2.
					if(nMoving > newNum)
					{
						for(i = nMoving; i > newNum;i--)nOrder[i] = nOrder[i-1];
						nOrder[newNum] = nMoving;
					}
					else
					{
						// Moving to a later slot shifts them one place earlier; dropping 0 on 2
						// gives 1,2,0,3.
						for(i = nMoving;i < newNum;i++)nOrder[i] = nOrder[i+1];
						nOrder[newNum] = nMoving;
					}

					//sort arrays
					for(i = 0;i < tempNames.Length;i++)
					{
						// Gathered into temporaries first, since copying in place would overwrite
						// entries not yet read.
						tempNames[i] = regInfo.Names[nOrder[i]];
						tempActions[i] = regInfo.Actions[nOrder[i]];
						tempColors[i] = regInfo.Colors[nOrder[i]];
						tempFontNames[i] = regInfo.FontNames[nOrder[i]];
						tempFontSizes[i] = regInfo.FontSizes[nOrder[i]];
						tempFontStyles[i] = regInfo.FontStyles[nOrder[i]];
					}
					for(i = 0;i < tempNames.Length;i++)
					{
						// Copies back into the same arrays the caller's RegInfo holds; nOrder is
						// then reset because the arrays themselves now carry the new order, and
						// the dragged slot returns to its grid cell.
						regInfo.Names[i] = tempNames[i];
						regInfo.Actions[i] = tempActions[i];
						regInfo.Colors[i] = tempColors[i];
						regInfo.FontNames[i] = tempFontNames[i];
						regInfo.FontSizes[i] = tempFontSizes[i];
						regInfo.FontStyles[i] = tempFontStyles[i];
						nOrder[i] = i;	//reset the nOrder array, we sorted everything!
					}

					//return button to square after the new spot
					rectButtons[nMoving].X = nOrigX;
					rectButtons[nMoving].Y = nOrigY;
					nMoving = -1;
					this.Invalidate();
					return;
				}
			}
			
			//return button where it belongs
			rectButtons[nOrder[nMoving]].X= nOrigX;
			rectButtons[nOrder[nMoving]].Y = nOrigY;
			nMoving = -1;
			this.Invalidate();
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
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(192, 388);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(80, 30);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(541, 388);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 30);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// Reorder
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Name = "Reorder";
			this.Text = "Reorder";
			this.TopMost = true;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Reorder_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Reorder_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Reorder_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Reorder_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
