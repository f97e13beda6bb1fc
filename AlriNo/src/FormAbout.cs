using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AlriNo {
  public class FormAbout : Form {
    private System.ComponentModel.IContainer components;

    private LinkLabel linkLabelHomepage;
    private Label labelHomepage;
    private Label labelCopyright;
    private Label labelCompany;
    private Label labelVersion;
    private Label labelTitle;
    private PictureBox pictureBox1;
    private Button buttonClose;

    #region Constructor

    public FormAbout() {
      // Must come first, because it creates the labels the following lines write into.
      InitializeComponent();

      labelTitle.Text = AlriNo.Properties.Resources.StringKey_AppTitle;

      Assembly assembly = Assembly.GetExecutingAssembly();
      // GetCustomAttributes returns an empty array when the attribute is absent, so the label then
      // keeps its designer text.
      Object[] objs = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), true);
      if (objs.Length > 0) {
        labelCompany.Text = ((AssemblyCompanyAttribute)objs[0]).Company;
      }

      objs = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true);
      if (objs.Length > 0) {
        labelCopyright.Text = ((AssemblyCopyrightAttribute)objs[0]).Copyright;
      }

      linkLabelHomepage.Text = AlriNo.Properties.Resources.String_Keyword_HomepageAddress;

      String version = String.Format("Ver.{0}", Application.ProductVersion);
      if(Git_Info.REVISION_COUNT.Length>0)
        version += String.Format(" (r{0})", Git_Info.REVISION_COUNT);
      labelVersion.Text = version;
    }

    #endregion

    #region Event Handler

    private void linkLabelHomepage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
      // Hands the same resource address the label shows to the shell, which opens it with the
      // default handler.
      System.Diagnostics.Process.Start(AlriNo.Properties.Resources.String_Keyword_HomepageAddress);
    }

    private void buttonClose_Click(object sender, EventArgs e) {
      this.Close();
    }
    #endregion


    /// <summary>
    /// 사용되고 있는 모든 리소스를 정리합니다.
    /// </summary>
    /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form 디자이너에서 생성한 코드

    /// <summary>
    /// 디자이너 지원에 필요한 메서드입니다. 이 메서드의 내용을
    /// 코드 편집기로 수정하지 마세요.
    /// </summary>
    private void InitializeComponent() {
      this.linkLabelHomepage = new System.Windows.Forms.LinkLabel();
      this.labelHomepage = new System.Windows.Forms.Label();
      this.labelCopyright = new System.Windows.Forms.Label();
      this.labelCompany = new System.Windows.Forms.Label();
      this.labelVersion = new System.Windows.Forms.Label();
      this.labelTitle = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.buttonClose = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // linkLabelHomepage
      // 
      this.linkLabelHomepage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.linkLabelHomepage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.linkLabelHomepage.Location = new System.Drawing.Point(90, 130);
      this.linkLabelHomepage.Name = "linkLabelHomepage";
      this.linkLabelHomepage.Size = new System.Drawing.Size(248, 23);
      this.linkLabelHomepage.TabIndex = 22;
      this.linkLabelHomepage.TabStop = true;
      this.linkLabelHomepage.Text = "linkLabel1";
      this.linkLabelHomepage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.linkLabelHomepage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHomepage_LinkClicked);
      // 
      // labelHomepage
      // 
      this.labelHomepage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.labelHomepage.Location = new System.Drawing.Point(10, 130);
      this.labelHomepage.Name = "labelHomepage";
      this.labelHomepage.Size = new System.Drawing.Size(74, 23);
      this.labelHomepage.TabIndex = 21;
      this.labelHomepage.Text = "Homepage :";
      this.labelHomepage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelCopyright
      // 
      this.labelCopyright.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.labelCopyright.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.labelCopyright.Location = new System.Drawing.Point(10, 107);
      this.labelCopyright.Name = "labelCopyright";
      this.labelCopyright.Size = new System.Drawing.Size(328, 23);
      this.labelCopyright.TabIndex = 20;
      this.labelCopyright.Text = "Copyright ©  2019";
      this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelCompany
      // 
      this.labelCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.labelCompany.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.labelCompany.Location = new System.Drawing.Point(10, 84);
      this.labelCompany.Name = "labelCompany";
      this.labelCompany.Size = new System.Drawing.Size(328, 23);
      this.labelCompany.TabIndex = 19;
      this.labelCompany.Text = "Company";
      this.labelCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelVersion
      // 
      this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.labelVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.labelVersion.Location = new System.Drawing.Point(82, 53);
      this.labelVersion.Name = "labelVersion";
      this.labelVersion.Size = new System.Drawing.Size(256, 23);
      this.labelVersion.TabIndex = 18;
      this.labelVersion.Text = "Version";
      this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelTitle
      // 
      this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.labelTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.labelTitle.Location = new System.Drawing.Point(82, 30);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(256, 23);
      this.labelTitle.TabIndex = 16;
      this.labelTitle.Text = "Title";
      this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::AlriNo.Properties.Resources.icon_main1;
      this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.pictureBox1.Location = new System.Drawing.Point(12, 12);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(64, 64);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pictureBox1.TabIndex = 17;
      this.pictureBox1.TabStop = false;
      // 
      // buttonClose
      // 
      this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.buttonClose.Location = new System.Drawing.Point(137, 165);
      this.buttonClose.Name = "buttonClose";
      this.buttonClose.Size = new System.Drawing.Size(75, 23);
      this.buttonClose.TabIndex = 15;
      this.buttonClose.Text = "Close";
      this.buttonClose.UseVisualStyleBackColor = true;
      this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
      // 
      // FormAbout
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(350, 200);
      this.Controls.Add(this.linkLabelHomepage);
      this.Controls.Add(this.labelHomepage);
      this.Controls.Add(this.labelCopyright);
      this.Controls.Add(this.labelCompany);
      this.Controls.Add(this.labelVersion);
      this.Controls.Add(this.labelTitle);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.buttonClose);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "FormAbout";
      this.Text = "FormAbout";
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
