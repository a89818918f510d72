namespace CamAzureDeployer
{
    partial class UpdatePat
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CBProsTenantDomain = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TBProssecret = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.TBProsTenantid = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.btvalidate = new System.Windows.Forms.Button();
            this.TBAzurePat = new System.Windows.Forms.TextBox();
            this.lbpat = new System.Windows.Forms.Label();
            this.btupdate = new System.Windows.Forms.Button();
            this.lberror = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbprogressbar = new System.Windows.Forms.Label();
            this.btcancel = new System.Windows.Forms.Button();
            this.tbinfo = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // CBProsTenantDomain
            // 
            this.CBProsTenantDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBProsTenantDomain.FormattingEnabled = true;
            this.CBProsTenantDomain.Items.AddRange(new object[] {
            "tenants-io.example",
            "tenants-eu.example"});
            this.CBProsTenantDomain.Location = new System.Drawing.Point(207, 187);
            this.CBProsTenantDomain.Name = "CBProsTenantDomain";
            this.CBProsTenantDomain.Size = new System.Drawing.Size(360, 21);
            this.CBProsTenantDomain.TabIndex = 27;
            this.CBProsTenantDomain.TextChanged += new System.EventHandler(this.CBProsTenantDomain_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 190);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 28;
            this.label2.Text = "Tenant Domain";
            // 
            // TBProssecret
            // 
            this.TBProssecret.Location = new System.Drawing.Point(207, 159);
            this.TBProssecret.Name = "TBProssecret";
            this.TBProssecret.Size = new System.Drawing.Size(360, 20);
            this.TBProssecret.TabIndex = 25;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(41, 166);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(127, 13);
            this.label19.TabIndex = 26;
            this.label19.Text = "Bravito Secret Key";
            // 
            // TBProsTenantid
            // 
            this.TBProsTenantid.Location = new System.Drawing.Point(207, 133);
            this.TBProsTenantid.Name = "TBProsTenantid";
            this.TBProsTenantid.Size = new System.Drawing.Size(360, 20);
            this.TBProsTenantid.TabIndex = 24;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(41, 140);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(121, 13);
            this.label17.TabIndex = 23;
            this.label17.Text = "Bravito Tenant Id";
            // 
            // btvalidate
            // 
            this.btvalidate.Location = new System.Drawing.Point(207, 219);
            this.btvalidate.Name = "btvalidate";
            this.btvalidate.Size = new System.Drawing.Size(360, 23);
            this.btvalidate.TabIndex = 29;
            this.btvalidate.Text = "Validate";
            this.btvalidate.UseVisualStyleBackColor = true;
            this.btvalidate.Click += new System.EventHandler(this.btvalidate_Click);
            // 
            // TBAzurePat
            // 
            this.TBAzurePat.Location = new System.Drawing.Point(207, 279);
            this.TBAzurePat.Name = "TBAzurePat";
            this.TBAzurePat.Size = new System.Drawing.Size(360, 20);
            this.TBAzurePat.TabIndex = 30;
            this.TBAzurePat.Visible = false;
            // 
            // lbpat
            // 
            this.lbpat.AutoSize = true;
            this.lbpat.Location = new System.Drawing.Point(41, 282);
            this.lbpat.Name = "lbpat";
            this.lbpat.Size = new System.Drawing.Size(92, 13);
            this.lbpat.TabIndex = 31;
            this.lbpat.Text = "PAT configuration";
            this.lbpat.Visible = false;
            // 
            // btupdate
            // 
            this.btupdate.Location = new System.Drawing.Point(207, 305);
            this.btupdate.Name = "btupdate";
            this.btupdate.Size = new System.Drawing.Size(159, 23);
            this.btupdate.TabIndex = 32;
            this.btupdate.Text = "Update";
            this.btupdate.UseVisualStyleBackColor = true;
            this.btupdate.Visible = false;
            this.btupdate.Click += new System.EventHandler(this.btupdate_Click);
            // 
            // lberror
            // 
            this.lberror.AutoSize = true;
            this.lberror.Location = new System.Drawing.Point(204, 346);
            this.lberror.Name = "lberror";
            this.lberror.Size = new System.Drawing.Size(0, 13);
            this.lberror.TabIndex = 33;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(150, 389);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(402, 23);
            this.progressBar1.TabIndex = 34;
            this.progressBar1.Visible = false;
            // 
            // lbprogressbar
            // 
            this.lbprogressbar.AutoSize = true;
            this.lbprogressbar.Location = new System.Drawing.Point(238, 393);
            this.lbprogressbar.Name = "lbprogressbar";
            this.lbprogressbar.Size = new System.Drawing.Size(70, 13);
            this.lbprogressbar.TabIndex = 35;
            this.lbprogressbar.Text = "lbprogressbar";
            this.lbprogressbar.Visible = false;
            // 
            // btcancel
            // 
            this.btcancel.Location = new System.Drawing.Point(408, 305);
            this.btcancel.Name = "btcancel";
            this.btcancel.Size = new System.Drawing.Size(159, 23);
            this.btcancel.TabIndex = 36;
            this.btcancel.Text = "Cancel";
            this.btcancel.UseVisualStyleBackColor = true;
            this.btcancel.Visible = false;
            this.btcancel.Click += new System.EventHandler(this.button1_Click);
            // 
            // tbinfo
            // 
            this.tbinfo.Location = new System.Drawing.Point(44, 27);
            this.tbinfo.Multiline = true;
            this.tbinfo.Name = "tbinfo";
            this.tbinfo.Size = new System.Drawing.Size(523, 88);
            this.tbinfo.TabIndex = 37;
            // 
            // UpdatePat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 594);
            this.Controls.Add(this.tbinfo);
            this.Controls.Add(this.btcancel);
            this.Controls.Add(this.lbprogressbar);
            this.Controls.Add(this.lberror);
            this.Controls.Add(this.btupdate);
            this.Controls.Add(this.TBAzurePat);
            this.Controls.Add(this.lbpat);
            this.Controls.Add(this.btvalidate);
            this.Controls.Add(this.CBProsTenantDomain);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TBProssecret);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.TBProsTenantid);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.progressBar1);
            this.Name = "UpdatePat";
            this.Text = "UpdatePat";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox CBProsTenantDomain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TBProssecret;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox TBProsTenantid;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btvalidate;
        private System.Windows.Forms.TextBox TBAzurePat;
        private System.Windows.Forms.Label lbpat;
        private System.Windows.Forms.Button btupdate;
        private System.Windows.Forms.Label lberror;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbprogressbar;
        private System.Windows.Forms.Button btcancel;
        private System.Windows.Forms.TextBox tbinfo;
    }
}
