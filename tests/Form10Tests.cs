namespace WindowsApplication5.Tests
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Text;
	using System.Windows.Forms;
	using Xunit;

	public class Form10Tests
	{
		static Form10 Open()
		{
			Form10 form = new Form10();
			form.Show();
			Application.DoEvents();
			return form;
		}

		static object Field(Form10 form, string name)
		{
			return typeof(Form10).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		static string Report(Form10 form)
		{
			return ((RichTextBox)Field(form, "richTextBox1")).Text;
		}

		// The report's rows with the full-width padding taken out, e.g. "［かんたん］１０９９０％１００".
		static string[] Rows(Form10 form)
		{
			return Report(form).Replace("　", "").Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
		}

		[Fact]
		public void StartShowsTheCountsOfTheScoreFile()
		{
			string path = Path.GetTempFileName();
			StringBuilder file = new StringBuilder("header\r\nupdated\r\n\r\n[成績データ]\r\n");
			for (int i = 0; i < 6; i++)
			{
				file.Append("[" + i + "]\r\n");
				for (int k = 0; k < 4; k++)
				{
					file.Append(i == 0 && k == 0 ? "10\r\n9\r\n100\r\n" : "0\r\n0\r\n0\r\n");
				}
			}
			File.WriteAllText(path, file.ToString(), Encoding.GetEncoding("Shift_JIS"));
			Form1.seiseki_reader(path);
			File.Delete(path);

			using (Form10 form = Open())
			{
				Assert.Contains("［かんたん］１０９９０％１００", Rows(form));
			}
		}

		[Fact]
		public void NoQuestionsAskedShowsADashForTheRate()
		{
			Array.Clear(Form1.seiseki_ques, 0, Form1.seiseki_ques.Length);
			Array.Clear(Form1.seiseki_ok, 0, Form1.seiseki_ok.Length);
			Array.Clear(Form1.seiseki_time, 0, Form1.seiseki_time.Length);
			Form1.seiseki_ok[0, 1] = 3;

			using (Form10 form = Open())
			{
				string[] rows = Rows(form);
				Assert.Contains("［かんたん］００－％０", rows);	// 0 of 0: NaN
				Assert.Contains("［ふつう］０３－％０", rows);		// 3 of 0: infinity
				Assert.Contains("合計０３－％０", rows);
			}
		}
	}
}
