namespace CamAzureDeployer
{
    partial class VnetConfig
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
            this.TBVnetName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.TBVnetPrefix = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TBVnetMask = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.TBSubnet1Name = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TBSubnet1Prefix = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.TBSubnet1Mask = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TBSubnet2Name = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TBSubnet2Prefix = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.TBSubnet2Mask = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btok = new System.Windows.Forms.Button();
            this.btcancel = new System.Windows.Forms.Button();
            this.lberror = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(41, 30);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Vnet Name";
            // 
            // TBVnetName
            // 
            this.TBVnetName.Location = new System.Drawing.Point(207, 27);
            this.TBVnetName.Name = "TBVnetName";
            this.TBVnetName.Size = new System.Drawing.Size(260, 20);
            this.TBVnetName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(41, 60);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "Vnet Address Prefix";
            // 
            // TBVnetPrefix
            // 
            this.TBVnetPrefix.Location = new System.Drawing.Point(207, 57);
            this.TBVnetPrefix.Name = "TBVnetPrefix";
            this.TBVnetPrefix.Size = new System.Drawing.Size(260, 20);
            this.TBVnetPrefix.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(41, 90);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Vnet Mask";
            // 
            // TBVnetMask
            // 
            this.TBVnetMask.Location = new System.Drawing.Point(207, 87);
            this.TBVnetMask.Name = "TBVnetMask";
            this.TBVnetMask.Size = new System.Drawing.Size(260, 20);
            this.TBVnetMask.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(41, 120);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Subnet 1 Name";
            // 
            // TBSubnet1Name
            // 
            this.TBSubnet1Name.Location = new System.Drawing.Point(207, 117);
            this.TBSubnet1Name.Name = "TBSubnet1Name";
            this.TBSubnet1Name.Size = new System.Drawing.Size(260, 20);
            this.TBSubnet1Name.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(41, 150);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "Subnet 1 Prefix";
            // 
            // TBSubnet1Prefix
            // 
            this.TBSubnet1Prefix.Location = new System.Drawing.Point(207, 147);
            this.TBSubnet1Prefix.Name = "TBSubnet1Prefix";
            this.TBSubnet1Prefix.Size = new System.Drawing.Size(260, 20);
            this.TBSubnet1Prefix.TabIndex = 8;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(41, 180);
            this.label6.Name = "label6";
            this.label6.TabIndex = 11;
            this.label6.Text = "Subnet 1 Mask";
            // 
            // TBSubnet1Mask
            // 
            this.TBSubnet1Mask.Location = new System.Drawing.Point(207, 177);
            this.TBSubnet1Mask.Name = "TBSubnet1Mask";
            this.TBSubnet1Mask.Size = new System.Drawing.Size(260, 20);
            this.TBSubnet1Mask.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(41, 210);
            this.label7.Name = "label7";
            this.label7.TabIndex = 13;
            this.label7.Text = "Subnet 2 Name";
            // 
            // TBSubnet2Name
            // 
            this.TBSubnet2Name.Location = new System.Drawing.Point(207, 207);
            this.TBSubnet2Name.Name = "TBSubnet2Name";
            this.TBSubnet2Name.Size = new System.Drawing.Size(260, 20);
            this.TBSubnet2Name.TabIndex = 12;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(41, 240);
            this.label8.Name = "label8";
            this.label8.TabIndex = 15;
            this.label8.Text = "Subnet 2 Prefix";
            // 
            // TBSubnet2Prefix
            // 
            this.TBSubnet2Prefix.Location = new System.Drawing.Point(207, 237);
            this.TBSubnet2Prefix.Name = "TBSubnet2Prefix";
            this.TBSubnet2Prefix.Size = new System.Drawing.Size(260, 20);
            this.TBSubnet2Prefix.TabIndex = 14;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(41, 270);
            this.label9.Name = "label9";
            this.label9.TabIndex = 17;
            this.label9.Text = "Subnet 2 Mask";
            // 
            // TBSubnet2Mask
            // 
            this.TBSubnet2Mask.Location = new System.Drawing.Point(207, 267);
            this.TBSubnet2Mask.Name = "TBSubnet2Mask";
            this.TBSubnet2Mask.Size = new System.Drawing.Size(260, 20);
            this.TBSubnet2Mask.TabIndex = 16;
            // 
            // btok
            // 
            this.btok.Location = new System.Drawing.Point(207, 300);
            this.btok.Name = "btok";
            this.btok.Size = new System.Drawing.Size(125, 23);
            this.btok.TabIndex = 20;
            this.btok.Text = "OK";
            this.btok.UseVisualStyleBackColor = true;
            this.btok.Click += new System.EventHandler(this.btok_Click);
            // 
            // btcancel
            // 
            this.btcancel.Location = new System.Drawing.Point(342, 300);
            this.btcancel.Name = "btcancel";
            this.btcancel.Size = new System.Drawing.Size(125, 23);
            this.btcancel.TabIndex = 21;
            this.btcancel.Text = "Cancel";
            this.btcancel.UseVisualStyleBackColor = true;
            this.btcancel.Click += new System.EventHandler(this.btcancel_Click);
            // 
            // lberror
            // 
            this.lberror.AutoSize = true;
            this.lberror.Location = new System.Drawing.Point(41, 340);
            this.lberror.Name = "lberror";
            this.lberror.Size = new System.Drawing.Size(0, 13);
            this.lberror.TabIndex = 22;
            // 
            // VnetConfig
            // 
            this.AcceptButton = this.btok;
            this.CancelButton = this.btcancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 380);
            this.Controls.Add(this.TBVnetName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.TBVnetPrefix);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.TBVnetMask);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TBSubnet1Name);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TBSubnet1Prefix);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.TBSubnet1Mask);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.TBSubnet2Name);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.TBSubnet2Prefix);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.TBSubnet2Mask);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btok);
            this.Controls.Add(this.btcancel);
            this.Controls.Add(this.lberror);
            this.Name = "VnetConfig";
            this.Text = "Vnet Configuration";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox TBVnetName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TBVnetPrefix;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TBVnetMask;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox TBSubnet1Name;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TBSubnet1Prefix;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TBSubnet1Mask;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TBSubnet2Name;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TBSubnet2Prefix;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox TBSubnet2Mask;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btok;
        private System.Windows.Forms.Button btcancel;
        private System.Windows.Forms.Label lberror;
    }
}
