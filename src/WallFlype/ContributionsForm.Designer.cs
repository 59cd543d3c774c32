namespace WallFlype
{
    partial class ContributionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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

        #region
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContributionsForm));
            this.label_ImageArtist = new System.Windows.Forms.Label();
            this.label_Title = new System.Windows.Forms.Label();
            this.linkLabel_ImageArtist = new System.Windows.Forms.LinkLabel();
            this.label_Icon = new System.Windows.Forms.Label();
            this.label_Images = new System.Windows.Forms.Label();
            this.label_IconArtist = new System.Windows.Forms.Label();
            this.linkLabel_IconArtist = new System.Windows.Forms.LinkLabel();
            this.button_Close = new System.Windows.Forms.Button();
            this.label_Notice = new System.Windows.Forms.Label();
            this.linkLabel_Email = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label_ImageArtist
            // 
            this.label_ImageArtist.AutoSize = true;
            this.label_ImageArtist.Location = new System.Drawing.Point(43, 129);
            this.label_ImageArtist.Name = "label_ImageArtist";
            this.label_ImageArtist.Size = new System.Drawing.Size(49, 13);
            this.label_ImageArtist.TabIndex = 0;
            this.label_ImageArtist.Text = "Sam Example";
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Font = new System.Drawing.Font("Baskerville Old Face", 18F, 
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label_Title.Location = new System.Drawing.Point(81, 13);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(130, 27);
            this.label_Title.TabIndex = 1;
            this.label_Title.Text = "Contributors";
            // 
            // linkLabel_ImageArtist
            // 
            this.linkLabel_ImageArtist.AutoSize = true;
            this.linkLabel_ImageArtist.Location = new System.Drawing.Point(123, 129);
            this.linkLabel_ImageArtist.Name = "linkLabel_ImageArtist";
            this.linkLabel_ImageArtist.Size = new System.Drawing.Size(129, 13);
            this.linkLabel_ImageArtist.TabIndex = 2;
            this.linkLabel_ImageArtist.TabStop = true;
            this.linkLabel_ImageArtist.Text = "http://www.image-artist.example/";
            this.linkLabel_ImageArtist.LinkClicked += 
                new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_ImageArtist_LinkClicked);
            // 
            // label_Icon
            // 
            this.label_Icon.AutoSize = true;
            this.label_Icon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, 
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label_Icon.Location = new System.Drawing.Point(21, 42);
            this.label_Icon.Name = "label_Icon";
            this.label_Icon.Size = new System.Drawing.Size(37, 16);
            this.label_Icon.TabIndex = 3;
            this.label_Icon.Text = "Icon";
            // 
            // label_Images
            // 
            this.label_Images.AutoSize = true;
            this.label_Images.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, 
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label_Images.Location = new System.Drawing.Point(21, 101);
            this.label_Images.Name = "label_Images";
            this.label_Images.Size = new System.Drawing.Size(135, 16);
            this.label_Images.TabIndex = 4;
            this.label_Images.Text = "Wallpaper Images";
            // 
            // label_IconArtist
            // 
            this.label_IconArtist.AutoSize = true;
            this.label_IconArtist.Location = new System.Drawing.Point(43, 70);
            this.label_IconArtist.Name = "label_IconArtist";
            this.label_IconArtist.Size = new System.Drawing.Size(62, 13);
            this.label_IconArtist.TabIndex = 5;
            this.label_IconArtist.Text = "Alex Sample";
            // 
            // linkLabel_IconArtist
            // 
            this.linkLabel_IconArtist.AutoSize = true;
            this.linkLabel_IconArtist.Location = new System.Drawing.Point(123, 70);
            this.linkLabel_IconArtist.Name = "linkLabel_IconArtist";
            this.linkLabel_IconArtist.Size = new System.Drawing.Size(141, 13);
            this.linkLabel_IconArtist.TabIndex = 6;
            this.linkLabel_IconArtist.TabStop = true;
            this.linkLabel_IconArtist.Text = "http://icon-artist.example/";
            this.linkLabel_IconArtist.LinkClicked += 
                new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_IconArtist_LinkClicked);
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(109, 230);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 7;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // label_Notice
            // 
            this.label_Notice.AutoSize = true;
            this.label_Notice.Location = new System.Drawing.Point(8, 163);
            this.label_Notice.Name = "label_Notice";
            this.label_Notice.Size = new System.Drawing.Size(268, 39);
            this.label_Notice.TabIndex = 8;
            this.label_Notice.Text = "*If you would like to add to the collection of wallpaper\n\rimages or you did not grant permission for your material\n\rto be distributed with this software please contact me at";
            // 
            // linkLabel_Email
            // 
            this.linkLabel_Email.AutoSize = true;
            this.linkLabel_Email.Location = new System.Drawing.Point(8, 202);
            this.linkLabel_Email.Name = "linkLabel_Email";
            this.linkLabel_Email.Size = new System.Drawing.Size(123, 13);
            this.linkLabel_Email.TabIndex = 9;
            this.linkLabel_Email.TabStop = true;
            this.linkLabel_Email.Text = "feedback@mailbox.example";
            this.linkLabel_Email.LinkClicked += 
                new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Email_LinkClicked);
            // 
            // ContributionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 265);
            this.Controls.Add(this.linkLabel_Email);
            this.Controls.Add(this.label_Notice);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.linkLabel_IconArtist);
            this.Controls.Add(this.label_IconArtist);
            this.Controls.Add(this.label_Images);
            this.Controls.Add(this.label_Icon);
            this.Controls.Add(this.linkLabel_ImageArtist);
            this.Controls.Add(this.label_Title);
            this.Controls.Add(this.label_ImageArtist);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContributionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contributions";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ContributionsForm_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label_ImageArtist;
        private System.Windows.Forms.Label label_Title;
        private System.Windows.Forms.LinkLabel linkLabel_ImageArtist;
        private System.Windows.Forms.Label label_Icon;
        private System.Windows.Forms.Label label_Images;
        private System.Windows.Forms.Label label_IconArtist;
        private System.Windows.Forms.LinkLabel linkLabel_IconArtist;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label label_Notice;
        private System.Windows.Forms.LinkLabel linkLabel_Email;
    }
}
