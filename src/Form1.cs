namespace WindowsApplication5
{
	using System;
	using System.Configuration;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// The settings and score counts that the whole program shares, and its start.
	/// </summary>
	public class Form1
	{
		public static string user_name ="";
		public static int    tou_chack =0;
		public static int    toushi    =100;
		// User registration is not part of this program, so this stays -1 (not registered).
		public static int    user_chack=-1;
		public static string seiseki_name="";

		// Asked, correct and time taken (seconds) for each [kind, level].
		public static int[,]  seiseki_ques = new int[6,4];
		public static int[,]  seiseki_ok   = new int[6,4];
		public static long[,] seiseki_time = new long[6,4];

		[STAThread]
		static void Main()
		{
			user_name    = ConfigurationSettings.AppSettings["user_name"];
			tou_chack    = int.Parse(ConfigurationSettings.AppSettings["tou_chack"]);
			toushi       = int.Parse(ConfigurationSettings.AppSettings["toushi"]);
			seiseki_name = ConfigurationSettings.AppSettings["seiseki_name"];
			seiseki_reader(seiseki_name);
			Application.Run(new Form10());
		}

		/// <summary>
		/// Reads the score file in the order Form10.seiseki_writer writes it. With no file yet (the
		/// first run) the counts stay 0.
		/// </summary>
		public static void seiseki_reader(string files_name)
		{
			if(!File.Exists(files_name)){return;}

			StreamReader meg=new StreamReader(files_name,Encoding.GetEncoding("Shift_JIS"));
			for(int n=0 ; n<4 ; n++){meg.ReadLine();}
			for(int i=0 ; i<=(6-1) ; i++)
			{
				meg.ReadLine();
				for(int k=0 ; k<=(4-1) ; k++)
				{
					seiseki_ques[i,k]=int.Parse(meg.ReadLine());
					seiseki_ok[i,k]  =int.Parse(meg.ReadLine());
					seiseki_time[i,k]=long.Parse(meg.ReadLine());
				}
			}
			meg.Close();
		}
	}
}
