/*
 * Tests the score window Form10 by setting the shared Form1 counts, opening the window and reading
 * its private controls through reflection. Message boxes raised by button clicks are answered by a
 * timer whose ticks run inside the modal loop, so both the No and Yes paths and the captions shown
 * can be checked. All tests share the same static arrays and settings, so the tests that depend on
 * them set them first, and the opacity test sets tou_chack back to 0.
 */
namespace WindowsApplication5.Tests
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.IO;
	using System.Linq;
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
			// Lets the messages queued by Show be processed before a test reads the controls.
			Application.DoEvents();
			return form;
		}

		static object Field(Form10 form, string name)
		{
			// Reads a private instance field by name; a wrong name makes GetField return null, and
			// the call then throws.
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

		// Clicks while a timer answers each message box that comes up; returns their captions.
		static List<string> Answer(DialogResult answer, MethodInvoker click)
		{
			List<string> captions = new List<string>();
			// A Windows Forms timer ticks on the UI thread, so a message box's modal loop delivers
			// its ticks while click() has not yet returned.
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms)
				{
					// Each tick answers only one form: the first open one other than Form10 that
					// has no result yet. Setting DialogResult closes a modal form.
					if (!(open is Form10) && open.DialogResult == DialogResult.None)
					{
						captions.Add(open.Text);
						open.DialogResult = answer;
						break;
					}
				}
			};
			timer.Start();
			click();
			// Disposed once click returns, so it cannot answer a box raised by a later click.
			timer.Dispose();
			return captions;
		}

		static List<string> Click(Form10 form, string button, DialogResult answer)
		{
			return Answer(answer, ((Button)Field(form, button)).PerformClick);
		}

		static void Fill()
		{
			for (int i = 0; i < 6; i++)
			{
				for (int k = 0; k < 4; k++)
				{
					// Every cell gets distinct values so that clearing the wrong cell shows up.
					// For example, [2,1] holds 22 asked, 2 correct and 201 seconds.
					Form1.seiseki_ques[i, k] = 10 * i + k + 1;
					Form1.seiseki_ok[i, k] = k + 1;
					Form1.seiseki_time[i, k] = 100 * i + k;
				}
			}
		}

		// The counts Fill set, but the three shown levels of each cleared kind are 0.
		static void AssertCounts(Func<int, bool> cleared)
		{
			for (int i = 0; i < 6; i++)
			{
				for (int k = 0; k < 4; k++)
				{
					// Kind 5 and level 3 are never expected to be zeroed, so the clear buttons may
					// touch only kinds 0 to 4 and levels 0 to 2.
					bool zero = i < 5 && k < 3 && cleared(i);
					Assert.Equal(zero ? 0 : 10 * i + k + 1, Form1.seiseki_ques[i, k]);
					Assert.Equal(zero ? 0 : k + 1, Form1.seiseki_ok[i, k]);
					Assert.Equal(zero ? 0 : 100 * i + k, Form1.seiseki_time[i, k]);
				}
			}
		}

		// Clears as the buttons do and checks the arrays, the report's total rows and the rewritten file.
		static void AssertClear(string button, Func<int, bool> cleared)
		{
			Form1.seiseki_name = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
			Fill();
			using (Form10 form = Open())
			{
				// Answering No must leave the counts alone and write no file.
				Click(form, button, DialogResult.No);
				AssertCounts(delegate(int i) { return false; });
				Assert.False(File.Exists(Form1.seiseki_name));

				Click(form, button, DialogResult.Yes);
				AssertCounts(cleared);
				// The first five total rows belong to kinds 0 to 4 in order. A cleared kind shows
				// 0 asked, 0 correct, a dash for the rate and 0 seconds.
				string[] totals = Rows(form).Where(delegate(string row) { return row.StartsWith("合計"); }).ToArray();
				for (int i = 0; i < 5; i++)
				{
					Assert.Equal(cleared(i), totals[i] == "合計００－％０");
				}
			}
			// Refilling memory and then reading the file back proves that Yes rewrote the file
			// with the cleared counts.
			Fill();
			Form1.seiseki_reader(Form1.seiseki_name);
			File.Delete(Form1.seiseki_name);
			AssertCounts(cleared);
		}

		[Fact]
		public void StartShowsTheCountsOfTheScoreFile()
		{
			string path = Path.GetTempFileName();
			// seiseki_reader skips these four lines. Each kind then has a label line, followed by
			// asked, correct and seconds for each of four levels.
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
				// 10 asked and 9 correct give 90%, shown with full-width digits next to the 100
				// seconds.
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
				// The total still has 0 asked against 3 correct, so it shows the dash too.
				Assert.Contains("合計０３－％０", rows);
			}
		}

		[Theory]
		[InlineData("button_cls1", 0)]
		[InlineData("button_cls2", 1)]
		[InlineData("button_cls3", 2)]
		[InlineData("button_cls4", 3)]
		[InlineData("button_cls5", 4)]
		public void ClearOneKindOnlyAfterYes(string button, int kind)
		{
			AssertClear(button, delegate(int i) { return i == kind; });
		}

		[Fact]
		public void ClearAllOnlyAfterYes()
		{
			AssertClear("button_allcls", delegate(int i) { return true; });
		}

		[Fact]
		public void PrintIsRefusedWhileUnregistered()
		{
			using (Form10 form = Open())
			{
				// While Form1.user_chack is -1, the print button raises just this one message box.
				Assert.Equal(new string[] { "登録確認" }, Click(form, "button2", DialogResult.OK));
			}
		}

		[Fact]
		public void PrintPagesTheWholeReport()
		{
			Fill();
			using (Form10 form = Open())
			{
				// What button2_Click sets up before Print() once the user is registered.
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				FieldInfo strings = typeof(Form10).GetField("strings", flags);
				string report = Report(form);
				// The page handler uses up strings as it prints.
				strings.SetValue(form, report);
				PrintDocument document = (PrintDocument)Field(form, "printDocument1");
				Graphics paper = Graphics.FromImage(new Bitmap(400, 300));
				PrintPageEventArgs page;
				int pages = 0;
				// Each call prints one 400×300 page. While more pages follow, strings must shrink
				// to a tail of what it held before. The cap of 100 pages stops the loop if
				// HasMorePages never turns false.
				do
				{
					string before = (string)strings.GetValue(form);
					page = new PrintPageEventArgs(paper, new Rectangle(10, 10, 380, 280), new Rectangle(0, 0, 400, 300), null);
					typeof(PrintDocument).GetMethod("OnPrintPage", flags).Invoke(document, new object[] { page });
					string after = (string)strings.GetValue(form);
					if (page.HasMorePages)
					{
						Assert.True(after.Length < before.Length);
						Assert.EndsWith(after, before);
					}
					pages++;
				} while (page.HasMorePages && pages < 100);

				// The report must fill at least two pages, and after the last page strings must
				// hold the whole report again.
				Assert.InRange(pages, 2, 99);
				Assert.Equal(report, strings.GetValue(form));
				// Ending the print job raises exactly one message box.
				Assert.Equal(new string[] { "確認" }, Answer(DialogResult.OK, delegate
				{
					typeof(PrintDocument).GetMethod("OnEndPrint", flags).Invoke(document, new object[] { new PrintEventArgs() });
				}));
			}
		}

		[Fact]
		public void OkClosesTheWindow()
		{
			Form10 form = Open();
			((Button)Field(form, "button1")).PerformClick();
			Assert.True(form.IsDisposed);
		}

		[Theory]
		[InlineData(1, 0.8)]
		[InlineData(0, 1.0)]
		public void OpacityFollowsTheSettings(int tou_chack, double opacity)
		{
			Form1.tou_chack = tou_chack;
			Form1.toushi = 80;
			using (Form10 form = Open())
			{
				// With the setting on, Opacity is toushi / 100, so 80 gives 0.8; with it off, the
				// window stays opaque. The check uses two decimals.
				Assert.Equal(opacity, form.Opacity, 2);
			}
			// Set back so that later tests open an opaque window.
			Form1.tou_chack = 0;
		}
	}
}
