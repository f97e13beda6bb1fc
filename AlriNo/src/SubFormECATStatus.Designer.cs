namespace AlriNo
{
    public partial class SubFormECATStatus
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelStateMachine = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelSync = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelMode = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.labelErrorCode = new System.Windows.Forms.Label();
            this.groupBoxRelatedObjects = new System.Windows.Forms.GroupBox();
            this.textReleateObject9 = new System.Windows.Forms.TextBox();
            this.textReleateObject8 = new System.Windows.Forms.TextBox();
            this.textReleateObject7 = new System.Windows.Forms.TextBox();
            this.textReleateObject6 = new System.Windows.Forms.TextBox();
            this.textReleateObject5 = new System.Windows.Forms.TextBox();
            this.textReleateObject4 = new System.Windows.Forms.TextBox();
            this.textReleateObject3 = new System.Windows.Forms.TextBox();
            this.textReleateObject2 = new System.Windows.Forms.TextBox();
            this.textReleateObject1 = new System.Windows.Forms.TextBox();
            this.textReleateObject0 = new System.Windows.Forms.TextBox();
            this.labelReleateObject9 = new System.Windows.Forms.Label();
            this.labelReleateObject8 = new System.Windows.Forms.Label();
            this.labelReleateObject7 = new System.Windows.Forms.Label();
            this.labelReleateObject6 = new System.Windows.Forms.Label();
            this.labelReleateObject5 = new System.Windows.Forms.Label();
            this.labelReleateObject4 = new System.Windows.Forms.Label();
            this.labelReleateObject3 = new System.Windows.Forms.Label();
            this.labelReleateObject2 = new System.Windows.Forms.Label();
            this.labelReleateObject1 = new System.Windows.Forms.Label();
            this.labelReleateObject0 = new System.Windows.Forms.Label();
            this.picReleateObject9 = new System.Windows.Forms.PictureBox();
            this.picReleateObject8 = new System.Windows.Forms.PictureBox();
            this.picReleateObject7 = new System.Windows.Forms.PictureBox();
            this.picReleateObject6 = new System.Windows.Forms.PictureBox();
            this.picReleateObject5 = new System.Windows.Forms.PictureBox();
            this.picReleateObject4 = new System.Windows.Forms.PictureBox();
            this.picReleateObject3 = new System.Windows.Forms.PictureBox();
            this.picReleateObject2 = new System.Windows.Forms.PictureBox();
            this.picReleateObject1 = new System.Windows.Forms.PictureBox();
            this.picReleateObject0 = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.uC16bitDataControlWord = new UC16bitData();
            this.uC16bitDataStatusWord = new UC16bitData();
            this.uC16bitDataDigitalInput = new UC16bitData();
            this.uC16bitDataDigitalOutput = new UC16bitData();
            this.uC16bitDataControlWordMini = new UC16bitDataMini();
            this.uC16bitDataStatusWordMini = new UC16bitDataMini();
            this.uC16bitDataDigitalInputMini = new UC16bitDataMini();
            this.uC16bitDataDigitalOutputMini = new UC16bitDataMini();
            this.toolTipECAT = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBoxRelatedObjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject0)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelStateMachine);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(160, 51);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "State Machine";
            // 
            // labelStateMachine
            // 
            this.labelStateMachine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelStateMachine.Location = new System.Drawing.Point(44, 17);
            this.labelStateMachine.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelStateMachine.Name = "labelStateMachine";
            this.labelStateMachine.Size = new System.Drawing.Size(110, 21);
            this.labelStateMachine.TabIndex = 0;
            this.labelStateMachine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.labelSync);
            this.groupBox2.Location = new System.Drawing.Point(178, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(160, 51);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Synchronization";
            // 
            // labelSync
            // 
            this.labelSync.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSync.Location = new System.Drawing.Point(74, 17);
            this.labelSync.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelSync.Name = "labelSync";
            this.labelSync.Size = new System.Drawing.Size(80, 21);
            this.labelSync.TabIndex = 0;
            this.labelSync.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelMode);
            this.groupBox3.Location = new System.Drawing.Point(344, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(160, 51);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Mode of Operation";
            // 
            // labelMode
            // 
            this.labelMode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelMode.Location = new System.Drawing.Point(74, 17);
            this.labelMode.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelMode.Name = "labelMode";
            this.labelMode.Size = new System.Drawing.Size(80, 21);
            this.labelMode.TabIndex = 0;
            this.labelMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.labelErrorCode);
            this.groupBox4.Location = new System.Drawing.Point(510, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(160, 51);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Error Code";
            // 
            // labelErrorCode
            // 
            this.labelErrorCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelErrorCode.Location = new System.Drawing.Point(74, 17);
            this.labelErrorCode.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.labelErrorCode.Name = "labelErrorCode";
            this.labelErrorCode.Size = new System.Drawing.Size(80, 21);
            this.labelErrorCode.TabIndex = 0;
            this.labelErrorCode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxRelatedObjects
            // 
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject9);
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject8);
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject7);
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject6);
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject5);
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject4);
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject3);
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject2);
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject1);
            this.groupBoxRelatedObjects.Controls.Add(this.textReleateObject0);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject9);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject8);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject7);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject6);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject5);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject4);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject3);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject2);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject1);
            this.groupBoxRelatedObjects.Controls.Add(this.labelReleateObject0);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject9);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject8);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject7);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject6);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject5);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject4);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject3);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject2);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject1);
            this.groupBoxRelatedObjects.Controls.Add(this.picReleateObject0);
            this.groupBoxRelatedObjects.Location = new System.Drawing.Point(13, 69);
            this.groupBoxRelatedObjects.Name = "groupBoxRelatedObjects";
            this.groupBoxRelatedObjects.Size = new System.Drawing.Size(312, 406);
            this.groupBoxRelatedObjects.TabIndex = 4;
            this.groupBoxRelatedObjects.TabStop = false;
            this.groupBoxRelatedObjects.Text = "Related Objects";
            // 
            // textReleateObject9
            // 
            this.textReleateObject9.Location = new System.Drawing.Point(219, 260);
            this.textReleateObject9.Name = "textReleateObject9";
            this.textReleateObject9.ReadOnly = true;
            this.textReleateObject9.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject9.TabIndex = 19;
            this.textReleateObject9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textReleateObject8
            // 
            this.textReleateObject8.Location = new System.Drawing.Point(219, 233);
            this.textReleateObject8.Name = "textReleateObject8";
            this.textReleateObject8.ReadOnly = true;
            this.textReleateObject8.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject8.TabIndex = 17;
            this.textReleateObject8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textReleateObject7
            // 
            this.textReleateObject7.Location = new System.Drawing.Point(219, 206);
            this.textReleateObject7.Name = "textReleateObject7";
            this.textReleateObject7.ReadOnly = true;
            this.textReleateObject7.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject7.TabIndex = 15;
            this.textReleateObject7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textReleateObject6
            // 
            this.textReleateObject6.Location = new System.Drawing.Point(219, 179);
            this.textReleateObject6.Name = "textReleateObject6";
            this.textReleateObject6.ReadOnly = true;
            this.textReleateObject6.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject6.TabIndex = 13;
            this.textReleateObject6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textReleateObject5
            // 
            this.textReleateObject5.Location = new System.Drawing.Point(219, 152);
            this.textReleateObject5.Name = "textReleateObject5";
            this.textReleateObject5.ReadOnly = true;
            this.textReleateObject5.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject5.TabIndex = 11;
            this.textReleateObject5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textReleateObject4
            // 
            this.textReleateObject4.Location = new System.Drawing.Point(219, 125);
            this.textReleateObject4.Name = "textReleateObject4";
            this.textReleateObject4.ReadOnly = true;
            this.textReleateObject4.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject4.TabIndex = 9;
            this.textReleateObject4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textReleateObject3
            // 
            this.textReleateObject3.Location = new System.Drawing.Point(219, 98);
            this.textReleateObject3.Name = "textReleateObject3";
            this.textReleateObject3.ReadOnly = true;
            this.textReleateObject3.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject3.TabIndex = 7;
            this.textReleateObject3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textReleateObject2
            // 
            this.textReleateObject2.Location = new System.Drawing.Point(219, 71);
            this.textReleateObject2.Name = "textReleateObject2";
            this.textReleateObject2.ReadOnly = true;
            this.textReleateObject2.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject2.TabIndex = 5;
            this.textReleateObject2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textReleateObject1
            // 
            this.textReleateObject1.Location = new System.Drawing.Point(219, 44);
            this.textReleateObject1.Name = "textReleateObject1";
            this.textReleateObject1.ReadOnly = true;
            this.textReleateObject1.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject1.TabIndex = 3;
            this.textReleateObject1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textReleateObject0
            // 
            this.textReleateObject0.Location = new System.Drawing.Point(219, 17);
            this.textReleateObject0.Name = "textReleateObject0";
            this.textReleateObject0.ReadOnly = true;
            this.textReleateObject0.Size = new System.Drawing.Size(82, 21);
            this.textReleateObject0.TabIndex = 1;
            this.textReleateObject0.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelReleateObject9
            // 
            this.labelReleateObject9.Location = new System.Drawing.Point(26, 260);
            this.labelReleateObject9.Name = "labelReleateObject9";
            this.labelReleateObject9.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject9.TabIndex = 18;
            this.labelReleateObject9.Text = "Related Object";
            this.labelReleateObject9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReleateObject8
            // 
            this.labelReleateObject8.Location = new System.Drawing.Point(26, 233);
            this.labelReleateObject8.Name = "labelReleateObject8";
            this.labelReleateObject8.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject8.TabIndex = 16;
            this.labelReleateObject8.Text = "Related Object";
            this.labelReleateObject8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReleateObject7
            // 
            this.labelReleateObject7.Location = new System.Drawing.Point(26, 206);
            this.labelReleateObject7.Name = "labelReleateObject7";
            this.labelReleateObject7.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject7.TabIndex = 14;
            this.labelReleateObject7.Text = "Related Object";
            this.labelReleateObject7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReleateObject6
            // 
            this.labelReleateObject6.Location = new System.Drawing.Point(26, 179);
            this.labelReleateObject6.Name = "labelReleateObject6";
            this.labelReleateObject6.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject6.TabIndex = 12;
            this.labelReleateObject6.Text = "Related Object";
            this.labelReleateObject6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReleateObject5
            // 
            this.labelReleateObject5.Location = new System.Drawing.Point(26, 152);
            this.labelReleateObject5.Name = "labelReleateObject5";
            this.labelReleateObject5.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject5.TabIndex = 10;
            this.labelReleateObject5.Text = "Related Object";
            this.labelReleateObject5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReleateObject4
            // 
            this.labelReleateObject4.Location = new System.Drawing.Point(26, 125);
            this.labelReleateObject4.Name = "labelReleateObject4";
            this.labelReleateObject4.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject4.TabIndex = 8;
            this.labelReleateObject4.Text = "Related Object";
            this.labelReleateObject4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReleateObject3
            // 
            this.labelReleateObject3.Location = new System.Drawing.Point(26, 98);
            this.labelReleateObject3.Name = "labelReleateObject3";
            this.labelReleateObject3.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject3.TabIndex = 6;
            this.labelReleateObject3.Text = "Related Object";
            this.labelReleateObject3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReleateObject2
            // 
            this.labelReleateObject2.Location = new System.Drawing.Point(26, 71);
            this.labelReleateObject2.Name = "labelReleateObject2";
            this.labelReleateObject2.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject2.TabIndex = 4;
            this.labelReleateObject2.Text = "Related Object";
            this.labelReleateObject2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReleateObject1
            // 
            this.labelReleateObject1.Location = new System.Drawing.Point(26, 44);
            this.labelReleateObject1.Name = "labelReleateObject1";
            this.labelReleateObject1.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject1.TabIndex = 2;
            this.labelReleateObject1.Text = "Related Object";
            this.labelReleateObject1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelReleateObject0
            // 
            this.labelReleateObject0.Location = new System.Drawing.Point(26, 17);
            this.labelReleateObject0.Name = "labelReleateObject0";
            this.labelReleateObject0.Size = new System.Drawing.Size(187, 21);
            this.labelReleateObject0.TabIndex = 0;
            this.labelReleateObject0.Text = "Related Object";
            this.labelReleateObject0.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picReleateObject9
            // 
            this.picReleateObject9.Location = new System.Drawing.Point(3, 260);
            this.picReleateObject9.Name = "picReleateObject9";
            this.picReleateObject9.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject9.TabIndex = 0;
            this.picReleateObject9.TabStop = false;
            // 
            // picReleateObject8
            // 
            this.picReleateObject8.Location = new System.Drawing.Point(3, 233);
            this.picReleateObject8.Name = "picReleateObject8";
            this.picReleateObject8.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject8.TabIndex = 0;
            this.picReleateObject8.TabStop = false;
            // 
            // picReleateObject7
            // 
            this.picReleateObject7.Location = new System.Drawing.Point(3, 206);
            this.picReleateObject7.Name = "picReleateObject7";
            this.picReleateObject7.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject7.TabIndex = 0;
            this.picReleateObject7.TabStop = false;
            // 
            // picReleateObject6
            // 
            this.picReleateObject6.Location = new System.Drawing.Point(3, 179);
            this.picReleateObject6.Name = "picReleateObject6";
            this.picReleateObject6.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject6.TabIndex = 0;
            this.picReleateObject6.TabStop = false;
            // 
            // picReleateObject5
            // 
            this.picReleateObject5.Location = new System.Drawing.Point(3, 152);
            this.picReleateObject5.Name = "picReleateObject5";
            this.picReleateObject5.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject5.TabIndex = 0;
            this.picReleateObject5.TabStop = false;
            // 
            // picReleateObject4
            // 
            this.picReleateObject4.Location = new System.Drawing.Point(3, 125);
            this.picReleateObject4.Name = "picReleateObject4";
            this.picReleateObject4.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject4.TabIndex = 0;
            this.picReleateObject4.TabStop = false;
            // 
            // picReleateObject3
            // 
            this.picReleateObject3.Location = new System.Drawing.Point(3, 98);
            this.picReleateObject3.Name = "picReleateObject3";
            this.picReleateObject3.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject3.TabIndex = 0;
            this.picReleateObject3.TabStop = false;
            // 
            // picReleateObject2
            // 
            this.picReleateObject2.Location = new System.Drawing.Point(3, 71);
            this.picReleateObject2.Name = "picReleateObject2";
            this.picReleateObject2.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject2.TabIndex = 0;
            this.picReleateObject2.TabStop = false;
            // 
            // picReleateObject1
            // 
            this.picReleateObject1.Location = new System.Drawing.Point(3, 44);
            this.picReleateObject1.Name = "picReleateObject1";
            this.picReleateObject1.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject1.TabIndex = 0;
            this.picReleateObject1.TabStop = false;
            // 
            // picReleateObject0
            // 
            this.picReleateObject0.Location = new System.Drawing.Point(3, 17);
            this.picReleateObject0.Name = "picReleateObject0";
            this.picReleateObject0.Size = new System.Drawing.Size(21, 21);
            this.picReleateObject0.TabIndex = 0;
            this.picReleateObject0.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataControlWord);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataStatusWord);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataDigitalInput);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataDigitalOutput);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataControlWordMini);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataStatusWordMini);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataDigitalInputMini);
            this.flowLayoutPanel1.Controls.Add(this.uC16bitDataDigitalOutputMini);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(331, 69);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1030, 406);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // uC16bitDataControlWord
            // 
            this.uC16bitDataControlWord.Location = new System.Drawing.Point(3, 3);
            this.uC16bitDataControlWord.Name = "uC16bitDataControlWord";
            this.uC16bitDataControlWord.Size = new System.Drawing.Size(200, 400);
            this.uC16bitDataControlWord.TabIndex = 0;
            // 
            // uC16bitDataStatusWord
            // 
            this.uC16bitDataStatusWord.Location = new System.Drawing.Point(209, 3);
            this.uC16bitDataStatusWord.Name = "uC16bitDataStatusWord";
            this.uC16bitDataStatusWord.Size = new System.Drawing.Size(200, 400);
            this.uC16bitDataStatusWord.TabIndex = 1;
            // 
            // uC16bitDataDigitalInput
            // 
            this.uC16bitDataDigitalInput.Location = new System.Drawing.Point(415, 3);
            this.uC16bitDataDigitalInput.Name = "uC16bitDataDigitalInput";
            this.uC16bitDataDigitalInput.Size = new System.Drawing.Size(200, 400);
            this.uC16bitDataDigitalInput.TabIndex = 2;
            // 
            // uC16bitDataDigitalOutput
            // 
            this.uC16bitDataDigitalOutput.Location = new System.Drawing.Point(621, 3);
            this.uC16bitDataDigitalOutput.Name = "uC16bitDataDigitalOutput";
            this.uC16bitDataDigitalOutput.Size = new System.Drawing.Size(200, 400);
            this.uC16bitDataDigitalOutput.TabIndex = 3;
            // 
            // uC16bitDataControlWordMini
            // 
            this.uC16bitDataControlWordMini.Location = new System.Drawing.Point(827, 3);
            this.uC16bitDataControlWordMini.Name = "uC16bitDataControlWordMini";
            this.uC16bitDataControlWordMini.Size = new System.Drawing.Size(200, 46);
            this.uC16bitDataControlWordMini.TabIndex = 4;
            // 
            // uC16bitDataStatusWordMini
            // 
            this.uC16bitDataStatusWordMini.Location = new System.Drawing.Point(827, 55);
            this.uC16bitDataStatusWordMini.Name = "uC16bitDataStatusWordMini";
            this.uC16bitDataStatusWordMini.Size = new System.Drawing.Size(200, 46);
            this.uC16bitDataStatusWordMini.TabIndex = 5;
            // 
            // uC16bitDataDigitalInputMini
            // 
            this.uC16bitDataDigitalInputMini.Location = new System.Drawing.Point(827, 107);
            this.uC16bitDataDigitalInputMini.Name = "uC16bitDataDigitalInputMini";
            this.uC16bitDataDigitalInputMini.Size = new System.Drawing.Size(200, 46);
            this.uC16bitDataDigitalInputMini.TabIndex = 6;
            // 
            // uC16bitDataDigitalOutputMini
            // 
            this.uC16bitDataDigitalOutputMini.Location = new System.Drawing.Point(827, 159);
            this.uC16bitDataDigitalOutputMini.Name = "uC16bitDataDigitalOutputMini";
            this.uC16bitDataDigitalOutputMini.Size = new System.Drawing.Size(200, 46);
            this.uC16bitDataDigitalOutputMini.TabIndex = 7;
            // 
            // SubFormECATStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1372, 491);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.groupBoxRelatedObjects);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "SubFormECATStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "SubFormECATStatus";
            this.Load += new System.EventHandler(this.SubFormECATStatus_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBoxRelatedObjects.ResumeLayout(false);
            this.groupBoxRelatedObjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReleateObject0)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelStateMachine;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelSync;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labelMode;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label labelErrorCode;
        private System.Windows.Forms.GroupBox groupBoxRelatedObjects;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private UC16bitData uC16bitDataControlWord;
        private UC16bitData uC16bitDataStatusWord;
        private UC16bitData uC16bitDataDigitalInput;
        private UC16bitData uC16bitDataDigitalOutput;
        private UC16bitDataMini uC16bitDataControlWordMini;
        private UC16bitDataMini uC16bitDataStatusWordMini;
        private UC16bitDataMini uC16bitDataDigitalInputMini;
        private UC16bitDataMini uC16bitDataDigitalOutputMini;
        private System.Windows.Forms.TextBox textReleateObject0;
        private System.Windows.Forms.Label labelReleateObject0;
        private System.Windows.Forms.PictureBox picReleateObject0;
        private System.Windows.Forms.TextBox textReleateObject9;
        private System.Windows.Forms.TextBox textReleateObject8;
        private System.Windows.Forms.TextBox textReleateObject7;
        private System.Windows.Forms.TextBox textReleateObject6;
        private System.Windows.Forms.TextBox textReleateObject5;
        private System.Windows.Forms.TextBox textReleateObject4;
        private System.Windows.Forms.TextBox textReleateObject3;
        private System.Windows.Forms.TextBox textReleateObject2;
        private System.Windows.Forms.TextBox textReleateObject1;
        private System.Windows.Forms.Label labelReleateObject9;
        private System.Windows.Forms.Label labelReleateObject8;
        private System.Windows.Forms.Label labelReleateObject7;
        private System.Windows.Forms.Label labelReleateObject6;
        private System.Windows.Forms.Label labelReleateObject5;
        private System.Windows.Forms.Label labelReleateObject4;
        private System.Windows.Forms.Label labelReleateObject3;
        private System.Windows.Forms.Label labelReleateObject2;
        private System.Windows.Forms.Label labelReleateObject1;
        private System.Windows.Forms.PictureBox picReleateObject9;
        private System.Windows.Forms.PictureBox picReleateObject8;
        private System.Windows.Forms.PictureBox picReleateObject7;
        private System.Windows.Forms.PictureBox picReleateObject6;
        private System.Windows.Forms.PictureBox picReleateObject5;
        private System.Windows.Forms.PictureBox picReleateObject4;
        private System.Windows.Forms.PictureBox picReleateObject3;
        private System.Windows.Forms.PictureBox picReleateObject2;
        private System.Windows.Forms.PictureBox picReleateObject1;
        private System.Windows.Forms.ToolTip toolTipECAT;
    }
}
