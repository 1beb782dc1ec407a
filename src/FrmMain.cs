/*
 * Runs a template-matching tool in one window: the user loads a template image and a larger search
 * image, and a match run finds where the template sits inside the search image. btnDo_Click checks
 * both bitmaps and starts MatchThread on a background thread. MatchThread reads the algorithm
 * index and parameters from CGlobal and calls SSDA, Wave_Projection, Wave or Pso. Each scores
 * offsets of the template in the search image, writes text through AppendResult, and builds
 * resultBmp: a copy of the search image with the template pasted in a white frame. The worker and
 * the UI share modelBmp, matchBmp and resultBmp, so the picture panels and zoom buttons stay
 * disabled during a run and MatchThread's finally block restores them. Wave and Wave_Projection
 * search shrunken copies first, keep the few best coarse offsets, and refine each on the full
 * images with CheckPt.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Drawing.Imaging;


//模板匹配图像处理软件
namespace ImageMatch
{
	/// <summary>
	/// 主窗体。
	/// </summary>
	public class FrmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// The three picture boxes sit in the scrolling panels pnlModel, pnlMatch and pnlResult.
		/// Each shows modelBmp, matchBmp or resultBmp, or a scaled copy made by the zoom buttons.
		/// </summary>
		private System.Windows.Forms.PictureBox picModel;
		private System.Windows.Forms.PictureBox picMatch;
		private System.Windows.Forms.PictureBox picResult;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnModel;
		private System.Windows.Forms.Button btnMatch;
		private System.Windows.Forms.Button btnDo;
		/// <summary>
		/// Both open handlers share this dialog and set its title before showing it.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openDlg;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtE;
		/// <summary>
		/// Changing the selection here only shows or hides parameter fields; the algorithm
		/// MatchThread runs comes from CGlobal.aIndex.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbType;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtPtNum;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Wave_Projection reads this text from the worker thread and uses it as its threshold; it
		/// is hidden unless a non-PSO entry after the first is selected.
		/// </summary>
		private System.Windows.Forms.TextBox txtEE;
		/// <summary>
		/// Read-only log of a run. btnDo_Click clears it before each run, and all run output
		/// reaches it through AppendResult.
		/// </summary>
		private System.Windows.Forms.TextBox txtResult;
		private System.Windows.Forms.Panel pnlMatch;
		private System.Windows.Forms.Panel pnlModel;
		private System.Windows.Forms.Panel pnlResult;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtPNum;
		/// <summary>
		/// Zoom pairs: each Out button scales the shown picture by 1.1 and each In button by 0.9;
		/// suffix 1 is the template, 2 the search image and 3 the result.
		/// </summary>
		private System.Windows.Forms.Button btnOut1;
		private System.Windows.Forms.Button btnIn1;
		private System.Windows.Forms.Button btnOut2;
		private System.Windows.Forms.Button btnIn2;
		private System.Windows.Forms.Button btnOut3;
		private System.Windows.Forms.Button btnIn3;

        #region 主菜单及工具栏
		private System.Windows.Forms.MenuStrip mnuStrip;
		private System.Windows.Forms.ToolStripMenuItem mnuImageMng;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenModel;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenMatch;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuSaveResult;
        private System.Windows.Forms.ToolStrip tlStrip;
        private System.Windows.Forms.ToolStripButton tlBtnOpenModel;
        private System.Windows.Forms.ToolStripButton tlBtnOpenMatch;
        private System.Windows.Forms.ToolStripMenuItem mnuModelSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuImageMatch;
        private System.Windows.Forms.ToolStripMenuItem mnuMatchSaveAs;
        private System.Windows.Forms.ToolStripMenuItem mnuAlgorithm;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem mnuStartMatch;
        private System.Windows.Forms.ToolStripMenuItem mnuAssistant;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuManual;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuAbout;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripButton tlBtnAlgorithm;
        private System.Windows.Forms.ToolStripButton tlBtnParameter;
        private System.Windows.Forms.ToolStripButton tlBtnStartMatch;
        private System.Windows.Forms.ToolStripButton tlBtnExit;
        private System.Windows.Forms.ToolStripMenuItem mnuShowImgInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuHistogram;
        #endregion

        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Set to the processing text when a run starts and back to the ready text in MatchThread's
        /// finally block.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tlStaLblStatus;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripMenuItem mnuParameter;
        private System.Windows.Forms.ToolStripMenuItem mnuResultFormat;
        /// <summary>
        /// Shared by the three save handlers; SaveImage reads its FileName after the dialog closes
        /// with OK.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.ToolStripMenuItem mnuStopMatch;

        #region 全局变量

        /// <summary>
        /// Set when an image is opened. The match methods print it, and FrmImgInfo receives it
        /// together with the bitmaps.
        /// </summary>
        private string modelPath ;                   //模板图像的路径
        private string matchPath ;                   //待匹配图像的路径

        /// <summary>
        /// These bitmaps are the sources for every match method and for the zoom buttons, which
        /// always resample from them rather than from the shown copy.
        /// </summary>
        private Bitmap modelBmp ;                    //模板图
        private Bitmap matchBmp ;                    //待匹配图
        /// <summary>
        /// Null until a run reaches its drawing step; each later run replaces it with a new copy of
        /// matchBmp.
        /// </summary>
        private Bitmap resultBmp;                    //匹配结果图

        /// <summary>
        /// Null before the first run, and a new Thread for each run; btnDo_Click and mnuStopMatch
        /// both test IsAlive before acting on it.
        /// </summary>
        private Thread macthThread;                  //主运算进程，将匹配运算放置在一个单独的线程中进行处理

        #endregion

        /// <summary>
        /// Container for designer-created components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the controls; the dialog folders and the cross-thread setting wait for the
		/// Load event.
		/// </summary>
		public FrmMain()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not when the finalizer runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base Form releases the window handle and child controls in both cases.
			base.Dispose( disposing );
		}

		#endregion

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器 
        /// 修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnModel = new System.Windows.Forms.Button();
            this.btnMatch = new System.Windows.Forms.Button();
            this.btnDo = new System.Windows.Forms.Button();
            this.openDlg = new System.Windows.Forms.OpenFileDialog();
            this.label6 = new System.Windows.Forms.Label();
            this.txtE = new System.Windows.Forms.TextBox();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.txtPtNum = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtEE = new System.Windows.Forms.TextBox();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.pnlMatch = new System.Windows.Forms.Panel();
            this.picMatch = new System.Windows.Forms.PictureBox();
            this.pnlModel = new System.Windows.Forms.Panel();
            this.picModel = new System.Windows.Forms.PictureBox();
            this.pnlResult = new System.Windows.Forms.Panel();
            this.picResult = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPNum = new System.Windows.Forms.TextBox();
            this.mnuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuImageMng = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenModel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpenMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuModelSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMatchSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSaveResult = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuImageMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAlgorithm = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuStartMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStopMatch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAssistant = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowImgInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistogram = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResultFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuManual = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlStaLblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label5 = new System.Windows.Forms.Label();
            this.tlStrip = new System.Windows.Forms.ToolStrip();
            this.tlBtnOpenModel = new System.Windows.Forms.ToolStripButton();
            this.tlBtnOpenMatch = new System.Windows.Forms.ToolStripButton();
            this.tlBtnAlgorithm = new System.Windows.Forms.ToolStripButton();
            this.tlBtnParameter = new System.Windows.Forms.ToolStripButton();
            this.tlBtnStartMatch = new System.Windows.Forms.ToolStripButton();
            this.tlBtnExit = new System.Windows.Forms.ToolStripButton();
            this.btnIn3 = new System.Windows.Forms.Button();
            this.btnIn2 = new System.Windows.Forms.Button();
            this.btnIn1 = new System.Windows.Forms.Button();
            this.btnOut3 = new System.Windows.Forms.Button();
            this.btnOut2 = new System.Windows.Forms.Button();
            this.btnOut1 = new System.Windows.Forms.Button();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.pnlMatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMatch)).BeginInit();
            this.pnlModel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picModel)).BeginInit();
            this.pnlResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picResult)).BeginInit();
            this.mnuStrip.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tlStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(153, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = "模板图";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(484, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 21);
            this.label2.TabIndex = 1;
            this.label2.Text = "待匹配图";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(142, 354);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(98, 21);
            this.label3.TabIndex = 1;
            this.label3.Text = "匹配结果";
            // 
            // btnModel
            // 
            this.btnModel.Location = new System.Drawing.Point(410, 609);
            this.btnModel.Name = "btnModel";
            this.btnModel.Size = new System.Drawing.Size(84, 27);
            this.btnModel.TabIndex = 2;
            this.btnModel.Text = "选择模板图";
            this.btnModel.UseVisualStyleBackColor = true;
            this.btnModel.Click += new System.EventHandler(this.btnModel_Click);
            // 
            // btnMatch
            // 
            this.btnMatch.Location = new System.Drawing.Point(488, 609);
            this.btnMatch.Name = "btnMatch";
            this.btnMatch.Size = new System.Drawing.Size(81, 27);
            this.btnMatch.TabIndex = 2;
            this.btnMatch.Text = "选择匹配图";
            this.btnMatch.UseVisualStyleBackColor = true;
            this.btnMatch.Click += new System.EventHandler(this.btnMatch_Click);
            // 
            // btnDo
            // 
            this.btnDo.Location = new System.Drawing.Point(575, 609);
            this.btnDo.Name = "btnDo";
            this.btnDo.Size = new System.Drawing.Size(78, 27);
            this.btnDo.TabIndex = 2;
            this.btnDo.Text = "开始匹配";
            this.btnDo.UseVisualStyleBackColor = true;
            this.btnDo.Click += new System.EventHandler(this.btnDo_Click);
            // 
            // openDlg
            // 
            this.openDlg.Filter = "图片文件|*.tif|jpg|*.jpg|*.*|*.*";
            this.openDlg.Title = "请选择要打开的图片";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.Location = new System.Drawing.Point(575, 384);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "阈值：";
            // 
            // txtE
            // 
            this.txtE.Location = new System.Drawing.Point(630, 382);
            this.txtE.Name = "txtE";
            this.txtE.Size = new System.Drawing.Size(31, 21);
            this.txtE.TabIndex = 3;
            this.txtE.Text = "0";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            "SSDA",
            "小波尺度1",
            "小波尺度2",
            "小波尺度3",
            "小波尺度4",
            "小波尺度5",
            "小波尺度6",
            "PSO",
            "wave1（投影+SSDA）",
            "wave2（投影+SSDA）"});
            this.cmbType.Location = new System.Drawing.Point(488, 382);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(81, 20);
            this.cmbType.TabIndex = 4;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(412, 384);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(93, 16);
            this.label7.TabIndex = 1;
            this.label7.Text = "匹配算法：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(412, 474);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(127, 16);
            this.label8.TabIndex = 1;
            this.label8.Text = "预选匹配点数：";
            this.label8.Visible = false;
            // 
            // txtPtNum
            // 
            this.txtPtNum.Location = new System.Drawing.Point(528, 471);
            this.txtPtNum.Name = "txtPtNum";
            this.txtPtNum.Size = new System.Drawing.Size(55, 21);
            this.txtPtNum.TabIndex = 3;
            this.txtPtNum.Text = "3";
            this.txtPtNum.Visible = false;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(412, 444);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(110, 16);
            this.label9.TabIndex = 1;
            this.label9.Text = "粗匹配阈值：";
            this.label9.Visible = false;
            // 
            // txtEE
            // 
            this.txtEE.Location = new System.Drawing.Point(528, 442);
            this.txtEE.Name = "txtEE";
            this.txtEE.Size = new System.Drawing.Size(55, 21);
            this.txtEE.TabIndex = 3;
            this.txtEE.Text = "120";
            this.txtEE.Visible = false;
            // 
            // txtResult
            // 
            this.txtResult.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtResult.Location = new System.Drawing.Point(405, 379);
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtResult.Size = new System.Drawing.Size(260, 260);
            this.txtResult.TabIndex = 5;
            // 
            // pnlMatch
            // 
            this.pnlMatch.AutoScroll = true;
            this.pnlMatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMatch.Controls.Add(this.picMatch);
            this.pnlMatch.Location = new System.Drawing.Point(405, 88);
            this.pnlMatch.Name = "pnlMatch";
            this.pnlMatch.Size = new System.Drawing.Size(260, 260);
            this.pnlMatch.TabIndex = 6;
            // 
            // picMatch
            // 
            this.picMatch.Location = new System.Drawing.Point(0, 0);
            this.picMatch.Name = "picMatch";
            this.picMatch.Size = new System.Drawing.Size(256, 256);
            this.picMatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picMatch.TabIndex = 0;
            this.picMatch.TabStop = false;
            this.picMatch.DoubleClick += new System.EventHandler(this.picModel_DoubleClick);
            this.picMatch.Resize += new System.EventHandler(this.picMatch_Resize);
            // 
            // pnlModel
            // 
            this.pnlModel.AutoScroll = true;
            this.pnlModel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlModel.Controls.Add(this.picModel);
            this.pnlModel.Location = new System.Drawing.Point(63, 88);
            this.pnlModel.Name = "pnlModel";
            this.pnlModel.Size = new System.Drawing.Size(260, 260);
            this.pnlModel.TabIndex = 6;
            // 
            // picModel
            // 
            this.picModel.Cursor = System.Windows.Forms.Cursors.Default;
            this.picModel.Location = new System.Drawing.Point(0, 0);
            this.picModel.Name = "picModel";
            this.picModel.Size = new System.Drawing.Size(256, 256);
            this.picModel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picModel.TabIndex = 0;
            this.picModel.TabStop = false;
            this.picModel.DoubleClick += new System.EventHandler(this.picModel_DoubleClick);
            this.picModel.Resize += new System.EventHandler(this.picModel_Resize);
            // 
            // pnlResult
            // 
            this.pnlResult.AutoScroll = true;
            this.pnlResult.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlResult.Controls.Add(this.picResult);
            this.pnlResult.Location = new System.Drawing.Point(63, 379);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Size = new System.Drawing.Size(260, 260);
            this.pnlResult.TabIndex = 6;
            // 
            // picResult
            // 
            this.picResult.Location = new System.Drawing.Point(0, 0);
            this.picResult.Name = "picResult";
            this.picResult.Size = new System.Drawing.Size(256, 256);
            this.picResult.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picResult.TabIndex = 0;
            this.picResult.TabStop = false;
            this.picResult.DoubleClick += new System.EventHandler(this.picModel_DoubleClick);
            this.picResult.Resize += new System.EventHandler(this.picResult_Resize);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(412, 417);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 16);
            this.label4.TabIndex = 1;
            this.label4.Text = "粒子数：";
            this.label4.Visible = false;
            // 
            // txtPNum
            // 
            this.txtPNum.Location = new System.Drawing.Point(502, 415);
            this.txtPNum.Name = "txtPNum";
            this.txtPNum.Size = new System.Drawing.Size(81, 21);
            this.txtPNum.TabIndex = 3;
            this.txtPNum.Text = "4";
            this.txtPNum.Visible = false;
            // 
            // mnuStrip
            // 
            this.mnuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuImageMng,
            this.mnuImageMatch,
            this.mnuAssistant,
            this.mnuHelp});
            this.mnuStrip.Location = new System.Drawing.Point(0, 0);
            this.mnuStrip.Name = "mnuStrip";
            this.mnuStrip.Size = new System.Drawing.Size(728, 24);
            this.mnuStrip.TabIndex = 8;
            this.mnuStrip.Text = "menuStrip1";
            // 
            // mnuImageMng
            // 
            this.mnuImageMng.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOpenModel,
            this.mnuOpenMatch,
            this.toolStripMenuItem2,
            this.mnuModelSaveAs,
            this.mnuMatchSaveAs,
            this.mnuSaveResult,
            this.toolStripSeparator2,
            this.mnuExit});
            this.mnuImageMng.Name = "mnuImageMng";
            this.mnuImageMng.Size = new System.Drawing.Size(83, 20);
            this.mnuImageMng.Text = "图像管理(&I)";
            // 
            // mnuOpenModel
            // 
            this.mnuOpenModel.Image = global::ImageMatch.Properties.Resources.Open;
            this.mnuOpenModel.Name = "mnuOpenModel";
            this.mnuOpenModel.Size = new System.Drawing.Size(160, 22);
            this.mnuOpenModel.Text = "打开模板图";
            this.mnuOpenModel.Click += new System.EventHandler(this.btnModel_Click);
            // 
            // mnuOpenMatch
            // 
            this.mnuOpenMatch.Image = global::ImageMatch.Properties.Resources.Open;
            this.mnuOpenMatch.Name = "mnuOpenMatch";
            this.mnuOpenMatch.Size = new System.Drawing.Size(160, 22);
            this.mnuOpenMatch.Text = "打开匹配图";
            this.mnuOpenMatch.Click += new System.EventHandler(this.btnMatch_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuModelSaveAs
            // 
            this.mnuModelSaveAs.Image = global::ImageMatch.Properties.Resources.保存;
            this.mnuModelSaveAs.Name = "mnuModelSaveAs";
            this.mnuModelSaveAs.Size = new System.Drawing.Size(160, 22);
            this.mnuModelSaveAs.Text = "模板图另存为...";
            this.mnuModelSaveAs.Click += new System.EventHandler(this.mnuModelSaveAs_Click);
            // 
            // mnuMatchSaveAs
            // 
            this.mnuMatchSaveAs.Image = global::ImageMatch.Properties.Resources.保存;
            this.mnuMatchSaveAs.Name = "mnuMatchSaveAs";
            this.mnuMatchSaveAs.Size = new System.Drawing.Size(160, 22);
            this.mnuMatchSaveAs.Text = "匹配图另存为...";
            this.mnuMatchSaveAs.Click += new System.EventHandler(this.mnuMatchSaveAs_Click);
            // 
            // mnuSaveResult
            // 
            this.mnuSaveResult.Image = global::ImageMatch.Properties.Resources.保存;
            this.mnuSaveResult.Name = "mnuSaveResult";
            this.mnuSaveResult.Size = new System.Drawing.Size(160, 22);
            this.mnuSaveResult.Text = "保存匹配结果图";
            this.mnuSaveResult.Click += new System.EventHandler(this.mnuSaveResult_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // mnuExit
            // 
            this.mnuExit.Image = global::ImageMatch.Properties.Resources.退出;
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Q)));
            this.mnuExit.Size = new System.Drawing.Size(160, 22);
            this.mnuExit.Text = "退出";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuImageMatch
            // 
            this.mnuImageMatch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAlgorithm,
            this.mnuParameter,
            this.toolStripMenuItem5,
            this.mnuStartMatch,
            this.mnuStopMatch});
            this.mnuImageMatch.Name = "mnuImageMatch";
            this.mnuImageMatch.Size = new System.Drawing.Size(83, 20);
            this.mnuImageMatch.Text = "图像匹配(&M)";
            // 
            // mnuAlgorithm
            // 
            this.mnuAlgorithm.Name = "mnuAlgorithm";
            this.mnuAlgorithm.Size = new System.Drawing.Size(118, 22);
            this.mnuAlgorithm.Text = "匹配算法";
            this.mnuAlgorithm.Click += new System.EventHandler(this.mnuAlgorithm_Click);
            // 
            // mnuParameter
            // 
            this.mnuParameter.Name = "mnuParameter";
            this.mnuParameter.Size = new System.Drawing.Size(118, 22);
            this.mnuParameter.Text = "参数设置";
            this.mnuParameter.Click += new System.EventHandler(this.mnuParameter_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(115, 6);
            // 
            // mnuStartMatch
            // 
            this.mnuStartMatch.Name = "mnuStartMatch";
            this.mnuStartMatch.Size = new System.Drawing.Size(118, 22);
            this.mnuStartMatch.Text = "开始匹配";
            this.mnuStartMatch.Click += new System.EventHandler(this.btnDo_Click);
            // 
            // mnuStopMatch
            // 
            this.mnuStopMatch.Image = global::ImageMatch.Properties.Resources.ieaksie008;
            this.mnuStopMatch.Name = "mnuStopMatch";
            this.mnuStopMatch.Size = new System.Drawing.Size(118, 22);
            this.mnuStopMatch.Text = "停止匹配";
            this.mnuStopMatch.Click += new System.EventHandler(this.mnuStopMatch_Click);
            // 
            // mnuAssistant
            // 
            this.mnuAssistant.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuShowImgInfo,
            this.mnuHistogram,
            this.mnuResultFormat});
            this.mnuAssistant.Name = "mnuAssistant";
            this.mnuAssistant.Size = new System.Drawing.Size(83, 20);
            this.mnuAssistant.Text = "辅助工具(&A)";
            // 
            // mnuShowImgInfo
            // 
            this.mnuShowImgInfo.Name = "mnuShowImgInfo";
            this.mnuShowImgInfo.Size = new System.Drawing.Size(166, 22);
            this.mnuShowImgInfo.Text = "显示图像信息";
            this.mnuShowImgInfo.Click += new System.EventHandler(this.mnuShowImgInfo_Click);
            // 
            // mnuHistogram
            // 
            this.mnuHistogram.Name = "mnuHistogram";
            this.mnuHistogram.Size = new System.Drawing.Size(166, 22);
            this.mnuHistogram.Text = "显示直方图";
            this.mnuHistogram.Click += new System.EventHandler(this.mnuHistogram_Click);
            // 
            // mnuResultFormat
            // 
            this.mnuResultFormat.Name = "mnuResultFormat";
            this.mnuResultFormat.Size = new System.Drawing.Size(166, 22);
            this.mnuResultFormat.Text = "匹配结果显示设置";
            this.mnuResultFormat.Click += new System.EventHandler(this.mnuResultFormat_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuManual,
            this.toolStripSeparator1,
            this.mnuAbout});
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(59, 20);
            this.mnuHelp.Text = "帮助(&H)";
            // 
            // mnuManual
            // 
            this.mnuManual.Name = "mnuManual";
            this.mnuManual.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuManual.Size = new System.Drawing.Size(136, 22);
            this.mnuManual.Text = "使用说明";
            this.mnuManual.Click += new System.EventHandler(this.mnuManual_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(133, 6);
            // 
            // mnuAbout
            // 
            this.mnuAbout.Name = "mnuAbout";
            this.mnuAbout.Size = new System.Drawing.Size(136, 22);
            this.mnuAbout.Text = "关于(&About)";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlStaLblStatus,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 656);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(728, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tlStaLblStatus
            // 
            this.tlStaLblStatus.AutoSize = false;
            this.tlStaLblStatus.Name = "tlStaLblStatus";
            this.tlStaLblStatus.Size = new System.Drawing.Size(120, 17);
            this.tlStaLblStatus.Text = "状态：就绪";
            this.tlStaLblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(593, 17);
            this.toolStripStatusLabel2.Spring = true;
            this.toolStripStatusLabel2.Text = "示例研究室";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(485, 356);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(98, 21);
            this.label5.TabIndex = 11;
            this.label5.Text = "匹配信息";
            // 
            // tlStrip
            // 
            this.tlStrip.BackgroundImage = global::ImageMatch.Properties.Resources.toolbarBg副本;
            this.tlStrip.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tlStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlBtnOpenModel,
            this.tlBtnOpenMatch,
            this.tlBtnAlgorithm,
            this.tlBtnParameter,
            this.tlBtnStartMatch,
            this.tlBtnExit});
            this.tlStrip.Location = new System.Drawing.Point(0, 24);
            this.tlStrip.Name = "tlStrip";
            this.tlStrip.Size = new System.Drawing.Size(728, 31);
            this.tlStrip.TabIndex = 9;
            this.tlStrip.Text = "toolStrip1";
            // 
            // tlBtnOpenModel
            // 
            this.tlBtnOpenModel.Image = global::ImageMatch.Properties.Resources.Open;
            this.tlBtnOpenModel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlBtnOpenModel.Name = "tlBtnOpenModel";
            this.tlBtnOpenModel.Size = new System.Drawing.Size(69, 28);
            this.tlBtnOpenModel.Text = "模板图";
            this.tlBtnOpenModel.Click += new System.EventHandler(this.btnModel_Click);
            // 
            // tlBtnOpenMatch
            // 
            this.tlBtnOpenMatch.Image = global::ImageMatch.Properties.Resources.Open;
            this.tlBtnOpenMatch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlBtnOpenMatch.Name = "tlBtnOpenMatch";
            this.tlBtnOpenMatch.Size = new System.Drawing.Size(69, 28);
            this.tlBtnOpenMatch.Text = "匹配图";
            this.tlBtnOpenMatch.Click += new System.EventHandler(this.btnMatch_Click);
            // 
            // tlBtnAlgorithm
            // 
            this.tlBtnAlgorithm.Image = global::ImageMatch.Properties.Resources.TABLE;
            this.tlBtnAlgorithm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlBtnAlgorithm.Name = "tlBtnAlgorithm";
            this.tlBtnAlgorithm.Size = new System.Drawing.Size(81, 28);
            this.tlBtnAlgorithm.Text = "匹配算法";
            this.tlBtnAlgorithm.Click += new System.EventHandler(this.mnuAlgorithm_Click);
            // 
            // tlBtnParameter
            // 
            this.tlBtnParameter.Image = global::ImageMatch.Properties.Resources.设置;
            this.tlBtnParameter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlBtnParameter.Name = "tlBtnParameter";
            this.tlBtnParameter.Size = new System.Drawing.Size(81, 28);
            this.tlBtnParameter.Text = "参数设置";
            this.tlBtnParameter.Click += new System.EventHandler(this.mnuParameter_Click);
            // 
            // tlBtnStartMatch
            // 
            this.tlBtnStartMatch.Image = global::ImageMatch.Properties.Resources.TIMER01;
            this.tlBtnStartMatch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlBtnStartMatch.Name = "tlBtnStartMatch";
            this.tlBtnStartMatch.Size = new System.Drawing.Size(81, 28);
            this.tlBtnStartMatch.Text = "开始匹配";
            this.tlBtnStartMatch.Click += new System.EventHandler(this.btnDo_Click);
            // 
            // tlBtnExit
            // 
            this.tlBtnExit.Image = global::ImageMatch.Properties.Resources.退出;
            this.tlBtnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tlBtnExit.Name = "tlBtnExit";
            this.tlBtnExit.Size = new System.Drawing.Size(57, 28);
            this.tlBtnExit.Text = "退出";
            this.tlBtnExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // btnIn3
            // 
            this.btnIn3.BackColor = System.Drawing.Color.Transparent;
            this.btnIn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIn3.Image = ((System.Drawing.Image)(resources.GetObject("btnIn3.Image")));
            this.btnIn3.Location = new System.Drawing.Point(271, 362);
            this.btnIn3.Name = "btnIn3";
            this.btnIn3.Size = new System.Drawing.Size(16, 16);
            this.btnIn3.TabIndex = 7;
            this.btnIn3.UseVisualStyleBackColor = false;
            this.btnIn3.Click += new System.EventHandler(this.btnIn3_Click);
            // 
            // btnIn2
            // 
            this.btnIn2.BackColor = System.Drawing.Color.Transparent;
            this.btnIn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIn2.Image = ((System.Drawing.Image)(resources.GetObject("btnIn2.Image")));
            this.btnIn2.Location = new System.Drawing.Point(610, 71);
            this.btnIn2.Name = "btnIn2";
            this.btnIn2.Size = new System.Drawing.Size(16, 16);
            this.btnIn2.TabIndex = 7;
            this.btnIn2.UseVisualStyleBackColor = false;
            this.btnIn2.Click += new System.EventHandler(this.btnIn2_Click);
            // 
            // btnIn1
            // 
            this.btnIn1.BackColor = System.Drawing.Color.Transparent;
            this.btnIn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnIn1.Image = ((System.Drawing.Image)(resources.GetObject("btnIn1.Image")));
            this.btnIn1.Location = new System.Drawing.Point(273, 71);
            this.btnIn1.Name = "btnIn1";
            this.btnIn1.Size = new System.Drawing.Size(16, 16);
            this.btnIn1.TabIndex = 7;
            this.btnIn1.UseVisualStyleBackColor = false;
            this.btnIn1.Click += new System.EventHandler(this.btnIn1_Click);
            // 
            // btnOut3
            // 
            this.btnOut3.BackColor = System.Drawing.Color.Transparent;
            this.btnOut3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOut3.Image = ((System.Drawing.Image)(resources.GetObject("btnOut3.Image")));
            this.btnOut3.Location = new System.Drawing.Point(249, 362);
            this.btnOut3.Name = "btnOut3";
            this.btnOut3.Size = new System.Drawing.Size(16, 16);
            this.btnOut3.TabIndex = 7;
            this.btnOut3.UseVisualStyleBackColor = false;
            this.btnOut3.Click += new System.EventHandler(this.btnOut3_Click);
            // 
            // btnOut2
            // 
            this.btnOut2.BackColor = System.Drawing.Color.Transparent;
            this.btnOut2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOut2.Image = ((System.Drawing.Image)(resources.GetObject("btnOut2.Image")));
            this.btnOut2.Location = new System.Drawing.Point(588, 71);
            this.btnOut2.Name = "btnOut2";
            this.btnOut2.Size = new System.Drawing.Size(16, 16);
            this.btnOut2.TabIndex = 7;
            this.btnOut2.UseVisualStyleBackColor = false;
            this.btnOut2.Click += new System.EventHandler(this.btnOut2_Click);
            // 
            // btnOut1
            // 
            this.btnOut1.BackColor = System.Drawing.Color.Transparent;
            this.btnOut1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOut1.Image = global::ImageMatch.Properties.Resources.in_ico;
            this.btnOut1.Location = new System.Drawing.Point(251, 71);
            this.btnOut1.Name = "btnOut1";
            this.btnOut1.Size = new System.Drawing.Size(16, 16);
            this.btnOut1.TabIndex = 7;
            this.btnOut1.UseVisualStyleBackColor = false;
            this.btnOut1.Click += new System.EventHandler(this.btnOut1_Click);
            // 
            // saveDlg
            // 
            this.saveDlg.Filter = "图片文件|*.tif|jpg|*.jpg|*.*|*.*";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(728, 678);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.tlStrip);
            this.Controls.Add(this.btnIn3);
            this.Controls.Add(this.btnIn2);
            this.Controls.Add(this.btnIn1);
            this.Controls.Add(this.btnOut3);
            this.Controls.Add(this.btnOut2);
            this.Controls.Add(this.btnOut1);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.txtPNum);
            this.Controls.Add(this.txtEE);
            this.Controls.Add(this.txtPtNum);
            this.Controls.Add(this.txtE);
            this.Controls.Add(this.btnDo);
            this.Controls.Add(this.btnMatch);
            this.Controls.Add(this.btnModel);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pnlModel);
            this.Controls.Add(this.pnlMatch);
            this.Controls.Add(this.pnlResult);
            this.Controls.Add(this.mnuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuStrip;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "高性能图像匹配软件1.0";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.pnlMatch.ResumeLayout(false);
            this.pnlMatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMatch)).EndInit();
            this.pnlModel.ResumeLayout(false);
            this.pnlModel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picModel)).EndInit();
            this.pnlResult.ResumeLayout(false);
            this.pnlResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picResult)).EndInit();
            this.mnuStrip.ResumeLayout(false);
            this.mnuStrip.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tlStrip.ResumeLayout(false);
            this.tlStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// 处理匹配运算的入口
        /// 
        /// 检查图像后，在单独的线程中启动匹配运算
        /// 
        /// </summary>
        private void btnDo_Click(object sender, System.EventArgs e)
        {
            // A run needs both images; without them nothing starts and the controls stay as they
            // are.
            if(modelBmp == null || matchBmp == null)
            {
                MessageBox.Show("图像不能为空");
                return;
            }
            // The template must be smaller than the image in both directions, because every method
            // slides it over the image and frames it with lines one pixel beyond its right and
            // bottom edges.
            if(modelBmp.Size.Width>=matchBmp.Size.Width || modelBmp.Size.Height>=matchBmp.Size.Height)
            {
                MessageBox.Show("图像大小不正确");
                return;
            }

            // Only one run at a time. The worker shows its final message box before it ends, so a
            // click while that box is open is also refused.
            if(macthThread!=null&&macthThread.IsAlive)
            {
                MessageBox.Show("正在进行匹配，请稍等……");
                return;
            }

            // Clearing here, on the UI thread, keeps output from different runs apart.
            txtResult.Text = "";         //清空消息显示栏
            tlStaLblStatus.Text = "状态：正在处理";

            // Disabled before the thread starts, so no zoom or double-click reads the shared
            // bitmaps while the worker is using them.
            DisEnableCtrls();            //禁用窗口中的控件

            macthThread = new Thread(new ThreadStart(MatchThread));   //创建线程

            macthThread.Name = "匹配运算线程";
            // As a background thread it does not keep the process alive after the main window
            // closes.
            macthThread.IsBackground = true;
            macthThread.Start();         //启动进程
        }


        /// <summary>
        /// 停止匹配
        /// 
        /// 通过抛出异常的方式停止算法的匹配运算
        /// 
        /// </summary>
        private void mnuStopMatch_Click(object sender, System.EventArgs e)
        {
            // Nothing to stop when no run has started or the last one has finished.
            if(macthThread==null || !macthThread.IsAlive)
            {
                return;
            }
                
            // Abort raises a ThreadAbortException inside MatchThread. Its catch shows that message
            // and its finally block still restores the controls. If the abort lands during
            // drawing, resultBmp may hold a partly drawn copy that picResult never shows.
            macthThread.Abort();            //强制杀死线程
        }


        /// <summary>
        /// 禁用窗口中部分控件
        /// 
        /// </summary>
        private void DisEnableCtrls()
        {
            // Only the picture panels, the result box and the six zoom buttons are turned off;
            // EnableCtrls turns the same set back on.
            pnlMatch.Enabled = false;
            pnlModel.Enabled = false;
            pnlResult.Enabled = false;
            txtResult.Enabled = false;
            
            btnOut1.Enabled = false;
            btnIn1.Enabled = false;
            btnOut2.Enabled = false;
            btnIn2.Enabled = false;
            btnOut3.Enabled = false;
            btnIn3.Enabled = false;
        }


        /// <summary>
        /// 使能窗口中部分控件
        /// </summary>
        private void EnableCtrls()
        {
            // Called through UIInvoke from MatchThread's finally block, so it runs on the UI
            // thread even when a run fails.
            pnlMatch.Enabled = true;
            pnlModel.Enabled = true;
            pnlResult.Enabled = true;
            txtResult.Enabled = true;

            btnOut1.Enabled = true;
            btnIn1.Enabled = true;
            btnOut2.Enabled = true;
            btnIn2.Enabled = true;
            btnOut3.Enabled = true;
            btnIn3.Enabled = true;
        }


        /// <summary>
        /// 匹配运算主线程方法
        /// </summary>
        private void MatchThread()
        {
            // Every exception, including the one raised by Stop, ends in a message box. The
            // finally block always restores the controls and status, on the UI thread.
            try
            {
               // Any aIndex other than 0 to 4 matches no case, so the run ends at once with only
               // the final message.
               switch (CGlobal.aIndex)
                {
                    // Cases 0 and 1 run the same SSDA routine and differ only in the threshold, and
                    // case 2 runs the grey projection method.
                    case 0:
                        // showChk1 decides whether the algorithm name is printed; the other
                        // showChk flags are read inside the match methods.
                        if(CGlobal.showChk1)
                            AppendResult("匹配算法：基于灰度相关的匹配算法\r\n");
                        // A candidate offset is dropped once its summed red differences pass the
                        // threshold. With 1024 that takes five pixels that each differ by 255 (5 ×
                        // 255 = 1275, while 4 × 255 = 1020 is still under). With 256 in case 1,
                        // two such pixels (510) are enough.
                        SSDA(1024);
                        break;
                    case 1:
                        if (CGlobal.showChk1)						
                            AppendResult("匹配算法：序贯相似检测算法（SSDA）\r\n");
                        SSDA(256);
                        break;
                    case 2:
                        if (CGlobal.showChk1)						
                            AppendResult("匹配算法：基于灰度投影的图像匹配算法\r\n");
                        // The wavelet depth and coarse point count here are the same CGlobal
                        // values that case 3 uses; this method takes its threshold from txtEE
                        // instead.
                        Wave_Projection(CGlobal.waveDepth, CGlobal.roughPtNum);
                        break;
                    case 3:
                        if (CGlobal.showChk1)						
                            AppendResult("匹配算法：基于多尺度塔式小波分解的图像匹配算法\r\n");
                        Wave(CGlobal.waveDepth,CGlobal.roughPtNum,CGlobal.eeTop,CGlobal.eeButtom);				
                        break;
                    case 4:
                        if (CGlobal.showChk1)						
                            AppendResult("匹配算法：基于PSO图像匹配算法\r\n");
                        // CGlobal.ee2 is handed to CPSO unchanged; the particle count also bounds
                        // the result loop in Pso.
                        Pso(CGlobal.particleNum,CGlobal.ee2);	
                        break;
                }
            }
            catch(Exception e)
            {
                // Runs on the worker thread. Any failure inside a method ends the run here, for
                // example a FormatException when txtEE does not hold a number.
                MessageBox.Show(e.Message);
            }
            finally
            {
                // Invoke is synchronous, so the controls and status are back before the final box
                // appears.
                UIInvoke(EnableCtrls);
                UIInvoke(delegate { tlStaLblStatus.Text = "状态：就绪"; });
                // Shown after success, failure, abort or an unknown index alike. The thread stays
                // alive until the user closes it.
                MessageBox.Show("匹配结束！", "消息",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }



        /// <summary>
        /// 在界面线程中执行对控件的修改，匹配线程经此更新结果栏、结果图和状态栏
        /// </summary>
        private void UIInvoke(MethodInvoker method)
        {
            // Invoke blocks the caller until the UI thread has run the delegate, so worker output
            // appears in call order. On the UI thread the delegate runs directly.
            if (InvokeRequired)
                Invoke(method);
            else
                method();
        }

        /// <summary>
        /// 在界面线程中向结果栏追加文字
        /// </summary>
        private void AppendResult(string text)
        {
            // AppendText adds the text at the end and scrolls the box down to it.
            UIInvoke(delegate { txtResult.AppendText(text); });
        }


        /// <summary>
        /// 改变当前模板图，重定义模板图以及模板图的矩形范围
        /// </summary>
        private void btnModel_Click(object sender, System.EventArgs e)
        {
            //如果路径合法，则加载模板图片，否则无操作
            openDlg.Title = "请选择要打开的模板图";
            // Cancel leaves the current template, path and picture unchanged.
            if(openDlg.ShowDialog()==DialogResult.OK)
            {
                if (openDlg.FileName != "")
                {
                    modelPath = openDlg.FileName;

                    // The bitmap is read from a copy of the file in memory, so the file is not
                    // held open while the bitmap lives.
                    modelBmp = new Bitmap(new MemoryStream(File.ReadAllBytes(modelPath)));


                    //初始化模板图控件
                    pnlModel.Width = 260;        //处理后期大图的显示问题
                    // Resets the panel to its designed 260 × 260 size before the new picture is
                    // shown.
                    pnlModel.Height = 260;

                    // Showing modelBmp itself means the next zoom step starts from the full-size
                    // template; any scaled copy shown before is simply replaced.
                    picModel.Image = modelBmp;
                }
            }
        }


        /// <summary>
        /// 改变待匹配图像，重定义待匹配图像
        /// </summary>
        private void btnMatch_Click(object sender, System.EventArgs e)
        {
            //如果路径合法，则加载待匹配图像，否则无操作
            openDlg.Title = "请选择要打开的待匹配图";
            if(openDlg.ShowDialog()==DialogResult.OK)
            {
                if (openDlg.FileName != "")
                {
                    matchPath = openDlg.FileName;
                    // Read from an in-memory copy of the file, like the template, so the file is
                    // not held open.
                    matchBmp = new Bitmap(new MemoryStream(File.ReadAllBytes(matchPath)));
              
                    // The search image is shown at full size, so zooming starts from it again.
                    picMatch.Image = matchBmp;
                }
            }
        }

        /// <summary>
        /// 更改匹配参数，如PSO的粒子个数
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The first entry and no selection fall to the last branch and hide every parameter
            // field. For example, index 3 shows the point count and coarse threshold, and "PSO"
            // shows only the particle count.
            if (cmbType.SelectedIndex > 0 && cmbType.Text != "PSO")
            {
                label8.Show();
                txtPtNum.Show();
                label9.Show();
                txtEE.Show();
                label4.Hide();
                txtPNum.Hide();
            }
            else
            {					
                if(cmbType.Text=="PSO")
                {
                    label8.Hide();
                    txtPtNum.Hide();
                    label9.Hide();
                    txtEE.Hide();
                    label4.Show();
                    txtPNum.Show();
                }
                else
                {
                    label8.Hide();
                    txtPtNum.Hide();
                    label9.Hide();
                    txtEE.Hide();
                    label4.Hide();
                    txtPNum.Hide();
                }
            }
        }


        /// <summary>
        /// This turns off the cross-thread check for what MatchThread still does from its own
        /// thread, such as reading txtEE; its writes to the controls go through UIInvoke.
        /// </summary>
        private void FrmMain_Load(object sender, System.EventArgs e)
        {
            //
            // 如果使用多线程，则匹配过程更新的图像不需要检查是否是跨线程
            //
            Control.CheckForIllegalCrossThreadCalls = false;


            //设置对话框初始路径
            openDlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            // Both dialogs start in the program's folder; after that, each keeps the folder the
            // user last chose.
            saveDlg.InitialDirectory = System.Windows.Forms.Application.StartupPath;
        }




        /// <summary>
        /// 显示图像时用到的滚动条的两个方法
        /// 
        /// 保持图像图像的居中，实际中发现多余
        /// 
        /// </summary>
        private void picModel_Resize(object sender, System.EventArgs e)
        {
            // Centres the picture in its panel: a 200-pixel-wide picture in the 260-pixel panel
            // gets Left = 30, while a 400-pixel picture gets −70, shifting it past the panel's
            // left edge.
            picModel.Left = (pnlModel.Width - picModel.Width) / 2;
            picModel.Top = (pnlModel.Height - picModel.Height) / 2;
        }

        /// <summary>
        /// Same centring for the search image in pnlMatch.
        /// </summary>
        private void picMatch_Resize(object sender, System.EventArgs e)
        {
            picMatch.Left = (pnlMatch.Width - picMatch.Width) / 2;
            picMatch.Top = (pnlMatch.Height - picMatch.Height) / 2;
        }

        /// <summary>
        /// Same centring for the result in pnlResult.
        /// </summary>
        private void picResult_Resize(object sender, System.EventArgs e)
        {
            picResult.Left = (pnlResult.Width - picResult.Width) / 2;
            picResult.Top = (pnlResult.Height - picResult.Height) / 2;
        }

        /// <summary>
        /// 双击查看
        /// 
        /// </summary>
        private void picModel_DoubleClick(object sender, System.EventArgs e)
        {
            // One handler serves all three picture boxes. The sender tells which one, and the
            // modal viewer gets that box's current image, which may be a scaled copy.
            new FrmImgView(((PictureBox)sender).Image).ShowDialog();
        }



        /// <summary>
        /// 图像处理的放大和缩小
        /// </summary>

        private void btnOut1_Click(object sender, System.EventArgs e)
        {
            if (picModel.Image == null) return;
            // Each step rescales from the original modelBmp to the shown size times 1.1, so the
            // picture is always resampled from the source rather than from a scaled copy. Sizes
            // compound and round: 100 becomes 110 and then 121, and a 0.9 step from 110 gives 99,
            // not 100. The scaled copy that is replaced is disposed; the source is kept.
            Image old = picModel.Image;
            picModel.Image  = new Bitmap(modelBmp, Convert.ToInt32(picModel.Image.Size.Width * 1.1f),
                                                 Convert.ToInt32(picModel.Image.Size.Height * 1.1f));
            if (old != modelBmp) old.Dispose();
        }

        /// <summary>
        /// Same steps as btnOut1 with a factor of 0.9, so 100 becomes 90 and then 81.
        /// </summary>
        private void btnIn1_Click(object sender, System.EventArgs e)
        {
            // Nothing to scale before an image is loaded.
            if (picModel.Image == null) return;
            Image old = picModel.Image;
            // Rounding stops shrinking at small sizes: 4 × 0.9 = 3.6 rounds back to 4, so a side
            // of 4 pixels never shrinks further.
            picModel.Image  = new Bitmap(modelBmp, Convert.ToInt32(picModel.Image.Size.Width * 0.9f),
                                         Convert.ToInt32(picModel.Image.Size.Height * 0.9f));
            // Only the scaled copy is freed; modelBmp still backs the match methods.
            if (old != modelBmp) old.Dispose();
        }

        /// <summary>
        /// Same as btnOut1 for the search image, always scaling from matchBmp.
        /// </summary>
        private void btnOut2_Click(object sender, System.EventArgs e)
        {
            if (picMatch.Image == null) return;
            Image old = picMatch.Image;
            picMatch.Image  = new Bitmap(matchBmp, Convert.ToInt32(picMatch.Image.Size.Width * 1.1f),
                                         Convert.ToInt32(picMatch.Image.Size.Height * 1.1f));
            // Frees the replaced scaled copy but never matchBmp itself.
            if (old != matchBmp) old.Dispose();
        }

        /// <summary>
        /// Shrinks the search image by 0.9 per click, from matchBmp.
        /// </summary>
        private void btnIn2_Click(object sender, System.EventArgs e)
        {
            if (picMatch.Image == null) return;
            Image old = picMatch.Image;
            picMatch.Image  = new Bitmap(matchBmp, Convert.ToInt32(picMatch.Image.Size.Width * 0.9f),
                                         Convert.ToInt32(picMatch.Image.Size.Height * 0.9f));
            if (old != matchBmp) old.Dispose();
        }

        /// <summary>
        /// Scales from resultBmp. After a new run, picResult shows resultBmp itself, so the next
        /// step starts from the new result's full size.
        /// </summary>
        private void btnOut3_Click(object sender, System.EventArgs e)
        {
            if (picResult.Image == null) return;
            Image old = picResult.Image;
            picResult.Image  = new Bitmap(resultBmp, Convert.ToInt32(picResult.Image.Size.Width * 1.1f),
                                         Convert.ToInt32(picResult.Image.Size.Height * 1.1f));
            if (old != resultBmp) old.Dispose();
        }

        /// <summary>
        /// Shrinks the result by 0.9 per click, from resultBmp.
        /// </summary>
        private void btnIn3_Click(object sender, System.EventArgs e)
        {
            if (picResult.Image == null) return;
            Image old = picResult.Image;
            picResult.Image  = new Bitmap(resultBmp, Convert.ToInt32(picResult.Image.Size.Width * 0.9f),
                                         Convert.ToInt32(picResult.Image.Size.Height * 0.9f));
            if (old != resultBmp) old.Dispose();
        }



        /// <summary>
        /// 匹配选择和参数设置对话框
        /// </summary>
        private void mnuAlgorithm_Click(object sender, System.EventArgs e)
        {
            // Modal. MatchThread reads CGlobal when a run starts, so the choice applies from the
            // next run.
            new FrmSelectAlgorithm().ShowDialog();
        }

        private void mnuParameter_Click(object sender, System.EventArgs e)
        {
            // Modal like the algorithm dialog; the parameters are read again by each run.
            new FrmParameter().ShowDialog();
        }

        private void mnuExit_Click(object sender, System.EventArgs e)
        {
            // Closing the main window ends the program; a running match thread is a background
            // thread and does not keep it alive.
            this.Close();
        }


        /// <summary>
        /// 显示关于“关于”的窗口
        /// </summary>
        private void mnuAbout_Click(object sender, System.EventArgs e)
        {
            new FrmAbout().ShowDialog();
        }





        /// <summary>
        /// 帮助菜单方法，启动帮助文档
        /// </summary>
        private void mnuManual_Click(object sender, System.EventArgs e)
        {
            // Opens help.chm from the program's own folder, whatever the current directory is.
            System.Windows.Forms.Help.ShowHelp(this,System.Windows.Forms.Application.StartupPath + "\\help.chm");
        }





        /// <summary>
        /// 保存图像
        /// </summary>
        private void mnuModelSaveAs_Click(object sender, System.EventArgs e)
        {
            // Without a template there is nothing to save, so the dialog is not shown.
            if (modelBmp == null) return;
            saveDlg.Title = "模板图另存为……";
            // Only an OK with a file name saves; the original modelBmp is written, not the scaled
            // copy.
            if (saveDlg.ShowDialog() == DialogResult.OK && saveDlg.FileName != "")
            {
                SaveImage(modelBmp);
            }
        }

        private void mnuMatchSaveAs_Click(object sender, System.EventArgs e)
        {
            // Without a search image there is nothing to save.
            if (matchBmp == null) return;
            saveDlg.Title = "匹配图另存为……";
            if (saveDlg.ShowDialog() == DialogResult.OK && saveDlg.FileName != "")
            {
                SaveImage(matchBmp);
            }
        }

        private void mnuSaveResult_Click(object sender, System.EventArgs e)
        {
            // resultBmp stays null until a run has drawn its result.
            if (resultBmp == null) return;
            saveDlg.Title = "保存匹配结果图";
            if (saveDlg.ShowDialog() == DialogResult.OK && saveDlg.FileName != "")
            {
                SaveImage(resultBmp);
            }
        }







        /// <summary>
        /// 按所选文件名的扩展名保存图像：.tif 存为 TIFF，.jpg 存为 JPEG，其余仍按图像原来的格式
        /// </summary>
        private void SaveImage(Image img)
        {
            // Lower-cased so that "A.TIF" is written as TIFF. ".tiff", ".jpeg" or a name with no
            // extension take the last branch.
            string ext = Path.GetExtension(saveDlg.FileName).ToLower();
            if (ext == ".tif")
                img.Save(saveDlg.FileName, ImageFormat.Tiff);
            else if (ext == ".jpg")
                img.Save(saveDlg.FileName, ImageFormat.Jpeg);
            else
                img.Save(saveDlg.FileName);
        }

        private void mnuShowImgInfo_Click(object sender, System.EventArgs e)
        {
            // The info and histogram windows both need both images; otherwise the menu item does
            // nothing.
            if( modelBmp==null || matchBmp==null )
                return;
            // Receives the paths as well, so it can show file details next to the bitmaps.
            new FrmImgInfo(modelPath, matchPath, modelBmp, matchBmp).ShowDialog();
        }

        private void mnuHistogram_Click(object sender, System.EventArgs e)
        {
            if( modelBmp==null || matchBmp==null )
                return;
            // Receives both source bitmaps, not the scaled copies.
            new FrmHistogram(modelBmp, matchBmp).ShowDialog();
        }






        /// <summary>
        /// 匹配结果界面显示设置对话框
        /// </summary>
        private void mnuResultFormat_Click(object sender, System.EventArgs e)
        {
            new FrmResultFormat().ShowDialog();
        }







        /// <summary>
        /// PSO算法
        /// </summary>
        private void Pso(int pNum, double ee)
        {
            //初始化粒子类，传入相关参数
            //modelBmp 待搜索的模板图像
            //matchBmp 相搜索的对象
            CPSO pso = new CPSO(pNum, new Bitmap(modelBmp), new Bitmap(matchBmp), ee);

            //进行具体的PSO搜索功能
            if(pso.BeginSearch())
            {
                //获取最终的匹配的结果，获取搜索时间
                int[,] arrResult  = pso.GetResult();          //[0,0]粒子值  [0,1]行  [0,2]列
                // CPSO gets its own copies of both bitmaps. Each row of GetResult is read as
                // value, column, row, and output appears only when BeginSearch returns true.
                int resultValue, resultCol, resultRow;
                resultValue = arrResult[0, 0];
                resultCol = arrResult[0, 1];
                resultRow = arrResult[0, 2];
                // The loop below indexes arrTime by particle, like the rows of arrResult, for rows
                // 0 to pNum − 1.
                string[] arrTime  = pso.GetTime();                           //[0] Total [1] Swarm [2] Display
                string resultTime = arrTime[0];

                if (CGlobal.showChk2)
                    AppendResult("模板图文件：" + modelPath + " \r\n");
                if(CGlobal.showChk3)
                    AppendResult("匹配图文件：" + matchPath + " \r\n\r\n");

                //循环，遍历每一个点
                for(int i=0; i<pNum; ++i)
                {
                    //当前粒子值比最大粒子值小，则更新最大值
                    if(resultValue<arrResult[i, 0])
                    {
                        // Keeps the particle with the largest value; strict < lets the first of
                        // equal values win, and row 0 can never replace itself.
                        resultValue = arrResult[i, 0];
                        resultCol   = arrResult[i, 1];
                        resultRow   = arrResult[i, 2];
                        resultTime  = arrTime[i];
                    }

                    //输出每一个匹配点的信息
                    if (CGlobal.showChk4)
                    {
                        // A particle with no time string still has its position printed.
                        if(arrTime[i]!=null)
                            AppendResult(arrTime[i]);
                        AppendResult("匹配位置：("+arrResult[i,1]+","+arrResult[i,2]+") \r\n");                
                        UIInvoke(txtResult.Update);
                    }
                    
                }// end of 匹配输出

                if (CGlobal.showChk6)
                    AppendResult("\r\n最佳匹配位置：("		+ resultCol + "," + resultRow +") \r\n");
                // Prints the time string of the winning particle with its first six characters
                // removed.
                if (CGlobal.showChk5) 
                    AppendResult("耗时：" + resultTime.Substring(6));
                UIInvoke(txtResult.Update);


                //根据返回的匹配的score值，画上匹配的位置，显示图像
                resultBmp = new Bitmap(matchBmp);
                // Draws the frame the same way as SSDA, at the position reported by CPSO.
                for (int i=0; i<modelBmp.Size.Width; ++i)
                {
                    for (int j=0; j<modelBmp.Size.Height; ++j)
                    {
                        resultBmp.SetPixel(resultCol+i, resultRow+j, modelBmp.GetPixel(i, j));
                        resultBmp.SetPixel(resultCol, resultRow+j, Color.White);
                        resultBmp.SetPixel(resultCol+modelBmp.Size.Width, resultRow+j, Color.White);
                    }
                    resultBmp.SetPixel(resultCol+i, resultRow, Color.White);
                    resultBmp.SetPixel(resultCol+i, resultRow+modelBmp.Size.Height, Color.White);
                }
                // Handing the bitmap to the UI thread makes the picture box show it.
                UIInvoke(delegate { picResult.Image = resultBmp; });

            }// end of (pso.BeginSearch())

        }// end of PSO 实现方法




        /// <summary>
        /// 基于空域算法
        /// </summary>
        private void SSDA(double ee)
        {
            //获取当前模板图以及待匹配图的尺寸
            Size lsModel = modelBmp.Size;
            Size lsMatch = matchBmp.Size;

            //准备含匹配信息的二维数组
            int h = lsMatch.Width  - lsModel.Width;
            // pMatch[x, y] scores the template with its top-left corner at (x, y). A 300 × 200
            // image and a 50 × 40 template give 250 × 160 offsets.
            int v = lsMatch.Height - lsModel.Height;
            int[,] pMatch = new int[h, v];

            //开始计时
            DateTime startTime = DateTime.Now;

            //执行离散匹配运算，区域块
            for (int x=0; x<h; x++)
            {
                for (int y=0; y<v; y++)
                {
                    // Counts compared pixels, including the one that pushes the sum past ee. If
                    // the sum never passes it, the count is the full area, e.g. 2000 for a 50 × 40
                    // template.
                    int tmpIndex = 0;
                    double tmpValue = 0;

                    for (int i=0; i<lsModel.Width; i++)
                    {
                        for (int j=0; j<lsModel.Height; j++)
                        {
                            // Example with ee = 256: red differences of 100 and 200 give 300 after
                            // the second pixel, so the loops stop and the score is 2.
                            tmpIndex++;
                            // Only the red channel is compared; for grey images it equals the grey
                            // level.
                            Color ppModel = modelBmp.GetPixel(i, j);
                            Color ppMatch = matchBmp.GetPixel(i+x, j+y);
                            tmpValue += Math.Abs((Convert.ToDouble(ppModel.R) - Convert.ToDouble(ppMatch.R)));
                            if (tmpValue > ee){
                                //将从其中跳出
                                break;
                            }
                        }
                        // Carries the inner break out of the column loop, so the offset is
                        // finished.
                        if (tmpValue > ee) break;
                    }
                    pMatch[x, y] = tmpIndex;
                }
            }

            //记录时间，并直接显示在消息框中
            DateTime endTime = DateTime.Now;
            // The time covers only the offset scan, not the best-position search or the drawing.
            TimeSpan ts = endTime - startTime;
            if (CGlobal.showChk2)
                AppendResult("模板图文件：" + modelPath + " \r\n");
            if (CGlobal.showChk3)
                AppendResult("匹配图文件：" + matchPath + " \r\n\r\n");

            if (CGlobal.showChk5)
            {
                AppendResult("耗时：" + ts.TotalSeconds.ToString("0.000000") + " 秒\r\n");
                UIInvoke(txtResult.Update);
            }

            
            //遍历匹配的结果，找到相似度最大的图像块
            int maxX = 0;
            int maxY = 0;
            // The highest count wins. Strict < keeps the first hit in scan order, so among ties
            // the smallest x wins, then the smallest y.
            int maxValue = pMatch[0, 0];
            for (int i=0; i<h; i++)
            {
                for (int j=0; j<v; j++)
                {
                    if (maxValue < pMatch[i, j])
                    {
                        maxValue = pMatch[i, j];
                        maxX = i;
                        maxY = j;
                    }
                }
            }


            //加白框显示匹配结果
            if (CGlobal.showChk6)
            {
                AppendResult("匹配位置：(" + maxX + "," + maxY + ") \r\n");
                UIInvoke(txtResult.Update);
            }

            // Drawing on a copy leaves matchBmp unchanged for later runs.
            resultBmp = new Bitmap(matchBmp);

            for (int i=0; i<lsModel.Width; ++i)
            {
                for (int j=0; j<lsModel.Height; ++j)
                {
                    // Pastes the template and draws white lines at columns maxX and maxX + width
                    // and rows maxY and maxY + height. The left and top lines cover the template's
                    // first column and row; the right and bottom lines lie one pixel outside it.
                    resultBmp.SetPixel(maxX+i, maxY+j, modelBmp.GetPixel(i, j));
                    resultBmp.SetPixel(maxX, maxY+j, Color.White);                  //此种做法做出的边框并没有抗锯齿的效果
                    resultBmp.SetPixel(maxX+lsModel.Width, maxY+j, Color.White);
                }
                resultBmp.SetPixel(maxX+i, maxY, Color.White);
                resultBmp.SetPixel(maxX+i, maxY+lsModel.Height, Color.White);
            }
            // The picture box is set on the UI thread.
            UIInvoke(delegate { picResult.Image = resultBmp; });
        }// end of SSDA




        /// <summary>
        /// 小波
        /// 已经确定之后再使用SSDA算法（全局算法）
        /// </summary>
        private void Wave(int dept, int posNum, double eeTop, double eeButtom)
        {
            //将尺度换算为缩放倍数
            if (dept >= 0)
                dept = Convert.ToInt32(Math.Pow(2, dept));
            else
                return;


            //如果当前的尺度下的模板图小于16*16大小，则提示，不做小波的匹配计算
            if (modelBmp.Size.Width / dept < 16 || modelBmp.Size.Height / dept < 16)
            {	
                // Shown from the worker thread. For example, depth 2 gives factor 4 and turns a
                // 100 × 80 template into 25 × 20, which passes, while depth 3 gives 12 × 10, which
                // is refused.
                MessageBox.Show("所选的图片不适合在本尺度下匹配！", "消息", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            //初始化相关的初始变量
            Bitmap modelBmp_d = new Bitmap(modelBmp, modelBmp.Size.Width / dept, modelBmp.Size.Height / dept);
            // Integer division drops the remainder, so a 102-pixel side at factor 4 becomes 25.
            Bitmap matchBmp_d = new Bitmap(matchBmp, matchBmp.Size.Width / dept, matchBmp.Size.Height / dept);

            Size lsModel = modelBmp_d.Size;
            Size lsMatch = matchBmp_d.Size;

            // Offsets counted on the shrunken images; CheckPt maps them back by multiplying by
            // dept.
            int h = lsMatch.Width  - lsModel.Width;
            int v = lsMatch.Height - lsModel.Height;
            int[,] pMatch = new int[h, v];

            //展示匹配算法的数值
            if (CGlobal.showChk2)
                AppendResult("模板图文件：" + modelPath + " \r\n");
            if (CGlobal.showChk3)
                AppendResult("匹配图文件：" + matchPath + " \r\n\r\n");


            //记录算法开始时间，用于最后进行性能估计
            DateTime startTime = DateTime.Now;


            //================================第一步，SSDA算法=====================
            //执行区域匹配的SSDA算法
            for (int x=0; x<h; x++)
            {
                for (int y=0; y<v; y++)
                {
                    int tmpIndex = 0;
                    double tmpValue = 0;

                    for (int i=0; i<lsModel.Width; i++)
                    {
                        for (int j=0; j<lsModel.Height; j++)
                        {
                            tmpIndex++;
                            Color ppModel = modelBmp_d.GetPixel(i, j);
                            Color ppMatch = matchBmp_d.GetPixel(i+x, j+y);
                            tmpValue += Math.Abs((Convert.ToDouble(ppModel.R) - Convert.ToDouble(ppMatch.R)));
                            // Same early stop as SSDA, using the coarse threshold eeTop.
                            if (tmpValue > eeTop) break;
                        }
                        if (tmpValue > eeTop) break;
                    }
                    pMatch[x, y] = tmpIndex;
                }
            }
            // The shrunken copies are no longer needed once their scores are in pMatch.
            modelBmp_d.Dispose();
            matchBmp_d.Dispose();



            //========================粗略匹配的结果=========================

            //查找当前算法的位置匹配指数最高的前几位的坐标，构造成数组，记得按降序的顺序依次填进去
            //元素数目由posNum控制
            int[,] pMatch2 = new int[posNum, 3];

            // Keeps the posNum highest scores in descending order. With posNum 3 and scores 5, 9,
            // 7, the list becomes [5], then [9, 5], then [9, 7, 5]. A score equal to an entry goes
            // below it, and every coarse score is at least 1, so all slots fill when there are
            // enough offsets.
            for (int col = 0; col < pMatch.GetLength(0); col++)
            {
                for (int row = 0; row < pMatch.GetLength(1); row++)
                {
                    for (int p = 0; p<posNum; ++p)
                    {
                        //这是一个比较的过程，也就是筛选的过程
                        if (pMatch[col, row] > pMatch2[p, 0])
                        {
                            // Shifts the entries from p onward down one slot, dropping the last,
                            // to make room at p.
                            int count = posNum-1;
                            while (count > p)
                            {
                                pMatch2[count, 0] = pMatch2[count-1, 0];
                                pMatch2[count, 1] = pMatch2[count-1, 1];
                                pMatch2[count, 2] = pMatch2[count-1, 2];
                                --count;
                            }
                            pMatch2[p, 0] = pMatch[col, row];
                            pMatch2[p, 1] = col;
                            pMatch2[p, 2] = row;
                            break;
                        }
                    }
                }
            }


            //================第二阶段，在原图上局部匹配======================
            int[] tmpPMatch2 = CheckPt(dept, pMatch2[0, 1], pMatch2[0, 2], eeButtom);
            // The best coarse position is refined first and becomes the one to beat.
            if (CGlobal.showChk4)
            {
                AppendResult("粗匹配位置0：(" + pMatch2[0, 1] + "," + pMatch2[0, 2] + ") \r\n");
            }
            for (int p=1; p<posNum; ++p)
            {
                // Each further coarse position is refined at full size with the fine threshold
                // eeButtom.
                int[] pp = CheckPt(dept, pMatch2[p, 1], pMatch2[p, 2], eeButtom);			
                if (CGlobal.showChk4)
                {
                    AppendResult("粗匹配位置" + p + "：(" + pMatch2[p, 1] + "," + pMatch2[p, 2] + ") \r\n");
                }

                //如果下面一个位置的匹配程度更高，那么就更新为相对比较大的值
                if (tmpPMatch2[0] < pp[0])
                {
                    // Strict < lets the earlier coarse candidate keep a tie.
                    tmpPMatch2[0] = pp[0];
                    tmpPMatch2[1] = pp[1];
                    tmpPMatch2[2] = pp[2];
                }
            }

            //使用记录程序的运行时间
            DateTime endTime = DateTime.Now;
            // Includes the coarse scan, ranking and refinements, and the waits on the UI thread
            // for the coarse-position lines.
            TimeSpan ts = endTime - startTime;
            if (CGlobal.showChk5) AppendResult("\r\n\r\n耗时：" + ts.TotalSeconds.ToString("0.000000") + " 秒\r\n");



            //计算匹配的响应，在原图上叠加出模板图，以此验证匹配算法的正确性
            int maxX = tmpPMatch2[1];
            // Full-resolution coordinates, taken from CheckPt.
            int maxY = tmpPMatch2[2];
            if (CGlobal.showChk6)
            {
                AppendResult("匹配位置：("		+ maxX + ","		+ maxY + ") \r\n");
                UIInvoke(txtResult.Update);		
            }

            // Same framed paste as in SSDA, on a fresh copy of matchBmp.
            resultBmp = new Bitmap(matchBmp);

            for (int i=0; i<modelBmp.Size.Width; ++i)
            {
                for (int j=0; j<modelBmp.Size.Height; ++j)
                {
                    resultBmp.SetPixel(maxX+i, maxY+j, modelBmp.GetPixel(i, j));
                    resultBmp.SetPixel(maxX, maxY+j, Color.White);
                    resultBmp.SetPixel(maxX+modelBmp.Size.Width, maxY+j, Color.White);
                }
                resultBmp.SetPixel(maxX+i, maxY, Color.White);
                resultBmp.SetPixel(maxX+i, maxY+modelBmp.Size.Height, Color.White);
            }
            UIInvoke(delegate { picResult.Image = resultBmp; });

        }



        /// <summary>
        /// 在指定的范围内再次进行匹配
        /// </summary>
        /// <param name="dept">小波的乘数</param>
        /// <param name="posCol">粗匹配位置的列</param>
        /// <param name="posRow">粗匹配位置的行</param>
        /// <param name="ee">阈值</param>
        /// <returns>返回最佳响应值及其位置</returns>
        private int[] CheckPt(int dept, int posCol, int posRow, double ee)
        {
            // Search window side is 2 × dept, e.g. 8 for dept 4, and is cut to the offset range:
            // an image only 5 pixels wider than the template gives w = 5.
            int w = dept*2;
            int h = dept*2;
            if (w > matchBmp.Size.Width - modelBmp.Size.Width)
                w = matchBmp.Size.Width - modelBmp.Size.Width;
            if (h > matchBmp.Size.Height - modelBmp.Size.Height)
                h = matchBmp.Size.Height - modelBmp.Size.Height;

            int[,] pMatch = new int[w, h];

            //将粗匹配位置换算到原图上，作为局部搜索的起点
            int startCol = posCol * dept - dept ;
            // The search starts one factor before the scaled coarse position. With dept = 4 and
            // coarse column 10 it covers columns 36 to 43 around the scaled 40. Starts are clamped
            // to the last window that fits in the image, and then to 0.
            int startRow = posRow * dept - dept;
            // These clamps keep startCol + w − 1 at most matchBmp width − template width − 1, so
            // the frame drawn later, one pixel outside the template, still fits.
            if (startCol > matchBmp.Size.Width - modelBmp.Size.Width - w)
                startCol = matchBmp.Size.Width - modelBmp.Size.Width - w;
            if (startRow > matchBmp.Size.Height - modelBmp.Size.Height - h)
                startRow = matchBmp.Size.Height - modelBmp.Size.Height - h;
            if (startCol < 0)
                startCol = 0;
            if (startRow < 0)
                startRow = 0;

            //循环行累计
            for (int col = 0; col < w; col++)
            {
                for (int row = 0; row < h; row++)
                {
                    // The same early-stop count as SSDA, at full resolution with threshold ee.
                    int index = 0;
                    double sum = 0;

                    //遍历搜索所在的决策域
                    for (int i = 0; i < modelBmp.Size.Width; i++)
                    {
                        for (int j = 0; j < modelBmp.Size.Height; j++)
                        {
                            index++;
                            Color ppModel = modelBmp.GetPixel(i, j);
                            // Offsets are absolute: the window start plus the cell inside the
                            // window.
                            Color ppMatch = matchBmp.GetPixel(i + startCol + col, j + startRow + row);
                            sum+= System.Math.Abs((Convert.ToDouble(ppModel.R) - Convert.ToDouble(ppMatch.R)));
                            if (sum > ee)
                                break;
                        }
                        if (sum > ee)
                            break;
                    }
                    pMatch[col, row] = index;
                }
            }



            //找出局部区域中的最佳匹配位置
            int[] retData = new int[3];
            for (int col = 0; col < w; col++)
            {
                for (int row = 0; row < h; row++)
                {
                    // retData[0] starts at 0 and every count is at least 1, so the first cell
                    // always sets a position when the window is not empty.
                    if(retData[0] < pMatch[col, row])
                    {
                        retData[0] = pMatch[col, row];
                        retData[1] = startCol + col;
                        retData[2] = startRow + row;
                    }
                }
            }
            // Returns the count, column and row in full-image coordinates.
            return retData;
        }



        /// <summary>
        /// 灰度投影变换，改进的方法
        /// 
        /// 此为X方向的投影变换
        /// 
        /// </summary>
        private void Wave_Projection(int dept,int posNum)
        {
            //将尺度换算为缩放倍数
            if(dept>=0)
                dept = Convert.ToInt32(Math.Pow(2,dept));
            else
                return;


            //如果当前的尺度下的模板图小于16*16大小，则提示，不做小波的匹配计算
            if (modelBmp.Size.Width / dept < 16 || modelBmp.Size.Height / dept < 16)
            {	
                MessageBox.Show("所选的图片不适合在本尺度下匹配！", "消息", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            //初始化相关的初始变量
            Bitmap modelBmp_d = new Bitmap(modelBmp, modelBmp.Size.Width / dept, modelBmp.Size.Height / dept);
            // Shrunk by the same factor as in Wave; the 16-pixel check above keeps the shrunken
            // template usable.
            Bitmap matchBmp_d = new Bitmap(matchBmp, matchBmp.Size.Width / dept, matchBmp.Size.Height / dept);

            Size lsModel = modelBmp_d.Size;
            Size lsMatch = matchBmp_d.Size;

            int h = lsMatch.Width  - lsModel.Width;
            int v = lsMatch.Height - lsModel.Height;
            // Scores per shrunken offset, as in Wave, but counted in columns instead of pixels.
            int[,] pMatch = new int[h, v];


            //记录算法开始时间，用于最后进行性能估计
            DateTime startTime = DateTime.Now;


            //阈值的读取
            double ee = Convert.ToDouble(txtEE.Text);


            //================================第一步，投影变换=====================
            //求解出模板图的X方向的投影
            //------------------x方向-----------------
            //取出X方向各列灰度之和
            int[] xModel = ProjectionX(modelBmp_d, 0, 0, lsModel.Width, lsModel.Height);		

            // ee is read from txtEE before the scan on the worker thread. It serves as the column
            // threshold here and as the pixel threshold in CheckPt. xModel holds the red sum of
            // each column of the shrunken template.
            for (int x=0; x<h; x++)
            {
                for (int y=0; y<v; y++)
                {
                    int tmpIndex = 0;
                    double tmpValue = 0;

                    //提取每列的灰度之和的比较部分
                    int[] pix_x = new int[lsModel.Width];
                    // The column sums are rebuilt from scratch for each offset; with a height of
                    // 20 each sum lies between 0 and 5100.
                    for (int i=0; i<lsModel.Width; i++)
                    {
                        for (int j=0; j<lsModel.Height; j++)
                        {
                            Color pix = matchBmp_d.GetPixel(i + x, j + y);
                            pix_x[i]  = pix_x[i] + pix.R;
                        }

                        // A column whose running total passes ee is not counted, unlike SSDA, so
                        // an offset can score 0 when its first column already differs by more than
                        // ee.
                        tmpValue += Math.Abs(xModel[i] - pix_x[i]);
                        if (tmpValue > ee) 
                        {
                            break;
                        }
                        else 
                        {
                            tmpIndex += 1;
                        }
                    }
                    // The score is the number of leading columns that stay within ee, from 0 up to
                    // the template width.
                    pMatch[x, y] = tmpIndex;
                }
            }
            modelBmp_d.Dispose();
            matchBmp_d.Dispose();



            //====================第二步，SSDA算法=========================
            //具体过程：粗匹配点、局部重建、SSDA匹配


            //查找当前算法的位置匹配指数最高的前几位的坐标，构造成数组，记得按降序的顺序依次填进去
            //元素数目由posNum控制
            int[,] pMatch2 = new int[posNum, 3];

            // Same top-posNum insertion as in Wave. Scores of 0 never enter, so any slot left
            // unfilled stays (0, 0, 0) and CheckPt refines around the top-left corner.
            for (int col = 0; col < pMatch.GetLength(0); col++)
            {
                for (int row = 0; row < pMatch.GetLength(1); row++)
                {
                    for (int p = 0; p<posNum; ++p)
                    {
                        //这是一个比较的过程，也就是筛选的过程
                        if (pMatch[col, row] > pMatch2[p, 0])
                        {
                            int count = posNum-1;
                            while (count > p)
                            {
                                pMatch2[count, 0] = pMatch2[count-1, 0];
                                pMatch2[count, 1] = pMatch2[count-1, 1];
                                pMatch2[count, 2] = pMatch2[count-1, 2];
                                --count;
                            }
                            pMatch2[p, 0] = pMatch[col, row];
                            pMatch2[p, 1] = col;
                            pMatch2[p, 2] = row;
                            break;
                        }
                    }
                }
            }


            //================第二阶段，在原图上局部匹配======================
            int[] tmpPMatch2 = CheckPt(dept, pMatch2[0, 1], pMatch2[0, 2], ee);
            // Unlike Wave, these lines are printed whatever the display options are.
            AppendResult("粗匹配位置0：(" + pMatch2[0, 1] + "," + pMatch2[0, 2] + ") \r\n");

            for (int p=1; p<posNum; ++p)
            {
                int[] pp = CheckPt(dept, pMatch2[p, 1], pMatch2[p, 2], ee);	
                AppendResult("粗匹配位置" + p + "：(" + pMatch2[p, 1] + "," + pMatch2[p, 2] + ") \r\n");

                if (tmpPMatch2[0] < pp[0])
                {
                    tmpPMatch2[0] = pp[0];
                    tmpPMatch2[1] = pp[1];
                    tmpPMatch2[2] = pp[2];
                }
            }



            //使用记录程序的运行时间
            DateTime endTime = DateTime.Now;
            TimeSpan ts = endTime - startTime;
            // The time covers projection, ranking and refinement, and is always printed.
            AppendResult("\r\n\r\n耗时：" + ts.TotalSeconds.ToString("0.000000") + " 秒\r\n");



            //计算匹配的响应，在原图上叠加出模板图，以此验证匹配算法的正确性
            int maxX = tmpPMatch2[1];
            int maxY = tmpPMatch2[2];
            // Full-resolution position from CheckPt, always printed.
            AppendResult("匹配位置：("		+ maxX + ","		+ maxY + ") \r\n");
            UIInvoke(txtResult.Update);		

            // Same framed paste as in SSDA on a fresh copy of matchBmp.
            resultBmp = new Bitmap(matchBmp);

            for (int i=0; i<modelBmp.Size.Width; ++i)
            {
                for (int j=0; j<modelBmp.Size.Height; ++j)
                {
                    resultBmp.SetPixel(maxX+i, maxY+j, modelBmp.GetPixel(i, j));
                    resultBmp.SetPixel(maxX, maxY+j, Color.White);
                    resultBmp.SetPixel(maxX+modelBmp.Size.Width, maxY+j, Color.White);
                }
                resultBmp.SetPixel(maxX+i, maxY, Color.White);
                resultBmp.SetPixel(maxX+i, maxY+modelBmp.Size.Height, Color.White);
            }
            UIInvoke(delegate { picResult.Image = resultBmp; });

        }// -------Wave_Projection Method








        /// <summary>
        /// 获取图像X方向的投影变换
        /// </summary>
        /// <param name="bmp">传入需要投影变换的图像</param>
        /// <param name="x">X坐标</param>
        /// <param name="y">Y坐标</param>
        /// <param name="width">图像宽度</param>
        /// <param name="height">图像高度</param>
        /// <returns>投影变换的数据</returns>
        private int[] ProjectionX(Bitmap bmp, int x, int y, int width, int height)
        {
            // One entry per column: the sum of the red values of height pixels starting at (x, y),
            // so a column of 10, 20 and 30 gives 60. The caller keeps x + width and y + height
            // inside bmp.
            int[] arr = new int[width];
            for (int i=0; i<width; ++i)
            {
                for (int j=0; j<height; ++j)
                {
                    arr[i] = arr[i] + bmp.GetPixel(x + i, y + j).R;
                }
            }
            // The array length equals width, which Wave_Projection indexes in step with its own
            // column sums.
            return arr;
        }

    }
}
