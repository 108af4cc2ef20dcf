/*
 * Modal text editor with a multiline box and controls for font, colour, alignment and spacing
 * after the text. They are public so the caller can fill them before ShowDialog and read them
 * afterwards. OK and Cancel only set DialogResult, so the caller decides whether to keep the
 * edits.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaNix
{
	/// <summary>
	/// Text editor for a caption, the title or the subtitle. Form1 fills and reads its public
	/// controls, and hides the font, colour, alignment and spacing ones for a caption.
	/// </summary>
	public class TextInput : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null unless the caller sets it. The font dialog opens on it, and only OK writes the
		/// chosen font back here and onto tbText.
		/// </summary>
		public System.Drawing.Font textFont;
		public System.Windows.Forms.TextBox tbText;
		public System.Windows.Forms.Button btnFont;
		public System.Windows.Forms.Button btnTextColor;
		public System.Windows.Forms.RadioButton rbAlignLeft;
		public System.Windows.Forms.RadioButton rbAlignCenter;
		public System.Windows.Forms.RadioButton rbAlignRight;
		/// <summary>
		/// Ranges from 0 to 10000, the designer's Maximum.
		/// </summary>
		public System.Windows.Forms.NumericUpDown tbSpacingAfter;
		public System.Windows.Forms.Label label1;
		public System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public TextInput()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbText = new System.Windows.Forms.TextBox();
			this.btnFont = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.rbAlignLeft = new System.Windows.Forms.RadioButton();
			this.rbAlignCenter = new System.Windows.Forms.RadioButton();
			this.rbAlignRight = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.tbSpacingAfter = new System.Windows.Forms.NumericUpDown();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.tbSpacingAfter)).BeginInit();
			this.SuspendLayout();
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(12, 12);
			this.tbText.Multiline = true;
			this.tbText.Name = "tbText";
			this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbText.Size = new System.Drawing.Size(400, 90);
			this.tbText.TabIndex = 0;
			// 
			// btnFont
			// 
			this.btnFont.Location = new System.Drawing.Point(12, 110);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(60, 24);
			this.btnFont.TabIndex = 1;
			this.btnFont.Text = "Font...";
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(84, 114);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 15);
			this.label1.TabIndex = 2;
			this.label1.Text = "Color:";
			// 
			// btnTextColor
			// 
			this.btnTextColor.BackColor = System.Drawing.Color.Black;
			this.btnTextColor.Location = new System.Drawing.Point(128, 110);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(56, 24);
			this.btnTextColor.TabIndex = 3;
			this.btnTextColor.UseVisualStyleBackColor = false;
			this.btnTextColor.Click += new System.EventHandler(this.btnTextColor_Click);
			// 
			// rbAlignLeft
			// 
			this.rbAlignLeft.AutoSize = true;
			this.rbAlignLeft.Checked = true;
			this.rbAlignLeft.Location = new System.Drawing.Point(200, 112);
			this.rbAlignLeft.Name = "rbAlignLeft";
			this.rbAlignLeft.Size = new System.Drawing.Size(45, 19);
			this.rbAlignLeft.TabIndex = 4;
			this.rbAlignLeft.TabStop = true;
			this.rbAlignLeft.Text = "Left";
			// 
			// rbAlignCenter
			// 
			this.rbAlignCenter.AutoSize = true;
			this.rbAlignCenter.Location = new System.Drawing.Point(255, 112);
			this.rbAlignCenter.Name = "rbAlignCenter";
			this.rbAlignCenter.Size = new System.Drawing.Size(60, 19);
			this.rbAlignCenter.TabIndex = 5;
			this.rbAlignCenter.Text = "Center";
			// 
			// rbAlignRight
			// 
			this.rbAlignRight.AutoSize = true;
			this.rbAlignRight.Location = new System.Drawing.Point(325, 112);
			this.rbAlignRight.Name = "rbAlignRight";
			this.rbAlignRight.Size = new System.Drawing.Size(50, 19);
			this.rbAlignRight.TabIndex = 6;
			this.rbAlignRight.Text = "Right";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 148);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(85, 15);
			this.label2.TabIndex = 7;
			this.label2.Text = "Spacing after:";
			// 
			// tbSpacingAfter
			// 
			this.tbSpacingAfter.Location = new System.Drawing.Point(128, 145);
			this.tbSpacingAfter.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.tbSpacingAfter.Name = "tbSpacingAfter";
			this.tbSpacingAfter.Size = new System.Drawing.Size(56, 21);
			this.tbSpacingAfter.TabIndex = 8;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(256, 176);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 9;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(337, 176);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			// 
			// TextInput
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(424, 212);
			this.Controls.Add(this.tbText);
			this.Controls.Add(this.btnFont);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnTextColor);
			this.Controls.Add(this.rbAlignLeft);
			this.Controls.Add(this.rbAlignCenter);
			this.Controls.Add(this.rbAlignRight);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbSpacingAfter);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TextInput";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Text";
			((System.ComponentModel.ISupportInitialize)(this.tbSpacingAfter)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnFont_Click(object sender, System.EventArgs e)
		{
			FontDialog dlg = new FontDialog();
			dlg.Font = textFont;
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				textFont = dlg.Font;
				tbText.Font = textFont;
			}
		}

		private void btnTextColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			// The button's back colour is the chosen text colour. The dialog starts from it, only
			// OK replaces it, and the caller reads the colour back from BackColor.
			dlg.Color = btnTextColor.BackColor;
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				btnTextColor.BackColor = dlg.Color;
			}
		}
	}
}
