/*
 * Shows one piece of text either as a plain label or as a clickable link, switching between the
 * two. Two child controls fill the same area, and only the one picked by LinkEnabled is visible.
 * Text is copied into both children, so changing mode never needs the text copied again. Setting
 * Target switches the mode. A click on the inner link is passed out through LinkClicked with this
 * control as the sender. A new instance starts in plain label mode.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BrendanGrant.WebFolders4WHS
{
    /// <summary>
    /// A UserControl that looks like a LinkLabel but can be toggled between normal label text display
    /// and a full-fledged clickable LinkLabel.
    /// </summary>
    public class DualModeLinkLabel : UserControl
    {
        private IContainer components;

        private LinkLabel linkLabel1;
        private Label label1;

        /// <summary>
        /// Backing delegate for the LinkClicked event accessors. It stays null until someone
        /// subscribes.
        /// </summary>
        private LinkLabelLinkClickedEventHandler LinkClickedEvent;
        private bool linkEnabled;
        private string target;


        protected override void Dispose( bool disposing )
        {
            if( disposing && ( this.components != null ) )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Both children are docked to fill and have the same size, so they sit on top of each
        /// other. Neither one's Visible is set here, so LinkEnabled must pick one after this runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.linkLabel1 = new LinkLabel();
            this.label1 = new Label();
            this.SuspendLayout();
            this.linkLabel1.Dock = DockStyle.Fill;
            this.linkLabel1.Location = new System.Drawing.Point( 0, 0 );
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size( 150, 32 );
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "linkLabel1";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler( this.linkLabel1_LinkClicked );
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point( 0, 0 );
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size( 150, 32 );
            this.label1.TabIndex = 1;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add( this.linkLabel1 );
            this.Controls.Add( this.label1 );
            this.Name = "DualModeLinkLabel";
            this.Size = new System.Drawing.Size( 150, 32 );
            this.ResumeLayout( false );

        }

        /// <summary>
        /// Fires an event when the user clicks a link in this label.
        /// </summary>
        public event LinkLabelLinkClickedEventHandler LinkClicked
        {
            add
            {
                this.LinkClickedEvent += value;
            }
            remove
            {
                this.LinkClickedEvent -= value;
            }
        }

        protected void OnLinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // With no subscribers the click is ignored rather than raising a null call.
            if( this.LinkClickedEvent != null )
            {
                this.LinkClickedEvent( sender, e );
            }
        }

        /// <summary>
        /// Initializes a new instance of the DualModeLinkLabel class.
        /// </summary>
        public DualModeLinkLabel()
        {
            this.InitializeComponent();

            // Needed after InitializeComponent because both children start out visible. This hides
            // the link and shows the plain label.
            this.LinkEnabled = false;
        }

        private void linkLabel1_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
        {
            // Passes this control, not the inner link label, as the sender, so handlers see the
            // DualModeLinkLabel.
            this.OnLinkClicked( this, e );
        }

        /// <summary>
        /// Gets or sets the displayed text.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Setting the base and both children keeps whichever child is visible in step with
                // Text.
                base.Text = value;
                this.label1.Text = value;
                this.linkLabel1.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this control is in link display mode.
        /// </summary>
        public bool LinkEnabled
        {
            get
            {
                return this.linkEnabled;
            }
            set
            {
                this.linkEnabled = value;

                if( this.linkEnabled )
                {
                    this.linkLabel1.Visible = true;
                    this.label1.Visible = false;
                }
                else
                {
                    this.linkLabel1.Visible = false;
                    this.label1.Visible = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the target of the hyper-link.
        /// </summary>
        public string Target
        {
            get
            {
                return this.target;
            }
            set
            {
                this.target = value;

                // Any value other than "", including null, turns link mode on. Only "" returns to
                // plain label mode.
                if( value != "" )
                {
                    this.LinkEnabled = true;
                }
                else
                {
                    this.LinkEnabled = false;
                }
            }
        }
    }
}
