/*
 * Shows a score sheet for five drill categories (addition, subtraction, multiplication, division
 * and consumption-tax calculation), each at three levels. It reads the counts from the static
 * arrays Form1.seiseki_ques, Form1.seiseki_ok and Form1.seiseki_time, indexed [category, level].
 * On load it draws a gradient title into pictureBox1, builds a full-width text report in
 * richTextBox1 and paints the five tables into a bitmap held by pictureBox3. Each clear button
 * zeroes one category, or all of them, rewrites the score file named by Form1.seiseki_name, then
 * redraws the tables and rebuilds the text. Printing pages the report text through printDocument1,
 * keeping the unprinted remainder in the strings field between PrintPage calls.
 */
namespace WindowsApplication5
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Drawing.Drawing2D;
	using System.Drawing.Printing;
	using System.Globalization;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using System.IO;
	using System.Text;
	using Microsoft.VisualBasic;

	public class Form10 : Form
	{
		/// <summary>
		/// Native Windows sound call: Beep passes 0, and the load and delete-prompt code passes 1.
		/// </summary>
		[DllImport("user32.dll" )]
		private static extern int MessageBeep(uint n );
		///<summary> 
		///Form10 の説明
		///</summary>
		public Form10()
		{
			InitializeComponent();
		}
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.PictureBox pictureBox0;

		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose's null
		/// check skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region フォーム デザイナサポートに必要なメソッドです。コード エディタで変更しないでください。
		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。コードエディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form10));
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.pictureBox0 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.button_allcls = new System.Windows.Forms.Button();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.button_cls1 = new System.Windows.Forms.Button();
			this.button_cls3 = new System.Windows.Forms.Button();
			this.button_cls5 = new System.Windows.Forms.Button();
			this.button_cls2 = new System.Windows.Forms.Button();
			this.button_cls4 = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.SuspendLayout();
			// 
			// button2
			// 
			this.button2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button2.BackgroundImage")));
			this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.button2.ForeColor = System.Drawing.Color.Red;
			this.button2.Location = new System.Drawing.Point(16, 320);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(40, 23);
			this.button2.TabIndex = 16;
			this.button2.Text = "印刷";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button1
			// 
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.button1.ForeColor = System.Drawing.Color.Black;
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.Location = new System.Drawing.Point(232, 320);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(120, 23);
			this.button1.TabIndex = 13;
			this.button1.Text = "OK";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// pictureBox0
			// 
			this.pictureBox0.Location = new System.Drawing.Point(424, 200);
			this.pictureBox0.Name = "pictureBox0";
			this.pictureBox0.Size = new System.Drawing.Size(88, 80);
			this.pictureBox0.TabIndex = 12;
			this.pictureBox0.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox3.Cursor = System.Windows.Forms.Cursors.Default;
			this.pictureBox3.Location = new System.Drawing.Point(8, 48);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(568, 264);
			this.pictureBox3.TabIndex = 20;
			this.pictureBox3.TabStop = false;
			// 
			// button_allcls
			// 
			this.button_allcls.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_allcls.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.button_allcls.ForeColor = System.Drawing.Color.Black;
			this.button_allcls.Image = ((System.Drawing.Image)(resources.GetObject("button_allcls.Image")));
			this.button_allcls.Location = new System.Drawing.Point(448, 280);
			this.button_allcls.Name = "button_allcls";
			this.button_allcls.Size = new System.Drawing.Size(120, 23);
			this.button_allcls.TabIndex = 22;
			this.button_allcls.Text = "すべてクリア";
			this.button_allcls.Click += new System.EventHandler(this.button_allcls_Click);
			// 
			// richTextBox1
			// 
			this.richTextBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.richTextBox1.Font = new System.Drawing.Font("ＭＳ 明朝", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.richTextBox1.Location = new System.Drawing.Point(592, 88);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
			this.richTextBox1.Size = new System.Drawing.Size(488, 184);
			this.richTextBox1.TabIndex = 15;
			this.richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			// 
			// button_cls1
			// 
			this.button_cls1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_cls1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.button_cls1.ForeColor = System.Drawing.Color.Black;
			this.button_cls1.Image = ((System.Drawing.Image)(resources.GetObject("button_cls1.Image")));
			this.button_cls1.Location = new System.Drawing.Point(150, 50);
			this.button_cls1.Name = "button_cls1";
			this.button_cls1.Size = new System.Drawing.Size(40, 18);
			this.button_cls1.TabIndex = 23;
			this.button_cls1.Text = "クリア";
			this.button_cls1.Click += new System.EventHandler(this.button_cls1_Click);
			// 
			// button_cls3
			// 
			this.button_cls3.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_cls3.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.button_cls3.ForeColor = System.Drawing.Color.Black;
			this.button_cls3.Image = ((System.Drawing.Image)(resources.GetObject("button_cls3.Image")));
			this.button_cls3.Location = new System.Drawing.Point(335, 50);
			this.button_cls3.Name = "button_cls3";
			this.button_cls3.Size = new System.Drawing.Size(40, 18);
			this.button_cls3.TabIndex = 24;
			this.button_cls3.Text = "クリア";
			this.button_cls3.Click += new System.EventHandler(this.button_cls3_Click);
			// 
			// button_cls5
			// 
			this.button_cls5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_cls5.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.button_cls5.ForeColor = System.Drawing.Color.Black;
			this.button_cls5.Image = ((System.Drawing.Image)(resources.GetObject("button_cls5.Image")));
			this.button_cls5.Location = new System.Drawing.Point(520, 50);
			this.button_cls5.Name = "button_cls5";
			this.button_cls5.Size = new System.Drawing.Size(40, 18);
			this.button_cls5.TabIndex = 25;
			this.button_cls5.Text = "クリア";
			this.button_cls5.Click += new System.EventHandler(this.button_cls5_Click);
			// 
			// button_cls2
			// 
			this.button_cls2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_cls2.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.button_cls2.ForeColor = System.Drawing.Color.Black;
			this.button_cls2.Image = ((System.Drawing.Image)(resources.GetObject("button_cls2.Image")));
			this.button_cls2.Location = new System.Drawing.Point(150, 180);
			this.button_cls2.Name = "button_cls2";
			this.button_cls2.Size = new System.Drawing.Size(40, 18);
			this.button_cls2.TabIndex = 26;
			this.button_cls2.Text = "クリア";
			this.button_cls2.Click += new System.EventHandler(this.button_cls2_Click);
			// 
			// button_cls4
			// 
			this.button_cls4.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_cls4.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(128)));
			this.button_cls4.ForeColor = System.Drawing.Color.Black;
			this.button_cls4.Image = ((System.Drawing.Image)(resources.GetObject("button_cls4.Image")));
			this.button_cls4.Location = new System.Drawing.Point(335, 180);
			this.button_cls4.Name = "button_cls4";
			this.button_cls4.Size = new System.Drawing.Size(40, 18);
			this.button_cls4.TabIndex = 27;
			this.button_cls4.Text = "クリア";
			this.button_cls4.Click += new System.EventHandler(this.button_cls4_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(192, 4);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(192, 40);
			this.pictureBox1.TabIndex = 28;
			this.pictureBox1.TabStop = false;
			// 
			// printDocument1
			// 
			this.printDocument1.EndPrint += new PrintEventHandler(this.printDocument1_EndPrint);
			this.printDocument1.PrintPage += new PrintPageEventHandler(this.printDocument1_PrintPage);
			// 
			// Form10
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(584, 350);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.button_cls4);
			this.Controls.Add(this.button_cls2);
			this.Controls.Add(this.button_cls5);
			this.Controls.Add(this.button_cls3);
			this.Controls.Add(this.button_cls1);
			this.Controls.Add(this.button_allcls);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.pictureBox0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form10";
			this.Text = "成績表";
			this.Load += new System.EventHandler(this.Form10_Load);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Static, so it can be called without a Form10 instance.
		/// </summary>
		public static void Beep()
		{
			MessageBeep(0);
		}

		private void Form10_Load(object sender, System.EventArgs e)
		{
			// Centres the form on the primary screen's working area: for a working height of 1040
			// and a form height of 376, Top is (1040-376)/2 = 332.
			this.Top  = (Screen.PrimaryScreen.WorkingArea.Height-this.Height)/2;
			this.Left = (Screen.PrimaryScreen.WorkingArea.Width-this.Width)/2;

			MessageBeep(1);

			this.TopMost =true;

			// Opacity comes from Form1.toushi read as a percentage only when Form1.tou_chack is
			// non-zero: for toushi 80, Opacity is 0.8. For tou_chack 0 the form is fully opaque.
			if(Form1.tou_chack==0){this.Opacity=1;}
			else
			{
				this.Opacity=1.0 * Form1.toushi/100;
			}

			pictureBox3.BackColor = Color.Transparent;
			pictureBox1.BackColor = Color.Transparent;
			// The style-0 call must come first because it creates pictureBox1's bitmap. The
			// style-1 call draws onto that bitmap, so this offset darker copy becomes a shadow
			// under the lighter title.
			this.printgrd_string(" 成績表",18, 2,"DarkCyan" ,"LightGray",40,0);
			this.printgrd_string(" 成績表",17, 0,"Aquamarine","Lavender" ,40,1);
			seiseki_meg();
			tensuu_set();

		}

		private void tensuu_set()
		{
			// seiseki_set makes a new blank bitmap on each call so that numbers from before a clear
			// are not left under the new ones.
			seiseki_set();
			ten_set( 0, 0 ,  0);
			ten_set( 1, 0 ,130);
			ten_set( 2,185,  0);
			ten_set( 3,185,130);
			ten_set( 4,370,  0);			
		}
		/// <summary>
		/// Writes the numbers for category i into its table. (topx, topy) is the box_set origin of
		/// the same category minus (5, 20): for example, (185,130) goes with the box at (190,150).
		/// Levels k = 0..2 go in rows 20 pixels apart starting at topy+43, and the total goes at
		/// topy+103. Each value is right-aligned to six characters.
		/// </summary>
		private void ten_set(int i ,int topx , int topy )
		{
			int wk_ques_goukei=0;
			int wk_ok_goukei=0;
			double wk_double_goukei=0;
			for(int k=0; k<3 ; k++)
			{
				
				wk_ques_goukei=wk_ques_goukei+Form1.seiseki_ques[i,k];
				wk_ok_goukei=wk_ok_goukei+Form1.seiseki_ok[i,k];
				// With 7 correct out of 10 this gives 0.7, then 70 after the next line. With 0
				// questions the division gives NaN (0/0) or infinity (n/0), and the checks below
				// turn those into "-".
				wk_double_goukei  = 1.0*Form1.seiseki_ok[i,k]/(1.0*Form1.seiseki_ques[i,k]);
				wk_double_goukei=wk_double_goukei * 100;
				
				// "f0" rounds to a whole number: 2 out of 3 gives 66.67, which prints as "67".
				string str = wk_double_goukei.ToString("f0");
				// ToString gives the current culture's own infinity and NaN symbols, so they are
				// compared with those.
				if(NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol==str){str = "-";}
				if(NumberFormatInfo.CurrentInfo.NaNSymbol==str){str = "-";}
				print_string(Form1.seiseki_ques[i,k].ToString(),topx+39,topy+ 43+k*20,"Black",9,6);
				print_string(Form1.seiseki_ok[i,k].ToString()  ,topx+81,topy+ 43+k*20,"Black",9,6);
				print_string(str+"%"                          ,topx+126,topy+ 43+k*20,"Black",9,6);
			}
			// The total row sums the three levels. Its rate comes from these sums, not from
			// averaging the level rates.
			print_string(wk_ques_goukei.ToString()               ,topx+39,topy+ 43+60,"Black",9,6);
			print_string(wk_ok_goukei.ToString()                 ,topx+81,topy+ 43+60,"Black",9,6);
			wk_double_goukei  = (1.0*wk_ok_goukei/(1.0*wk_ques_goukei));
			wk_double_goukei=wk_double_goukei * 100;
				
			string str2 = wk_double_goukei.ToString("f0");
			if(NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol==str2){str2 = "-";}
			if(NumberFormatInfo.CurrentInfo.NaNSymbol==str2){str2 = "-";}
			print_string(str2+"%"                                   ,topx+126,topy+ 43+60,"Black",9,6);
			
		}
		/// <summary>
		/// Replaces pictureBox3's image with a new, fully transparent bitmap of the box's size and
		/// draws the five empty tables and their headings onto it. Every later print_string and
		/// pic_Paint call draws onto this bitmap.
		/// </summary>
		private void seiseki_set()
		{

			pictureBox3.Image = new Bitmap(pictureBox3.Width,pictureBox3.Height);
			box_set(5   , 20);
			// Each heading is drawn twice, 2 pixels right and 1 pixel down for the first copy, so
			// the darker first pass shows as a shadow behind the second.
			printbrush_string("たし算",  82,  4,"LightGreen" ,"DarkGreen" ,10,1) ;
			printbrush_string("たし算",  80,  3,"GreenYellow","Lime "     ,10,1) ;
			box_set(5   , 150);
			printbrush_string("ひき算",  82, 134,"LightGreen" ,"DarkGreen" ,10,1) ;
			printbrush_string("ひき算",  80,133,"GreenYellow","Lime "     ,10,1) ;
			box_set(190 , 20);
			printbrush_string("かけ算", 262,  4,"LightGreen" ,"DarkGreen" ,10,1) ;
			printbrush_string("かけ算", 260,  3,"GreenYellow","Lime "     ,10,1) ;
			box_set(190 , 150);
			printbrush_string("わり算", 262,134,"LightGreen" ,"DarkGreen" ,10,1) ;
			printbrush_string("わり算", 260,133,"GreenYellow","Lime "     ,10,1) ;
			box_set(375 , 20);
			printbrush_string("消費税計算", 422,  4,"LightGreen" ,"DarkGreen" ,10,1) ;
			printbrush_string("消費税計算", 420,  3,"GreenYellow","Lime "     ,10,1) ;
			return;
		}
		/// <summary>
		/// Draws a grid 4 cells wide and 5 cells tall, each cell 45×20 pixels, so one table spans
		/// 180×100 pixels from (top_x, top_y). It then writes the column headings in the top row
		/// and the level and total labels in the first column.
		/// </summary>
		private void box_set(int top_x, int top_y)
		{


			int return_x=45;
			int return_y=20;
			int tate=5;
			int yoko=4;

			int x;
			int y;

			
			int cur_x;
			int cur_y;

			for(x=0 ; x<yoko ; x++)
			{
				for(y=0 ; y<tate ; y++)
				{
				
					cur_x= top_x + (x*return_x);
					cur_y= top_y + (y*return_y);
			
					// For DrawRectangle, pic_Paint takes the third and fourth arguments as width
					// and height, not as a second corner.
					pic_Paint(cur_x ,cur_y, return_x ,return_y,"Black" ,"DrawRectangle");
				}
			}


			print_string("問題数"    ,(top_x +  46),(top_y +  3),"Black"   ,9 ,0);
			print_string("正解数"    ,(top_x +  91),(top_y +  3),"Black"   ,9 ,0);
			print_string("正解率"    ,(top_x + 136),(top_y +  3),"Black"   ,9 ,0);

			print_string("初心者"    ,(top_x +   1),(top_y + 24),"Black"   ,9 ,0);
			print_string("中級者"    ,(top_x +   1),(top_y + 44),"Black"   ,9 ,0);
			print_string("上級者"    ,(top_x +   1),(top_y + 64),"Black"   ,9 ,0);
			print_string(" 合計"     ,(top_x +   1),(top_y + 84),"Black"   ,9 ,0);

			return;

		}
		
		
		
		
		
		public static string TryParameter ="";
		public static string Message     ="";
		
		/// <summary>
		/// Draws text onto pictureBox3's current image, so that image must already exist. A fresh
		/// Graphics, font and brush are created for every call and disposed afterwards.
		/// </summary>
		private void print_string(string printstr, int curx, int cury, string piccolor,int fsize, int soroe)
		{
			if(soroe!=0)
			if(soroe > printstr.Length)
			{
				// Right-aligns by left-padding with full-width spaces up to soroe characters: "12"
				// with soroe 6 becomes four full-width spaces plus "12". When soroe is 0, or the
				// text is already that long, the text is left unchanged.
				printstr = new String('　', soroe - printstr.Length) + printstr;
			}

			Font kan_font  = new Font("ＭＳ Ｐ ゴシック" , fsize  ,System.Drawing.FontStyle.Bold);
			SolidBrush picbrush  = new SolidBrush (ColorTranslator.FromHtml(piccolor));

			Graphics dp = Graphics.FromImage( this.pictureBox3.Image);
			dp.DrawString(printstr,kan_font, picbrush, curx, cury);
			dp.Dispose();
			picbrush.Dispose();
			kan_font.Dispose();
		}
		/// <summary>
		/// Draws printstr as an outlined glyph path filled with a vertical gradient from piccolor
		/// to piccolor2. A printstyle of 0 first replaces pictureBox1's image with a blank bitmap.
		/// Any other value draws over the existing image.
		/// </summary>
		private void printgrd_string(string printstr, int curx, int cury, string piccolor,string piccolor2,int fsize,int printstyle)
		{
			
			if(printstyle==0)
			{
				this.pictureBox1.Image = new Bitmap(this.pictureBox1.Width,this.pictureBox1.Height);
			}
			
			Color c1=ColorTranslator.FromHtml(piccolor );
			Color c2=ColorTranslator.FromHtml(piccolor2);

			Graphics dp = Graphics.FromImage( this.pictureBox1.Image);

			// The gradient square is fsize on each side at the text origin: for (18, 2, 40) it
			// covers x 18..58 and y 2..42.
			Rectangle rect=new Rectangle(curx, cury, fsize ,fsize);
			
			LinearGradientBrush bgb=new LinearGradientBrush(rect , c1 , c2  , 
				LinearGradientMode.Vertical);

			GraphicsPath gb=new GraphicsPath();
		
		
			// AddString takes fsize as an em size in world units, so the title is sized in pixels
			// rather than points.
			gb.AddString(printstr, new FontFamily("Arial") , 
				(int)FontStyle.Regular,fsize, new System.Drawing.Point(curx ,cury),StringFormat.GenericDefault );

			dp.FillPath(bgb,gb);
			dp.DrawPath(Pens.Black , gb);
			dp.Dispose();
			bgb.Dispose();
			gb.Dispose();
		}

		/// <summary>
		/// Draws printstr in a bold font with a vertical gradient brush. A printstyle of 0 first
		/// replaces pictureBox3's bitmap.
		/// </summary>
		private void printbrush_string(string printstr, int curx, int cury, string piccolor,string piccolor2,int fsize,int printstyle)
		{
			
			if(printstyle==0)
			{
				this.pictureBox3.Image = new Bitmap(this.pictureBox3.Width,this.pictureBox3.Height);
			}
			Graphics dp = Graphics.FromImage( this.pictureBox3.Image);
			
			Color c1=ColorTranslator.FromHtml(piccolor );
			Color c2=ColorTranslator.FromHtml(piccolor2);

			Font kan_font  = new Font("ＭＳ Ｐ ゴシック",  fsize,System.Drawing.FontStyle.Bold);
			
			// The gradient band starts at 1.3 times cury and is twice fsize tall. For cury 4 and
			// fsize 10, the rectangle is (curx, 5, 10, 20), because 5.2 is truncated to 5.
			double wk_cury = 1.3 * cury;
			double wk_fsize = 2.0 * fsize;


			Rectangle rect=new Rectangle(curx, (int) wk_cury , fsize,(int)(wk_fsize));

			LinearGradientBrush bgb=new LinearGradientBrush(rect , c1 , c2  , 
				LinearGradientMode.Vertical);
			dp.DrawString(printstr,kan_font, bgb, curx, cury);
			dp.Dispose();
			kan_font.Dispose();
			bgb.Dispose();
		}

		/// <summary>
		/// Draws one shape on pictureBox3's image. curx2 and cury2 are an end point for DrawLine
		/// and a width and height for the other shapes.
		/// </summary>
		private void pic_Paint(int curx1,int cury1 ,int curx2,int cury2 ,string piccolor, string modetype )
		{
			Graphics dp = Graphics.FromImage( this.pictureBox3.Image);

			SolidBrush picbrush  = new SolidBrush (ColorTranslator.FromHtml(piccolor));
			Pen        PicPen    = new Pen(ColorTranslator.FromHtml(piccolor));

			switch( modetype ) 
			{
				case "DrawLine"      : dp.DrawLine(        PicPen, curx1 ,cury1 ,curx2 ,cury2 );break;
				case "DrawRectangle" : dp.DrawRectangle(   PicPen, curx1 ,cury1 ,curx2 ,cury2 );break;
				// DrawArc falls through to DrawEllipse, and DrawPolygon, DrawCurve and DrawBezier
				// fall through to FillRectangle. FillPolygon and unknown names draw nothing.
				case "DrawArc"       :
				case "DrawEllipse"   : dp.DrawEllipse(     PicPen, curx1 ,cury1 ,curx2 ,cury2 );break;
				case "DrawPolygon"   :
				case "DrawCurve"     :
				case "DrawBezier"    :
				case "FillRectangle" : dp.FillRectangle( picbrush, curx1 ,cury1 ,curx2 ,cury2 );break;
				case "FillEllipse"   : dp.FillEllipse(   picbrush, curx1 ,cury1 ,curx2 ,cury2 );break;
				case "FillPolygon"   : break;
				default:break;
			}
			dp.Dispose();
			picbrush.Dispose();
			PicPen.Dispose();
			return;
			
		}

		/// <summary>
		/// Zeroes the question, correct and time counts of all three levels for category i in
		/// Form1's shared arrays.
		/// </summary>
		private void cls_pro(int i)
		{

			for(int k=0 ; k<3 ; k++)
			{
				Form1.seiseki_ques[i,k]=0;
				Form1.seiseki_ok[i,k]  =0;
				Form1.seiseki_time[i,k]=0;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Asks for confirmation, then clears addition (index 0). Saving before redrawing keeps the
		/// file and the screen showing the same zeroed values.
		/// </summary>
		private void button_cls1_Click(object sender, System.EventArgs e)
		{
			MessageBeep(1);				
			if(System.Windows.Forms.MessageBox.Show("たし算の成績データを削除しますか？", "削除確認",System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No){return;}
			cls_pro(0);
			seiseki_writer(Form1.seiseki_name);
			tensuu_set();
			seiseki_meg();
		}

		/// <summary>
		/// Same sequence as the other clear buttons, for subtraction (index 1).
		/// </summary>
		private void button_cls2_Click(object sender, System.EventArgs e)
		{
			MessageBeep(1);				
			if(System.Windows.Forms.MessageBox.Show("ひき算の成績データを削除しますか？", "削除確認",System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No){return;}
			cls_pro(1);
			seiseki_writer(Form1.seiseki_name);
			tensuu_set();
			seiseki_meg();
		}

		/// <summary>
		/// Same sequence, for multiplication (index 2).
		/// </summary>
		private void button_cls3_Click(object sender, System.EventArgs e)
		{
			MessageBeep(1);				
			if(System.Windows.Forms.MessageBox.Show("かけ算の成績データを削除しますか？", "削除確認",System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No){return;}
			cls_pro(2);
			seiseki_writer(Form1.seiseki_name);
			tensuu_set();
			seiseki_meg();
		}

		/// <summary>
		/// Same sequence, for division (index 3).
		/// </summary>
		private void button_cls4_Click(object sender, System.EventArgs e)
		{
			MessageBeep(1);				
			if(System.Windows.Forms.MessageBox.Show("わり算の成績データを削除しますか？", "削除確認",System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No){return;}
			cls_pro(3);
			seiseki_writer(Form1.seiseki_name);
			tensuu_set();
			seiseki_meg();
		}

		/// <summary>
		/// Same sequence, for consumption-tax calculation (index 4).
		/// </summary>
		private void button_cls5_Click(object sender, System.EventArgs e)
		{
			MessageBeep(1);				
			if(System.Windows.Forms.MessageBox.Show("消費税計算の成績データを削除しますか？", "削除確認",System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No){return;}
			cls_pro(4);
			seiseki_writer(Form1.seiseki_name);
			tensuu_set();
			seiseki_meg();
		}

		/// <summary>
		/// Zeroes all five categories before a single save and redraw.
		/// </summary>
		private void button_allcls_Click(object sender, System.EventArgs e)
		{
			MessageBeep(1);				
			if(System.Windows.Forms.MessageBox.Show("すべての成績データを削除しますか？", "削除確認",System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No){return;}
			cls_pro(0);
			cls_pro(1);
			cls_pro(2);
			cls_pro(3);
			cls_pro(4);
			seiseki_writer(Form1.seiseki_name);
			tensuu_set();
			seiseki_meg();
		}

		/// <summary>
		/// Rewrites the whole score file. It writes a title line, a last-updated line with the long
		/// date, weekday and long time, a blank line and a "[成績データ]" marker. Then it writes
		/// numbered blocks of values, one per line.
		/// </summary>
		private void seiseki_writer(string files_name)
		{			

			// File.Delete raises no error when the file does not exist, so the first save also
			// works.
			System.IO.File.Delete (files_name);

			string wk_date ;
			string wk_time ;
			string wk_meg;


			DateTime now;

			now = DateTime.Now;
			wk_date  = now.ToLongDateString() + " (" + now.ToString("dddd") + ")";

			wk_time = DateTime.Now.ToLongTimeString();
			
			
			wk_meg = "暗卓Ver2.0 の成績ファイル\r\n";
			wk_meg = wk_meg + "最終更新日　" + wk_date + " " + wk_time + "\r\n";
			wk_meg = wk_meg + "\r\n";
			wk_meg = wk_meg + "[成績データ]\r\n";
			// Writes six blocks "[0]".."[5]", each with four levels of three lines (questions,
			// correct, time). The Form1 arrays must therefore be at least [6,4], or indexing
			// throws.
			for(int i=0 ; i<=(6-1) ; i++)
			{
				wk_meg = wk_meg+ "[" + i + "]\r\n";
				for(int k=0 ; k<=(4-1) ; k++)
				{
					wk_meg = wk_meg + Form1.seiseki_ques[i,k].ToString()+ "\r\n";
					wk_meg = wk_meg + Form1.seiseki_ok[i,k].ToString()+ "\r\n";
					wk_meg = wk_meg + Form1.seiseki_time[i,k].ToString()+ "\r\n";
				}
			}
			
			// Overwrites the file in Shift_JIS. WriteLine adds one more line break after the final
			// "\r\n".
			StreamWriter meg=new StreamWriter(files_name,false,Encoding.GetEncoding("Shift_JIS"));
			meg.WriteLine(wk_meg);
			meg.Close();

		}

		/// <summary>
		/// Builds the whole text report and replaces richTextBox1's text with it, so repeated calls
		/// do not pile up. It shows a header with the user name and the current date and time, then
		/// for each category three level rows and a total row with question count, correct count,
		/// rate and time in seconds.
		/// </summary>
		private void seiseki_meg()
		{
			string wk_meg="";
			string wk_day ;
			string wk_date ;
			string wk_time ;
			string wk_time_str="";
			string wk_ques_str="";
			string wk_ok_str ="";
			double total_per=0;


			wk_day = DateTime.Now.ToString("dddd");

			wk_date  =DateTime.Now.ToLongDateString() + " (" + wk_day + ")";

			wk_time = DateTime.Now.ToLongTimeString();

			wk_meg = "　　　　成績表　　　"    + Form1.user_name +"　　　　　　　"     + wk_date + "  " + wk_time + "\r\n\r\n";

			// StrConv Wide turns narrow characters into full-width ones, so the header matches the
			// full-width layout below.
			wk_meg = Strings.StrConv(wk_meg, VbStrConv.Wide, 0x411);
			
			
			for(int i=0 ; i<=(5-1) ; i++)
			{
			
				int wk_ques_goukei=0;
				int wk_ok_goukei=0;
				long wk_time_goukei=0;
				
				switch(i)
				{
				
					case 0 :wk_meg = wk_meg + "\r\n　[たし算の結果]" + "\r\n";break;
					case 1 :wk_meg = wk_meg + "\r\n　[ひき算の結果]" + "\r\n";break;
					case 2 :wk_meg = wk_meg + "\r\n　[かけ算の結果]" + "\r\n";break;
					case 3 :wk_meg = wk_meg + "\r\n　[わり算の結果]" + "\r\n";break;
					case 4 :wk_meg = wk_meg + "\r\n　[消費税計算の結果]" + "\r\n";break;
				}
				wk_meg = wk_meg + "　 　　　　　　　　　　　　問題数　　　　　　正解数　　　　　　 正解率　　　　　　所要時間（秒）" +"\r\n";
				for(int k=0 ; k<=(3-1) ; k++)
				{

				
				
					switch(k)
					{
				
						case 0 : wk_meg = wk_meg + "　　［かんたん］　";break;
						case 1 : wk_meg = wk_meg + "　　［ふつう］　　";break;
						case 2 : wk_meg = wk_meg + "　　［むずかしい］";break;
					}
					
					
					wk_ques_str =Form1.seiseki_ques[i,k].ToString();
					// Numbers are left-padded to fixed widths (7, 9 and 12) and then widened, so
					// each column keeps a fixed character count. For example, 25 becomes five
					// spaces plus "25", then seven full-width characters. A value longer than its
					// width would give the String constructor a negative count.
					wk_ques_str = new String(' ', 7 - wk_ques_str.Length) + wk_ques_str;
					wk_ques_str=Strings.StrConv(wk_ques_str, VbStrConv.Wide, 0x411);
					
					wk_ok_str =Form1.seiseki_ok[i,k].ToString();
					wk_ok_str = new String(' ', 9 - wk_ok_str.Length) + wk_ok_str;
					wk_ok_str=Strings.StrConv(wk_ok_str, VbStrConv.Wide, 0x411);

					wk_time_str =Form1.seiseki_time[i,k].ToString();
					wk_time_str = new String(' ', 12 - wk_time_str.Length) + wk_time_str;
					wk_time_str=Strings.StrConv(wk_time_str, VbStrConv.Wide, 0x411);


					wk_ques_goukei=wk_ques_goukei+Form1.seiseki_ques[i,k];
					wk_ok_goukei=wk_ok_goukei+Form1.seiseki_ok[i,k];
					wk_time_goukei=wk_time_goukei+Form1.seiseki_time[i,k];

					// Same rate rule as ten_set. Here NaN and infinity show as a full-width dash
					// instead.
					total_per = 1.0*Form1.seiseki_ok[i,k]/(1.0*Form1.seiseki_ques[i,k]);
					total_per=total_per * 100;
				
					string str = total_per.ToString("f0");
					if(NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol==str){str = "－";}
					if(NumberFormatInfo.CurrentInfo.NaNSymbol==str){str = "－";}
					
					// The rate is padded to 9 characters before the full-width "％" is added.
					str = new String(' ',9-str.Length) + str;
					str =Strings.StrConv(str, VbStrConv.Wide, 0x411);
					wk_meg = wk_meg + wk_ques_str + wk_ok_str + str + "％" + wk_time_str +  "\r\n";
				}
				wk_ques_str =wk_ques_goukei.ToString();
				wk_ques_str = new String(' ', 7 - wk_ques_str.Length) + wk_ques_str;
				wk_ques_str=Strings.StrConv(wk_ques_str, VbStrConv.Wide, 0x411);
					
				wk_ok_str =wk_ok_goukei.ToString();
				wk_ok_str = new String(' ', 9 - wk_ok_str.Length) + wk_ok_str;
				wk_ok_str=Strings.StrConv(wk_ok_str, VbStrConv.Wide, 0x411);

				wk_time_str =wk_time_goukei.ToString();
				wk_time_str = new String(' ', 12 - wk_time_str.Length) + wk_time_str;
				wk_time_str=Strings.StrConv(wk_time_str, VbStrConv.Wide, 0x411);

				// The total rate uses the summed counts. A category with no questions at all shows
				// the dash.
				total_per = 1.0*wk_ok_goukei/(1.0*wk_ques_goukei);
				total_per=total_per * 100;
				
				string wk_str = total_per.ToString("f0");
				
				if(NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol==wk_str){wk_str = "－";}
				if(NumberFormatInfo.CurrentInfo.NaNSymbol==wk_str){wk_str = "－";}
				
				wk_str = new String(' ',9-wk_str.Length) + wk_str;
				wk_str =Strings.StrConv(wk_str, VbStrConv.Wide, 0x411);
				wk_meg = wk_meg + "　　　　　合計　　" + wk_ques_str + wk_ok_str + wk_str + "％" + wk_time_str + "\r\n\r\n";		
			}
			this.richTextBox1.Text = wk_meg;
			

		}

		#region 印刷ルーチン
		//印刷
		private void button2_Click(object sender, System.EventArgs e)
		{

			// Printing is refused while Form1.user_chack is -1.
			if(Form1.user_chack==-1)
			{
				System.Windows.Forms.MessageBox.Show("ユーザー登録が完了していません","登録確認");
				return;
			}
			try
			{
				//_ページ設定のオブジェクトをDefaultPageSettingsに代入する
				printDocument1.DefaultPageSettings =pPrintSet;

				//印刷したいテキストをrichTextBox1.Text(string型)から，メンバ変数に入れておく
				strings  = this.richTextBox1.Text;
				
				//プリンタ選択ダイアログを表示するために準備する
				printDialog1.Document=printDocument1;
				
				//プリンタ選択ダイアログを表示して，値を受け取る
				DialogResult d=printDialog1.ShowDialog();
				
				//プリンタ選択ダイアログのOKボタンが押されたら印刷実行
				if(d==System.Windows.Forms.DialogResult.OK)
				{
					//印刷実行
					printDocument1.Print();
				}
			}
			catch(System.IO.IOException ie) 
			{
				System.Windows.Forms.MessageBox.Show(ie.Message);
			}
		}

		/*しょりの概要
		 * PrintDocument.Print()が実行されると
		 * .Print()内部でPrintpageイベントが発生．
		 * Print Pageイベント内部で印刷対象文字列と印刷する場所の関連づけを行う．
		 * (.DrawString()はPrintPageイベントハンドラ内部でしか実行できない．)
		 * PrintPageはPrintDocument.Print()に対して
		 * 「印刷するものがまだあるかどうか」を告げる
		 * ↑Print()は告げられた内容によって，二度目のPrintPageを実行
		 */

		//_印刷したいテキストをもつメンバ変数
		string strings;

		//_フォントを保存
		System.Drawing.Font pFont = new System.Drawing.Font("ＭＳ 明朝", 9);

		//_印刷設定を保存
		System.Drawing.Printing.PageSettings pPrintSet = new System.Drawing.Printing.PageSettings();

		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Button button_allcls;
		private System.Windows.Forms.Button button_cls1;
		private System.Windows.Forms.Button button_cls3;
		private System.Windows.Forms.Button button_cls5;
		private System.Windows.Forms.Button button_cls2;
		private System.Windows.Forms.Button button_cls4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;

		//_印刷実行
		private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			int charactersOnPage=0;
			int linesPerPage=0;

			// Runs once per page. It measures how much of the remaining text fits, draws that
			// much, and leaves the rest in strings for the next call.
			StringFormat format = new StringFormat();

			// Text is drawn into the full margin rectangle, but the fit is measured against an
			// area one font line shorter, so the measured characters fit inside the drawn
			// rectangle.
			RectangleF rectPaper = new RectangleF(
				e.MarginBounds.Left,
				e.MarginBounds.Top,
				e.MarginBounds.Width,
				e.MarginBounds.Height
				);

			//_印刷できるスペースを計算
			SizeF layoutArea = new SizeF(
				e.MarginBounds.Width,
				e.MarginBounds.Height-pFont.GetHeight(e.Graphics)
				);

			//_フォーマット
			format.Trimming = StringTrimming.Word;		

			//_layoutAreaの領域に，文字pFontで印字できる最大文字数をcharactersOnPageが返す
			e.Graphics.MeasureString(
				strings,
				pFont,
				layoutArea,
				format,
				out charactersOnPage,
				out linesPerPage
				);
			//_印刷する文字列に文字数の上限を適用
			string printtxt =strings.Substring(0,charactersOnPage);

			//_文字列を描画
			e.Graphics.DrawString(printtxt,
				pFont, System.Drawing.Brushes.Black,rectPaper,format);

			/*
			 * PrintDocument1.Print()の内部で，
			 * e.HasMorePages=true  → PrintpageイベントがもうひとつPrintDocument1.Print()に送られてきます。
			 * e.HasMorePages=false → EndDocが送られる。
			 */ 
			if(charactersOnPage<strings.Length)
			{
				//_Stringは，一度構成元のデータが決まると，あとから変更できないが
				//_Stringが持っているSubString()メソッドを使えば
				//_「構成元データから必要な文字数だけ部分文字列を抽出」した
				//_「新規のString」を生成できる
				//_これを利用して，印刷出力処理を開始する文字位置を指示した新規のStringを作る
				strings =strings.Substring(charactersOnPage);
				// Asks PrintDocument for another PrintPage call, which will start from the trimmed
				// text.
				e.HasMorePages =true;
			}
			else
			{
				e.HasMorePages=false;
				// Resets strings to the full report so the next Print starts from the beginning.
				strings=this.richTextBox1.Text;
			}
		}

		//終了処理
		private void printDocument1_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// Runs after the last page, whether the document had one page or several.
			System.Windows.Forms.MessageBox.Show("印刷が終了しました。", "確認");
		}

		#endregion

	}
}
