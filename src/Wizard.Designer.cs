using System;
using System.Windows.Forms;

namespace CamAzureDeployer
{
    partial class Wizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wizard));
            this.BTStartWizard = new System.Windows.Forms.Button();
            this.BTCreateResource = new System.Windows.Forms.Button();
            this.BTAzureDevops = new System.Windows.Forms.Button();
            this.TBTenantid = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.TBTenantDomain = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.TBsuscriptionId = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.TBSubscriptionName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.TBappSecret = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.TBappObjid = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.TBAppid = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.TBRegion = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.TBRepoid = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.TBFirstPush = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.TBAzureProjectid = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.TabPageLogin = new System.Windows.Forms.TabPage();
            this.lbupdateAzureDevoppat = new System.Windows.Forms.Label();
            this.btUpdateAzuredevopsPat = new System.Windows.Forms.Button();
            this.lbwarning = new System.Windows.Forms.Label();
            this.lbwait = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbdeploytype = new System.Windows.Forms.Label();
            this.CBDeploymentType = new System.Windows.Forms.ComboBox();
            this.BTNextCamInfo = new System.Windows.Forms.Button();
            this.ErrorPowerShellModule = new System.Windows.Forms.RichTextBox();
            this.lbARMTemplate = new System.Windows.Forms.Label();
            this.lbLogin = new System.Windows.Forms.Label();
            this.lbnosubscriptions = new System.Windows.Forms.Label();
            this.lbsubscriptionslabel = new System.Windows.Forms.Label();
            this.lbtenantslabel = new System.Windows.Forms.Label();
            this.LBTenants = new System.Windows.Forms.ListBox();
            this.LBSubscriptions = new System.Windows.Forms.ListBox();
            this.BTLogin = new System.Windows.Forms.Button();
            this.TabPageCamConfiguration = new System.Windows.Forms.TabPage();
            this.btvnet = new System.Windows.Forms.Button();
            this.lberror = new System.Windows.Forms.TextBox();
            this.BTConfirmProsConfigBack = new System.Windows.Forms.Button();
            this.CBProsTenantDomain = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BtLoadconfigjson = new System.Windows.Forms.Button();
            this.BTConfirmProsConfig = new System.Windows.Forms.Button();
            this.TBProsPassword = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.CBProsTopLevelDom = new System.Windows.Forms.ComboBox();
            this.label25 = new System.Windows.Forms.Label();
            this.CBProsIsprod = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.CBProsEnv = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.CBProsFeature = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.TBProsUniqueName = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.TBProsLogin = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.TBProssecret = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.TBProsEncripKey = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.TBProsTenantid = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.TabPageAzureDevopsConfig = new System.Windows.Forms.TabPage();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.TBAzureOwnemail = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CBAzureDevopsAddApproval = new System.Windows.Forms.CheckBox();
            this.BTConfirmAzureDevopsConfigBack = new System.Windows.Forms.Button();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.TBInfoPatConfig = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.tbazuredevopsmailinfo = new System.Windows.Forms.TextBox();
            this.TBAzureAuthemail = new System.Windows.Forms.TextBox();
            this.lbuseremail = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.TBAppName = new System.Windows.Forms.TextBox();
            this.TBAzurePatPush = new System.Windows.Forms.TextBox();
            this.z = new System.Windows.Forms.Label();
            this.TBAzurePat = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.TBAzureurl = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.BTConfirmAzureDevopsConfig = new System.Windows.Forms.Button();
            this.TabPageWizard = new System.Windows.Forms.TabPage();
            this.progressBar15 = new System.Windows.Forms.ProgressBar();
            this.progressBar8 = new System.Windows.Forms.ProgressBar();
            this.progressBar9 = new System.Windows.Forms.ProgressBar();
            this.progressBar10 = new System.Windows.Forms.ProgressBar();
            this.progressBar11 = new System.Windows.Forms.ProgressBar();
            this.progressBar12 = new System.Windows.Forms.ProgressBar();
            this.progressBar13 = new System.Windows.Forms.ProgressBar();
            this.progressBar14 = new System.Windows.Forms.ProgressBar();
            this.progressBar7 = new System.Windows.Forms.ProgressBar();
            this.progressBar6 = new System.Windows.Forms.ProgressBar();
            this.progressBar5 = new System.Windows.Forms.ProgressBar();
            this.progressBar4 = new System.Windows.Forms.ProgressBar();
            this.progressBar3 = new System.Windows.Forms.ProgressBar();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.Check0Download = new System.Windows.Forms.PictureBox();
            this.lbcodedownloaded = new System.Windows.Forms.Label();
            this.lbcachefolder = new System.Windows.Forms.Label();
            this.btcachefolder = new System.Windows.Forms.Button();
            this.label40 = new System.Windows.Forms.Label();
            this.check82CreateSecret = new System.Windows.Forms.PictureBox();
            this.Lb9Downloadfunc = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.check12deployfunc = new System.Windows.Forms.PictureBox();
            this.label41 = new System.Windows.Forms.Label();
            this.check11funcpipe = new System.Windows.Forms.PictureBox();
            this.label39 = new System.Windows.Forms.Label();
            this.check10pushcodefunc = new System.Windows.Forms.PictureBox();
            this.label38 = new System.Windows.Forms.Label();
            this.check9ArmDeploymentCreated = new System.Windows.Forms.PictureBox();
            this.BTStartWizardBack = new System.Windows.Forms.Button();
            this.LbExistingRGRegion = new System.Windows.Forms.Label();
            this.LbLoadingRG = new System.Windows.Forms.Label();
            this.CBRegions = new System.Windows.Forms.ComboBox();
            this.LbRegions = new System.Windows.Forms.Label();
            this.CBResourceGroup = new System.Windows.Forms.ComboBox();
            this.CBExistingRG = new System.Windows.Forms.CheckBox();
            this.TBResourceGroup = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar0 = new System.Windows.Forms.ProgressBar();
            this.Check1CreateApp = new System.Windows.Forms.PictureBox();
            this.label37 = new System.Windows.Forms.Label();
            this.Check2CreateSecret = new System.Windows.Forms.PictureBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.Check3ResGroup = new System.Windows.Forms.PictureBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.Check4AssisnPer = new System.Windows.Forms.PictureBox();
            this.label29 = new System.Windows.Forms.Label();
            this.Check9subscribe = new System.Windows.Forms.PictureBox();
            this.label28 = new System.Windows.Forms.Label();
            this.check8pipecreated = new System.Windows.Forms.PictureBox();
            this.check7armpushed = new System.Windows.Forms.PictureBox();
            this.check6devopsendpoint = new System.Windows.Forms.PictureBox();
            this.check5CreateAzureProject = new System.Windows.Forms.PictureBox();
            this.TabPagedebug = new System.Windows.Forms.TabPage();
            this.BTSuscribe = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.TBDebug = new System.Windows.Forms.TextBox();
            this.LbAzureUserLogged = new System.Windows.Forms.Label();
            this.lbversion = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.lbbranch = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.TabPageLogin.SuspendLayout();
            this.TabPageCamConfiguration.SuspendLayout();
            this.TabPageAzureDevopsConfig.SuspendLayout();
            this.TabPageWizard.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Check0Download)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check82CreateSecret)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check12deployfunc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check11funcpipe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check10pushcodefunc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check9ArmDeploymentCreated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check1CreateApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check2CreateSecret)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check3ResGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check4AssisnPer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check9subscribe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check8pipecreated)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check7armpushed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6devopsendpoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5CreateAzureProject)).BeginInit();
            this.TabPagedebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // BTStartWizard
            // 
            this.BTStartWizard.Enabled = false;
            this.BTStartWizard.Location = new System.Drawing.Point(50, 164);
            this.BTStartWizard.Name = "BTStartWizard";
            this.BTStartWizard.Size = new System.Drawing.Size(505, 23);
            this.BTStartWizard.TabIndex = 8;
            this.BTStartWizard.Text = "Start";
            this.BTStartWizard.UseVisualStyleBackColor = true;
            this.BTStartWizard.Click += new System.EventHandler(this.BTCreateAzureApp_Click);
            // 
            // BTCreateResource
            // 
            this.BTCreateResource.Location = new System.Drawing.Point(26, 43);
            this.BTCreateResource.Name = "BTCreateResource";
            this.BTCreateResource.Size = new System.Drawing.Size(159, 23);
            this.BTCreateResource.TabIndex = 3;
            this.BTCreateResource.Text = "Create Resource Group";
            this.BTCreateResource.UseVisualStyleBackColor = true;
            this.BTCreateResource.Click += new System.EventHandler(this.BTCreateResource_Click);
            // 
            // BTAzureDevops
            // 
            this.BTAzureDevops.Location = new System.Drawing.Point(14, 117);
            this.BTAzureDevops.Name = "BTAzureDevops";
            this.BTAzureDevops.Size = new System.Drawing.Size(207, 23);
            this.BTAzureDevops.TabIndex = 8;
            this.BTAzureDevops.Text = "Create Azure Devops Resources";
            this.BTAzureDevops.UseVisualStyleBackColor = true;
            this.BTAzureDevops.Click += new System.EventHandler(this.BTAzureDevops_Click);
            // 
            // TBTenantid
            // 
            this.TBTenantid.Enabled = false;
            this.TBTenantid.Location = new System.Drawing.Point(119, 76);
            this.TBTenantid.Name = "TBTenantid";
            this.TBTenantid.Size = new System.Drawing.Size(365, 20);
            this.TBTenantid.TabIndex = 14;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 79);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(50, 13);
            this.label6.TabIndex = 13;
            this.label6.Text = "TenantId";
            // 
            // TBTenantDomain
            // 
            this.TBTenantDomain.Enabled = false;
            this.TBTenantDomain.Location = new System.Drawing.Point(119, 102);
            this.TBTenantDomain.Name = "TBTenantDomain";
            this.TBTenantDomain.Size = new System.Drawing.Size(365, 20);
            this.TBTenantDomain.TabIndex = 16;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 13);
            this.label7.TabIndex = 15;
            this.label7.Text = "Tenant Domain";
            // 
            // TBsuscriptionId
            // 
            this.TBsuscriptionId.Enabled = false;
            this.TBsuscriptionId.Location = new System.Drawing.Point(134, 76);
            this.TBsuscriptionId.Name = "TBsuscriptionId";
            this.TBsuscriptionId.Size = new System.Drawing.Size(365, 20);
            this.TBsuscriptionId.TabIndex = 18;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(26, 79);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 13);
            this.label8.TabIndex = 17;
            this.label8.Text = "SusciptionId";
            // 
            // TBSubscriptionName
            // 
            this.TBSubscriptionName.Location = new System.Drawing.Point(134, 103);
            this.TBSubscriptionName.Name = "TBSubscriptionName";
            this.TBSubscriptionName.Size = new System.Drawing.Size(365, 20);
            this.TBSubscriptionName.TabIndex = 20;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(26, 106);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(96, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Subscription Name";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(26, 132);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Region";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.TBappSecret);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.TBappObjid);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.TBAppid);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.TBTenantDomain);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.TBTenantid);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(18, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(546, 207);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Azure AD App";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(281, 20);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 24;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(146, 19);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 23;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // TBappSecret
            // 
            this.TBappSecret.Enabled = false;
            this.TBappSecret.Location = new System.Drawing.Point(119, 180);
            this.TBappSecret.Name = "TBappSecret";
            this.TBappSecret.Size = new System.Drawing.Size(365, 20);
            this.TBappSecret.TabIndex = 22;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(11, 183);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(38, 13);
            this.label13.TabIndex = 21;
            this.label13.Text = "Secret";
            // 
            // TBappObjid
            // 
            this.TBappObjid.Enabled = false;
            this.TBappObjid.Location = new System.Drawing.Point(119, 154);
            this.TBappObjid.Name = "TBappObjid";
            this.TBappObjid.Size = new System.Drawing.Size(365, 20);
            this.TBappObjid.TabIndex = 20;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(11, 157);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 13);
            this.label12.TabIndex = 19;
            this.label12.Text = "App object id";
            // 
            // TBAppid
            // 
            this.TBAppid.Enabled = false;
            this.TBAppid.Location = new System.Drawing.Point(119, 128);
            this.TBAppid.Name = "TBAppid";
            this.TBAppid.Size = new System.Drawing.Size(365, 20);
            this.TBAppid.TabIndex = 18;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(11, 131);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 13);
            this.label11.TabIndex = 17;
            this.label11.Text = "App Id";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.TBRegion);
            this.groupBox2.Controls.Add(this.BTCreateResource);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.TBSubscriptionName);
            this.groupBox2.Controls.Add(this.TBsuscriptionId);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Location = new System.Drawing.Point(18, 231);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(546, 158);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Azure Ad Resource Group";
            // 
            // TBRegion
            // 
            this.TBRegion.Location = new System.Drawing.Point(134, 129);
            this.TBRegion.Name = "TBRegion";
            this.TBRegion.Size = new System.Drawing.Size(365, 20);
            this.TBRegion.TabIndex = 22;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.TBRepoid);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.TBFirstPush);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.TBAzureProjectid);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.BTAzureDevops);
            this.groupBox3.Location = new System.Drawing.Point(18, 411);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(546, 236);
            this.groupBox3.TabIndex = 25;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Azure Devops Project";
            // 
            // TBRepoid
            // 
            this.TBRepoid.Location = new System.Drawing.Point(163, 172);
            this.TBRepoid.Name = "TBRepoid";
            this.TBRepoid.Size = new System.Drawing.Size(365, 20);
            this.TBRepoid.TabIndex = 18;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(18, 175);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(44, 13);
            this.label16.TabIndex = 17;
            this.label16.Text = "Repo id";
            // 
            // TBFirstPush
            // 
            this.TBFirstPush.Location = new System.Drawing.Point(163, 198);
            this.TBFirstPush.Name = "TBFirstPush";
            this.TBFirstPush.Size = new System.Drawing.Size(365, 20);
            this.TBFirstPush.TabIndex = 16;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(18, 201);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(127, 13);
            this.label15.TabIndex = 15;
            this.label15.Text = "Firt Commit (pipeline.yaml)";
            // 
            // TBAzureProjectid
            // 
            this.TBAzureProjectid.Location = new System.Drawing.Point(163, 146);
            this.TBAzureProjectid.Name = "TBAzureProjectid";
            this.TBAzureProjectid.Size = new System.Drawing.Size(365, 20);
            this.TBAzureProjectid.TabIndex = 14;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(18, 149);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(82, 13);
            this.label14.TabIndex = 13;
            this.label14.Text = "Azure Project Id";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.TabPageLogin);
            this.tabControl1.Controls.Add(this.TabPageCamConfiguration);
            this.tabControl1.Controls.Add(this.TabPageAzureDevopsConfig);
            this.tabControl1.Controls.Add(this.TabPageWizard);
            this.tabControl1.Controls.Add(this.TabPagedebug);
            this.tabControl1.Location = new System.Drawing.Point(30, 37);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(621, 700);
            this.tabControl1.TabIndex = 26;
            this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
            // 
            // TabPageLogin
            // 
            this.TabPageLogin.Controls.Add(this.lbupdateAzureDevoppat);
            this.TabPageLogin.Controls.Add(this.btUpdateAzuredevopsPat);
            this.TabPageLogin.Controls.Add(this.lbwarning);
            this.TabPageLogin.Controls.Add(this.lbwait);
            this.TabPageLogin.Controls.Add(this.progressBar1);
            this.TabPageLogin.Controls.Add(this.lbdeploytype);
            this.TabPageLogin.Controls.Add(this.CBDeploymentType);
            this.TabPageLogin.Controls.Add(this.BTNextCamInfo);
            this.TabPageLogin.Controls.Add(this.ErrorPowerShellModule);
            this.TabPageLogin.Controls.Add(this.lbARMTemplate);
            this.TabPageLogin.Controls.Add(this.lbLogin);
            this.TabPageLogin.Controls.Add(this.lbnosubscriptions);
            this.TabPageLogin.Controls.Add(this.lbsubscriptionslabel);
            this.TabPageLogin.Controls.Add(this.lbtenantslabel);
            this.TabPageLogin.Controls.Add(this.LBTenants);
            this.TabPageLogin.Controls.Add(this.LBSubscriptions);
            this.TabPageLogin.Controls.Add(this.BTLogin);
            this.TabPageLogin.Location = new System.Drawing.Point(4, 22);
            this.TabPageLogin.Name = "TabPageLogin";
            this.TabPageLogin.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageLogin.Size = new System.Drawing.Size(613, 674);
            this.TabPageLogin.TabIndex = 2;
            this.TabPageLogin.Text = "Start";
            this.TabPageLogin.UseVisualStyleBackColor = true;
            // 
            // lbupdateAzureDevoppat
            // 
            this.lbupdateAzureDevoppat.AutoSize = true;
            this.lbupdateAzureDevoppat.Location = new System.Drawing.Point(57, 82);
            this.lbupdateAzureDevoppat.Name = "lbupdateAzureDevoppat";
            this.lbupdateAzureDevoppat.Size = new System.Drawing.Size(40, 13);
            this.lbupdateAzureDevoppat.TabIndex = 18;
            this.lbupdateAzureDevoppat.Text = " -- or ---";
            // 
            // btUpdateAzuredevopsPat
            // 
            this.btUpdateAzuredevopsPat.Location = new System.Drawing.Point(54, 102);
            this.btUpdateAzuredevopsPat.Name = "btUpdateAzuredevopsPat";
            this.btUpdateAzuredevopsPat.Size = new System.Drawing.Size(227, 23);
            this.btUpdateAzuredevopsPat.TabIndex = 17;
            this.btUpdateAzuredevopsPat.Text = "Update Azure Devops PAT";
            this.btUpdateAzuredevopsPat.UseVisualStyleBackColor = true;
            this.btUpdateAzuredevopsPat.Click += new System.EventHandler(this.btUpdateAzuredevopsPat_Click);
            // 
            // lbwarning
            // 
            this.lbwarning.AutoSize = true;
            this.lbwarning.Location = new System.Drawing.Point(68, 125);
            this.lbwarning.Name = "lbwarning";
            this.lbwarning.Size = new System.Drawing.Size(0, 13);
            this.lbwarning.TabIndex = 16;
            // 
            // lbwait
            // 
            this.lbwait.AutoSize = true;
            this.lbwait.Location = new System.Drawing.Point(170, 284);
            this.lbwait.Name = "lbwait";
            this.lbwait.Size = new System.Drawing.Size(148, 13);
            this.lbwait.TabIndex = 8;
            this.lbwait.Text = "Wait we are loading you data!";
            this.lbwait.Visible = false;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(173, 311);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(256, 23);
            this.progressBar1.TabIndex = 7;
            this.progressBar1.Visible = false;
            // 
            // lbdeploytype
            // 
            this.lbdeploytype.AutoSize = true;
            this.lbdeploytype.Location = new System.Drawing.Point(303, 25);
            this.lbdeploytype.Name = "lbdeploytype";
            this.lbdeploytype.Size = new System.Drawing.Size(135, 13);
            this.lbdeploytype.TabIndex = 15;
            this.lbdeploytype.Text = "Select the deployment type";
            this.lbdeploytype.Visible = false;
            // 
            // CBDeploymentType
            // 
            this.CBDeploymentType.FormattingEnabled = true;
            this.CBDeploymentType.Items.AddRange(new object[] {
            "Standard",
            "Premium"});
            this.CBDeploymentType.Location = new System.Drawing.Point(306, 55);
            this.CBDeploymentType.Name = "CBDeploymentType";
            this.CBDeploymentType.Size = new System.Drawing.Size(267, 21);
            this.CBDeploymentType.TabIndex = 14;
            this.CBDeploymentType.Visible = false;
            this.CBDeploymentType.SelectedIndexChanged += new System.EventHandler(this.CBDeploymentType_SelectedIndexChanged);
            // 
            // BTNextCamInfo
            // 
            this.BTNextCamInfo.Location = new System.Drawing.Point(71, 609);
            this.BTNextCamInfo.Name = "BTNextCamInfo";
            this.BTNextCamInfo.Size = new System.Drawing.Size(462, 23);
            this.BTNextCamInfo.TabIndex = 13;
            this.BTNextCamInfo.Text = "Next Cam Info";
            this.BTNextCamInfo.UseVisualStyleBackColor = true;
            this.BTNextCamInfo.Visible = false;
            this.BTNextCamInfo.Click += new System.EventHandler(this.BTNextCamInfo_Click);
            // 
            // ErrorPowerShellModule
            // 
            this.ErrorPowerShellModule.Location = new System.Drawing.Point(71, 209);
            this.ErrorPowerShellModule.Margin = new System.Windows.Forms.Padding(2);
            this.ErrorPowerShellModule.Name = "ErrorPowerShellModule";
            this.ErrorPowerShellModule.Size = new System.Drawing.Size(468, 175);
            this.ErrorPowerShellModule.TabIndex = 12;
            this.ErrorPowerShellModule.Text = resources.GetString("ErrorPowerShellModule.Text");
            this.ErrorPowerShellModule.Visible = false;
            // 
            // lbARMTemplate
            // 
            this.lbARMTemplate.AutoSize = true;
            this.lbARMTemplate.Location = new System.Drawing.Point(58, 104);
            this.lbARMTemplate.Name = "lbARMTemplate";
            this.lbARMTemplate.Size = new System.Drawing.Size(205, 13);
            this.lbARMTemplate.TabIndex = 11;
            this.lbARMTemplate.Text = "Most Recent ARM Template Downloaded";
            this.lbARMTemplate.Visible = false;
            // 
            // lbLogin
            // 
            this.lbLogin.AutoSize = true;
            this.lbLogin.Location = new System.Drawing.Point(51, 25);
            this.lbLogin.Name = "lbLogin";
            this.lbLogin.Size = new System.Drawing.Size(212, 13);
            this.lbLogin.TabIndex = 10;
            this.lbLogin.Text = "To Start please log into your Azure Account";
            // 
            // lbnosubscriptions
            // 
            this.lbnosubscriptions.AutoSize = true;
            this.lbnosubscriptions.Location = new System.Drawing.Point(303, 170);
            this.lbnosubscriptions.Name = "lbnosubscriptions";
            this.lbnosubscriptions.Size = new System.Drawing.Size(195, 13);
            this.lbnosubscriptions.TabIndex = 5;
            this.lbnosubscriptions.Text = "This tenant does not have subscriptions";
            this.lbnosubscriptions.Visible = false;
            // 
            // lbsubscriptionslabel
            // 
            this.lbsubscriptionslabel.AutoSize = true;
            this.lbsubscriptionslabel.Location = new System.Drawing.Point(303, 146);
            this.lbsubscriptionslabel.Name = "lbsubscriptionslabel";
            this.lbsubscriptionslabel.Size = new System.Drawing.Size(70, 13);
            this.lbsubscriptionslabel.TabIndex = 4;
            this.lbsubscriptionslabel.Text = "Subscriptions";
            this.lbsubscriptionslabel.Visible = false;
            // 
            // lbtenantslabel
            // 
            this.lbtenantslabel.AutoSize = true;
            this.lbtenantslabel.Location = new System.Drawing.Point(62, 146);
            this.lbtenantslabel.Name = "lbtenantslabel";
            this.lbtenantslabel.Size = new System.Drawing.Size(46, 13);
            this.lbtenantslabel.TabIndex = 3;
            this.lbtenantslabel.Text = "Tenants";
            this.lbtenantslabel.Visible = false;
            // 
            // LBTenants
            // 
            this.LBTenants.FormattingEnabled = true;
            this.LBTenants.Location = new System.Drawing.Point(19, 186);
            this.LBTenants.Name = "LBTenants";
            this.LBTenants.Size = new System.Drawing.Size(273, 381);
            this.LBTenants.TabIndex = 2;
            this.LBTenants.Visible = false;
            this.LBTenants.SelectedIndexChanged += new System.EventHandler(this.LBTenants_SelectedIndexChanged);
            // 
            // LBSubscriptions
            // 
            this.LBSubscriptions.FormattingEnabled = true;
            this.LBSubscriptions.Location = new System.Drawing.Point(306, 186);
            this.LBSubscriptions.Name = "LBSubscriptions";
            this.LBSubscriptions.Size = new System.Drawing.Size(267, 381);
            this.LBSubscriptions.TabIndex = 1;
            this.LBSubscriptions.Visible = false;
            this.LBSubscriptions.SelectedIndexChanged += new System.EventHandler(this.LBSubscriptions_SelectedIndexChanged);
            // 
            // BTLogin
            // 
            this.BTLogin.Enabled = false;
            this.BTLogin.Location = new System.Drawing.Point(54, 53);
            this.BTLogin.Name = "BTLogin";
            this.BTLogin.Size = new System.Drawing.Size(227, 23);
            this.BTLogin.TabIndex = 0;
            this.BTLogin.Text = "Login";
            this.BTLogin.UseVisualStyleBackColor = true;
            this.BTLogin.Click += new System.EventHandler(this.BTLogin_Click);
            // 
            // TabPageCamConfiguration
            // 
            this.TabPageCamConfiguration.Controls.Add(this.btvnet);
            this.TabPageCamConfiguration.Controls.Add(this.lberror);
            this.TabPageCamConfiguration.Controls.Add(this.BTConfirmProsConfigBack);
            this.TabPageCamConfiguration.Controls.Add(this.CBProsTenantDomain);
            this.TabPageCamConfiguration.Controls.Add(this.label2);
            this.TabPageCamConfiguration.Controls.Add(this.BtLoadconfigjson);
            this.TabPageCamConfiguration.Controls.Add(this.BTConfirmProsConfig);
            this.TabPageCamConfiguration.Controls.Add(this.TBProsPassword);
            this.TabPageCamConfiguration.Controls.Add(this.label26);
            this.TabPageCamConfiguration.Controls.Add(this.CBProsTopLevelDom);
            this.TabPageCamConfiguration.Controls.Add(this.label25);
            this.TabPageCamConfiguration.Controls.Add(this.CBProsIsprod);
            this.TabPageCamConfiguration.Controls.Add(this.label24);
            this.TabPageCamConfiguration.Controls.Add(this.CBProsEnv);
            this.TabPageCamConfiguration.Controls.Add(this.label23);
            this.TabPageCamConfiguration.Controls.Add(this.CBProsFeature);
            this.TabPageCamConfiguration.Controls.Add(this.label22);
            this.TabPageCamConfiguration.Controls.Add(this.TBProsUniqueName);
            this.TabPageCamConfiguration.Controls.Add(this.label21);
            this.TabPageCamConfiguration.Controls.Add(this.TBProsLogin);
            this.TabPageCamConfiguration.Controls.Add(this.label20);
            this.TabPageCamConfiguration.Controls.Add(this.TBProssecret);
            this.TabPageCamConfiguration.Controls.Add(this.label19);
            this.TabPageCamConfiguration.Controls.Add(this.TBProsEncripKey);
            this.TabPageCamConfiguration.Controls.Add(this.label18);
            this.TabPageCamConfiguration.Controls.Add(this.TBProsTenantid);
            this.TabPageCamConfiguration.Controls.Add(this.label17);
            this.TabPageCamConfiguration.Location = new System.Drawing.Point(4, 22);
            this.TabPageCamConfiguration.Name = "TabPageCamConfiguration";
            this.TabPageCamConfiguration.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageCamConfiguration.Size = new System.Drawing.Size(613, 674);
            this.TabPageCamConfiguration.TabIndex = 0;
            this.TabPageCamConfiguration.Text = "Cam Data";
            this.TabPageCamConfiguration.UseVisualStyleBackColor = true;
            // 
            // btvnet
            // 
            this.btvnet.Location = new System.Drawing.Point(196, 485);
            this.btvnet.Name = "btvnet";
            this.btvnet.Size = new System.Drawing.Size(360, 23);
            this.btvnet.TabIndex = 27;
            this.btvnet.Text = "Vnet Configuration";
            this.btvnet.UseVisualStyleBackColor = true;
            this.btvnet.Click += new System.EventHandler(this.btvnet_Click);
            // 
            // lberror
            // 
            this.lberror.BackColor = System.Drawing.Color.Red;
            this.lberror.Location = new System.Drawing.Point(72, 548);
            this.lberror.Multiline = true;
            this.lberror.Name = "lberror";
            this.lberror.Size = new System.Drawing.Size(504, 52);
            this.lberror.TabIndex = 26;
            this.lberror.Visible = false;
            // 
            // BTConfirmProsConfigBack
            // 
            this.BTConfirmProsConfigBack.Location = new System.Drawing.Point(102, 606);
            this.BTConfirmProsConfigBack.Name = "BTConfirmProsConfigBack";
            this.BTConfirmProsConfigBack.Size = new System.Drawing.Size(207, 23);
            this.BTConfirmProsConfigBack.TabIndex = 25;
            this.BTConfirmProsConfigBack.Text = "Back";
            this.BTConfirmProsConfigBack.UseVisualStyleBackColor = true;
            this.BTConfirmProsConfigBack.Click += new System.EventHandler(this.BTConfirmProsConfigBack_Click);
            // 
            // CBProsTenantDomain
            // 
            this.CBProsTenantDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBProsTenantDomain.FormattingEnabled = true;
            this.CBProsTenantDomain.Items.AddRange(new object[] {
            "sampletenant.example",
            "sampletenant-eu.example"});
            this.CBProsTenantDomain.Location = new System.Drawing.Point(196, 419);
            this.CBProsTenantDomain.Name = "CBProsTenantDomain";
            this.CBProsTenantDomain.Size = new System.Drawing.Size(360, 21);
            this.CBProsTenantDomain.TabIndex = 11;
            this.CBProsTenantDomain.TextChanged += new System.EventHandler(this.TenantDomain_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(30, 422);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 22;
            this.label2.Text = "Tenant Domain";
            // 
            // BtLoadconfigjson
            // 
            this.BtLoadconfigjson.Location = new System.Drawing.Point(196, 456);
            this.BtLoadconfigjson.Name = "BtLoadconfigjson";
            this.BtLoadconfigjson.Size = new System.Drawing.Size(360, 23);
            this.BtLoadconfigjson.TabIndex = 12;
            this.BtLoadconfigjson.Text = "Load Data from File";
            this.BtLoadconfigjson.UseVisualStyleBackColor = true;
            this.BtLoadconfigjson.Click += new System.EventHandler(this.BtLoadconfigjson_Click);
            // 
            // BTConfirmProsConfig
            // 
            this.BTConfirmProsConfig.Location = new System.Drawing.Point(322, 606);
            this.BTConfirmProsConfig.Name = "BTConfirmProsConfig";
            this.BTConfirmProsConfig.Size = new System.Drawing.Size(207, 23);
            this.BTConfirmProsConfig.TabIndex = 13;
            this.BTConfirmProsConfig.Text = "Next";
            this.BTConfirmProsConfig.UseVisualStyleBackColor = true;
            this.BTConfirmProsConfig.Click += new System.EventHandler(this.BTConfirmProsConfig_Click);
            // 
            // TBProsPassword
            // 
            this.TBProsPassword.Location = new System.Drawing.Point(196, 381);
            this.TBProsPassword.Name = "TBProsPassword";
            this.TBProsPassword.Size = new System.Drawing.Size(360, 20);
            this.TBProsPassword.TabIndex = 10;
            this.TBProsPassword.UseSystemPasswordChar = true;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(30, 383);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(145, 13);
            this.label26.TabIndex = 18;
            this.label26.Text = "Administrator Login Password";
            // 
            // CBProsTopLevelDom
            // 
            this.CBProsTopLevelDom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBProsTopLevelDom.FormattingEnabled = true;
            this.CBProsTopLevelDom.Location = new System.Drawing.Point(196, 297);
            this.CBProsTopLevelDom.Name = "CBProsTopLevelDom";
            this.CBProsTopLevelDom.Size = new System.Drawing.Size(360, 21);
            this.CBProsTopLevelDom.TabIndex = 8;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(30, 340);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(96, 13);
            this.label25.TabIndex = 16;
            this.label25.Text = "Administrator Login";
            // 
            // CBProsIsprod
            // 
            this.CBProsIsprod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBProsIsprod.FormattingEnabled = true;
            this.CBProsIsprod.Items.AddRange(new object[] {
            "true",
            "false"});
            this.CBProsIsprod.Location = new System.Drawing.Point(196, 168);
            this.CBProsIsprod.Name = "CBProsIsprod";
            this.CBProsIsprod.Size = new System.Drawing.Size(360, 21);
            this.CBProsIsprod.TabIndex = 5;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(30, 305);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(94, 13);
            this.label24.TabIndex = 14;
            this.label24.Text = "Top Level Domain";
            // 
            // CBProsEnv
            // 
            this.CBProsEnv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBProsEnv.FormattingEnabled = true;
            this.CBProsEnv.Location = new System.Drawing.Point(196, 216);
            this.CBProsEnv.Name = "CBProsEnv";
            this.CBProsEnv.Size = new System.Drawing.Size(360, 21);
            this.CBProsEnv.TabIndex = 6;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(30, 261);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(116, 13);
            this.label23.TabIndex = 12;
            this.label23.Text = "Instance Unique Name";
            // 
            // CBProsFeature
            // 
            this.CBProsFeature.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBProsFeature.FormattingEnabled = true;
            this.CBProsFeature.Location = new System.Drawing.Point(196, 129);
            this.CBProsFeature.Name = "CBProsFeature";
            this.CBProsFeature.Size = new System.Drawing.Size(360, 21);
            this.CBProsFeature.TabIndex = 4;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(30, 219);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(97, 13);
            this.label22.TabIndex = 10;
            this.label22.Text = "Environment Stage";
            // 
            // TBProsUniqueName
            // 
            this.TBProsUniqueName.Location = new System.Drawing.Point(196, 254);
            this.TBProsUniqueName.MaxLength = 11;
            this.TBProsUniqueName.Name = "TBProsUniqueName";
            this.TBProsUniqueName.Size = new System.Drawing.Size(360, 20);
            this.TBProsUniqueName.TabIndex = 7;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(30, 171);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(69, 13);
            this.label21.TabIndex = 8;
            this.label21.Text = "Is Production";
            // 
            // TBProsLogin
            // 
            this.TBProsLogin.Location = new System.Drawing.Point(196, 333);
            this.TBProsLogin.Name = "TBProsLogin";
            this.TBProsLogin.Size = new System.Drawing.Size(360, 20);
            this.TBProsLogin.TabIndex = 9;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(30, 137);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(48, 13);
            this.label20.TabIndex = 6;
            this.label20.Text = "Features";
            // 
            // TBProssecret
            // 
            this.TBProssecret.Location = new System.Drawing.Point(196, 93);
            this.TBProssecret.Name = "TBProssecret";
            this.TBProssecret.Size = new System.Drawing.Size(360, 20);
            this.TBProssecret.TabIndex = 3;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(30, 100);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(127, 13);
            this.label19.TabIndex = 4;
            this.label19.Text = "Bravito Secret Key";
            // 
            // TBProsEncripKey
            // 
            this.TBProsEncripKey.Location = new System.Drawing.Point(196, 56);
            this.TBProsEncripKey.Name = "TBProsEncripKey";
            this.TBProsEncripKey.Size = new System.Drawing.Size(360, 20);
            this.TBProsEncripKey.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(30, 63);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(144, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "Bravito Encrypted Key";
            // 
            // TBProsTenantid
            // 
            this.TBProsTenantid.Location = new System.Drawing.Point(196, 23);
            this.TBProsTenantid.Name = "TBProsTenantid";
            this.TBProsTenantid.Size = new System.Drawing.Size(360, 20);
            this.TBProsTenantid.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(30, 30);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(121, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Bravito Tenant Id";
            // 
            // TabPageAzureDevopsConfig
            // 
            this.TabPageAzureDevopsConfig.Controls.Add(this.textBox4);
            this.TabPageAzureDevopsConfig.Controls.Add(this.TBAzureOwnemail);
            this.TabPageAzureDevopsConfig.Controls.Add(this.label5);
            this.TabPageAzureDevopsConfig.Controls.Add(this.CBAzureDevopsAddApproval);
            this.TabPageAzureDevopsConfig.Controls.Add(this.BTConfirmAzureDevopsConfigBack);
            this.TabPageAzureDevopsConfig.Controls.Add(this.textBox5);
            this.TabPageAzureDevopsConfig.Controls.Add(this.TBInfoPatConfig);
            this.TabPageAzureDevopsConfig.Controls.Add(this.textBox3);
            this.TabPageAzureDevopsConfig.Controls.Add(this.textBox2);
            this.TabPageAzureDevopsConfig.Controls.Add(this.tbazuredevopsmailinfo);
            this.TabPageAzureDevopsConfig.Controls.Add(this.TBAzureAuthemail);
            this.TabPageAzureDevopsConfig.Controls.Add(this.lbuseremail);
            this.TabPageAzureDevopsConfig.Controls.Add(this.label27);
            this.TabPageAzureDevopsConfig.Controls.Add(this.TBAppName);
            this.TabPageAzureDevopsConfig.Controls.Add(this.TBAzurePatPush);
            this.TabPageAzureDevopsConfig.Controls.Add(this.z);
            this.TabPageAzureDevopsConfig.Controls.Add(this.TBAzurePat);
            this.TabPageAzureDevopsConfig.Controls.Add(this.label4);
            this.TabPageAzureDevopsConfig.Controls.Add(this.TBAzureurl);
            this.TabPageAzureDevopsConfig.Controls.Add(this.label3);
            this.TabPageAzureDevopsConfig.Controls.Add(this.BTConfirmAzureDevopsConfig);
            this.TabPageAzureDevopsConfig.Location = new System.Drawing.Point(4, 22);
            this.TabPageAzureDevopsConfig.Name = "TabPageAzureDevopsConfig";
            this.TabPageAzureDevopsConfig.Size = new System.Drawing.Size(613, 674);
            this.TabPageAzureDevopsConfig.TabIndex = 4;
            this.TabPageAzureDevopsConfig.Text = "Azure Devops Info";
            this.TabPageAzureDevopsConfig.UseVisualStyleBackColor = true;
            // 
            // textBox4
            // 
            this.textBox4.Enabled = false;
            this.textBox4.Location = new System.Drawing.Point(175, 397);
            this.textBox4.Multiline = true;
            this.textBox4.Name = "textBox4";
            this.textBox4.ReadOnly = true;
            this.textBox4.Size = new System.Drawing.Size(365, 50);
            this.textBox4.TabIndex = 38;
            this.textBox4.Text = "Please indicate the email of the user that will own the deployments. This user mu" +
    "st already exist in the Azure devops Tenant and have access to the Organization";
            // 
            // TBAzureOwnemail
            // 
            this.TBAzureOwnemail.Location = new System.Drawing.Point(175, 371);
            this.TBAzureOwnemail.Name = "TBAzureOwnemail";
            this.TBAzureOwnemail.Size = new System.Drawing.Size(365, 20);
            this.TBAzureOwnemail.TabIndex = 36;
            this.TBAzureOwnemail.Leave += new System.EventHandler(this.TBAzureOwnemail_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(43, 371);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 13);
            this.label5.TabIndex = 37;
            this.label5.Text = "Azure Deployment owner";
            // 
            // CBAzureDevopsAddApproval
            // 
            this.CBAzureDevopsAddApproval.AutoSize = true;
            this.CBAzureDevopsAddApproval.Location = new System.Drawing.Point(175, 453);
            this.CBAzureDevopsAddApproval.Name = "CBAzureDevopsAddApproval";
            this.CBAzureDevopsAddApproval.Size = new System.Drawing.Size(166, 17);
            this.CBAzureDevopsAddApproval.TabIndex = 5;
            this.CBAzureDevopsAddApproval.Text = "Add Pre deployment Approval";
            this.CBAzureDevopsAddApproval.UseVisualStyleBackColor = true;
            this.CBAzureDevopsAddApproval.CheckedChanged += new System.EventHandler(this.CBAzureDevopsAddApproval_CheckedChanged);
            // 
            // BTConfirmAzureDevopsConfigBack
            // 
            this.BTConfirmAzureDevopsConfigBack.Location = new System.Drawing.Point(102, 606);
            this.BTConfirmAzureDevopsConfigBack.Name = "BTConfirmAzureDevopsConfigBack";
            this.BTConfirmAzureDevopsConfigBack.Size = new System.Drawing.Size(207, 23);
            this.BTConfirmAzureDevopsConfigBack.TabIndex = 35;
            this.BTConfirmAzureDevopsConfigBack.Text = "Back";
            this.BTConfirmAzureDevopsConfigBack.UseVisualStyleBackColor = true;
            this.BTConfirmAzureDevopsConfigBack.Click += new System.EventHandler(this.BTConfirmAzureDevopsConfigBack_Click);
            // 
            // textBox5
            // 
            this.textBox5.Enabled = false;
            this.textBox5.Location = new System.Drawing.Point(175, 320);
            this.textBox5.Multiline = true;
            this.textBox5.Name = "textBox5";
            this.textBox5.ReadOnly = true;
            this.textBox5.Size = new System.Drawing.Size(365, 45);
            this.textBox5.TabIndex = 34;
            this.textBox5.Text = "Please indicate the email of the user that will authorized the deployments. This " +
    "users needs to have access to the Azure Devops Tenant .";
            // 
            // TBInfoPatConfig
            // 
            this.TBInfoPatConfig.Location = new System.Drawing.Point(175, 218);
            this.TBInfoPatConfig.Multiline = true;
            this.TBInfoPatConfig.Name = "TBInfoPatConfig";
            this.TBInfoPatConfig.Size = new System.Drawing.Size(365, 70);
            this.TBInfoPatConfig.TabIndex = 33;
            this.TBInfoPatConfig.Text = "asdfasdfasdf";
            // 
            // textBox3
            // 
            this.textBox3.Enabled = false;
            this.textBox3.Location = new System.Drawing.Point(175, 53);
            this.textBox3.Multiline = true;
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            this.textBox3.Size = new System.Drawing.Size(365, 34);
            this.textBox3.TabIndex = 32;
            this.textBox3.Text = "Please indicate the name of the Project that will be created in Azure Devops.";
            // 
            // textBox2
            // 
            this.textBox2.Enabled = false;
            this.textBox2.Location = new System.Drawing.Point(175, 130);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(365, 53);
            this.textBox2.TabIndex = 31;
            this.textBox2.Text = "Please indicate your Azure Devops url in the form http://dev.azure.com/organizati" +
    "on. This wizard does not work with on premise Azure Devops implementations";
            // 
            // tbazuredevopsmailinfo
            // 
            this.tbazuredevopsmailinfo.Enabled = false;
            this.tbazuredevopsmailinfo.Location = new System.Drawing.Point(175, 510);
            this.tbazuredevopsmailinfo.Multiline = true;
            this.tbazuredevopsmailinfo.Name = "tbazuredevopsmailinfo";
            this.tbazuredevopsmailinfo.ReadOnly = true;
            this.tbazuredevopsmailinfo.Size = new System.Drawing.Size(365, 45);
            this.tbazuredevopsmailinfo.TabIndex = 30;
            this.tbazuredevopsmailinfo.Text = "Please indicate the email of the user that will authorized the deployments when n" +
    "ew versions are ready. This user must already exist in the Azure devops Tenant a" +
    "nd have access to the Organization";
            this.tbazuredevopsmailinfo.Visible = false;
            // 
            // TBAzureAuthemail
            // 
            this.TBAzureAuthemail.Location = new System.Drawing.Point(175, 483);
            this.TBAzureAuthemail.Name = "TBAzureAuthemail";
            this.TBAzureAuthemail.Size = new System.Drawing.Size(365, 20);
            this.TBAzureAuthemail.TabIndex = 6;
            this.TBAzureAuthemail.Visible = false;
            this.TBAzureAuthemail.Leave += new System.EventHandler(this.TBAzureAuthemail_Leave);
            // 
            // lbuseremail
            // 
            this.lbuseremail.AutoSize = true;
            this.lbuseremail.Location = new System.Drawing.Point(43, 483);
            this.lbuseremail.Name = "lbuseremail";
            this.lbuseremail.Size = new System.Drawing.Size(59, 13);
            this.lbuseremail.TabIndex = 29;
            this.lbuseremail.Text = "User email ";
            this.lbuseremail.Visible = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(43, 294);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(76, 13);
            this.label27.TabIndex = 27;
            this.label27.Text = "PAT push only";
            // 
            // TBAppName
            // 
            this.TBAppName.Location = new System.Drawing.Point(175, 24);
            this.TBAppName.Name = "TBAppName";
            this.TBAppName.Size = new System.Drawing.Size(365, 20);
            this.TBAppName.TabIndex = 1;
            // 
            // TBAzurePatPush
            // 
            this.TBAzurePatPush.Location = new System.Drawing.Point(175, 294);
            this.TBAzurePatPush.Name = "TBAzurePatPush";
            this.TBAzurePatPush.Size = new System.Drawing.Size(365, 20);
            this.TBAzurePatPush.TabIndex = 4;
            // 
            // z
            // 
            this.z.AutoSize = true;
            this.z.Location = new System.Drawing.Point(43, 25);
            this.z.Name = "z";
            this.z.Size = new System.Drawing.Size(90, 13);
            this.z.TabIndex = 21;
            this.z.Text = "Application Name";
            // 
            // TBAzurePat
            // 
            this.TBAzurePat.Location = new System.Drawing.Point(175, 192);
            this.TBAzurePat.Name = "TBAzurePat";
            this.TBAzurePat.Size = new System.Drawing.Size(365, 20);
            this.TBAzurePat.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(43, 192);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 26;
            this.label4.Text = "PAT configuration";
            // 
            // TBAzureurl
            // 
            this.TBAzureurl.Location = new System.Drawing.Point(175, 104);
            this.TBAzureurl.Name = "TBAzureurl";
            this.TBAzureurl.Size = new System.Drawing.Size(365, 20);
            this.TBAzureurl.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(43, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Azure Devops url";
            // 
            // BTConfirmAzureDevopsConfig
            // 
            this.BTConfirmAzureDevopsConfig.Location = new System.Drawing.Point(322, 606);
            this.BTConfirmAzureDevopsConfig.Name = "BTConfirmAzureDevopsConfig";
            this.BTConfirmAzureDevopsConfig.Size = new System.Drawing.Size(207, 23);
            this.BTConfirmAzureDevopsConfig.TabIndex = 0;
            this.BTConfirmAzureDevopsConfig.Text = "Next";
            this.BTConfirmAzureDevopsConfig.UseVisualStyleBackColor = true;
            this.BTConfirmAzureDevopsConfig.Click += new System.EventHandler(this.BTConfirmAzureDevopsConfig_Click);
            // 
            // TabPageWizard
            // 
            this.TabPageWizard.Controls.Add(this.progressBar15);
            this.TabPageWizard.Controls.Add(this.progressBar8);
            this.TabPageWizard.Controls.Add(this.progressBar9);
            this.TabPageWizard.Controls.Add(this.progressBar10);
            this.TabPageWizard.Controls.Add(this.progressBar11);
            this.TabPageWizard.Controls.Add(this.progressBar12);
            this.TabPageWizard.Controls.Add(this.progressBar13);
            this.TabPageWizard.Controls.Add(this.progressBar14);
            this.TabPageWizard.Controls.Add(this.progressBar7);
            this.TabPageWizard.Controls.Add(this.progressBar6);
            this.TabPageWizard.Controls.Add(this.progressBar5);
            this.TabPageWizard.Controls.Add(this.progressBar4);
            this.TabPageWizard.Controls.Add(this.progressBar3);
            this.TabPageWizard.Controls.Add(this.progressBar2);
            this.TabPageWizard.Controls.Add(this.Check0Download);
            this.TabPageWizard.Controls.Add(this.lbcodedownloaded);
            this.TabPageWizard.Controls.Add(this.lbcachefolder);
            this.TabPageWizard.Controls.Add(this.btcachefolder);
            this.TabPageWizard.Controls.Add(this.label40);
            this.TabPageWizard.Controls.Add(this.check82CreateSecret);
            this.TabPageWizard.Controls.Add(this.Lb9Downloadfunc);
            this.TabPageWizard.Controls.Add(this.label42);
            this.TabPageWizard.Controls.Add(this.check12deployfunc);
            this.TabPageWizard.Controls.Add(this.label41);
            this.TabPageWizard.Controls.Add(this.check11funcpipe);
            this.TabPageWizard.Controls.Add(this.label39);
            this.TabPageWizard.Controls.Add(this.check10pushcodefunc);
            this.TabPageWizard.Controls.Add(this.label38);
            this.TabPageWizard.Controls.Add(this.check9ArmDeploymentCreated);
            this.TabPageWizard.Controls.Add(this.BTStartWizardBack);
            this.TabPageWizard.Controls.Add(this.LbExistingRGRegion);
            this.TabPageWizard.Controls.Add(this.LbLoadingRG);
            this.TabPageWizard.Controls.Add(this.CBRegions);
            this.TabPageWizard.Controls.Add(this.LbRegions);
            this.TabPageWizard.Controls.Add(this.CBResourceGroup);
            this.TabPageWizard.Controls.Add(this.CBExistingRG);
            this.TabPageWizard.Controls.Add(this.TBResourceGroup);
            this.TabPageWizard.Controls.Add(this.label1);
            this.TabPageWizard.Controls.Add(this.progressBar0);
            this.TabPageWizard.Controls.Add(this.Check1CreateApp);
            this.TabPageWizard.Controls.Add(this.label37);
            this.TabPageWizard.Controls.Add(this.BTStartWizard);
            this.TabPageWizard.Controls.Add(this.Check2CreateSecret);
            this.TabPageWizard.Controls.Add(this.label36);
            this.TabPageWizard.Controls.Add(this.label30);
            this.TabPageWizard.Controls.Add(this.label35);
            this.TabPageWizard.Controls.Add(this.Check3ResGroup);
            this.TabPageWizard.Controls.Add(this.label34);
            this.TabPageWizard.Controls.Add(this.label32);
            this.TabPageWizard.Controls.Add(this.label33);
            this.TabPageWizard.Controls.Add(this.Check4AssisnPer);
            this.TabPageWizard.Controls.Add(this.label29);
            this.TabPageWizard.Controls.Add(this.Check9subscribe);
            this.TabPageWizard.Controls.Add(this.label28);
            this.TabPageWizard.Controls.Add(this.check8pipecreated);
            this.TabPageWizard.Controls.Add(this.check7armpushed);
            this.TabPageWizard.Controls.Add(this.check6devopsendpoint);
            this.TabPageWizard.Controls.Add(this.check5CreateAzureProject);
            this.TabPageWizard.Location = new System.Drawing.Point(4, 22);
            this.TabPageWizard.Name = "TabPageWizard";
            this.TabPageWizard.Size = new System.Drawing.Size(613, 674);
            this.TabPageWizard.TabIndex = 3;
            this.TabPageWizard.Text = "Create";
            this.TabPageWizard.UseVisualStyleBackColor = true;
            this.TabPageWizard.Click += new System.EventHandler(this.TabPageWizard_Click);
            // 
            // progressBar15
            // 
            this.progressBar15.Location = new System.Drawing.Point(350, 611);
            this.progressBar15.MarqueeAnimationSpeed = 30;
            this.progressBar15.Name = "progressBar15";
            this.progressBar15.Size = new System.Drawing.Size(205, 20);
            this.progressBar15.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar15.TabIndex = 67;
            this.progressBar15.Visible = false;
            // 
            // progressBar8
            // 
            this.progressBar8.Location = new System.Drawing.Point(350, 415);
            this.progressBar8.MarqueeAnimationSpeed = 30;
            this.progressBar8.Name = "progressBar8";
            this.progressBar8.Size = new System.Drawing.Size(205, 20);
            this.progressBar8.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar8.TabIndex = 66;
            this.progressBar8.Visible = false;
            // 
            // progressBar9
            // 
            this.progressBar9.Location = new System.Drawing.Point(350, 442);
            this.progressBar9.MarqueeAnimationSpeed = 30;
            this.progressBar9.Name = "progressBar9";
            this.progressBar9.Size = new System.Drawing.Size(205, 20);
            this.progressBar9.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar9.TabIndex = 65;
            this.progressBar9.Visible = false;
            // 
            // progressBar10
            // 
            this.progressBar10.Location = new System.Drawing.Point(350, 471);
            this.progressBar10.MarqueeAnimationSpeed = 30;
            this.progressBar10.Name = "progressBar10";
            this.progressBar10.Size = new System.Drawing.Size(205, 20);
            this.progressBar10.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar10.TabIndex = 64;
            this.progressBar10.Visible = false;
            // 
            // progressBar11
            // 
            this.progressBar11.Location = new System.Drawing.Point(350, 499);
            this.progressBar11.MarqueeAnimationSpeed = 30;
            this.progressBar11.Name = "progressBar11";
            this.progressBar11.Size = new System.Drawing.Size(205, 20);
            this.progressBar11.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar11.TabIndex = 63;
            this.progressBar11.Visible = false;
            // 
            // progressBar12
            // 
            this.progressBar12.Location = new System.Drawing.Point(351, 525);
            this.progressBar12.MarqueeAnimationSpeed = 30;
            this.progressBar12.Name = "progressBar12";
            this.progressBar12.Size = new System.Drawing.Size(205, 20);
            this.progressBar12.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar12.TabIndex = 62;
            this.progressBar12.Visible = false;
            // 
            // progressBar13
            // 
            this.progressBar13.Location = new System.Drawing.Point(351, 554);
            this.progressBar13.MarqueeAnimationSpeed = 30;
            this.progressBar13.Name = "progressBar13";
            this.progressBar13.Size = new System.Drawing.Size(205, 20);
            this.progressBar13.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar13.TabIndex = 61;
            this.progressBar13.Visible = false;
            // 
            // progressBar14
            // 
            this.progressBar14.Location = new System.Drawing.Point(350, 580);
            this.progressBar14.MarqueeAnimationSpeed = 30;
            this.progressBar14.Name = "progressBar14";
            this.progressBar14.Size = new System.Drawing.Size(205, 20);
            this.progressBar14.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar14.TabIndex = 60;
            this.progressBar14.Visible = false;
            // 
            // progressBar7
            // 
            this.progressBar7.Location = new System.Drawing.Point(350, 387);
            this.progressBar7.MarqueeAnimationSpeed = 30;
            this.progressBar7.Name = "progressBar7";
            this.progressBar7.Size = new System.Drawing.Size(205, 20);
            this.progressBar7.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar7.TabIndex = 59;
            this.progressBar7.Visible = false;
            // 
            // progressBar6
            // 
            this.progressBar6.Location = new System.Drawing.Point(350, 359);
            this.progressBar6.MarqueeAnimationSpeed = 30;
            this.progressBar6.Name = "progressBar6";
            this.progressBar6.Size = new System.Drawing.Size(205, 20);
            this.progressBar6.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar6.TabIndex = 58;
            this.progressBar6.Visible = false;
            // 
            // progressBar5
            // 
            this.progressBar5.Location = new System.Drawing.Point(350, 331);
            this.progressBar5.MarqueeAnimationSpeed = 30;
            this.progressBar5.Name = "progressBar5";
            this.progressBar5.Size = new System.Drawing.Size(205, 20);
            this.progressBar5.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar5.TabIndex = 57;
            this.progressBar5.Visible = false;
            // 
            // progressBar4
            // 
            this.progressBar4.Location = new System.Drawing.Point(350, 303);
            this.progressBar4.MarqueeAnimationSpeed = 30;
            this.progressBar4.Name = "progressBar4";
            this.progressBar4.Size = new System.Drawing.Size(205, 20);
            this.progressBar4.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar4.TabIndex = 56;
            this.progressBar4.Visible = false;
            // 
            // progressBar3
            // 
            this.progressBar3.Location = new System.Drawing.Point(350, 275);
            this.progressBar3.MarqueeAnimationSpeed = 30;
            this.progressBar3.Name = "progressBar3";
            this.progressBar3.Size = new System.Drawing.Size(205, 20);
            this.progressBar3.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar3.TabIndex = 55;
            this.progressBar3.Visible = false;
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new System.Drawing.Point(350, 248);
            this.progressBar2.MarqueeAnimationSpeed = 30;
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(205, 20);
            this.progressBar2.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar2.TabIndex = 54;
            this.progressBar2.Visible = false;
            // 
            // Check0Download
            // 
            this.Check0Download.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.Check0Download.Location = new System.Drawing.Point(55, 221);
            this.Check0Download.Name = "Check0Download";
            this.Check0Download.Size = new System.Drawing.Size(21, 13);
            this.Check0Download.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Check0Download.TabIndex = 52;
            this.Check0Download.TabStop = false;
            this.Check0Download.Visible = false;
            // 
            // lbcodedownloaded
            // 
            this.lbcodedownloaded.AutoSize = true;
            this.lbcodedownloaded.Location = new System.Drawing.Point(98, 221);
            this.lbcodedownloaded.Name = "lbcodedownloaded";
            this.lbcodedownloaded.Size = new System.Drawing.Size(140, 13);
            this.lbcodedownloaded.TabIndex = 53;
            this.lbcodedownloaded.Text = "Download most recent code";
            // 
            // lbcachefolder
            // 
            this.lbcachefolder.AutoSize = true;
            this.lbcachefolder.Location = new System.Drawing.Point(169, 100);
            this.lbcachefolder.Name = "lbcachefolder";
            this.lbcachefolder.Size = new System.Drawing.Size(144, 13);
            this.lbcachefolder.TabIndex = 51;
            this.lbcachefolder.Text = "Please select a cache folder ";
            // 
            // btcachefolder
            // 
            this.btcachefolder.Location = new System.Drawing.Point(50, 88);
            this.btcachefolder.Name = "btcachefolder";
            this.btcachefolder.Size = new System.Drawing.Size(106, 36);
            this.btcachefolder.TabIndex = 50;
            this.btcachefolder.Text = "Select Cache folder";
            this.btcachefolder.UseVisualStyleBackColor = true;
            this.btcachefolder.Click += new System.EventHandler(this.btcachefolder_Click);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(98, 475);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(156, 13);
            this.label40.TabIndex = 49;
            this.label40.Text = "Create secrets in Azure Devops";
            // 
            // check82CreateSecret
            // 
            this.check82CreateSecret.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.check82CreateSecret.Location = new System.Drawing.Point(56, 475);
            this.check82CreateSecret.Name = "check82CreateSecret";
            this.check82CreateSecret.Size = new System.Drawing.Size(21, 13);
            this.check82CreateSecret.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.check82CreateSecret.TabIndex = 48;
            this.check82CreateSecret.TabStop = false;
            this.check82CreateSecret.Visible = false;
            // 
            // Lb9Downloadfunc
            // 
            this.Lb9Downloadfunc.AutoSize = true;
            this.Lb9Downloadfunc.Location = new System.Drawing.Point(219, 532);
            this.Lb9Downloadfunc.Name = "Lb9Downloadfunc";
            this.Lb9Downloadfunc.Size = new System.Drawing.Size(35, 13);
            this.Lb9Downloadfunc.TabIndex = 47;
            this.Lb9Downloadfunc.Text = "etl-api";
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(98, 587);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(152, 13);
            this.label42.TabIndex = 46;
            this.label42.Text = "Functions Deployment Created";
            // 
            // check12deployfunc
            // 
            this.check12deployfunc.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.check12deployfunc.Location = new System.Drawing.Point(56, 587);
            this.check12deployfunc.Name = "check12deployfunc";
            this.check12deployfunc.Size = new System.Drawing.Size(21, 13);
            this.check12deployfunc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.check12deployfunc.TabIndex = 45;
            this.check12deployfunc.TabStop = false;
            this.check12deployfunc.Visible = false;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(98, 557);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(132, 13);
            this.label41.TabIndex = 44;
            this.label41.Text = "Functions pipeline Created";
            // 
            // check11funcpipe
            // 
            this.check11funcpipe.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.check11funcpipe.Location = new System.Drawing.Point(56, 557);
            this.check11funcpipe.Name = "check11funcpipe";
            this.check11funcpipe.Size = new System.Drawing.Size(21, 13);
            this.check11funcpipe.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.check11funcpipe.TabIndex = 43;
            this.check11funcpipe.TabStop = false;
            this.check11funcpipe.Visible = false;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(98, 531);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(113, 13);
            this.label39.TabIndex = 41;
            this.label39.Text = "Pushing function code";
            // 
            // check10pushcodefunc
            // 
            this.check10pushcodefunc.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.check10pushcodefunc.Location = new System.Drawing.Point(56, 531);
            this.check10pushcodefunc.Name = "check10pushcodefunc";
            this.check10pushcodefunc.Size = new System.Drawing.Size(21, 13);
            this.check10pushcodefunc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.check10pushcodefunc.TabIndex = 40;
            this.check10pushcodefunc.TabStop = false;
            this.check10pushcodefunc.Visible = false;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(98, 503);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(127, 13);
            this.label38.TabIndex = 39;
            this.label38.Text = "ARM deployment created";
            // 
            // check9ArmDeploymentCreated
            // 
            this.check9ArmDeploymentCreated.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.check9ArmDeploymentCreated.Location = new System.Drawing.Point(56, 503);
            this.check9ArmDeploymentCreated.Name = "check9ArmDeploymentCreated";
            this.check9ArmDeploymentCreated.Size = new System.Drawing.Size(21, 13);
            this.check9ArmDeploymentCreated.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.check9ArmDeploymentCreated.TabIndex = 38;
            this.check9ArmDeploymentCreated.TabStop = false;
            this.check9ArmDeploymentCreated.Visible = false;
            // 
            // BTStartWizardBack
            // 
            this.BTStartWizardBack.Location = new System.Drawing.Point(50, 135);
            this.BTStartWizardBack.Name = "BTStartWizardBack";
            this.BTStartWizardBack.Size = new System.Drawing.Size(168, 23);
            this.BTStartWizardBack.TabIndex = 37;
            this.BTStartWizardBack.Text = "Back";
            this.BTStartWizardBack.UseVisualStyleBackColor = true;
            this.BTStartWizardBack.Click += new System.EventHandler(this.BTStartWizardBack_Click);
            // 
            // LbExistingRGRegion
            // 
            this.LbExistingRGRegion.AutoSize = true;
            this.LbExistingRGRegion.Location = new System.Drawing.Point(169, 53);
            this.LbExistingRGRegion.Name = "LbExistingRGRegion";
            this.LbExistingRGRegion.Size = new System.Drawing.Size(105, 13);
            this.LbExistingRGRegion.TabIndex = 36;
            this.LbExistingRGRegion.Text = "LbExistingRGRegion";
            this.LbExistingRGRegion.Visible = false;
            // 
            // LbLoadingRG
            // 
            this.LbLoadingRG.AutoSize = true;
            this.LbLoadingRG.Location = new System.Drawing.Point(163, 26);
            this.LbLoadingRG.Name = "LbLoadingRG";
            this.LbLoadingRG.Size = new System.Drawing.Size(238, 13);
            this.LbLoadingRG.TabIndex = 1;
            this.LbLoadingRG.Text = "Please wait, we are loading your resource groups";
            this.LbLoadingRG.Visible = false;
            // 
            // CBRegions
            // 
            this.CBRegions.FormattingEnabled = true;
            this.CBRegions.Location = new System.Drawing.Point(166, 50);
            this.CBRegions.Name = "CBRegions";
            this.CBRegions.Size = new System.Drawing.Size(365, 21);
            this.CBRegions.TabIndex = 3;
            this.CBRegions.Visible = false;
            this.CBRegions.SelectedIndexChanged += new System.EventHandler(this.CBRegions_SelectedIndexChanged);
            // 
            // LbRegions
            // 
            this.LbRegions.AutoSize = true;
            this.LbRegions.Location = new System.Drawing.Point(47, 53);
            this.LbRegions.Name = "LbRegions";
            this.LbRegions.Size = new System.Drawing.Size(83, 13);
            this.LbRegions.TabIndex = 9;
            this.LbRegions.Text = "Select a Region";
            this.LbRegions.Visible = false;
            // 
            // CBResourceGroup
            // 
            this.CBResourceGroup.FormattingEnabled = true;
            this.CBResourceGroup.Location = new System.Drawing.Point(166, 22);
            this.CBResourceGroup.Name = "CBResourceGroup";
            this.CBResourceGroup.Size = new System.Drawing.Size(246, 21);
            this.CBResourceGroup.TabIndex = 1;
            this.CBResourceGroup.Visible = false;
            this.CBResourceGroup.SelectedIndexChanged += new System.EventHandler(this.CBResourceGroup_SelectedIndexChanged);
            // 
            // CBExistingRG
            // 
            this.CBExistingRG.AutoSize = true;
            this.CBExistingRG.Location = new System.Drawing.Point(423, 22);
            this.CBExistingRG.Name = "CBExistingRG";
            this.CBExistingRG.Size = new System.Drawing.Size(143, 17);
            this.CBExistingRG.TabIndex = 2;
            this.CBExistingRG.Text = "Existing Resource Group";
            this.CBExistingRG.UseVisualStyleBackColor = true;
            this.CBExistingRG.CheckedChanged += new System.EventHandler(this.CBExistingRG_CheckedChanged);
            // 
            // TBResourceGroup
            // 
            this.TBResourceGroup.Enabled = false;
            this.TBResourceGroup.Location = new System.Drawing.Point(164, 23);
            this.TBResourceGroup.Name = "TBResourceGroup";
            this.TBResourceGroup.Size = new System.Drawing.Size(246, 20);
            this.TBResourceGroup.TabIndex = 32;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 31;
            this.label1.Text = "Resource Group";
            // 
            // progressBar0
            // 
            this.progressBar0.Location = new System.Drawing.Point(350, 217);
            this.progressBar0.MarqueeAnimationSpeed = 30;
            this.progressBar0.Name = "progressBar0";
            this.progressBar0.Size = new System.Drawing.Size(205, 20);
            this.progressBar0.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar0.TabIndex = 30;
            this.progressBar0.Visible = false;
            // 
            // Check1CreateApp
            // 
            this.Check1CreateApp.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.Check1CreateApp.Location = new System.Drawing.Point(56, 252);
            this.Check1CreateApp.Name = "Check1CreateApp";
            this.Check1CreateApp.Size = new System.Drawing.Size(21, 13);
            this.Check1CreateApp.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Check1CreateApp.TabIndex = 3;
            this.Check1CreateApp.TabStop = false;
            this.Check1CreateApp.Visible = false;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(98, 615);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(153, 13);
            this.label37.TabIndex = 29;
            this.label37.Text = "Subcribe to automatic Updates";
            // 
            // Check2CreateSecret
            // 
            this.Check2CreateSecret.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.Check2CreateSecret.Location = new System.Drawing.Point(56, 279);
            this.Check2CreateSecret.Name = "Check2CreateSecret";
            this.Check2CreateSecret.Size = new System.Drawing.Size(21, 13);
            this.Check2CreateSecret.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Check2CreateSecret.TabIndex = 4;
            this.Check2CreateSecret.TabStop = false;
            this.Check2CreateSecret.Visible = false;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(98, 448);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(111, 13);
            this.label36.TabIndex = 28;
            this.label36.Text = "ARM Pipeline Created";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(98, 307);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(119, 13);
            this.label30.TabIndex = 23;
            this.label30.Text = "Create Resource Group";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(98, 422);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(152, 13);
            this.label35.TabIndex = 27;
            this.label35.Text = "ARM Template pushed to repo";
            // 
            // Check3ResGroup
            // 
            this.Check3ResGroup.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.Check3ResGroup.Location = new System.Drawing.Point(56, 307);
            this.Check3ResGroup.Name = "Check3ResGroup";
            this.Check3ResGroup.Size = new System.Drawing.Size(21, 13);
            this.Check3ResGroup.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Check3ResGroup.TabIndex = 5;
            this.Check3ResGroup.TabStop = false;
            this.Check3ResGroup.Visible = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(98, 391);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(83, 13);
            this.label34.TabIndex = 26;
            this.label34.Text = "Create Endpoint";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(98, 335);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(96, 13);
            this.label32.TabIndex = 24;
            this.label32.Text = "Assign Permissions";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(98, 361);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(74, 13);
            this.label33.TabIndex = 25;
            this.label33.Text = "Create Project";
            // 
            // Check4AssisnPer
            // 
            this.Check4AssisnPer.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.Check4AssisnPer.Location = new System.Drawing.Point(56, 335);
            this.Check4AssisnPer.Name = "Check4AssisnPer";
            this.Check4AssisnPer.Size = new System.Drawing.Size(21, 13);
            this.Check4AssisnPer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Check4AssisnPer.TabIndex = 6;
            this.Check4AssisnPer.TabStop = false;
            this.Check4AssisnPer.Visible = false;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(98, 279);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(72, 13);
            this.label29.TabIndex = 22;
            this.label29.Text = "Create Secret";
            // 
            // Check9subscribe
            // 
            this.Check9subscribe.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.Check9subscribe.Location = new System.Drawing.Point(56, 615);
            this.Check9subscribe.Name = "Check9subscribe";
            this.Check9subscribe.Size = new System.Drawing.Size(21, 13);
            this.Check9subscribe.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Check9subscribe.TabIndex = 11;
            this.Check9subscribe.TabStop = false;
            this.Check9subscribe.Visible = false;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(98, 252);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(108, 13);
            this.label28.TabIndex = 21;
            this.label28.Text = "Create Azure AD App";
            // 
            // check8pipecreated
            // 
            this.check8pipecreated.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.check8pipecreated.Location = new System.Drawing.Point(56, 448);
            this.check8pipecreated.Name = "check8pipecreated";
            this.check8pipecreated.Size = new System.Drawing.Size(21, 13);
            this.check8pipecreated.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.check8pipecreated.TabIndex = 10;
            this.check8pipecreated.TabStop = false;
            this.check8pipecreated.Visible = false;
            // 
            // check7armpushed
            // 
            this.check7armpushed.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.check7armpushed.Location = new System.Drawing.Point(56, 422);
            this.check7armpushed.Name = "check7armpushed";
            this.check7armpushed.Size = new System.Drawing.Size(21, 13);
            this.check7armpushed.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.check7armpushed.TabIndex = 9;
            this.check7armpushed.TabStop = false;
            this.check7armpushed.Visible = false;
            // 
            // check6devopsendpoint
            // 
            this.check6devopsendpoint.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.check6devopsendpoint.Location = new System.Drawing.Point(56, 391);
            this.check6devopsendpoint.Name = "check6devopsendpoint";
            this.check6devopsendpoint.Size = new System.Drawing.Size(21, 13);
            this.check6devopsendpoint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.check6devopsendpoint.TabIndex = 8;
            this.check6devopsendpoint.TabStop = false;
            this.check6devopsendpoint.Visible = false;
            // 
            // check5CreateAzureProject
            // 
            this.check5CreateAzureProject.Image = global::CamAzureDeployer.Properties.Resources.check;
            this.check5CreateAzureProject.Location = new System.Drawing.Point(56, 361);
            this.check5CreateAzureProject.Name = "check5CreateAzureProject";
            this.check5CreateAzureProject.Size = new System.Drawing.Size(21, 13);
            this.check5CreateAzureProject.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.check5CreateAzureProject.TabIndex = 7;
            this.check5CreateAzureProject.TabStop = false;
            this.check5CreateAzureProject.Visible = false;
            // 
            // TabPagedebug
            // 
            this.TabPagedebug.Controls.Add(this.BTSuscribe);
            this.TabPagedebug.Controls.Add(this.groupBox1);
            this.TabPagedebug.Controls.Add(this.groupBox3);
            this.TabPagedebug.Controls.Add(this.groupBox2);
            this.TabPagedebug.Location = new System.Drawing.Point(4, 22);
            this.TabPagedebug.Name = "TabPagedebug";
            this.TabPagedebug.Padding = new System.Windows.Forms.Padding(3);
            this.TabPagedebug.Size = new System.Drawing.Size(613, 674);
            this.TabPagedebug.TabIndex = 1;
            this.TabPagedebug.Text = "Debug";
            this.TabPagedebug.UseVisualStyleBackColor = true;
            // 
            // BTSuscribe
            // 
            this.BTSuscribe.Location = new System.Drawing.Point(32, 669);
            this.BTSuscribe.Name = "BTSuscribe";
            this.BTSuscribe.Size = new System.Drawing.Size(207, 23);
            this.BTSuscribe.TabIndex = 21;
            this.BTSuscribe.Text = "Suscribe to Update Service";
            this.BTSuscribe.UseVisualStyleBackColor = true;
            this.BTSuscribe.Click += new System.EventHandler(this.BTSuscribe_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // TBDebug
            // 
            this.TBDebug.Location = new System.Drawing.Point(34, 739);
            this.TBDebug.Multiline = true;
            this.TBDebug.Name = "TBDebug";
            this.TBDebug.Size = new System.Drawing.Size(429, 37);
            this.TBDebug.TabIndex = 27;
            // 
            // LbAzureUserLogged
            // 
            this.LbAzureUserLogged.AutoSize = true;
            this.LbAzureUserLogged.Location = new System.Drawing.Point(34, 13);
            this.LbAzureUserLogged.Name = "LbAzureUserLogged";
            this.LbAzureUserLogged.Size = new System.Drawing.Size(100, 13);
            this.LbAzureUserLogged.TabIndex = 28;
            this.LbAzureUserLogged.Text = "User Logged: None";
            // 
            // lbversion
            // 
            this.lbversion.AutoSize = true;
            this.lbversion.Location = new System.Drawing.Point(597, 744);
            this.lbversion.Name = "lbversion";
            this.lbversion.Size = new System.Drawing.Size(41, 13);
            this.lbversion.TabIndex = 29;
            this.lbversion.Text = "label31";
            this.lbversion.Click += new System.EventHandler(this.lbversion_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(576, 21);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(70, 13);
            this.label31.TabIndex = 30;
            this.label31.Text = "Open Log file";
            this.label31.Click += new System.EventHandler(this.label31_Click);
            // 
            // lbbranch
            // 
            this.lbbranch.AutoSize = true;
            this.lbbranch.Location = new System.Drawing.Point(510, 744);
            this.lbbranch.Name = "lbbranch";
            this.lbbranch.Size = new System.Drawing.Size(41, 13);
            this.lbbranch.TabIndex = 31;
            this.lbbranch.Text = "label31";
            // 
            // Wizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(663, 778);
            this.Controls.Add(this.lbbranch);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.lbversion);
            this.Controls.Add(this.LbAzureUserLogged);
            this.Controls.Add(this.TBDebug);
            this.Controls.Add(this.tabControl1);
            this.Name = "Wizard";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.TabPageLogin.ResumeLayout(false);
            this.TabPageLogin.PerformLayout();
            this.TabPageCamConfiguration.ResumeLayout(false);
            this.TabPageCamConfiguration.PerformLayout();
            this.TabPageAzureDevopsConfig.ResumeLayout(false);
            this.TabPageAzureDevopsConfig.PerformLayout();
            this.TabPageWizard.ResumeLayout(false);
            this.TabPageWizard.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Check0Download)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check82CreateSecret)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check12deployfunc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check11funcpipe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check10pushcodefunc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check9ArmDeploymentCreated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check1CreateApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check2CreateSecret)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check3ResGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check4AssisnPer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check9subscribe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check8pipecreated)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check7armpushed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6devopsendpoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5CreateAzureProject)).EndInit();
            this.TabPagedebug.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button BTStartWizard;
        private System.Windows.Forms.Button BTCreateResource;
        private System.Windows.Forms.Button BTAzureDevops;
        private System.Windows.Forms.TextBox TBTenantid;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox TBTenantDomain;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TBsuscriptionId;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox TBSubscriptionName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox TBappSecret;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox TBappObjid;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox TBAppid;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox TBRegion;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox TBRepoid;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox TBFirstPush;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox TBAzureProjectid;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage TabPageLogin;
        private System.Windows.Forms.Label lbupdateAzureDevoppat;
        private System.Windows.Forms.Button btUpdateAzuredevopsPat;
        private System.Windows.Forms.Label lbwarning;
        private System.Windows.Forms.Label lbwait;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbdeploytype;
        private System.Windows.Forms.ComboBox CBDeploymentType;
        private System.Windows.Forms.Button BTNextCamInfo;
        private System.Windows.Forms.RichTextBox ErrorPowerShellModule;
        private System.Windows.Forms.Label lbARMTemplate;
        private System.Windows.Forms.Label lbLogin;
        private System.Windows.Forms.Label lbnosubscriptions;
        private System.Windows.Forms.Label lbsubscriptionslabel;
        private System.Windows.Forms.Label lbtenantslabel;
        private System.Windows.Forms.ListBox LBTenants;
        private System.Windows.Forms.ListBox LBSubscriptions;
        private System.Windows.Forms.Button BTLogin;
        private System.Windows.Forms.TabPage TabPageCamConfiguration;
        private System.Windows.Forms.Button btvnet;
        private System.Windows.Forms.TextBox lberror;
        private System.Windows.Forms.Button BTConfirmProsConfigBack;
        private System.Windows.Forms.ComboBox CBProsTenantDomain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button BtLoadconfigjson;
        private System.Windows.Forms.Button BTConfirmProsConfig;
        private System.Windows.Forms.TextBox TBProsPassword;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox CBProsTopLevelDom;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox CBProsIsprod;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox CBProsEnv;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox CBProsFeature;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox TBProsUniqueName;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox TBProsLogin;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox TBProssecret;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox TBProsEncripKey;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox TBProsTenantid;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TabPage TabPageAzureDevopsConfig;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox TBAzureOwnemail;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox CBAzureDevopsAddApproval;
        private System.Windows.Forms.Button BTConfirmAzureDevopsConfigBack;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox TBInfoPatConfig;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.TextBox tbazuredevopsmailinfo;
        private System.Windows.Forms.TextBox TBAzureAuthemail;
        private System.Windows.Forms.Label lbuseremail;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox TBAppName;
        private System.Windows.Forms.TextBox TBAzurePatPush;
        private System.Windows.Forms.Label z;
        private System.Windows.Forms.TextBox TBAzurePat;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TBAzureurl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button BTConfirmAzureDevopsConfig;
        private System.Windows.Forms.TabPage TabPageWizard;
        private System.Windows.Forms.ProgressBar progressBar15;
        private System.Windows.Forms.ProgressBar progressBar8;
        private System.Windows.Forms.ProgressBar progressBar9;
        private System.Windows.Forms.ProgressBar progressBar10;
        private System.Windows.Forms.ProgressBar progressBar11;
        private System.Windows.Forms.ProgressBar progressBar12;
        private System.Windows.Forms.ProgressBar progressBar13;
        private System.Windows.Forms.ProgressBar progressBar14;
        private System.Windows.Forms.ProgressBar progressBar7;
        private System.Windows.Forms.ProgressBar progressBar6;
        private System.Windows.Forms.ProgressBar progressBar5;
        private System.Windows.Forms.ProgressBar progressBar4;
        private System.Windows.Forms.ProgressBar progressBar3;
        private System.Windows.Forms.ProgressBar progressBar2;
        private System.Windows.Forms.PictureBox Check0Download;
        private System.Windows.Forms.Label lbcodedownloaded;
        private System.Windows.Forms.Label lbcachefolder;
        private System.Windows.Forms.Button btcachefolder;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.PictureBox check82CreateSecret;
        private System.Windows.Forms.Label Lb9Downloadfunc;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.PictureBox check12deployfunc;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.PictureBox check11funcpipe;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.PictureBox check10pushcodefunc;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.PictureBox check9ArmDeploymentCreated;
        private System.Windows.Forms.Button BTStartWizardBack;
        private System.Windows.Forms.Label LbExistingRGRegion;
        private System.Windows.Forms.Label LbLoadingRG;
        private System.Windows.Forms.ComboBox CBRegions;
        private System.Windows.Forms.Label LbRegions;
        private System.Windows.Forms.ComboBox CBResourceGroup;
        private System.Windows.Forms.CheckBox CBExistingRG;
        private System.Windows.Forms.TextBox TBResourceGroup;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ProgressBar progressBar0;
        private System.Windows.Forms.PictureBox Check1CreateApp;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.PictureBox Check2CreateSecret;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.PictureBox Check3ResGroup;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.PictureBox Check4AssisnPer;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.PictureBox Check9subscribe;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.PictureBox check8pipecreated;
        private System.Windows.Forms.PictureBox check7armpushed;
        private System.Windows.Forms.PictureBox check6devopsendpoint;
        private System.Windows.Forms.PictureBox check5CreateAzureProject;
        private System.Windows.Forms.TabPage TabPagedebug;
        private System.Windows.Forms.Button BTSuscribe;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox TBDebug;
        private System.Windows.Forms.Label LbAzureUserLogged;
        private System.Windows.Forms.Label lbversion;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lbbranch;
    }
}
