namespace WallFlype
{
    partial class AboutForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        
        private System.Windows.Forms.Label label_Title;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.label_Title = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.label_Author = new System.Windows.Forms.Label();
            this.label_Company = new System.Windows.Forms.Label();
            this.label_Blog = new System.Windows.Forms.Label();
            this.label_VersionValue = new System.Windows.Forms.Label();
            this.label_AuthorValue = new System.Windows.Forms.Label();
            this.linkLabel_BlogURL = new System.Windows.Forms.LinkLabel();
            this.button_Close = new System.Windows.Forms.Button();
            this.label_Email = new System.Windows.Forms.Label();
            this.linkLabel_Email = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label_Title
            // 
            this.label_Title.AutoSize = true;
            this.label_Title.Font = new System.Drawing.Font("Baskerville Old Face", 18F, 
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.label_Title.Location = new System.Drawing.Point(87, 9);
            this.label_Title.Name = "label_Title";
            this.label_Title.Size = new System.Drawing.Size(118, 27);
            this.label_Title.TabIndex = 0;
            this.label_Title.Text = "Wall Flype";
            // 
            // label_Version
            // 
            this.label_Version.AutoSize = true;
            this.label_Version.Location = new System.Drawing.Point(67, 73);
            this.label_Version.Name = "label_Version";
            this.label_Version.Size = new System.Drawing.Size(45, 13);
            this.label_Version.TabIndex = 1;
            this.label_Version.Text = "Version:";
            // 
            // label_Author
            // 
            this.label_Author.AutoSize = true;
            this.label_Author.Location = new System.Drawing.Point(67, 99);
            this.label_Author.Name = "label_Author";
            this.label_Author.Size = new System.Drawing.Size(41, 13);
            this.label_Author.TabIndex = 2;
            this.label_Author.Text = "Author:";
            // 
            // label_Company
            // 
            this.label_Company.AutoSize = true;
            this.label_Company.Location = new System.Drawing.Point(104, 36);
            this.label_Company.Name = "label_Company";
            this.label_Company.Size = new System.Drawing.Size(84, 26);
            this.label_Company.TabIndex = 3;
            this.label_Company.Text = "by \r\nPlaceholder Studio";
            this.label_Company.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Blog
            // 
            this.label_Blog.AutoSize = true;
            this.label_Blog.Location = new System.Drawing.Point(67, 125);
            this.label_Blog.Name = "label_Blog";
            this.label_Blog.Size = new System.Drawing.Size(54, 13);
            this.label_Blog.TabIndex = 4;
            this.label_Blog.Text = "Dev Blog:";
            // 
            // label_VersionValue
            // 
            this.label_VersionValue.AutoSize = true;
            this.label_VersionValue.Location = new System.Drawing.Point(126, 73);
            this.label_VersionValue.Name = "label_VersionValue";
            this.label_VersionValue.Size = new System.Drawing.Size(31, 13);
            this.label_VersionValue.TabIndex = 5;
            this.label_VersionValue.Text = "0.0.0";
            // 
            // label_AuthorValue
            // 
            this.label_AuthorValue.AutoSize = true;
            this.label_AuthorValue.Location = new System.Drawing.Point(126, 99);
            this.label_AuthorValue.Name = "label_AuthorValue";
            this.label_AuthorValue.Size = new System.Drawing.Size(82, 13);
            this.label_AuthorValue.TabIndex = 6;
            this.label_AuthorValue.Text = "Jordan Placeholder";
            // 
            // linkLabel_BlogURL
            // 
            this.linkLabel_BlogURL.AutoSize = true;
            this.linkLabel_BlogURL.Location = new System.Drawing.Point(126, 125);
            this.linkLabel_BlogURL.Name = "linkLabel_BlogURL";
            this.linkLabel_BlogURL.Size = new System.Drawing.Size(144, 13);
            this.linkLabel_BlogURL.TabIndex = 7;
            this.linkLabel_BlogURL.TabStop = true;
            this.linkLabel_BlogURL.Text = "http://devblog.example";
            this.linkLabel_BlogURL.LinkClicked += 
                new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_BlogURL_LinkClicked);
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(107, 176);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 8;
            this.button_Close.Text = "Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // label_Email
            // 
            this.label_Email.AutoSize = true;
            this.label_Email.Location = new System.Drawing.Point(67, 151);
            this.label_Email.Name = "label_Email";
            this.label_Email.Size = new System.Drawing.Size(35, 13);
            this.label_Email.TabIndex = 9;
            this.label_Email.Text = "Email:";
            // 
            // linkLabel_Email
            // 
            this.linkLabel_Email.AutoSize = true;
            this.linkLabel_Email.Location = new System.Drawing.Point(126, 151);
            this.linkLabel_Email.Name = "linkLabel_Email";
            this.linkLabel_Email.Size = new System.Drawing.Size(123, 13);
            this.linkLabel_Email.TabIndex = 10;
            this.linkLabel_Email.TabStop = true;
            this.linkLabel_Email.Text = "feedback@mailbox.example";
            this.linkLabel_Email.LinkClicked += 
                new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_Email_LinkClicked);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 213);
            this.Controls.Add(this.linkLabel_Email);
            this.Controls.Add(this.label_Email);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.linkLabel_BlogURL);
            this.Controls.Add(this.label_AuthorValue);
            this.Controls.Add(this.label_VersionValue);
            this.Controls.Add(this.label_Blog);
            this.Controls.Add(this.label_Company);
            this.Controls.Add(this.label_Author);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_Title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Label label_Author;
        private System.Windows.Forms.Label label_Company;
        private System.Windows.Forms.Label label_Blog;
        private System.Windows.Forms.Label label_VersionValue;
        private System.Windows.Forms.Label label_AuthorValue;
        private System.Windows.Forms.LinkLabel linkLabel_BlogURL;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label label_Email;
        private System.Windows.Forms.LinkLabel linkLabel_Email;
    }
}
