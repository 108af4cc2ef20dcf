/*
 * A small fixed dialog whose track bar, starting at 9, keeps the public quality field and the
 * label in step. Its OK button, also the Enter key's accept button, closes it with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysaNix
{
	/// <summary>
	/// Asks for the JPEG quality before a save. quality is the value shown, from 1 to 10, however the
	/// dialog is closed; Form1 multiplies it by 10 for the encoder.
	/// </summary>
	public class JpgQualityForm : System.Windows.Forms.Form
	{
		public int quality;
		private System.Windows.Forms.TrackBar tbQuality;
		private System.Windows.Forms.Label lblQuality;
		private System.Windows.Forms.Button btnOK;

		public JpgQualityForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The designer sets Value before it attaches ValueChanged, so the handler never ran
			// for 9. Without this line quality would stay 0.
			quality = tbQuality.Value;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tbQuality = new System.Windows.Forms.TrackBar();
			this.lblQuality = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.tbQuality)).BeginInit();
			this.SuspendLayout();
			// 
			// tbQuality
			// 
			this.tbQuality.Location = new System.Drawing.Point(12, 30);
			this.tbQuality.Minimum = 1;
			this.tbQuality.Name = "tbQuality";
			this.tbQuality.Size = new System.Drawing.Size(220, 45);
			this.tbQuality.TabIndex = 0;
			this.tbQuality.Value = 9;
			this.tbQuality.ValueChanged += new System.EventHandler(this.tbQuality_ValueChanged);
			// 
			// lblQuality
			// 
			this.lblQuality.AutoSize = true;
			this.lblQuality.Location = new System.Drawing.Point(12, 9);
			this.lblQuality.Name = "lblQuality";
			this.lblQuality.Size = new System.Drawing.Size(60, 15);
			this.lblQuality.TabIndex = 1;
			this.lblQuality.Text = "Quality: 9";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(157, 80);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			// 
			// JpgQualityForm
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(244, 116);
			this.Controls.Add(this.tbQuality);
			this.Controls.Add(this.lblQuality);
			this.Controls.Add(this.btnOK);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "JpgQualityForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "JPEG Quality";
			((System.ComponentModel.ISupportInitialize)(this.tbQuality)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void tbQuality_ValueChanged(object sender, System.EventArgs e)
		{
			// Every slider move updates both the field and the label text.
			quality = tbQuality.Value;
			lblQuality.Text = String.Format("Quality: {0}", quality);
		}
	}
}
