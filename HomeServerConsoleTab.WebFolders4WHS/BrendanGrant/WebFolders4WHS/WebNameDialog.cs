/*
 * Modal dialog that asks for a web directory name and hands it back trimmed through DirectoryName.
 * When the text box loses focus, its text is checked one character at a time, and the first
 * character outside letters, digits, hyphen and space cancels validation and shows a warning
 * bubble. The form and the Cancel button do not cause validation, so Cancel and Escape can close
 * the dialog even while the text is invalid. Any bubble still showing is hidden when the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.HomeServer.Controls;

namespace BrendanGrant.WebFolders4WHS
{
    /// <summary>
    /// A modal dialog box that prompts the user to enter a directory name.
    /// </summary>
    public class WebNameDialog : ConsoleSubForm
    {
        /// <summary>
        /// A text box control that accepts text only when the text contains allowable characters (letters, numbers, spaces, hyphens).
        /// </summary>
        private WizardPageTextBox webFolderNameTextBox;

        /// <summary>
        /// The label used to display the prompt seen by the user.
        /// </summary>
        private Label label1;

        private ToolTip toolTip1;
        private IContainer components;
        private QButton okButton;
        private QButton cancelButton;
        private ErrorProvider errorProvider1;
        /// <summary>
        /// Not created in InitializeComponent. It holds the bubble now showing so it can be hidden
        /// before a new one appears or when the form closes.
        /// </summary>
        private MessageBubble messageBubble1;


        /// <summary>
        /// KeyPreview lets the form's KeyDown see Escape before the text box does. CausesValidation
        /// is false on the form and the Cancel button so clicking Cancel does not run the text box
        /// check.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.okButton = new QButton();
            this.webFolderNameTextBox = new WizardPageTextBox();
            this.label1 = new Label();
            this.toolTip1 = new ToolTip( this.components );
            this.cancelButton = new QButton();
            this.errorProvider1 = new ErrorProvider( this.components );
            ((ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.AutoSize = true;
            this.okButton.BackColor = Color.Transparent;
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.DisabledForeColor = Color.FromArgb( ((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153))))
             );
            this.okButton.FlatAppearance.BorderSize = 0;
            this.okButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.okButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.okButton.FlatStyle = FlatStyle.Flat;
            this.okButton.Font = new Font( "Tahoma", 8F );
            this.okButton.ForeColor = Color.FromArgb( ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))
             );
            this.okButton.IsHovered = false;
            this.okButton.IsPressed = false;
            this.okButton.Location = new Point( 196, 24 );
            this.okButton.Margins = 0;
            this.okButton.MaximumSize = new Size( 360, 21 );
            this.okButton.MinimumSize = new Size( 72, 21 );
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size( 75, 21 );
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // webFolderNameTextBox
            // 
            this.webFolderNameTextBox.BorderStyle = BorderStyle.FixedSingle;
            this.webFolderNameTextBox.Font = new Font( "Tahoma", 8F );
            this.webFolderNameTextBox.ForeColor = Color.FromArgb( ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64))))
             );
            this.webFolderNameTextBox.Location = new Point( 12, 25 );
            this.webFolderNameTextBox.Name = "webFolderNameTextBox";
            this.webFolderNameTextBox.Size = new Size( 178, 20 );
            this.webFolderNameTextBox.TabIndex = 0;
            this.webFolderNameTextBox.Validating += new CancelEventHandler( this.webFolderNameTextBox_Validating );
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point( 9, 8 );
            this.label1.Name = "label1";
            this.label1.Size = new Size( 156, 13 );
            this.label1.TabIndex = 2;
            this.label1.Text = "Desired name for web directory:";
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.ToolTipIcon = ToolTipIcon.Warning;
            this.toolTip1.ToolTipTitle = "Invalid Name";
            // 
            // cancelButton
            // 
            this.cancelButton.AutoSize = true;
            this.cancelButton.BackColor = Color.Transparent;
            this.cancelButton.CausesValidation = false;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.DisabledForeColor = Color.FromArgb( ((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153))))
             );
            this.cancelButton.FlatAppearance.BorderSize = 0;
            this.cancelButton.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.cancelButton.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.cancelButton.FlatStyle = FlatStyle.Flat;
            this.cancelButton.Font = new Font( "Tahoma", 8F );
            this.cancelButton.ForeColor = Color.FromArgb( ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0))))
             );
            this.cancelButton.IsHovered = false;
            this.cancelButton.IsPressed = false;
            this.cancelButton.Location = new Point( 196, 63 );
            this.cancelButton.Margins = 0;
            this.cancelButton.MaximumSize = new Size( 360, 21 );
            this.cancelButton.MinimumSize = new Size( 72, 21 );
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size( 75, 21 );
            this.cancelButton.TabIndex = 3;
            this.cancelButton.TabStop = false;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler( this.cancelButton_Click );
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // WebNameDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ClientSize = new Size( 283, 56 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.webFolderNameTextBox );
            this.Controls.Add( this.okButton );
            this.Controls.Add( this.cancelButton );
            this.KeyPreview = true;
            this.Name = "WebNameDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Web Name";
            this.Activated += new EventHandler( this.WebNameDialog_Activated );
            this.FormClosing += new FormClosingEventHandler( this.WebNameDialog_FormClosing );
            this.KeyDown += new KeyEventHandler( this.WebNameDialog_KeyDown );
            ((ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        /// <summary>
        /// Initializes a new instance of the WebNameDialog class.
        /// </summary>
        public WebNameDialog()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the text to be displayed in the text box.
        /// </summary>
        public string DirectoryName
        {
            get
            {
                if( this.webFolderNameTextBox.Text == null )
                {
                    return "";
                }

                // Surrounding spaces are dropped, e.g. "  my web 1 " becomes "my web 1".
                return this.webFolderNameTextBox.Text.Trim();
            }
            set
            {
                this.webFolderNameTextBox.Text = value;
            }
        }

        private void WebNameDialog_Activated( object sender, EventArgs e )
        {
            // Selects the preset name so typing replaces it.
            this.webFolderNameTextBox.SelectAll();
        }

        ///This method validates the user enter text. When the text contains disallowed characters, this method shows
        ///an error message bubble near the input control.
        private void webFolderNameTextBox_Validating( object sender, CancelEventArgs e )
        {
            // Each character is lowercased before lookup, so 'A' matches "a". A '_' or '.' is not
            // found and fails the check. Empty text passes, because the loop never runs.
            string validChars = "abcdefghijklmnopqrstuvwxyz0123456789- ";

            string text = this.webFolderNameTextBox.Text;
            for( int i = 0; i < text.Length; i++ )
            {
                char c = text[i];

                if( validChars.IndexOf( c.ToString().ToLower() ) >= 0 )
                {
                    continue;
                }

                // Cancelling Validating keeps the focus in the text box.
                e.Cancel = true;

                // Hides any earlier bubble first, so at most one is showing.
                if( this.messageBubble1 != null )
                {
                    this.messageBubble1.Hide();
                    this.messageBubble1 = null;
                }

                this.messageBubble1 = new MessageBubble();
                this.messageBubble1.Show( this.webFolderNameTextBox, ToolTipIcon.Warning, "Invalid Name", "The web directory name can only letters, numbers or spaces.", 2500, 2500 );
                // Stops at the first bad character, so one check shows only one bubble.
                break;
            }
        }

        private void WebNameDialog_KeyDown( object sender, KeyEventArgs e )
        {
            if( e.KeyData == Keys.Escape )
            {
                // Escape takes the same path as the Cancel button. The handler never reads its
                // arguments, so null is passed for both.
                this.cancelButton_Click( null, null );
            }
        }

        private void cancelButton_Click( object sender, EventArgs e )
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void WebNameDialog_FormClosing( object sender, FormClosingEventArgs e )
        {
            // Keeps a bubble that is still showing from staying on screen after the dialog has
            // gone.
            if( this.messageBubble1 != null )
            {
                this.messageBubble1.Hide();
                this.messageBubble1 = null;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
