namespace Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer
{
    partial class SettingsTabUserControl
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
            this.lineBox1 = new Microsoft.HomeServer.Controls.LineBox();
            this.customTabControl1 = new Microsoft.HomeServer.Controls.CustomTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.deleteButton = new Microsoft.HomeServer.Controls.QButton();
            this.notATab = new Microsoft.HomeServer.Controls.QButton();
            this.moveDownButton = new Microsoft.HomeServer.Controls.QButton();
            this.moveUpButton = new Microsoft.HomeServer.Controls.QButton();
            this.loadButton = new Microsoft.HomeServer.Controls.QButton();
            this.visibleTabsFancyListView = new Microsoft.HomeServer.Controls.FancyListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.saveButton = new Microsoft.HomeServer.Controls.QButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.restoreButton = new Microsoft.HomeServer.Controls.QButton();
            this.hiddenTabsFancyListView = new Microsoft.HomeServer.Controls.FancyListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.settingsFooter1 = new SettingsFooter();
            this.lineBox1.SuspendLayout();
            this.customTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lineBox1
            // 
            this.lineBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lineBox1.Controls.Add(this.customTabControl1);
            this.lineBox1.Location = new System.Drawing.Point(3, 3);
            this.lineBox1.Name = "lineBox1";
            this.lineBox1.Size = new System.Drawing.Size(384, 379);
            this.lineBox1.TabIndex = 0;
            this.lineBox1.TabStop = true;
            // 
            // customTabControl1
            // 
            this.customTabControl1.Controls.Add(this.tabPage1);
            this.customTabControl1.Controls.Add(this.tabPage2);
            this.customTabControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.customTabControl1.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.customTabControl1.HeaderFont = new System.Drawing.Font("Tahoma", 8F);
            this.customTabControl1.HeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.customTabControl1.Location = new System.Drawing.Point(3, 17);
            this.customTabControl1.Name = "customTabControl1";
            this.customTabControl1.SelectedIndex = 0;
            this.customTabControl1.Size = new System.Drawing.Size(378, 359);
            this.customTabControl1.TabHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(235)))), ((int)(((byte)(243)))));
            this.customTabControl1.TabIndex = 0;
            this.customTabControl1.SelectedIndexChanged += new System.EventHandler(this.customTabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.button1);
            this.tabPage1.Controls.Add(this.deleteButton);
            this.tabPage1.Controls.Add(this.notATab);
            this.tabPage1.Controls.Add(this.moveDownButton);
            this.tabPage1.Controls.Add(this.moveUpButton);
            this.tabPage1.Controls.Add(this.loadButton);
            this.tabPage1.Controls.Add(this.visibleTabsFancyListView);
            this.tabPage1.Controls.Add(this.saveButton);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(370, 333);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Visible";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // deleteButton
            // 
            this.deleteButton.AutoSize = true;
            this.deleteButton.BackColor = System.Drawing.Color.Transparent;
            this.deleteButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.deleteButton.FlatAppearance.BorderSize = 0;
            this.deleteButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.deleteButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.deleteButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.deleteButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.deleteButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.deleteButton.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.del_16;
            this.deleteButton.IsHovered = false;
            this.deleteButton.IsPressed = false;
            this.deleteButton.Location = new System.Drawing.Point(266, 306);
            this.deleteButton.Margins = 0;
            this.deleteButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.deleteButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(98, 21);
            this.deleteButton.TabIndex = 4;
            this.deleteButton.Text = "Delete";
            this.deleteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // notATab
            // 
            this.notATab.AutoSize = true;
            this.notATab.BackColor = System.Drawing.Color.Transparent;
            this.notATab.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.notATab.FlatAppearance.BorderSize = 0;
            this.notATab.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.notATab.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.notATab.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.notATab.Font = new System.Drawing.Font("Tahoma", 8F);
            this.notATab.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.notATab.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.redo_16;
            this.notATab.IsHovered = false;
            this.notATab.IsPressed = false;
            this.notATab.Location = new System.Drawing.Point(266, 89);
            this.notATab.Margins = 0;
            this.notATab.MaximumSize = new System.Drawing.Size(360, 21);
            this.notATab.MinimumSize = new System.Drawing.Size(72, 21);
            this.notATab.Name = "notATab";
            this.notATab.Size = new System.Drawing.Size(98, 21);
            this.notATab.TabIndex = 2;
            this.notATab.Text = "&Ignore";
            this.notATab.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.notATab.UseVisualStyleBackColor = true;
            this.notATab.Click += new System.EventHandler(this.notATab_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.AutoSize = true;
            this.moveDownButton.BackColor = System.Drawing.Color.Transparent;
            this.moveDownButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.moveDownButton.FlatAppearance.BorderSize = 0;
            this.moveDownButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.moveDownButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.moveDownButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.moveDownButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.moveDownButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.moveDownButton.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.down_16;
            this.moveDownButton.IsHovered = false;
            this.moveDownButton.IsPressed = false;
            this.moveDownButton.Location = new System.Drawing.Point(266, 116);
            this.moveDownButton.Margins = 0;
            this.moveDownButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.moveDownButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(98, 21);
            this.moveDownButton.TabIndex = 3;
            this.moveDownButton.Text = "Move &Down";
            this.moveDownButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.AutoSize = true;
            this.moveUpButton.BackColor = System.Drawing.Color.Transparent;
            this.moveUpButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.moveUpButton.FlatAppearance.BorderSize = 0;
            this.moveUpButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.moveUpButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.moveUpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.moveUpButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.moveUpButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.moveUpButton.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.up_16;
            this.moveUpButton.IsHovered = false;
            this.moveUpButton.IsPressed = false;
            this.moveUpButton.Location = new System.Drawing.Point(266, 62);
            this.moveUpButton.Margins = 0;
            this.moveUpButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.moveUpButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(98, 21);
            this.moveUpButton.TabIndex = 1;
            this.moveUpButton.Text = "Move &Up";
            this.moveUpButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // loadButton
            // 
            this.loadButton.AutoSize = true;
            this.loadButton.BackColor = System.Drawing.Color.Transparent;
            this.loadButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.loadButton.FlatAppearance.BorderSize = 0;
            this.loadButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.loadButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.loadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.loadButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.loadButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.loadButton.IsHovered = false;
            this.loadButton.IsPressed = false;
            this.loadButton.Location = new System.Drawing.Point(269, 6);
            this.loadButton.Margins = 0;
            this.loadButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.loadButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(72, 21);
            this.loadButton.TabIndex = 35;
            this.loadButton.TabStop = false;
            this.loadButton.Text = "Load";
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Visible = false;
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // visibleTabsFancyListView
            // 
            this.visibleTabsFancyListView.BitmapList = null;
            this.visibleTabsFancyListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.visibleTabsFancyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.visibleTabsFancyListView.FullRowSelect = true;
            this.visibleTabsFancyListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.visibleTabsFancyListView.Location = new System.Drawing.Point(3, 3);
            this.visibleTabsFancyListView.MultiSelect = false;
            this.visibleTabsFancyListView.Name = "visibleTabsFancyListView";
            this.visibleTabsFancyListView.OwnerDraw = true;
            this.visibleTabsFancyListView.Size = new System.Drawing.Size(257, 324);
            this.visibleTabsFancyListView.TabIndex = 0;
            this.visibleTabsFancyListView.UseCompatibleStateImageBehavior = false;
            this.visibleTabsFancyListView.View = System.Windows.Forms.View.Details;
            this.visibleTabsFancyListView.SelectedIndexChanged += new System.EventHandler(this.visibleTabsFancyListView_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Tab Name";
            this.columnHeader1.Width = 256;
            // 
            // saveButton
            // 
            this.saveButton.AutoSize = true;
            this.saveButton.BackColor = System.Drawing.Color.Transparent;
            this.saveButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.saveButton.FlatAppearance.BorderSize = 0;
            this.saveButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.saveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.saveButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.saveButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.saveButton.IsHovered = false;
            this.saveButton.IsPressed = false;
            this.saveButton.Location = new System.Drawing.Point(269, 182);
            this.saveButton.Margins = 0;
            this.saveButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.saveButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(72, 21);
            this.saveButton.TabIndex = 34;
            this.saveButton.TabStop = false;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Visible = false;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.restoreButton);
            this.tabPage2.Controls.Add(this.hiddenTabsFancyListView);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(370, 333);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Ignored";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // restoreButton
            // 
            this.restoreButton.AutoSize = true;
            this.restoreButton.BackColor = System.Drawing.Color.Transparent;
            this.restoreButton.DisabledForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.restoreButton.FlatAppearance.BorderSize = 0;
            this.restoreButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.restoreButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.restoreButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.restoreButton.Font = new System.Drawing.Font("Tahoma", 8F);
            this.restoreButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.restoreButton.Image = global::Microsoft.HomeServer.HomeServerConsoleTab.Tab_Reorderer.Properties.Resources.undo_16;
            this.restoreButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.restoreButton.IsHovered = false;
            this.restoreButton.IsPressed = false;
            this.restoreButton.Location = new System.Drawing.Point(266, 89);
            this.restoreButton.Margins = 0;
            this.restoreButton.MaximumSize = new System.Drawing.Size(360, 21);
            this.restoreButton.MinimumSize = new System.Drawing.Size(72, 21);
            this.restoreButton.Name = "restoreButton";
            this.restoreButton.Size = new System.Drawing.Size(98, 21);
            this.restoreButton.TabIndex = 1;
            this.restoreButton.Text = "&Restore";
            this.restoreButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.restoreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.restoreButton.UseVisualStyleBackColor = true;
            this.restoreButton.Click += new System.EventHandler(this.restoreButton_Click);
            // 
            // hiddenTabsFancyListView
            // 
            this.hiddenTabsFancyListView.BitmapList = null;
            this.hiddenTabsFancyListView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.hiddenTabsFancyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.hiddenTabsFancyListView.FullRowSelect = true;
            this.hiddenTabsFancyListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.hiddenTabsFancyListView.Location = new System.Drawing.Point(3, 3);
            this.hiddenTabsFancyListView.MultiSelect = false;
            this.hiddenTabsFancyListView.Name = "hiddenTabsFancyListView";
            this.hiddenTabsFancyListView.OwnerDraw = true;
            this.hiddenTabsFancyListView.Size = new System.Drawing.Size(257, 324);
            this.hiddenTabsFancyListView.TabIndex = 0;
            this.hiddenTabsFancyListView.UseCompatibleStateImageBehavior = false;
            this.hiddenTabsFancyListView.View = System.Windows.Forms.View.Details;
            this.hiddenTabsFancyListView.SelectedIndexChanged += new System.EventHandler(this.hiddenTabsFancyListView_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Tab Name";
            this.columnHeader2.Width = 256;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(269, 242);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 36;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // settingsFooter1
            // 
            this.settingsFooter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.settingsFooter1.EmailAddress = "feedback@reorderer.example";
            this.settingsFooter1.Location = new System.Drawing.Point(0, 388);
            this.settingsFooter1.Name = "settingsFooter1";
            this.settingsFooter1.ProductFeedbackName = "Tab Reorderer";
            this.settingsFooter1.Size = new System.Drawing.Size(390, 22);
            this.settingsFooter1.TabIndex = 1;
            this.settingsFooter1.TabStop = false;
            // 
            // SettingsTabUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.settingsFooter1);
            this.Controls.Add(this.lineBox1);
            this.Name = "SettingsTabUserControl";
            this.Size = new System.Drawing.Size(390, 410);
            this.Load += new System.EventHandler(this.SettingsTabUserControl_Load);
            this.lineBox1.ResumeLayout(false);
            this.lineBox1.PerformLayout();
            this.customTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.HomeServer.Controls.LineBox lineBox1;
        private SettingsFooter settingsFooter1;
        private System.Windows.Forms.ToolTip toolTip;
        private Microsoft.HomeServer.Controls.CustomTabControl customTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private Microsoft.HomeServer.Controls.FancyListView visibleTabsFancyListView;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private Microsoft.HomeServer.Controls.QButton saveButton;
        private System.Windows.Forms.TabPage tabPage2;
        private Microsoft.HomeServer.Controls.FancyListView hiddenTabsFancyListView;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private Microsoft.HomeServer.Controls.QButton loadButton;
        private Microsoft.HomeServer.Controls.QButton moveUpButton;
        private Microsoft.HomeServer.Controls.QButton notATab;
        private Microsoft.HomeServer.Controls.QButton moveDownButton;
        private Microsoft.HomeServer.Controls.QButton restoreButton;
        private Microsoft.HomeServer.Controls.QButton deleteButton;
        private System.Windows.Forms.Button button1;
    }
}
