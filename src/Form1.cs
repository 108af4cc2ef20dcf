/*
 * Builds one vertical image, called the strip, out of the loaded pictures, and lets the user
 * preview and save it. The image can carry a title, a subtitle, a caption under each picture,
 * frames and coloured margins. Pictures come in through the import dialog or a file drop, and each
 * one goes into both photoList and the thumbnail list view at the same index. tsbtnCreate_Click
 * scales the pictures and runs DrawStrip twice, first to measure the height and then to draw, and
 * it keeps the result in strip. The right-hand panel paints that image. When Preview Changes is
 * checked, ShowChanges rebuilds the strip after each setting change. ReadConfig restores the
 * settings and window bounds from the application settings at load, and SaveConfig writes them
 * back when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Configuration;

namespace SysaNix
{

	/// <summary>
	/// The main window. It owns the loaded pictures, the current strip and the title and subtitle
	/// settings. Most control events end in ShowChanges, which rebuilds the strip when preview is
	/// on.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// The last image built by tsbtnCreate_Click, owned by this form. An old one is disposed
		/// when a new one replaces it, on Clear, and when deleting empties the list with preview
		/// on. While it is null, the panel is painted plain.
		/// </summary>
		private Bitmap strip;
		/// <summary>
		/// MyPhoto entries kept in the same order as lvThumbnail.Items. Every add, remove and move
		/// changes both lists, so index i names the same picture in each. DrawItem, DrawStrip and
		/// the move and delete handlers depend on this.
		/// </summary>
		private System.Collections.ArrayList photoList;
		/// <summary>
		/// Font for the picture captions, and the fallback for a title or subtitle that has no font
		/// of its own. Form1_Load sets it to Arial 10, and btnFont_Click replaces it.
		/// </summary>
		private System.Drawing.Font textFont;
		private System.Windows.Forms.ToolTip ToolTip1;
		private System.Windows.Forms.GroupBox gbTextBox;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Button btnTextColor;
		private System.Windows.Forms.RadioButton rbAlignRight;
		private System.Windows.Forms.RadioButton rbAlignCenter;
		private System.Windows.Forms.TrackBar tbTextBoxPosition;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem moveForwardToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moverBackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveToFrontToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem moveToENdToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem addTextToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.Button btnSubtitle;
		private System.Windows.Forms.Button btnTitle;
		private System.Windows.Forms.CheckBox cbShowChanges;
		private System.Windows.Forms.RadioButton rbPictureAlignRight;
		private System.Windows.Forms.RadioButton rbPictureAlignCenter;
		private System.Windows.Forms.RadioButton rbPictureAlignLeft;
		private System.Windows.Forms.CheckBox cbTextBoxWidth;
		private System.Windows.Forms.CheckBox cbFrame;
		private System.Windows.Forms.CheckBox cbLimitSize;
		private System.Windows.Forms.Label lblFrameOffset;
		private System.Windows.Forms.Label lblRender;
		private System.Windows.Forms.ComboBox cbRendering;
		private System.Windows.Forms.NumericUpDown tbOffsetY;
		private System.Windows.Forms.NumericUpDown tbMaxSize;
		private System.Windows.Forms.NumericUpDown tbLeftRight;
		private System.Windows.Forms.NumericUpDown tbTopBottom;
		private System.Windows.Forms.NumericUpDown tbTextBoxWidth;
		private System.Windows.Forms.NumericUpDown tbBorderOffset;
		private System.Windows.Forms.NumericUpDown tbBorderWidth;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel slNumPhotos;
		private System.Windows.Forms.ToolStripStatusLabel slStripSize;
		private System.Windows.Forms.ToolStripStatusLabel tsMessage;
		/// <summary>
		/// Path of the last successful save. It is only read to build the status message.
		/// </summary>
		private string savedFileName;
		/// <summary>
		/// Created in Form1_Load. Each is drawn above the pictures only while its text is
		/// non-empty.
		/// </summary>
		private MyTitle title;
		private MyTitle subtitle;
		private System.Windows.Forms.ToolStripButton toolStripButton2;
		private System.Windows.Forms.RadioButton rbAlignLeft;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsbtnCreate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsbtnSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripButton tsbtnClear;
		private System.Windows.Forms.ListView lvThumbnail;
		private System.Windows.Forms.GroupBox gbBorder;
		private System.Windows.Forms.Button btnBorderColor;
		private System.Windows.Forms.Label lblBorderWidth;
		private System.Windows.Forms.Label lblBorderColor;
		private System.Windows.Forms.GroupBox gbOffsets;
		private System.Windows.Forms.Label lblVerticalOffset;
		private System.Windows.Forms.GroupBox gbMargins;
		private System.Windows.Forms.Label lblLeftRight;
		private System.Windows.Forms.Label lblTopBottom;
		private System.Windows.Forms.Button btnBackgroundColor;
		private System.Windows.Forms.Label lblBackgroundColor;
		private System.Windows.Forms.ToolStripButton toolStripButton1;
		/// <summary>
		/// Holds the context menu and any save-message timers, so disposing the form also disposes
		/// them.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only builds the controls. The working state (photoList, title, fonts) is created in
		/// Form1_Load.
		/// </summary>
		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose. This includes a
			// save-message timer that has not fired yet, which stops it.
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbtnCreate = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbtnClear = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.lvThumbnail = new System.Windows.Forms.ListView();
			this.cbShowChanges = new System.Windows.Forms.CheckBox();
			this.gbTextBox = new System.Windows.Forms.GroupBox();
			this.tbTextBoxWidth = new System.Windows.Forms.NumericUpDown();
			this.lblRender = new System.Windows.Forms.Label();
			this.cbRendering = new System.Windows.Forms.ComboBox();
			this.cbTextBoxWidth = new System.Windows.Forms.CheckBox();
			this.btnSubtitle = new System.Windows.Forms.Button();
			this.btnTitle = new System.Windows.Forms.Button();
			this.rbAlignRight = new System.Windows.Forms.RadioButton();
			this.rbAlignCenter = new System.Windows.Forms.RadioButton();
			this.rbAlignLeft = new System.Windows.Forms.RadioButton();
			this.btnTextColor = new System.Windows.Forms.Button();
			this.btnFont = new System.Windows.Forms.Button();
			this.tbTextBoxPosition = new System.Windows.Forms.TrackBar();
			this.gbBorder = new System.Windows.Forms.GroupBox();
			this.tbBorderOffset = new System.Windows.Forms.NumericUpDown();
			this.tbBorderWidth = new System.Windows.Forms.NumericUpDown();
			this.lblFrameOffset = new System.Windows.Forms.Label();
			this.cbFrame = new System.Windows.Forms.CheckBox();
			this.btnBorderColor = new System.Windows.Forms.Button();
			this.lblBorderWidth = new System.Windows.Forms.Label();
			this.lblBorderColor = new System.Windows.Forms.Label();
			this.gbOffsets = new System.Windows.Forms.GroupBox();
			this.tbMaxSize = new System.Windows.Forms.NumericUpDown();
			this.tbOffsetY = new System.Windows.Forms.NumericUpDown();
			this.cbLimitSize = new System.Windows.Forms.CheckBox();
			this.rbPictureAlignRight = new System.Windows.Forms.RadioButton();
			this.rbPictureAlignCenter = new System.Windows.Forms.RadioButton();
			this.rbPictureAlignLeft = new System.Windows.Forms.RadioButton();
			this.lblVerticalOffset = new System.Windows.Forms.Label();
			this.gbMargins = new System.Windows.Forms.GroupBox();
			this.tbLeftRight = new System.Windows.Forms.NumericUpDown();
			this.tbTopBottom = new System.Windows.Forms.NumericUpDown();
			this.btnBackgroundColor = new System.Windows.Forms.Button();
			this.lblLeftRight = new System.Windows.Forms.Label();
			this.lblTopBottom = new System.Windows.Forms.Label();
			this.lblBackgroundColor = new System.Windows.Forms.Label();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.moveForwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moverBackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.moveToFrontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveToENdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.slNumPhotos = new System.Windows.Forms.ToolStripStatusLabel();
			this.slStripSize = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsMessage = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.gbTextBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbTextBoxWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTextBoxPosition)).BeginInit();
			this.gbBorder.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbBorderOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbBorderWidth)).BeginInit();
			this.gbOffsets.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbMaxSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOffsetY)).BeginInit();
			this.gbMargins.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbLeftRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTopBottom)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Enabled = false;
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(792, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			this.menuStrip1.Visible = false;
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolStripSeparator1,
            this.tsbtnCreate,
            this.toolStripSeparator2,
            this.tsbtnSave,
            this.toolStripSeparator3,
            this.tsbtnClear,
            this.toolStripButton2});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(1016, 27);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(110, 24);
			this.toolStripButton1.Text = "Import &Pictures";
			this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
			// 
			// tsbtnCreate
			// 
			this.tsbtnCreate.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnCreate.Image")));
			this.tsbtnCreate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnCreate.Name = "tsbtnCreate";
			this.tsbtnCreate.Size = new System.Drawing.Size(64, 24);
			this.tsbtnCreate.Text = "&Create";
			this.tsbtnCreate.Click += new System.EventHandler(this.tsbtnCreate_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
			// 
			// tsbtnSave
			// 
			this.tsbtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSave.Image")));
			this.tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnSave.Name = "tsbtnSave";
			this.tsbtnSave.Size = new System.Drawing.Size(54, 24);
			this.tsbtnSave.Text = "&Save";
			this.tsbtnSave.Click += new System.EventHandler(this.tsbtnSave_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 27);
			// 
			// tsbtnClear
			// 
			this.tsbtnClear.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnClear.Image")));
			this.tsbtnClear.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbtnClear.Name = "tsbtnClear";
			this.tsbtnClear.Size = new System.Drawing.Size(57, 24);
			this.tsbtnClear.Text = "Clear";
			this.tsbtnClear.Click += new System.EventHandler(this.tsbtnClear_Click);
			// 
			// toolStripButton2
			// 
			this.toolStripButton2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
			this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton2.Name = "toolStripButton2";
			this.toolStripButton2.Size = new System.Drawing.Size(58, 24);
			this.toolStripButton2.Text = "About";
			this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 27);
			this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
			this.splitContainer1.Panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel2_Paint);
			this.splitContainer1.Size = new System.Drawing.Size(1016, 557);
			this.splitContainer1.SplitterDistance = 383;
			this.splitContainer1.SplitterWidth = 2;
			this.splitContainer1.TabIndex = 3;
			this.splitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainer1_SplitterMoved);
			// 
			// splitContainer2
			// 
			this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.splitContainer2.IsSplitterFixed = true;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.lvThumbnail);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.cbShowChanges);
			this.splitContainer2.Panel2.Controls.Add(this.gbTextBox);
			this.splitContainer2.Panel2.Controls.Add(this.gbBorder);
			this.splitContainer2.Panel2.Controls.Add(this.gbOffsets);
			this.splitContainer2.Panel2.Controls.Add(this.gbMargins);
			this.splitContainer2.Size = new System.Drawing.Size(383, 557);
			this.splitContainer2.SplitterDistance = 276;
			this.splitContainer2.SplitterWidth = 2;
			this.splitContainer2.TabIndex = 0;
			// 
			// lvThumbnail
			// 
			this.lvThumbnail.AllowDrop = true;
			this.lvThumbnail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(112)))), ((int)(((byte)(112)))), ((int)(((byte)(112)))));
			this.lvThumbnail.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvThumbnail.Location = new System.Drawing.Point(0, 0);
			this.lvThumbnail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.lvThumbnail.Name = "lvThumbnail";
			this.lvThumbnail.OwnerDraw = true;
			this.lvThumbnail.Size = new System.Drawing.Size(379, 272);
			this.lvThumbnail.TabIndex = 0;
			this.lvThumbnail.TileSize = new System.Drawing.Size(120, 120);
			this.lvThumbnail.UseCompatibleStateImageBehavior = false;
			this.lvThumbnail.View = System.Windows.Forms.View.Tile;
			this.lvThumbnail.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.lvThumbnail_DrawItem);
			this.lvThumbnail.DoubleClick += new System.EventHandler(this.lvThumbnail_DoubleClick);
			this.lvThumbnail.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvThumbnail_DragDrop);
			this.lvThumbnail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvThumbnail_MouseDown);
			this.lvThumbnail.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvThumbnail_DragEnter);
			this.lvThumbnail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvThumbnail_KeyDown);
			// 
			// cbShowChanges
			// 
			this.cbShowChanges.AutoSize = true;
			this.cbShowChanges.Location = new System.Drawing.Point(9, 6);
			this.cbShowChanges.Name = "cbShowChanges";
			this.cbShowChanges.Size = new System.Drawing.Size(123, 19);
			this.cbShowChanges.TabIndex = 0;
			this.cbShowChanges.Text = "Preview Changes";
			this.cbShowChanges.UseVisualStyleBackColor = true;
			this.cbShowChanges.CheckedChanged += new System.EventHandler(this.cbShowChanges_CheckedChanged);
			// 
			// gbTextBox
			// 
			this.gbTextBox.Controls.Add(this.tbTextBoxWidth);
			this.gbTextBox.Controls.Add(this.lblRender);
			this.gbTextBox.Controls.Add(this.cbRendering);
			this.gbTextBox.Controls.Add(this.cbTextBoxWidth);
			this.gbTextBox.Controls.Add(this.btnSubtitle);
			this.gbTextBox.Controls.Add(this.btnTitle);
			this.gbTextBox.Controls.Add(this.rbAlignRight);
			this.gbTextBox.Controls.Add(this.rbAlignCenter);
			this.gbTextBox.Controls.Add(this.rbAlignLeft);
			this.gbTextBox.Controls.Add(this.btnTextColor);
			this.gbTextBox.Controls.Add(this.btnFont);
			this.gbTextBox.Controls.Add(this.tbTextBoxPosition);
			this.gbTextBox.Location = new System.Drawing.Point(193, 4);
			this.gbTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbTextBox.Name = "gbTextBox";
			this.gbTextBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbTextBox.Size = new System.Drawing.Size(178, 157);
			this.gbTextBox.TabIndex = 33;
			this.gbTextBox.TabStop = false;
			this.gbTextBox.Text = "Text";
			// 
			// tbTextBoxWidth
			// 
			this.tbTextBoxWidth.Enabled = false;
			this.tbTextBoxWidth.Location = new System.Drawing.Point(112, 101);
			this.tbTextBoxWidth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.tbTextBoxWidth.Name = "tbTextBoxWidth";
			this.tbTextBoxWidth.Size = new System.Drawing.Size(56, 21);
			this.tbTextBoxWidth.TabIndex = 9;
			this.tbTextBoxWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbTextBoxWidth.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.tbTextBoxWidth.ValueChanged += new System.EventHandler(this.ShowChanges);
			// 
			// lblRender
			// 
			this.lblRender.AutoSize = true;
			this.lblRender.Location = new System.Drawing.Point(29, 130);
			this.lblRender.Name = "lblRender";
			this.lblRender.Size = new System.Drawing.Size(51, 15);
			this.lblRender.TabIndex = 42;
			this.lblRender.Text = "Render:";
			// 
			// cbRendering
			// 
			this.cbRendering.Items.AddRange(new object[] {
            "Anti-alias",
            "ClearType",
            "Default"});
			this.cbRendering.Location = new System.Drawing.Point(84, 127);
			this.cbRendering.Name = "cbRendering";
			this.cbRendering.Size = new System.Drawing.Size(83, 23);
			this.cbRendering.TabIndex = 10;
			this.cbRendering.SelectedIndexChanged += new System.EventHandler(this.cbRendering_SelectedIndexChanged);
			// 
			// cbTextBoxWidth
			// 
			this.cbTextBoxWidth.AutoSize = true;
			this.cbTextBoxWidth.Location = new System.Drawing.Point(12, 103);
			this.cbTextBoxWidth.Name = "cbTextBoxWidth";
			this.cbTextBoxWidth.Size = new System.Drawing.Size(85, 19);
			this.cbTextBoxWidth.TabIndex = 8;
			this.cbTextBoxWidth.Text = "Text Width:";
			this.cbTextBoxWidth.UseVisualStyleBackColor = true;
			this.cbTextBoxWidth.CheckedChanged += new System.EventHandler(this.cbTextBoxWidth_CheckedChanged);
			// 
			// btnSubtitle
			// 
			this.btnSubtitle.BackColor = System.Drawing.SystemColors.Control;
			this.btnSubtitle.Location = new System.Drawing.Point(103, 74);
			this.btnSubtitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnSubtitle.Name = "btnSubtitle";
			this.btnSubtitle.Size = new System.Drawing.Size(65, 24);
			this.btnSubtitle.TabIndex = 7;
			this.btnSubtitle.Text = "Subtitle";
			this.btnSubtitle.UseVisualStyleBackColor = false;
			this.btnSubtitle.Click += new System.EventHandler(this.btnSubtitle_Click);
			// 
			// btnTitle
			// 
			this.btnTitle.BackColor = System.Drawing.SystemColors.Control;
			this.btnTitle.Location = new System.Drawing.Point(29, 74);
			this.btnTitle.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnTitle.Name = "btnTitle";
			this.btnTitle.Size = new System.Drawing.Size(66, 24);
			this.btnTitle.TabIndex = 6;
			this.btnTitle.Text = "Title";
			this.btnTitle.UseVisualStyleBackColor = false;
			this.btnTitle.Click += new System.EventHandler(this.btnTitle_Click);
			// 
			// rbAlignRight
			// 
			this.rbAlignRight.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("rbAlignRight.Image")));
			this.rbAlignRight.Location = new System.Drawing.Point(91, 46);
			this.rbAlignRight.Name = "rbAlignRight";
			this.rbAlignRight.Size = new System.Drawing.Size(25, 25);
			this.rbAlignRight.TabIndex = 4;
			this.rbAlignRight.UseVisualStyleBackColor = true;
			this.rbAlignRight.CheckedChanged += new System.EventHandler(this.ShowChanges);
			// 
			// rbAlignCenter
			// 
			this.rbAlignCenter.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("rbAlignCenter.Image")));
			this.rbAlignCenter.Location = new System.Drawing.Point(60, 46);
			this.rbAlignCenter.Name = "rbAlignCenter";
			this.rbAlignCenter.Size = new System.Drawing.Size(25, 25);
			this.rbAlignCenter.TabIndex = 3;
			this.rbAlignCenter.TabStop = true;
			this.rbAlignCenter.UseVisualStyleBackColor = true;
			this.rbAlignCenter.CheckedChanged += new System.EventHandler(this.ShowChanges);
			// 
			// rbAlignLeft
			// 
			this.rbAlignLeft.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbAlignLeft.BackColor = System.Drawing.SystemColors.Control;
			this.rbAlignLeft.Checked = true;
			this.rbAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("rbAlignLeft.Image")));
			this.rbAlignLeft.Location = new System.Drawing.Point(29, 46);
			this.rbAlignLeft.Name = "rbAlignLeft";
			this.rbAlignLeft.Size = new System.Drawing.Size(25, 25);
			this.rbAlignLeft.TabIndex = 2;
			this.rbAlignLeft.TabStop = true;
			this.rbAlignLeft.UseVisualStyleBackColor = false;
			this.rbAlignLeft.CheckedChanged += new System.EventHandler(this.ShowChanges);
			// 
			// btnTextColor
			// 
			this.btnTextColor.BackColor = System.Drawing.SystemColors.ControlText;
			this.btnTextColor.Location = new System.Drawing.Point(60, 19);
			this.btnTextColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnTextColor.Name = "btnTextColor";
			this.btnTextColor.Size = new System.Drawing.Size(56, 24);
			this.btnTextColor.TabIndex = 1;
			this.btnTextColor.UseVisualStyleBackColor = false;
			this.btnTextColor.BackColorChanged += new System.EventHandler(this.ShowChanges);
			this.btnTextColor.Click += new System.EventHandler(this.btnTextColor_Click);
			// 
			// btnFont
			// 
			this.btnFont.BackColor = System.Drawing.SystemColors.Window;
			this.btnFont.Image = ((System.Drawing.Image)(resources.GetObject("btnFont.Image")));
			this.btnFont.Location = new System.Drawing.Point(29, 18);
			this.btnFont.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(25, 25);
			this.btnFont.TabIndex = 0;
			this.btnFont.UseVisualStyleBackColor = false;
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// tbTextBoxPosition
			// 
			this.tbTextBoxPosition.Location = new System.Drawing.Point(130, 9);
			this.tbTextBoxPosition.Maximum = 40;
			this.tbTextBoxPosition.Name = "tbTextBoxPosition";
			this.tbTextBoxPosition.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.tbTextBoxPosition.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tbTextBoxPosition.Size = new System.Drawing.Size(45, 69);
			this.tbTextBoxPosition.TabIndex = 5;
			this.tbTextBoxPosition.TickFrequency = 5;
			this.tbTextBoxPosition.Value = 10;
			this.tbTextBoxPosition.ValueChanged += new System.EventHandler(this.ShowChanges);
			// 
			// gbBorder
			// 
			this.gbBorder.Controls.Add(this.tbBorderOffset);
			this.gbBorder.Controls.Add(this.tbBorderWidth);
			this.gbBorder.Controls.Add(this.lblFrameOffset);
			this.gbBorder.Controls.Add(this.cbFrame);
			this.gbBorder.Controls.Add(this.btnBorderColor);
			this.gbBorder.Controls.Add(this.lblBorderWidth);
			this.gbBorder.Controls.Add(this.lblBorderColor);
			this.gbBorder.Location = new System.Drawing.Point(193, 169);
			this.gbBorder.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbBorder.Name = "gbBorder";
			this.gbBorder.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbBorder.Size = new System.Drawing.Size(178, 102);
			this.gbBorder.TabIndex = 26;
			this.gbBorder.TabStop = false;
			this.gbBorder.Text = "   ";
			// 
			// tbBorderOffset
			// 
			this.tbBorderOffset.Enabled = false;
			this.tbBorderOffset.Location = new System.Drawing.Point(112, 74);
			this.tbBorderOffset.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.tbBorderOffset.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.tbBorderOffset.Name = "tbBorderOffset";
			this.tbBorderOffset.Size = new System.Drawing.Size(56, 21);
			this.tbBorderOffset.TabIndex = 3;
			this.tbBorderOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbBorderOffset.ValueChanged += new System.EventHandler(this.ShowChanges);
			// 
			// tbBorderWidth
			// 
			this.tbBorderWidth.Enabled = false;
			this.tbBorderWidth.Location = new System.Drawing.Point(112, 48);
			this.tbBorderWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.tbBorderWidth.Name = "tbBorderWidth";
			this.tbBorderWidth.Size = new System.Drawing.Size(56, 21);
			this.tbBorderWidth.TabIndex = 2;
			this.tbBorderWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbBorderWidth.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tbBorderWidth.ValueChanged += new System.EventHandler(this.ShowChanges);
			// 
			// lblFrameOffset
			// 
			this.lblFrameOffset.AutoSize = true;
			this.lblFrameOffset.Enabled = false;
			this.lblFrameOffset.Location = new System.Drawing.Point(28, 77);
			this.lblFrameOffset.Name = "lblFrameOffset";
			this.lblFrameOffset.Size = new System.Drawing.Size(42, 15);
			this.lblFrameOffset.TabIndex = 41;
			this.lblFrameOffset.Text = "Offset:";
			// 
			// cbFrame
			// 
			this.cbFrame.AutoSize = true;
			this.cbFrame.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.cbFrame.Location = new System.Drawing.Point(11, 0);
			this.cbFrame.Name = "cbFrame";
			this.cbFrame.Size = new System.Drawing.Size(63, 19);
			this.cbFrame.TabIndex = 0;
			this.cbFrame.Text = "Border";
			this.cbFrame.UseVisualStyleBackColor = true;
			this.cbFrame.CheckedChanged += new System.EventHandler(this.cbFrame_CheckedChanged);
			// 
			// btnBorderColor
			// 
			this.btnBorderColor.BackColor = System.Drawing.SystemColors.ControlText;
			this.btnBorderColor.Enabled = false;
			this.btnBorderColor.Location = new System.Drawing.Point(111, 19);
			this.btnBorderColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnBorderColor.Name = "btnBorderColor";
			this.btnBorderColor.Size = new System.Drawing.Size(58, 24);
			this.btnBorderColor.TabIndex = 1;
			this.btnBorderColor.UseVisualStyleBackColor = false;
			this.btnBorderColor.BackColorChanged += new System.EventHandler(this.ShowChanges);
			this.btnBorderColor.Click += new System.EventHandler(this.btnBorderColor_Click);
			// 
			// lblBorderWidth
			// 
			this.lblBorderWidth.AutoSize = true;
			this.lblBorderWidth.Enabled = false;
			this.lblBorderWidth.Location = new System.Drawing.Point(29, 51);
			this.lblBorderWidth.Name = "lblBorderWidth";
			this.lblBorderWidth.Size = new System.Drawing.Size(41, 15);
			this.lblBorderWidth.TabIndex = 3;
			this.lblBorderWidth.Text = "Width:";
			// 
			// lblBorderColor
			// 
			this.lblBorderColor.AutoSize = true;
			this.lblBorderColor.Enabled = false;
			this.lblBorderColor.Location = new System.Drawing.Point(29, 24);
			this.lblBorderColor.Name = "lblBorderColor";
			this.lblBorderColor.Size = new System.Drawing.Size(40, 15);
			this.lblBorderColor.TabIndex = 2;
			this.lblBorderColor.Text = "Color:";
			// 
			// gbOffsets
			// 
			this.gbOffsets.Controls.Add(this.tbMaxSize);
			this.gbOffsets.Controls.Add(this.tbOffsetY);
			this.gbOffsets.Controls.Add(this.cbLimitSize);
			this.gbOffsets.Controls.Add(this.rbPictureAlignRight);
			this.gbOffsets.Controls.Add(this.rbPictureAlignCenter);
			this.gbOffsets.Controls.Add(this.rbPictureAlignLeft);
			this.gbOffsets.Controls.Add(this.lblVerticalOffset);
			this.gbOffsets.Location = new System.Drawing.Point(9, 33);
			this.gbOffsets.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbOffsets.Name = "gbOffsets";
			this.gbOffsets.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbOffsets.Size = new System.Drawing.Size(178, 128);
			this.gbOffsets.TabIndex = 1;
			this.gbOffsets.TabStop = false;
			this.gbOffsets.Text = "Pictures";
			// 
			// tbMaxSize
			// 
			this.tbMaxSize.Enabled = false;
			this.tbMaxSize.Location = new System.Drawing.Point(112, 48);
			this.tbMaxSize.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.tbMaxSize.Name = "tbMaxSize";
			this.tbMaxSize.Size = new System.Drawing.Size(56, 21);
			this.tbMaxSize.TabIndex = 2;
			this.tbMaxSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbMaxSize.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.tbMaxSize.ValueChanged += new System.EventHandler(this.ShowChanges);
			// 
			// tbOffsetY
			// 
			this.tbOffsetY.Location = new System.Drawing.Point(112, 20);
			this.tbOffsetY.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.tbOffsetY.Name = "tbOffsetY";
			this.tbOffsetY.Size = new System.Drawing.Size(56, 21);
			this.tbOffsetY.TabIndex = 0;
			this.tbOffsetY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbOffsetY.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
			this.tbOffsetY.ValueChanged += new System.EventHandler(this.ShowChanges);
			// 
			// cbLimitSize
			// 
			this.cbLimitSize.AutoSize = true;
			this.cbLimitSize.Location = new System.Drawing.Point(12, 50);
			this.cbLimitSize.Name = "cbLimitSize";
			this.cbLimitSize.Size = new System.Drawing.Size(82, 19);
			this.cbLimitSize.TabIndex = 1;
			this.cbLimitSize.Text = "Limit Size:";
			this.cbLimitSize.UseVisualStyleBackColor = true;
			this.cbLimitSize.CheckedChanged += new System.EventHandler(this.cbLimitSize_CheckedChanged);
			// 
			// rbPictureAlignRight
			// 
			this.rbPictureAlignRight.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbPictureAlignRight.Image = ((System.Drawing.Image)(resources.GetObject("rbPictureAlignRight.Image")));
			this.rbPictureAlignRight.Location = new System.Drawing.Point(91, 93);
			this.rbPictureAlignRight.Name = "rbPictureAlignRight";
			this.rbPictureAlignRight.Size = new System.Drawing.Size(25, 25);
			this.rbPictureAlignRight.TabIndex = 5;
			this.rbPictureAlignRight.UseVisualStyleBackColor = true;
			this.rbPictureAlignRight.CheckedChanged += new System.EventHandler(this.ShowChanges);
			// 
			// rbPictureAlignCenter
			// 
			this.rbPictureAlignCenter.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbPictureAlignCenter.Checked = true;
			this.rbPictureAlignCenter.Image = ((System.Drawing.Image)(resources.GetObject("rbPictureAlignCenter.Image")));
			this.rbPictureAlignCenter.Location = new System.Drawing.Point(60, 93);
			this.rbPictureAlignCenter.Name = "rbPictureAlignCenter";
			this.rbPictureAlignCenter.Size = new System.Drawing.Size(25, 25);
			this.rbPictureAlignCenter.TabIndex = 4;
			this.rbPictureAlignCenter.TabStop = true;
			this.rbPictureAlignCenter.UseVisualStyleBackColor = true;
			this.rbPictureAlignCenter.CheckedChanged += new System.EventHandler(this.ShowChanges);
			// 
			// rbPictureAlignLeft
			// 
			this.rbPictureAlignLeft.Appearance = System.Windows.Forms.Appearance.Button;
			this.rbPictureAlignLeft.Image = ((System.Drawing.Image)(resources.GetObject("rbPictureAlignLeft.Image")));
			this.rbPictureAlignLeft.Location = new System.Drawing.Point(29, 93);
			this.rbPictureAlignLeft.Name = "rbPictureAlignLeft";
			this.rbPictureAlignLeft.Size = new System.Drawing.Size(25, 25);
			this.rbPictureAlignLeft.TabIndex = 3;
			this.rbPictureAlignLeft.UseVisualStyleBackColor = true;
			this.rbPictureAlignLeft.CheckedChanged += new System.EventHandler(this.ShowChanges);
			// 
			// lblVerticalOffset
			// 
			this.lblVerticalOffset.AutoSize = true;
			this.lblVerticalOffset.Location = new System.Drawing.Point(29, 24);
			this.lblVerticalOffset.Name = "lblVerticalOffset";
			this.lblVerticalOffset.Size = new System.Drawing.Size(55, 15);
			this.lblVerticalOffset.TabIndex = 2;
			this.lblVerticalOffset.Text = "Spacing:";
			// 
			// gbMargins
			// 
			this.gbMargins.Controls.Add(this.tbLeftRight);
			this.gbMargins.Controls.Add(this.tbTopBottom);
			this.gbMargins.Controls.Add(this.btnBackgroundColor);
			this.gbMargins.Controls.Add(this.lblLeftRight);
			this.gbMargins.Controls.Add(this.lblTopBottom);
			this.gbMargins.Controls.Add(this.lblBackgroundColor);
			this.gbMargins.Location = new System.Drawing.Point(9, 169);
			this.gbMargins.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbMargins.Name = "gbMargins";
			this.gbMargins.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.gbMargins.Size = new System.Drawing.Size(178, 102);
			this.gbMargins.TabIndex = 24;
			this.gbMargins.TabStop = false;
			this.gbMargins.Text = "Margins";
			// 
			// tbLeftRight
			// 
			this.tbLeftRight.Location = new System.Drawing.Point(112, 48);
			this.tbLeftRight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.tbLeftRight.Name = "tbLeftRight";
			this.tbLeftRight.Size = new System.Drawing.Size(56, 21);
			this.tbLeftRight.TabIndex = 1;
			this.tbLeftRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbLeftRight.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.tbLeftRight.ValueChanged += new System.EventHandler(this.ShowChanges);
			// 
			// tbTopBottom
			// 
			this.tbTopBottom.Location = new System.Drawing.Point(112, 19);
			this.tbTopBottom.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.tbTopBottom.Name = "tbTopBottom";
			this.tbTopBottom.Size = new System.Drawing.Size(56, 21);
			this.tbTopBottom.TabIndex = 0;
			this.tbTopBottom.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.tbTopBottom.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.tbTopBottom.ValueChanged += new System.EventHandler(this.ShowChanges);
			// 
			// btnBackgroundColor
			// 
			this.btnBackgroundColor.BackColor = System.Drawing.SystemColors.HighlightText;
			this.btnBackgroundColor.Location = new System.Drawing.Point(111, 72);
			this.btnBackgroundColor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.btnBackgroundColor.Name = "btnBackgroundColor";
			this.btnBackgroundColor.Size = new System.Drawing.Size(58, 24);
			this.btnBackgroundColor.TabIndex = 2;
			this.btnBackgroundColor.UseVisualStyleBackColor = false;
			this.btnBackgroundColor.BackColorChanged += new System.EventHandler(this.ShowChanges);
			this.btnBackgroundColor.Click += new System.EventHandler(this.btnBackgroundColor_Click);
			// 
			// lblLeftRight
			// 
			this.lblLeftRight.AutoSize = true;
			this.lblLeftRight.Location = new System.Drawing.Point(29, 51);
			this.lblLeftRight.Name = "lblLeftRight";
			this.lblLeftRight.Size = new System.Drawing.Size(73, 15);
			this.lblLeftRight.TabIndex = 3;
			this.lblLeftRight.Text = "Left && Right:";
			// 
			// lblTopBottom
			// 
			this.lblTopBottom.AutoSize = true;
			this.lblTopBottom.Location = new System.Drawing.Point(29, 24);
			this.lblTopBottom.Name = "lblTopBottom";
			this.lblTopBottom.Size = new System.Drawing.Size(84, 15);
			this.lblTopBottom.TabIndex = 2;
			this.lblTopBottom.Text = "Top && Bottom:";
			// 
			// lblBackgroundColor
			// 
			this.lblBackgroundColor.AutoSize = true;
			this.lblBackgroundColor.Location = new System.Drawing.Point(29, 77);
			this.lblBackgroundColor.Name = "lblBackgroundColor";
			this.lblBackgroundColor.Size = new System.Drawing.Size(40, 15);
			this.lblBackgroundColor.TabIndex = 22;
			this.lblBackgroundColor.Text = "Color:";
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addTextToolStripMenuItem,
            this.toolStripSeparator6,
            this.moveForwardToolStripMenuItem,
            this.moverBackToolStripMenuItem,
            this.toolStripSeparator5,
            this.moveToFrontToolStripMenuItem,
            this.moveToENdToolStripMenuItem,
            this.toolStripSeparator4,
            this.deleteToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(172, 154);
			// 
			// addTextToolStripMenuItem
			// 
			this.addTextToolStripMenuItem.Name = "addTextToolStripMenuItem";
			this.addTextToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.addTextToolStripMenuItem.Text = "Add Text...";
			this.addTextToolStripMenuItem.Click += new System.EventHandler(this.addTextToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(168, 6);
			// 
			// moveForwardToolStripMenuItem
			// 
			this.moveForwardToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveForwardToolStripMenuItem.Image")));
			this.moveForwardToolStripMenuItem.Name = "moveForwardToolStripMenuItem";
			this.moveForwardToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.moveForwardToolStripMenuItem.Text = "Move Forward";
			this.moveForwardToolStripMenuItem.Click += new System.EventHandler(this.moveForwardToolStripMenuItem_Click);
			// 
			// moverBackToolStripMenuItem
			// 
			this.moverBackToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moverBackToolStripMenuItem.Image")));
			this.moverBackToolStripMenuItem.Name = "moverBackToolStripMenuItem";
			this.moverBackToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.moverBackToolStripMenuItem.Text = "Mover Backward";
			this.moverBackToolStripMenuItem.Click += new System.EventHandler(this.moverBackwardToolStripMenuItem_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(168, 6);
			// 
			// moveToFrontToolStripMenuItem
			// 
			this.moveToFrontToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveToFrontToolStripMenuItem.Image")));
			this.moveToFrontToolStripMenuItem.Name = "moveToFrontToolStripMenuItem";
			this.moveToFrontToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.moveToFrontToolStripMenuItem.Text = "Move to Front";
			this.moveToFrontToolStripMenuItem.Click += new System.EventHandler(this.moveToFrontToolStripMenuItem_Click);
			// 
			// moveToENdToolStripMenuItem
			// 
			this.moveToENdToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("moveToENdToolStripMenuItem.Image")));
			this.moveToENdToolStripMenuItem.Name = "moveToENdToolStripMenuItem";
			this.moveToENdToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.moveToENdToolStripMenuItem.Text = "Move to End";
			this.moveToENdToolStripMenuItem.Click += new System.EventHandler(this.moveToEndToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(168, 6);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.deleteToolStripMenuItem.Text = "Remove";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slNumPhotos,
            this.slStripSize,
            this.tsMessage});
			this.statusStrip1.Location = new System.Drawing.Point(0, 584);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(1016, 22);
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// slNumPhotos
			// 
			this.slNumPhotos.Margin = new System.Windows.Forms.Padding(2, 3, 4, 2);
			this.slNumPhotos.Name = "slNumPhotos";
			this.slNumPhotos.Size = new System.Drawing.Size(110, 17);
			this.slNumPhotos.Text = "Pictures Loaded: 0";
			// 
			// slStripSize
			// 
			this.slStripSize.Margin = new System.Windows.Forms.Padding(2, 3, 4, 2);
			this.slStripSize.Name = "slStripSize";
			this.slStripSize.Size = new System.Drawing.Size(55, 17);
			this.slStripSize.Text = "Size: 0x0";
			// 
			// tsMessage
			// 
			this.tsMessage.Margin = new System.Windows.Forms.Padding(2, 3, 0, 2);
			this.tsMessage.Name = "tsMessage";
			this.tsMessage.Size = new System.Drawing.Size(31, 17);
			this.tsMessage.Text = "        ";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1016, 606);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "Form1";
			this.Text = "Photoful! 0.94";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.Panel2.PerformLayout();
			this.splitContainer2.ResumeLayout(false);
			this.gbTextBox.ResumeLayout(false);
			this.gbTextBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbTextBoxWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTextBoxPosition)).EndInit();
			this.gbBorder.ResumeLayout(false);
			this.gbBorder.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbBorderOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbBorderWidth)).EndInit();
			this.gbOffsets.ResumeLayout(false);
			this.gbOffsets.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbMaxSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbOffsetY)).EndInit();
			this.gbMargins.ResumeLayout(false);
			this.gbMargins.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbLeftRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbTopBottom)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion



		/// <summary>
		/// Sets up the runtime state, the tooltips and the saved settings once the controls exist.
		/// </summary>
		private void Form1_Load(object sender, System.EventArgs e)
		{
			this.Text = string.Format("Photoful! {0}", Module1.Version);
			lvThumbnail.ContextMenuStrip = this.contextMenuStrip1;
			// Setting SelectedIndex fires cbRendering_SelectedIndexChanged. Preview is still
			// unchecked from the designer at this point, so nothing is built yet.
			cbRendering.SelectedIndex = cbRendering.FindString("Anti-alias");
			this.MinimumSize = new Size(600,500);

			isMouseDown = false;
			strip = null;
			// photoList, title and subtitle must exist before ReadConfig runs. The Checked values
			// it restores fire handlers that reach tsbtnCreate_Click, which reads photoList.Count.
			photoList = new ArrayList(4);
			title = new MyTitle();
			subtitle = new MyTitle();
			textFont = new Font("Arial",10);

			ToolTip1 = new System.Windows.Forms.ToolTip();
			ToolTip1.SetToolTip(rbPictureAlignLeft,"Align pictures left");
			ToolTip1.SetToolTip(rbPictureAlignCenter,"Align pictures center");
			ToolTip1.SetToolTip(rbPictureAlignRight,"Align pictures right");
			ToolTip1.SetToolTip(btnFont,"Set font");
			ToolTip1.SetToolTip(rbAlignLeft,"Align left");
			ToolTip1.SetToolTip(rbAlignCenter,"Align center");
			ToolTip1.SetToolTip(rbAlignRight,"Align right");
			ToolTip1.SetToolTip(tbTextBoxPosition,"Move text vertically");
			ToolTip1.SetToolTip(btnBackgroundColor,"Set background color");
			ToolTip1.SetToolTip(btnTextColor,"Set text color");
			ToolTip1.SetToolTip(btnBorderColor,"Set frame color");
			ToolTip1.SetToolTip(btnTitle,"Set title text and font");
			ToolTip1.SetToolTip(btnSubtitle,"Set subtitle text and font");
			ToolTip1.SetToolTip(cbFrame,"Enable / disable frame");
			ToolTip1.SetToolTip(cbRendering,"Text rendering method");

			// Runs last so the stored values override the designer defaults set above.
			ReadConfig();
		}
		

		#region Listview, dragdrop, drawing

		private void lvThumbnail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Accepts only file-list data. Any other kind of drag shows an error box as soon as it
		/// enters the list.
		/// </summary>
		private void lvThumbnail_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
				MessageBox.Show("Unsupported format", "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
				
		}

		/// <summary>
		/// Loads each dropped picture file and then rebuilds the preview once for the whole drop.
		/// </summary>
		private void lvThumbnail_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
				string lower;
				string s;
				// Files are appended in the reverse of the order the drop data lists them. For
				// example, a drop listing A, B, C adds C, then B, then A.
				System.Array.Reverse(files);
				for (int i = 0; i < files.Length; i++)
				{
					s = files[i];
					lower = s.ToLower();
					// The extension test is case-insensitive. Other files are skipped silently,
					// and each path whose picture loads goes into both the list view and photoList
					// so the indices stay aligned. One that fails to load is reported and skipped.
					if (lower.EndsWith(".jpg") || lower.EndsWith(".jpeg") || lower.EndsWith(".bmp") || lower.EndsWith(".png") || lower.EndsWith(".tif") || lower.EndsWith(".tiff") || lower.EndsWith(".gif"))
					{
						try
						{
						MyPhoto photo = new MyPhoto();
						photo.fileName = s;
						photo.bitmap = new Bitmap(s);
						lvThumbnail.Items.Add(s);
						// The count in the status bar is refreshed after each file that loads.
						slNumPhotos.Text = String.Format("Pictures Loaded: {0} ", lvThumbnail.Items.Count);
						photoList.Add(photo);
						}
						catch (Exception ex)
						{
							MessageBox.Show(String.Format("Error: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
				// One rebuild after the whole batch rather than one per file. It does nothing
				// unless preview is on.
				ShowChanges(null,null);
			}
		}

		/// <summary>
		/// Imports the pictures picked in an open dialog, keeping photoList and the list view in
		/// step, then updates the count and the preview.
		/// </summary>
		private void toolStripButton1_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.CheckPathExists = true;
			openFileDialog.Multiselect = true;
			// The dialog offers .jpg, .gif, .png, .bmp and .tif. The drop handler also takes .jpeg
			// and .tiff.
			openFileDialog.Filter = "Image Files (*.jpg)(*.gif)(*.png)(*.bmp)(*.tif)|*.jpg;*.gif;*.png;*.bmp;*.tif";
			if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if (openFileDialog.FileNames.Length > 1)
				{
					// Every selected file after the first is added here. The first one is appended
					// last, below. A file whose picture fails to load is reported and skipped.
					for (int i = 1; i < openFileDialog.FileNames.Length; i++)
					{
						string s1 = openFileDialog.FileNames[i];
						try
						{
						MyPhoto photo = new MyPhoto();
						photo.fileName = s1;
						photo.bitmap = new Bitmap(s1);
						lvThumbnail.Items.Add(s1);
						photoList.Add(photo);
						}
						catch (Exception ex)
						{
							MessageBox.Show(String.Format("Error: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					
					}
				}

				// The first selected name is appended after all the others. Picking A, B, C gives
				// the order B, C, A.
				string s = openFileDialog.FileNames[0];
				try
				{
				MyPhoto photo = new MyPhoto();
				photo.fileName = s;
				photo.bitmap = new Bitmap(s);
				lvThumbnail.Items.Add(s);
				photoList.Add(photo);
				}
				catch (Exception ex)
				{
					MessageBox.Show(String.Format("Error: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// The count is reported once here, after all adds, whether or not every file
				// loaded.
				slNumPhotos.Text = String.Format("Pictures Loaded: {0} ", lvThumbnail.Items.Count);
				ShowChanges(null,null);
			}
		}

		/// <summary>
		/// Owner-draws each tile: the picture fitted into 80% of the tile, and below it a shortened
		/// caption. The picture is looked up in photoList by the tile's index.
		/// </summary>
		private void lvThumbnail_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			e.DrawBackground();
			try
			{
				Bitmap img = ((MyPhoto)photoList[e.ItemIndex]).bitmap;
				
				// With the 120x120 tile set in the designer, both limits are 96 pixels.
				int maxwidth = (int)(lvThumbnail.TileSize.Width*0.8);
				int maxheight =(int)(lvThumbnail.TileSize.Height*0.8);

				if (img.Width > img.Height)
				{
					if (img.Width > maxwidth)
					{
						// Landscape pictures wider than the limit are scaled to its width. For
						// example, 400x300 becomes 96x72, drawn 12 pixels in from the tile's left
						// and at (120-72)/2-10 = 14 from its top.
						int h = img.Height*maxwidth/img.Width;
						e.Graphics.DrawImage(img, e.Bounds.Location.X + (lvThumbnail.TileSize.Width-maxwidth)/2,e.Bounds.Location.Y+(lvThumbnail.TileSize.Height-h)/2 -10,maxwidth, h);
					}
					else
					{
					// A landscape picture within the limit keeps its natural size, centred and
					// lifted by 10 pixels like the scaled case.
					e.Graphics.DrawImage(img,e.Bounds.Location.X + (lvThumbnail.TileSize.Width-img.Width)/2,e.Bounds.Location.Y+(lvThumbnail.TileSize.Height-img.Height)/2 -10 ,img.Width,img.Height);
					}
				}
				else
				{
					// Portrait or square pictures taller than maxheight are scaled to it. For
					// example, 300x400 is drawn at 72x96, aligned to the top of the tile.
					if (img.Height > maxheight)
					{
						int w = img.Width*maxheight/img.Height;
						e.Graphics.DrawImage(img, e.Bounds.Location.X + (lvThumbnail.TileSize.Width-w)/2,e.Bounds.Location.Y,  w, maxheight);
					}
					else
					{
					e.Graphics.DrawImage(img, e.Bounds.Location.X + (lvThumbnail.TileSize.Width-img.Width)/2,e.Bounds.Location.Y,  img.Width,img.Height);
					}
				}

				MyPhoto photo = ((MyPhoto)photoList[e.ItemIndex]);
				if (photo != null && photo.text != null)
				{
					string s;

					StringFormat strFormat = new StringFormat();
					strFormat.Alignment = StringAlignment.Center;
					// Captions longer than seven characters are cut to seven plus an ellipsis, so
					// "Birthday party" shows as "Birthda...". The white text sits 20 pixels above
					// the tile's bottom.
					if (photo.text.Length > 7)
					{
						s = photo.text.Substring(0,7) + "...";
					}
					else
					{
						s = photo.text;
					}
					FontFamily family = new FontFamily("Arial");
					Font font = new Font(family,9);
					e.Graphics.DrawString(s, font,Brushes.White,e.Bounds.Location.X+lvThumbnail.TileSize.Width/2,e.Bounds.Location.Y+lvThumbnail.TileSize.Height-20,strFormat);
					font.Dispose();
					family.Dispose();
					strFormat.Dispose();
				}

			}

			catch(Exception ex)
			{
				// Any exception while drawing a tile shows an error box. The focus rectangle below
				// is still drawn.
				MessageBox.Show(String.Format("Error: {0}", ex.Message), "Error",MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			e.DrawFocusRectangle();
		}

		
		/// <summary>
		/// The button's colour is itself the background setting, read by tsbtnCreate_Click and
		/// SaveConfig. Changing BackColor fires BackColorChanged, which the designer wires to
		/// ShowChanges.
		/// </summary>
		private void btnBackgroundColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = btnBackgroundColor.BackColor;
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				btnBackgroundColor.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// Same pattern for the frame colour. The dialog opens on the current button colour.
		/// </summary>
		private void btnBorderColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = btnBorderColor.BackColor;
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				btnBorderColor.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// Paints the strip into the right panel, shrunk to fit when the panel is narrower than it,
		/// otherwise centred at full size.
		/// </summary>
		private void splitContainer1_Panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Shifts drawing by the form's own scroll offset. The panel's scroll offset is then
			// applied to the image position.
			e.Graphics.TranslateTransform(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
			if (strip == null)
			{
				e.Graphics.Clear(splitContainer1.Panel2.BackColor);
			}
			else
			{
				// Usable width leaves room for a vertical scroll bar and 4 pixels. For example, a
				// 600-pixel panel with a 17-pixel scroll bar gives 579.
				int width = splitContainer1.Panel2.Width - 4 - SystemInformation.VerticalScrollBarWidth;
				Size size = strip.Size;
				if (splitContainer1.Panel2.Width < strip.Width)
				{
					// The height scales in proportion. A 1000x3000 strip in that 579-pixel width
					// is drawn at 579x1737.
					size = new Size(width, strip.Height*width/strip.Width);
					e.Graphics.DrawImage(strip, splitContainer1.Panel2.AutoScrollPosition.X, splitContainer1.Panel2.AutoScrollPosition.Y, size.Width, size.Height);
				}
				else
				{
					// The x position (width - strip.Width)/2 centres the strip in the usable
					// width.
					e.Graphics.DrawImage(strip, (width-strip.Width)/2, splitContainer1.Panel2.AutoScrollPosition.Y, strip.Width, strip.Height);
				}

				// The scroll area is the size the strip is drawn at.
				splitContainer1.Panel2.AutoScrollMinSize = size;
			}
		}

		/// <summary>
		/// Returns a bitmap no larger than maxSize on its longer side. The caller tells a new copy
		/// from the input by reference, and disposes only copies.
		/// </summary>
		private static Bitmap ScaleByMaxSize(Bitmap imgPhoto, int maxSize)
		{
	
			// The input is returned unchanged only when both sides are below maxSize. With a
			// maximum of 600, a 600x400 picture still goes through the copy, at the same size.
			if (imgPhoto.Width < maxSize && imgPhoto.Height < maxSize)
			{
				return imgPhoto;
			}


			int sourceWidth = imgPhoto.Width;
			int sourceHeight = imgPhoto.Height;

			int destWidth;
			int destHeight;
			if (sourceWidth > sourceHeight)
			{
				destWidth = maxSize;
				// The longer side becomes maxSize and the other keeps the ratio. For example,
				// 1200x800 at 600 gives 600x400, and 800x1200 gives 400x600. A square picture
				// takes the else branch.
				destHeight = sourceHeight*maxSize/sourceWidth;
			}
			else
			{
				destWidth = sourceWidth * maxSize/sourceHeight;
				destHeight = maxSize;
			}


			// The copy is 24-bit RGB with no alpha channel. It keeps the source's resolution, so a
			// saved strip carries the same DPI metadata.
			Bitmap bmPhoto = new Bitmap(destWidth, destHeight,PixelFormat.Format24bppRgb);
			bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);
					
			Graphics grPhoto = Graphics.FromImage(bmPhoto);
			grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;
					
			grPhoto.DrawImage(imgPhoto, 0, 0, destWidth, destHeight);

			if (grPhoto != null) grPhoto.Dispose();
			return bmPhoto;
		}


		#endregion

		/// <summary>
		/// Builds the strip from the current pictures and settings, then swaps it in for the old
		/// one. Both the Create button and ShowChanges call it.
		/// </summary>
		private void tsbtnCreate_Click(object sender, System.EventArgs e)
		{
			// With no pictures nothing is built. The callers that remove pictures clear the old
			// strip themselves.
			if (photoList.Count == 0)
			{
				return;
			}

			// The pictures as they are drawn: with Limit Size, the ones ScaleByMaxSize returns.
			Bitmap[] pictures = new Bitmap[photoList.Count];
			int contentWidth = 0;
			for (int i = 0; i < photoList.Count; i++)
			{
				pictures[i] = ((MyPhoto)photoList[i]).bitmap;
				if (cbLimitSize.Checked)
				{
					pictures[i] = ScaleByMaxSize(pictures[i], (int)tbMaxSize.Value);
				}
				if (pictures[i].Width > contentWidth)
				{
					contentWidth = pictures[i].Width;
				}
			}

			// The text box is as wide as the widest picture unless Text Width sets it, and the
			// content is as wide as the wider of the two. The text box stands centred in it.
			int textWidth = contentWidth;
			if (cbTextBoxWidth.Checked)
			{
				textWidth = (int)tbTextBoxWidth.Value;
				if (textWidth > contentWidth)
				{
					contentWidth = textWidth;
				}
			}

			// The first pass only measures the height, the second draws on a strip of that height.
			Bitmap measure = new Bitmap(1, 1);
			Graphics g = Graphics.FromImage(measure);
			int height = DrawStrip(g, pictures, contentWidth, textWidth, false);
			g.Dispose();
			measure.Dispose();

			// Strip width is the content width plus the left-and-right margin on each side. For
			// example, 600 + 2*50 = 700.
			Bitmap newStrip = new Bitmap(contentWidth + 2*(int)tbLeftRight.Value, height);
			g = Graphics.FromImage(newStrip);
			// The background is filled first, so the margins and the gaps between pictures show
			// this colour.
			g.Clear(btnBackgroundColor.BackColor);
			DrawStrip(g, pictures, contentWidth, textWidth, true);
			g.Dispose();

			// A scaled copy is disposed, the photo's own bitmap never.
			for (int i = 0; i < pictures.Length; i++)
			{
				if (pictures[i] != ((MyPhoto)photoList[i]).bitmap)
				{
					pictures[i].Dispose();
				}
			}

			// The old image is disposed only after the new one is complete, so the panel always
			// has a live bitmap to paint.
			if (strip != null)
			{
				strip.Dispose();
			}
			strip = newStrip;
			slStripSize.Text = String.Format("Size: {0}x{1}", strip.Width, strip.Height);
			// Invalidate makes the panel repaint with the new image and recompute its scroll area.
			splitContainer1.Panel2.Invalidate();
		}

		/// <summary>
		/// Lays the strip out from the top margin down and returns its height. Only draws when
		/// draw is true, so the same layout both measures and draws.
		/// </summary>
		private int DrawStrip(Graphics g, Bitmap[] pictures, int contentWidth, int textWidth, bool draw)
		{
			// Indexes 0, 1 and 2 follow the combo's item order: Anti-alias, ClearType, Default.
			if (cbRendering.SelectedIndex == 0)
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
			}
			else if (cbRendering.SelectedIndex == 1)
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			}
			else
			{
				g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
			}

			int left = (int)tbLeftRight.Value;
			// Text is centred in the content area. With a content width of 800, a text width of
			// 500 and a margin of 50, textLeft is 50 + 150 = 200.
			int textLeft = left + (contentWidth - textWidth)/2;
			int y = (int)tbTopBottom.Value;

			// The title comes before the subtitle. Each adds its wrapped text height and then its
			// own spacingAfter to y.
			MyTitle[] titles = {title, subtitle};
			foreach (MyTitle t in titles)
			{
				if (t.text != null && t.text.Length > 0)
				{
					Font font = t.font != null ? t.font : textFont;
					StringFormat format = t.stringformat != null ? t.stringformat : new StringFormat();
					y += DrawText(g, t.text, font, t.color, format, textLeft, y, textWidth, draw);
					y += t.spacingAfter;
				}
			}

			// A new StringFormat defaults to Near alignment, so a left-aligned caption needs no
			// branch.
			StringFormat captionFormat = new StringFormat();
			if (rbAlignCenter.Checked)
			{
				captionFormat.Alignment = StringAlignment.Center;
			}
			else if (rbAlignRight.Checked)
			{
				captionFormat.Alignment = StringAlignment.Far;
			}

			for (int i = 0; i < pictures.Length; i++)
			{
				Bitmap picture = pictures[i];
				// Left-aligned pictures start at the margin. The branches below shift centred or
				// right-aligned ones within the content width.
				int x = left;
				if (rbPictureAlignCenter.Checked)
				{
					// For example, a content width of 600, a 400-wide picture and a margin of 50
					// give x = 50 + 100 = 150.
					x += (contentWidth - picture.Width)/2;
				}
				else if (rbPictureAlignRight.Checked)
				{
					x += contentWidth - picture.Width;
				}

				if (draw)
				{
					g.DrawImage(picture, x, y, picture.Width, picture.Height);
					// The frame lies around the picture's rectangle grown by the offset; a
					// negative offset puts it over the picture.
					if (cbFrame.Checked)
					{
						// With an offset of 5 and a width of 3, inner is the picture grown by 5 on
						// every side and outer by 3 more. The filled region between them is a
						// 3-pixel ring.
						int offset = (int)tbBorderOffset.Value;
						int width = (int)tbBorderWidth.Value;
						Rectangle inner = new Rectangle(x - offset, y - offset, picture.Width + 2*offset, picture.Height + 2*offset);
						Rectangle outer = inner;
						outer.Inflate(width, width);
						Region frame = new Region(outer);
						frame.Exclude(inner);
						SolidBrush brush = new SolidBrush(btnBorderColor.BackColor);
						g.FillRegion(brush, frame);
						brush.Dispose();
						frame.Dispose();
					}
				}
				// y advances whether or not draw is set, so the measuring pass and the drawing
				// pass reach the same height.
				y += picture.Height;

				string text = ((MyPhoto)photoList[i]).text;
				if (text != null && text.Length > 0)
				{
					// The text position track bar adds a gap between a picture and its caption: 0
					// to 40 in the designer, 10 by default.
					y += tbTextBoxPosition.Value;
					y += DrawText(g, text, textFont, btnTextColor.BackColor, captionFormat, textLeft, y, textWidth, draw);
				}
				// Spacing goes between pictures only, not after the last one. The bottom margin is
				// added at the return instead.
				if (i < pictures.Length - 1)
				{
					y += (int)tbOffsetY.Value;
				}
			}
			captionFormat.Dispose();
			// For example, a top and bottom margin of 50 and one 400-pixel picture without text
			// give 50 + 400 + 50 = 500.
			return y + (int)tbTopBottom.Value;
		}

		/// <summary>
		/// Measures text wrapped in the given width, draws it there when draw is true, and returns
		/// its height.
		/// </summary>
		private static int DrawText(Graphics g, string text, Font font, Color color, StringFormat format, int x, int y, int width, bool draw)
		{
			// MeasureString wraps at the given width. Rounding up, so 17.3 becomes 18, gives a
			// whole-pixel height, and the same height serves as the layout rectangle when drawing.
			int height = (int)Math.Ceiling(g.MeasureString(text, font, width, format).Height);
			if (draw)
			{
				SolidBrush brush = new SolidBrush(color);
				g.DrawString(text, font, brush, new RectangleF(x, y, width, height), format);
				brush.Dispose();
			}
			return height;
		}

		/// <summary>
		/// Saves the current strip in the format picked by the dialog's filter. JPEG first asks for
		/// a quality level.
		/// </summary>
		private void tsbtnSave_Click(object sender, System.EventArgs e)
		{
			if (strip == null)
			{
				MessageBox.Show("Create a photo strip first  ", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				SaveFileDialog saveDialog = new SaveFileDialog();
				// FilterIndex counts from 1 in the order the formats appear here: JPEG, PNG, BMP,
				// TIFF, GIF.
				saveDialog.Filter = "jpeg image files (*.jpg) |*.jpg|png image files (*.png) |*.png|bmp image fIles (*.bmp) |*.bmp|tiff image fIles (*.tif) |*.tif|gif image files (*.gif) |*.gif";
				saveDialog.FilterIndex = 1;
				if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					try
					{
					if (saveDialog.FilterIndex == 1)
					{
						JpgQualityForm f = new JpgQualityForm();
						f.ShowDialog();

						// The value from the quality form, times ten, becomes the long Quality
						// parameter passed to the JPEG codec.
						long codecQuality = f.quality*10;

						EncoderParameters myEncoderParameters = new EncoderParameters(1);
						myEncoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, codecQuality);
						// GetEncoder supplies the codec info matched to the JPEG format GUID.
						strip.Save(saveDialog.FileName,GetEncoder(ImageFormat.Jpeg),myEncoderParameters);
					}
					else if (saveDialog.FilterIndex == 2)
					{
						strip.Save(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
					}
					else if (saveDialog.FilterIndex == 3)
					{
						strip.Save(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
					}
					else if (saveDialog.FilterIndex == 4)
					{
						strip.Save(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Tiff);
					}
					else
					{
						strip.Save(saveDialog.FileName, System.Drawing.Imaging.ImageFormat.Gif);
					}

					savedFileName = saveDialog.FileName;
					// The status text is shown at once, and a timer on this thread clears it after
					// 5 seconds without holding up this handler.
					PrintSaveMessage();

					}
					catch (ArgumentNullException ex1)
					{
						// A save that fails is reported. savedFileName and the status message are
						// left as they were.
						MessageBox.Show(String.Format("Error: {0}", ex1.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					catch (System.Exception ex2)
					{
						MessageBox.Show(String.Format("Error: {0}", ex2.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}					

				}
			}
		}

		/// <summary>
		/// Shows the saved file's name in the status bar and starts a one-shot timer that blanks it
		/// after five seconds.
		/// </summary>
		private void PrintSaveMessage()
		{
			tsMessage.Text = String.Format("Saved into {0}", System.IO.Path.GetFileName(savedFileName));
			// Adding the timer to components ties it to the form, so closing the form disposes a
			// timer that has not fired.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer(components);
			timer.Interval = 5000;
			// The handler disposes its own timer on the first tick, so each save's timer fires
			// only once.
			timer.Tick += delegate { timer.Dispose(); tsMessage.Text = ""; };
			timer.Start();
		}

		/// <summary>
		/// Returns the installed codec whose FormatID equals the format's GUID, or null when none
		/// matches.
		/// </summary>
		private ImageCodecInfo GetEncoder(ImageFormat format)
		{
			ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
			foreach (ImageCodecInfo codec in codecs)
			{
				if (codec.FormatID == format.Guid)
				{
					return codec;
				}
			}
			return null;
		}

		/// <summary>
		/// After confirmation, drops every picture and the strip and resets the status bar.
		/// </summary>
		private void tsbtnClear_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show("Are you sure you want to clear the current work?  ", "Clear Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
			if (result == System.Windows.Forms.DialogResult.OK)
			{
				lvThumbnail.Clear();
				if (strip != null) {strip.Dispose();
				strip = null;
				splitContainer1.Panel2.Invalidate();}
				slNumPhotos.Text = "Pictures: 0";
				slStripSize.Text = "Size: 0x0 ";
				// Every loaded picture's bitmap is disposed before the list is emptied, releasing
				// all loaded images.
				foreach (MyPhoto photo in photoList)
					photo.bitmap.Dispose();
				photoList.Clear();
			}
		}

		/// <summary>
		/// The Delete key removes the first selected picture from both lists and selects a
		/// neighbour.
		/// </summary>
		private void lvThumbnail_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				if (lvThumbnail.SelectedIndices.Count > 0)
				{
					// The index is read before removal, because removing the item changes
					// SelectedIndices.
					int index = lvThumbnail.SelectedIndices[0];
					lvThumbnail.Items.Remove(lvThumbnail.SelectedItems[0]);
					slNumPhotos.Text = String.Format("Pictures Loaded: {0} ", lvThumbnail.Items.Count);
					((MyPhoto)photoList[index]).bitmap.Dispose();
					photoList.RemoveAt(index);
					if (lvThumbnail.Items.Count > 0)
					{
						// The same position stays selected, or the new last item if the last was
						// deleted. For example, with three items, deleting index 2 selects index
						// 1.
						if (index >= lvThumbnail.Items.Count)
							lvThumbnail.Items[index-1].Selected = true;
						else
							lvThumbnail.Items[index].Selected = true;
					}

					if (cbShowChanges.Checked)
					{
						ShowChanges(null, null);

						// Nothing is selected only when the list became empty. tsbtnCreate_Click
						// returns early with no pictures, so the stale strip is cleared here.
						if (lvThumbnail.SelectedIndices.Count == 0)
						{
							if (strip != null) {strip.Dispose();
							strip = null;
							splitContainer1.Panel2.Invalidate();}				
						}
					}

				}
			}
		}

		/// <summary>
		/// Asks for confirmation only while pictures are loaded. Settings are saved only when the
		/// close goes ahead.
		/// </summary>
		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (lvThumbnail.Items.Count > 0 && MessageBox.Show ("Are you sure you want to close the program?  ", "Exit Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
			{
				e.Cancel = true;
			}
			else
			{
				SaveConfig();
			}
		}

		#region config

		/// <summary>
		/// Restores the settings written by SaveConfig. A missing key falls back to the designer's
		/// default value.
		/// </summary>
		private void ReadConfig()
		{
			// A missing key yields null, and setting a control's Text to null leaves it empty, so
			// the length check catches it.
			tbBorderWidth.Text = ConfigurationSettings.AppSettings["BorderWidth"];
			if (tbBorderWidth.Text.Length == 0)
				tbBorderWidth.Text = "1";

			tbBorderOffset.Text = ConfigurationSettings.AppSettings["BorderOffset"];
			if (tbBorderOffset.Text.Length == 0)
				tbBorderOffset.Text = "0";

			tbTopBottom.Text = ConfigurationSettings.AppSettings["TopBottomMargin"];
			if (tbTopBottom.Text.Length == 0)
				tbTopBottom.Text = "50";

			tbLeftRight.Text = ConfigurationSettings.AppSettings["LeftRightMargin"];
			if (tbLeftRight.Text.Length == 0)
				tbLeftRight.Text = "50";

			tbOffsetY.Text = ConfigurationSettings.AppSettings["VerticalDist"];
			if (tbOffsetY.Text.Length == 0)
				tbOffsetY.Text = "40";

			tbMaxSize.Text = ConfigurationSettings.AppSettings["MaxSize"]; 
			if (tbMaxSize.Text.Length == 0)
				tbMaxSize.Text = "600";

			string s_r = ConfigurationSettings.AppSettings["BorderColorR"];
			if (s_r == null) s_r = "0";
			string s_g = ConfigurationSettings.AppSettings["BorderColorG"];
			if (s_g == null) s_g = "0";
			string s_b = ConfigurationSettings.AppSettings["BorderColorB"];
			if (s_b == null) s_b = "0";
			// A non-numeric stored value makes Convert.ToInt32 throw, and one outside 0-255 makes
			// Color.FromArgb throw. A missing border colour gives black and a missing background
			// gives white.
			Color color = Color.FromArgb(System.Convert.ToInt32(s_r), System.Convert.ToInt32(s_g), System.Convert.ToInt32(s_b));
			btnBorderColor.BackColor = color;

			s_r = ConfigurationSettings.AppSettings["BackgroundColorR"];
			if (s_r == null) s_r = "255";
			s_g = ConfigurationSettings.AppSettings["BackgroundColorG"];
			if (s_g == null) s_g = "255";
			s_b = ConfigurationSettings.AppSettings["BackgroundColorB"];
			if (s_b == null) s_b = "255";
			color = Color.FromArgb(System.Convert.ToInt32(s_r), System.Convert.ToInt32(s_g), System.Convert.ToInt32(s_b));
			btnBackgroundColor.BackColor = color;

			int iWidth;
			int iHeight;
			int iLocationX;
			int iLocationY;

			string s = ConfigurationSettings.AppSettings["MainWinWidth"];
			if (s == null)
				iWidth = 1024;
			else
				iWidth = System.Convert.ToInt32(s);

			s = ConfigurationSettings.AppSettings["MainWinHeight"];
			if (s == null)
				iHeight = 640;
			else
				iHeight = System.Convert.ToInt32(s);

			Size = new Size(iWidth, iHeight);

			s = ConfigurationSettings.AppSettings["MainWinLocationX"];
			if (s == null)
				iLocationX = 0;
			else
				iLocationX = System.Convert.ToInt32(s);

			s = ConfigurationSettings.AppSettings["MainWinLocationY"];
			if (s == null)
				iLocationY = 0;
			else
				iLocationY = System.Convert.ToInt32(s);

			// Manual placement makes the stored Location take effect instead of the default
			// position.
			StartPosition = FormStartPosition.Manual;
			Location = new Point(iLocationX, iLocationY);

			// "True" matches what bool.ToString writes in SaveConfig. Any other text unchecks the
			// box.
			s = ConfigurationSettings.AppSettings["PreviewChanges"];
			if (s == null)
				cbShowChanges.Checked = false;
			else
				if (s == "True")
					cbShowChanges.Checked = true;
				else
					cbShowChanges.Checked = false;


			s = ConfigurationSettings.AppSettings["LimitSize"]; 
			if (s == null)
				cbLimitSize.Checked = false;
			else
				if (s == "True")
					cbLimitSize.Checked = true;
				else
					cbLimitSize.Checked = false;

			s = ConfigurationSettings.AppSettings["UseTextBoxWidth"]; 
			if (s == null)
				cbTextBoxWidth.Checked = false;
			else
				if (s == "True")
					cbTextBoxWidth.Checked = true;
				else
					cbTextBoxWidth.Checked = false;
			
			s = ConfigurationSettings.AppSettings["UseFrame"]; 
			if (s == null)
				cbFrame.Checked = false;
			else
				if (s == "True")
					cbFrame.Checked = true;
				else
					cbFrame.Checked = false;

			// The stored value is the combo index SaveConfig wrote, not the item text.
			s = ConfigurationSettings.AppSettings["TextRendering"];
			if (s == null)
				cbRendering.SelectedIndex = 0;
			else
				cbRendering.SelectedIndex = System.Convert.ToInt32(s);

			// Compared with lowercase "true" because SaveConfig writes this one key as a literal,
			// not through bool.ToString.
			if (ConfigurationSettings.AppSettings["Maximized"] == "true")
				this.WindowState = FormWindowState.Maximized;
		}

		/// <summary>
		/// Writes every setting into the executable's config file, updating a key that exists and
		/// adding one that does not.
		/// </summary>
		private void SaveConfig()
		{
			// Opens the config file beside the running executable. Save below writes to that file.
			System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(System.Windows.Forms.Application.ExecutablePath);

			// Numeric boxes are stored by their Text, which ReadConfig puts back the same way.
			if (config.AppSettings.Settings["BorderWidth"] != null) 
				config.AppSettings.Settings["BorderWidth"].Value = tbBorderWidth.Text;
			else
				config.AppSettings.Settings.Add("BorderWidth" , tbBorderWidth.Text);

			if (config.AppSettings.Settings["BorderOffset"] != null) 
				config.AppSettings.Settings["BorderOffset"].Value = tbBorderOffset.Text;
			else
				config.AppSettings.Settings.Add("BorderOffset" , tbBorderOffset.Text);

			if (config.AppSettings.Settings["TopBottomMargin"] != null) 
				config.AppSettings.Settings["TopBottomMargin"].Value = tbTopBottom.Text;
			else
				config.AppSettings.Settings.Add("TopBottomMargin" , tbTopBottom.Text);

			if (config.AppSettings.Settings["LeftRightMargin"] != null) 
				config.AppSettings.Settings["LeftRightMargin"].Value = tbLeftRight.Text;
			else
				config.AppSettings.Settings.Add("LeftRightMargin" , tbLeftRight.Text);

			if (config.AppSettings.Settings["VerticalDist"] != null) 
				config.AppSettings.Settings["VerticalDist"].Value = tbOffsetY.Text; 
			else
				config.AppSettings.Settings.Add("VerticalDist" , tbOffsetY.Text);

			if (config.AppSettings.Settings["MaxSize"] != null) 
				config.AppSettings.Settings["MaxSize"].Value = tbMaxSize.Text;
			else 
				config.AppSettings.Settings.Add("MaxSize" , tbMaxSize.Text);

			if (config.AppSettings.Settings["BorderColorR"] != null) 
				config.AppSettings.Settings["BorderColorR"].Value = btnBorderColor.BackColor.R.ToString();
			else config.AppSettings.Settings.Add("BorderColorR" , btnBorderColor.BackColor.R.ToString());

			if (config.AppSettings.Settings["BorderColorG"] != null) 
				config.AppSettings.Settings["BorderColorG"].Value = btnBorderColor.BackColor.G.ToString();
			else
				config.AppSettings.Settings.Add("BorderColorG" , btnBorderColor.BackColor.G.ToString());

			if (config.AppSettings.Settings["BorderColorB"] != null) 
				config.AppSettings.Settings["BorderColorB"].Value = btnBorderColor.BackColor.B.ToString();
			else
				config.AppSettings.Settings.Add("BorderColorB" , btnBorderColor.BackColor.B.ToString());

			if (config.AppSettings.Settings["BackgroundColorR"] != null) 
				config.AppSettings.Settings["BackgroundColorR"].Value = btnBackgroundColor.BackColor.R.ToString();
			else
				config.AppSettings.Settings.Add("BackgroundColorR" , btnBackgroundColor.BackColor.R.ToString());

			if (config.AppSettings.Settings["BackgroundColorG"] != null) 
				config.AppSettings.Settings["BackgroundColorG"].Value = btnBackgroundColor.BackColor.G.ToString();
			else
				config.AppSettings.Settings.Add("BackgroundColorG" , btnBackgroundColor.BackColor.G.ToString());

			if (config.AppSettings.Settings["BackgroundColorB"] != null) 
				config.AppSettings.Settings["BackgroundColorB"].Value = btnBackgroundColor.BackColor.B.ToString();
			else
				config.AppSettings.Settings.Add("BackgroundColorB" , btnBackgroundColor.BackColor.B.ToString());

			// A minimised window stands at a placeholder position and size, so the bounds it
			// is restored to are saved instead.
			Rectangle bounds = WindowState == FormWindowState.Minimized ? RestoreBounds : Bounds;

			if (config.AppSettings.Settings["MainWinWidth"] != null) 
				config.AppSettings.Settings["MainWinWidth"].Value = bounds.Width.ToString();
			else
				config.AppSettings.Settings.Add("MainWinWidth" , bounds.Width.ToString());

			if (config.AppSettings.Settings["MainWinHeight"] != null) 
				config.AppSettings.Settings["MainWinHeight"].Value = bounds.Height.ToString();
			else
				config.AppSettings.Settings.Add("MainWinHeight" , bounds.Height.ToString());

			if (config.AppSettings.Settings["MainWinLocationX"] != null) 
				config.AppSettings.Settings["MainWinLocationX"].Value = bounds.X.ToString();
			else
				config.AppSettings.Settings.Add("MainWinLocationX" , bounds.X.ToString());

			if (config.AppSettings.Settings["MainWinLocationY"] != null) 
				config.AppSettings.Settings["MainWinLocationY"].Value = bounds.Y.ToString();
			else
				config.AppSettings.Settings.Add("MainWinLocationY" , bounds.Y.ToString());
			
			// Only the maximized state is kept. A minimised window is stored as normal with its
			// restore bounds.
			if (config.AppSettings.Settings["Maximized"] != null) 
				if (WindowState == FormWindowState.Maximized)
					config.AppSettings.Settings["Maximized"].Value = "true";
				else
					config.AppSettings.Settings["Maximized"].Value = "false";
			else
				if (WindowState == FormWindowState.Maximized)
					config.AppSettings.Settings.Add("Maximized", "true");
				else
					config.AppSettings.Settings.Add("Maximized", "false");
			
			if (config.AppSettings.Settings["PreviewChanges"] != null) 
				config.AppSettings.Settings["PreviewChanges"].Value = cbShowChanges.Checked.ToString();
			else
				config.AppSettings.Settings.Add("PreviewChanges", cbShowChanges.Checked.ToString());

			if (config.AppSettings.Settings["LimitSize"] != null) 
				config.AppSettings.Settings["LimitSize"].Value = cbLimitSize.Checked.ToString();
			else
				config.AppSettings.Settings.Add("LimitSize", cbLimitSize.Checked.ToString());

			if (config.AppSettings.Settings["UseTextBoxWidth"] != null) 
				config.AppSettings.Settings["UseTextBoxWidth"].Value = cbTextBoxWidth.Checked.ToString();
			else
				config.AppSettings.Settings.Add("UseTextBoxWidth", cbTextBoxWidth.Checked.ToString());

			if (config.AppSettings.Settings["UseFrame"] != null) 
				config.AppSettings.Settings["UseFrame"].Value = cbFrame.Checked.ToString();
			else
				config.AppSettings.Settings.Add("UseFrame", cbFrame.Checked.ToString());

			if (config.AppSettings.Settings["TextRendering"] != null) 
				config.AppSettings.Settings["TextRendering"].Value = cbRendering.SelectedIndex.ToString();
			else
				config.AppSettings.Settings.Add("TextRendering", cbRendering.SelectedIndex.ToString());
			
			// RefreshSection drops the cached appSettings, so later reads in this process see the
			// values just saved.
			config.Save();
			
			ConfigurationManager.RefreshSection("appSettings");
		}

		#endregion

		

		/// <summary>
		/// Edits the caption of the first selected picture. Only the text box is shown, because
		/// captions use the shared font, colour and alignment.
		/// </summary>
		private void lvThumbnail_DoubleClick(object sender, System.EventArgs e)
		{
			if (lvThumbnail.SelectedIndices.Count > 0)
			{
				int index = lvThumbnail.SelectedIndices[0];
				TextInput dlg = new TextInput();
				dlg.btnFont.Visible = false;
				dlg.rbAlignLeft.Visible = false;
				dlg.rbAlignCenter.Visible = false;
				dlg.rbAlignRight.Visible = false;
				dlg.btnTextColor.Visible = false;
				dlg.tbSpacingAfter.Visible = false;
				dlg.label1.Visible = false;
				dlg.label2.Visible = false;

				MyPhoto myPhoto = (MyPhoto) photoList[index];
				if (myPhoto.text != null && myPhoto.text.Length > 0)
				{
					dlg.tbText.Text = myPhoto.text;
				}
				
				dlg.tbText.Font = textFont;

				if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// An empty entry is stored too, and DrawStrip skips a caption of zero length.
					myPhoto.text = dlg.tbText.Text;
					// Redraws the thumbnails so the shortened caption under the tile updates.
					lvThumbnail.Invalidate();
					ShowChanges(null,null);
				}
			}
			
		}

		/// <summary>
		/// The context menu's Add Text item reuses the double-click editor.
		/// </summary>
		private void addTextToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			this.lvThumbnail_DoubleClick(sender, e);
		}

		/// <summary>
		/// Edits the title's text, font, colour, alignment and spacing in the text dialog, starting
		/// from the current values.
		/// </summary>
		private void btnTitle_Click(object sender, System.EventArgs e)
		{
			TextInput dlg = new TextInput();
			if (title.text != null)
			{
				dlg.tbText.Text = title.text;
			}
			if (title.font != null)
			{
				dlg.textFont = title.font;
				dlg.tbText.Font = title.font;
			}
			else
			{
				dlg.textFont = textFont;
				dlg.tbText.Font = textFont;
			}

			dlg.btnTextColor.BackColor = title.color;
			dlg.tbSpacingAfter.Text = title.spacingAfter.ToString();

			// The alignment radio is preset only once a format exists. Before the first edit, the
			// dialog's own default applies.
			if (title.stringformat != null)
			{
				if (title.stringformat.Alignment == StringAlignment.Center)
				{
					dlg.rbAlignCenter.Checked = true;
				}
				else if (title.stringformat.Alignment == StringAlignment.Far)
				{
					dlg.rbAlignRight.Checked = true;
				}
				else
				{
					dlg.rbAlignLeft.Checked = true;
				}
			}

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				title.text = dlg.tbText.Text;
				// If the dialog returns no font, the shared caption font is used.
				if (dlg.textFont != null)
				{
					title.font = dlg.textFont;
				}
				else
				{
					title.font = textFont;
				}
				title.color = dlg.btnTextColor.BackColor;
				title.spacingAfter = (int)dlg.tbSpacingAfter.Value;
				// Each confirmed edit builds a new StringFormat from the radio buttons.
				title.stringformat = new StringFormat();
				if (dlg.rbAlignLeft.Checked)
				{
					title.stringformat.Alignment = StringAlignment.Near;
				}
				else if (dlg.rbAlignCenter.Checked)
				{
					title.stringformat.Alignment = StringAlignment.Center;
				}
				else
				{
					title.stringformat.Alignment = StringAlignment.Far;
				}
				ShowChanges(null,null);
			}
		}

		/// <summary>
		/// Same as btnTitle_Click, but for the subtitle, which DrawStrip draws under the title.
		/// </summary>
		private void btnSubtitle_Click(object sender, System.EventArgs e)
		{
			TextInput dlg = new TextInput();
			if (subtitle.text != null)
			{
				dlg.tbText.Text = subtitle.text;
			}
			if (subtitle.font != null)
			{
				dlg.textFont = subtitle.font;
				dlg.tbText.Font = subtitle.font;
			}
			else
			{
				dlg.textFont = textFont;
				dlg.tbText.Font = textFont;
			}

			dlg.btnTextColor.BackColor = subtitle.color;
			dlg.tbSpacingAfter.Text = subtitle.spacingAfter.ToString();

			if (subtitle.stringformat != null)
			{
				if (subtitle.stringformat.Alignment == StringAlignment.Center)
				{
					dlg.rbAlignCenter.Checked = true;
				}
				else if (subtitle.stringformat.Alignment == StringAlignment.Far)
				{
					dlg.rbAlignRight.Checked = true;
				}
				else
				{
					dlg.rbAlignLeft.Checked = true;
				}
			}

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				subtitle.text = dlg.tbText.Text;
				if (dlg.textFont != null)
				{
					subtitle.font = dlg.textFont;
				}
				else
				{
					subtitle.font = textFont;
				}
				subtitle.color = dlg.btnTextColor.BackColor;
				subtitle.spacingAfter = (int)dlg.tbSpacingAfter.Value;
				subtitle.stringformat = new StringFormat();
				if (dlg.rbAlignLeft.Checked)
				{
					subtitle.stringformat.Alignment = StringAlignment.Near;
				}
				else if (dlg.rbAlignCenter.Checked)
				{
					subtitle.stringformat.Alignment = StringAlignment.Center;
				}
				else
				{
					subtitle.stringformat.Alignment = StringAlignment.Far;
				}
				ShowChanges(null,null);
			}
		}

		/// <summary>
		/// Replaces the shared caption font. A title or subtitle that already has its own font
		/// keeps it.
		/// </summary>
		private void btnFont_Click(object sender, System.EventArgs e)
		{
			FontDialog dlg = new FontDialog();
			dlg.Font = this.textFont;
			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				textFont = dlg.Font;
				ShowChanges(null,null);
			}
		}

		/// <summary>
		/// The chosen colour is stored as the button's BackColor, whose change event triggers the
		/// preview rebuild.
		/// </summary>
		private void btnTextColor_Click(object sender, System.EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();
			dlg.Color = btnTextColor.BackColor;

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				btnTextColor.BackColor = dlg.Color;
			}
		}

		/// <summary>
		/// Moves the selected picture one place earlier in both lists.
		/// </summary>
		private void moveForwardToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lvThumbnail.SelectedIndices.Count > 0)
			{
				int index = lvThumbnail.SelectedIndices[0];
				MyPhoto photo = (MyPhoto) photoList[index];
				if (photo != null)
				{
					if (index > 0)
					{
						// The photo swaps places with the one before it, in photoList and in the
						// list view alike.
						photoList.RemoveAt(index);
						photoList.Insert(index-1, photo);
						ListViewItem item = lvThumbnail.Items[index];
						lvThumbnail.Items.RemoveAt(index);
						lvThumbnail.Items.Insert(index-1, item);

						ShowChanges(null, null);
					}
				}
			}
		}

		/// <summary>
		/// Moves the selected picture one place later. The list view is rebuilt from the selected
		/// item's position to the end.
		/// </summary>
		private void moverBackwardToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lvThumbnail.SelectedIndices.Count > 0)
			{
				int index = lvThumbnail.SelectedIndices[0];
				MyPhoto photo = (MyPhoto) photoList[index];
				if (photo != null)
				{
					if (index < photoList.Count - 1)
					{
						photoList.RemoveAt(index);
						photoList.Insert(index+1, photo);
						int count = lvThumbnail.Items.Count;
						int restItems = count - index;
						// The saved items are the selected one, then everything after its next
						// neighbour. For example, with A B C D E and B selected, the array is B,
						// D, E.
						ListViewItem[] items = new ListViewItem[restItems-1];
						items[0] = lvThumbnail.Items[index];
						for (int i = 2; i < restItems; i++)
						{
							items[i-1] = lvThumbnail.Items[i+index];
						}
						// Removing from the end down to index+2, then the selected item, leaves A
						// C. Appending B D E gives A C B D E, matching the photoList swap.
						for (int i = count-1; i >=index + 2 ; i--)
						{
							lvThumbnail.Items.RemoveAt(i);
						}
						lvThumbnail.Items.RemoveAt(index);

						for (int i = 0; i < restItems-1 ; i++)
						{
							lvThumbnail.Items.Add(items[i]);
						}
					
						ShowChanges(null, null);
					}
				}
			}
		}

		/// <summary>
		/// Moves the selected picture to the first place. The list view is rebuilt in full from an
		/// array.
		/// </summary>
		private void moveToFrontToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lvThumbnail.SelectedIndices.Count > 0)
			{
				int index = lvThumbnail.SelectedIndices[0];
				MyPhoto photo = (MyPhoto) photoList[index];
				if (photo != null)
				{
					if (index > 0)
					{
						photoList.RemoveAt(index);
						photoList.Insert(0, photo);
						int count = lvThumbnail.Items.Count;
						ListViewItem[] items = new ListViewItem[count];
						items[0] = lvThumbnail.Items[index];
						// Items before the selection shift one place along. For A B C D with C
						// selected, the array becomes C A B D.
						for (int i = 0; i < index; i++)
						{
							items[i +1] = lvThumbnail.Items[i];
						}
						for (int i = index + 1; i < count; i++)
						{
							items[i] = lvThumbnail.Items[i];
						}
						lvThumbnail.Items.Clear();
						for (int i = 0; i < count ; i++)
						{
							lvThumbnail.Items.Add(items[i]);
						}

						ShowChanges(null, null);
					}
				}
			}
		}

		/// <summary>
		/// Moves the selected picture to the last place in both lists.
		/// </summary>
		private void moveToEndToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lvThumbnail.SelectedIndices.Count > 0)
			{
				int index = lvThumbnail.SelectedIndices[0];
				MyPhoto photo = (MyPhoto) photoList[index];
				if (photo != null)
				{
					if (index < photoList.Count - 1)
					{
						ListViewItem item = lvThumbnail.Items[index];
						photoList.RemoveAt(index);
						// Inserting at Count appends the picture. Count has already dropped by one
						// after the removal.
						photoList.Insert(photoList.Count, photo);
						
						lvThumbnail.Items.RemoveAt(index);
						lvThumbnail.Items.Insert(lvThumbnail.Items.Count, item);

						ShowChanges(null, null);
					}
				}
			}
		}

		/// <summary>
		/// The context menu's Remove does the same as the Delete key in lvThumbnail_KeyDown.
		/// </summary>
		private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if (lvThumbnail.SelectedIndices.Count > 0)
			{
				int index = lvThumbnail.SelectedIndices[0];
				lvThumbnail.Items.Remove(lvThumbnail.SelectedItems[0]);
				slNumPhotos.Text = String.Format("Pictures Loaded: {0} ", lvThumbnail.Items.Count);
				((MyPhoto)photoList[index]).bitmap.Dispose();
				photoList.RemoveAt(index);

				if (lvThumbnail.Items.Count > 0)
				{
					if (index >= lvThumbnail.Items.Count)
						lvThumbnail.Items[index-1].Selected = true;
					else
						lvThumbnail.Items[index].Selected = true;
				}

				if (cbShowChanges.Checked)
				{
					ShowChanges(null, null);

					if (lvThumbnail.SelectedIndices.Count == 0)
					{
						if (strip != null) {strip.Dispose();
							strip = null;
							splitContainer1.Panel2.Invalidate();}				
					}
				}

			}
		}

		/// <summary>
		/// Shared handler for the value and colour events of most settings. It rebuilds only while
		/// preview is checked.
		/// </summary>
		private void ShowChanges(object sender, System.EventArgs e)
		{
			if (cbShowChanges.Checked)
				tsbtnCreate_Click(sender, e);
		}

		/// <summary>
		/// Turning preview on rebuilds at once. Turning it off leaves the last strip on screen.
		/// </summary>
		private void cbShowChanges_CheckedChanged(object sender, System.EventArgs e)
		{
			if (cbShowChanges.Checked) 
				ShowChanges(null, null);
		}

		private void cbTextBoxWidth_CheckedChanged(object sender, System.EventArgs e)
		{
			// Flips Enabled rather than copying Checked, so the two stay matched only because both
			// start off in the designer.
			tbTextBoxWidth.Enabled = !tbTextBoxWidth.Enabled;
			if (cbShowChanges.Checked)
				ShowChanges(null, null);
		}

		/// <summary>
		/// The border settings are enabled or disabled to match the Border box. Unlike the toggles,
		/// this sets each state explicitly.
		/// </summary>
		private void cbFrame_CheckedChanged(object sender, System.EventArgs e)
		{
			if (cbFrame.Checked)
			{
				lblBorderColor.Enabled = true;
				lblBorderWidth.Enabled = true;
				lblFrameOffset.Enabled = true;

				btnBorderColor.Enabled = true;
				tbBorderWidth.Enabled = true;
				tbBorderOffset.Enabled = true;
			}
			else
			{
				lblBorderColor.Enabled = false;
				lblBorderWidth.Enabled = false;
				lblFrameOffset.Enabled = false;

				btnBorderColor.Enabled = false;
				tbBorderWidth.Enabled = false;
				tbBorderOffset.Enabled = false;
			}

			if (cbShowChanges.Checked)
				ShowChanges(null, null);
		}

		private void cbLimitSize_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same toggle as the text width box. The maximum size box and Limit Size both start
			// off.
			tbMaxSize.Enabled = !tbMaxSize.Enabled;
			if (cbShowChanges.Checked)
				ShowChanges(null, null);
		}

		private void cbRendering_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cbShowChanges.Checked)
				ShowChanges(null, null);
		}

		private void splitContainer1_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Keeps the settings panel at least 383 pixels wide, the designer's starting split, so
			// its group boxes stay visible.
			if (splitContainer1.SplitterDistance < 383)
				splitContainer1.SplitterDistance = 383;
		}

		/// <summary>
		/// Pointer position and button state recorded by the tbOffsetY mouse handlers. Form1_Load
		/// resets the flag.
		/// </summary>
		private int mouseDownX;
		private int mouseDownY;
		private bool isMouseDown;
		private void tbOffsetY_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			mouseDownX = e.X;
			mouseDownY = e.Y;
			isMouseDown = true;
		}

		private void tbOffsetY_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			isMouseDown = false;
		}

		/// <summary>
		/// Shows the About dialog with the version and build from Module1.
		/// </summary>
		private void toolStripButton2_Click(object sender, System.EventArgs e)
		{
			About dlg = new About();
			dlg.lblTitle.Text = String.Format("Photoful! {0}", Module1.Version);
			dlg.lblBuild.Text = String.Format("Build {0}", Module1.Build);
			dlg.ShowDialog();
		}

		/// <summary>
		/// KeyPreview is set in the designer, so Escape reaches the form whichever control has
		/// focus. Close still goes through the FormClosing confirmation.
		/// </summary>
		private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}
	}

	

}
