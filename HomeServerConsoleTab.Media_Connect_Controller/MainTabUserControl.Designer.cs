namespace Microsoft.HomeServer.HomeServerConsoleTab.Media_Connect_Controller
{
    partial class MainTabUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainTabUserControl));
            this.consoleToolBar1 = new Microsoft.HomeServer.Controls.ConsoleToolBar();
            this.enableToolBarButton = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.disableToolBarButton = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.refreshToolBarButton = new Microsoft.HomeServer.Controls.ConsoleToolBarButton();
            this.fancyListView1 = new Microsoft.HomeServer.Controls.FancyListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.statusColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.rightClickMenu1 = new Microsoft.HomeServer.Controls.RightClickMenu();
            this.enableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.consoleToolBar1.SuspendLayout();
            this.rightClickMenu1.SuspendLayout();
            this.SuspendLayout();
            // 
            // consoleToolBar1
            // 
            this.consoleToolBar1.AutoSize = false;
            this.consoleToolBar1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("consoleToolBar1.BackgroundImage")));
            this.consoleToolBar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.consoleToolBar1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.consoleToolBar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableToolBarButton,
            this.disableToolBarButton,
            this.refreshToolBarButton});
            this.consoleToolBar1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.consoleToolBar1.Location = new System.Drawing.Point(0, 0);
            this.consoleToolBar1.Name = "consoleToolBar1";
            this.consoleToolBar1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.consoleToolBar1.Size = new System.Drawing.Size(750, 31);
            this.consoleToolBar1.TabIndex = 1;
            this.consoleToolBar1.Text = "consoleToolBar1";
            // 
            // enableToolBarButton
            // 
            this.enableToolBarButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.enableToolBarButton.Image = ((System.Drawing.Image)(resources.GetObject("enableToolBarButton.Image")));
            this.enableToolBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.enableToolBarButton.Name = "enableToolBarButton";
            this.enableToolBarButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.enableToolBarButton.Size = new System.Drawing.Size(82, 28);
            this.enableToolBarButton.Text = "&Enable";
            this.enableToolBarButton.MouseLeave += new System.EventHandler(this.ConsoleToolBarButton_MouseLeave);
            this.enableToolBarButton.MouseEnter += new System.EventHandler(this.ConsoleToolBarButton_MouseEnter);
            this.enableToolBarButton.Click += new System.EventHandler(this.enableToolBarButton_Click);
            // 
            // disableToolBarButton
            // 
            this.disableToolBarButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.disableToolBarButton.Image = ((System.Drawing.Image)(resources.GetObject("disableToolBarButton.Image")));
            this.disableToolBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.disableToolBarButton.Name = "disableToolBarButton";
            this.disableToolBarButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.disableToolBarButton.Size = new System.Drawing.Size(85, 28);
            this.disableToolBarButton.Text = "&Disable";
            this.disableToolBarButton.MouseLeave += new System.EventHandler(this.ConsoleToolBarButton_MouseLeave);
            this.disableToolBarButton.MouseEnter += new System.EventHandler(this.ConsoleToolBarButton_MouseEnter);
            this.disableToolBarButton.Click += new System.EventHandler(this.disableToolBarButton_Click);
            // 
            // refreshToolBarButton
            // 
            this.refreshToolBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.refreshToolBarButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.refreshToolBarButton.Image = ((System.Drawing.Image)(resources.GetObject("refreshToolBarButton.Image")));
            this.refreshToolBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.refreshToolBarButton.Name = "refreshToolBarButton";
            this.refreshToolBarButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.refreshToolBarButton.Size = new System.Drawing.Size(70, 28);
            this.refreshToolBarButton.Text = "Refresh";
            this.refreshToolBarButton.MouseLeave += new System.EventHandler(this.ConsoleToolBarButton_MouseLeave);
            this.refreshToolBarButton.MouseEnter += new System.EventHandler(this.ConsoleToolBarButton_MouseEnter);
            this.refreshToolBarButton.Click += new System.EventHandler(this.refreshToolBarButton_Click);
            // 
            // fancyListView1
            // 
            this.fancyListView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fancyListView1.BitmapList = null;
            this.fancyListView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.fancyListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.descriptionColumnHeader,
            this.statusColumnHeader});
            this.fancyListView1.ContextMenuStrip = this.rightClickMenu1;
            this.fancyListView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fancyListView1.FullRowSelect = true;
            this.fancyListView1.Location = new System.Drawing.Point(0, 30);
            this.fancyListView1.MultiSelect = false;
            this.fancyListView1.Name = "fancyListView1";
            this.fancyListView1.OwnerDraw = true;
            this.fancyListView1.Size = new System.Drawing.Size(750, 392);
            this.fancyListView1.SmallImageList = this.imageList1;
            this.fancyListView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.fancyListView1.TabIndex = 13;
            this.fancyListView1.UseCompatibleStateImageBehavior = false;
            this.fancyListView1.View = System.Windows.Forms.View.Details;
            this.fancyListView1.SelectedIndexChanged += new System.EventHandler(this.fancyListView1_SelectedIndexChanged);
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Name";
            this.nameColumnHeader.Width = 173;
            // 
            // descriptionColumnHeader
            // 
            this.descriptionColumnHeader.Text = "Description";
            this.descriptionColumnHeader.Width = 297;
            // 
            // statusColumnHeader
            // 
            this.statusColumnHeader.Text = "Media Connect Status";
            this.statusColumnHeader.Width = 280;
            // 
            // rightClickMenu1
            // 
            this.rightClickMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.enableToolStripMenuItem,
            this.disableToolStripMenuItem});
            this.rightClickMenu1.Name = "rightClickMenu1";
            this.rightClickMenu1.Size = new System.Drawing.Size(113, 48);
            // 
            // enableToolStripMenuItem
            // 
            this.enableToolStripMenuItem.Name = "enableToolStripMenuItem";
            this.enableToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.enableToolStripMenuItem.Text = "&Enable";
            this.enableToolStripMenuItem.Click += new System.EventHandler(this.enableToolBarButton_Click);
            // 
            // disableToolStripMenuItem
            // 
            this.disableToolStripMenuItem.Name = "disableToolStripMenuItem";
            this.disableToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.disableToolStripMenuItem.Text = "&Disable";
            this.disableToolStripMenuItem.Click += new System.EventHandler(this.disableToolBarButton_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // MainTabUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fancyListView1);
            this.Controls.Add(this.consoleToolBar1);
            this.Name = "MainTabUserControl";
            this.Size = new System.Drawing.Size(750, 422);
            this.Load += new System.EventHandler(this.MainTabUserControl_Load);
            this.consoleToolBar1.ResumeLayout(false);
            this.consoleToolBar1.PerformLayout();
            this.rightClickMenu1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.FancyListView fancyListView1;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ColumnHeader descriptionColumnHeader;
        private System.Windows.Forms.ColumnHeader statusColumnHeader;
        private Controls.ConsoleToolBar consoleToolBar1;
        private Controls.ConsoleToolBarButton enableToolBarButton;
        private Controls.ConsoleToolBarButton disableToolBarButton;
        private System.Windows.Forms.ImageList imageList1;
        private Controls.RightClickMenu rightClickMenu1;
        private System.Windows.Forms.ToolStripMenuItem enableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disableToolStripMenuItem;
        private Controls.ConsoleToolBarButton refreshToolBarButton;
    }
}
