using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DTC_Testing.Tests
{
    /// <summary>
    /// Start's work through Form1 as Program creates it. Both tests change the working folder, where
    /// the logs are written, so they stay in this one class and never run at the same time.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string startFolder = Directory.GetCurrentDirectory();
        private readonly string root = Path.Combine(Path.GetTempPath(), "DTC_Testing_" + Guid.NewGuid().ToString("N"));
        private readonly string folder;

        public StartTests()
        {
            folder = Directory.CreateDirectory(Path.Combine(root, "DTC files")).FullName;
            WriteDtcFile("M100.dl3_SetDTCs.txt", "0xC1 01 00", "0x2F", "0xD0 00 01", "0x50");
            WriteDtcFile("M200.dl3_SetDTCs.txt", "0xC2 02 00", "0x08");
            WriteDtcFile("M999.dl3_SetDTCs.txt", "0xAA 00 00", "0xAF");
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a DTC file");
            Directory.SetCurrentDirectory(root);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(startFolder);
            Directory.Delete(root, true);
        }

        [Fact]
        public void PositiveStartWritesOneLogPerDtcFile()
        {
            WriteDtcFile("300.dl3_SetDTCs.txt", "12 34 56", "0x2F");
            Form1 form = Start(null);

            Assert.Equal(new[] { "SW_DTC_TestCase_300.log", "SW_DTC_TestCase_M100.log", "SW_DTC_TestCase_M200.log", "SW_DTC_TestCase_M999.log" },
                Directory.GetFiles(Path.Combine(root, "DTC_Result")).Select(Path.GetFileName).OrderBy(n => n));
            // m100 and its DTC are upper-cased, and the second M100 row of the spec is dropped.
            Assert.Contains("DTC value = 0XC10100", Log("M100"));
            Assert.Contains("Test_Case_Result: PASSED", Log("M100"));
            // 0x08 is not one of the set statuses, and M999 has no spec row.
            Assert.Contains("Test_Case_Result: Failed", Log("M200"));
            Assert.Contains("Test_Case_Result: Failed", Log("M999"));
            // The spec row for 300 holds numbers in its ID and DTC cells.
            Assert.Contains("Test_Case_Result: PASSED", Log("300"));
            foreach (string button in new[] { "button1", "button2", "button4" })
                Assert.True(Field<Button>(form, button).Enabled, button);

            // A name with too few characters before "_SetDTCs" stops the run with a message instead
            // of ending the program, and the buttons still come back.
            WriteDtcFile("M1_SetDTCs.txt");
            form = Start(null);
            foreach (string button in new[] { "button1", "button2", "button4" })
                Assert.True(Field<Button>(form, button).Enabled, button);
        }

        [Fact]
        public void NegativeStartLeavesOutTheBaselineDtcs()
        {
            WriteDtcFile("M100.dl3_SetDTCs.txt", "0xC1 01 00", "0x2F", "0xD0 00 01", "0xAF");
            Directory.CreateDirectory(Path.Combine(root, "DTC_Result"));
            File.WriteAllText(Path.Combine(root, "DTC_Result", "SW_DTC_TestCase_M100.log"), "earlier positive run");

            Start(WriteDtcFile("baseline.txt", "0xD0 00 01", "0xAF", "0xE0 00 02", "0x08"));

            Assert.Contains("Test_Case_Result: PASSED", Log("M100_NEG"));
            Assert.Contains("Other Failure set along with this DTC or DTC not set", Log("M200_NEG"));
            Assert.Contains("Test_Case_Result: Failed", Log("M200_NEG"));
            Assert.Contains("Failure is not present in FSF spec", Log("M999_NEG"));
            Assert.Equal("earlier positive run", Log("M100"));

            // With nothing set in the baseline, 0xD00001 is another set DTC beside the expected one.
            Start(WriteDtcFile("empty.txt"));

            Assert.Contains("Test_Case_Result: Failed", Log("M100_NEG"));
        }

        /// <summary>
        /// Fills the boxes as a user would and runs Start's work on a background thread until it shows
        /// its message, which is then closed. A baseline file turns Negative Testing on.
        /// </summary>
        private Form1 Start(string noFailureFile)
        {
            Form1 form = new Form1();
            Field<TextBox>(form, "textBox1").Text = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "spec.xlsx");
            Field<TextBox>(form, "textBox2").Text = folder;
            if (noFailureFile != null)
            {
                Field<TextBox>(form, "textBox3").Text = noFailureFile;
                Field<CheckBox>(form, "checkBox1").Checked = true;
            }

            Exception error = null;
            Thread run = new Thread(() =>
            {
                try { form.Result_Click(null, EventArgs.Empty); }
                catch (Exception e) { error = e; }
            }) { IsBackground = true };
            run.Start();
            Form message = null;
            SpinWait.SpinUntil(() => (message = Application.OpenForms.Cast<Form>().FirstOrDefault()) != null || !run.IsAlive, TimeSpan.FromSeconds(60));

            Assert.Null(error);
            Assert.NotNull(message);
            message.BeginInvoke(new Action(message.Close));
            Assert.True(run.Join(TimeSpan.FromSeconds(10)));
            return form;
        }

        private string WriteDtcFile(string name, params string[] dtcsAndStatuses)
        {
            List<string> lines = new List<string> { "Trace " + name };
            for (int i = 0; i < dtcsAndStatuses.Length; i += 2)
            {
                lines.Add("DTC               = " + dtcsAndStatuses[i]);
                lines.Add("DTCStatus         = " + dtcsAndStatuses[i + 1]);
            }
            string path = Path.Combine(name.Contains("_SetDTCs") ? folder : root, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        private string Log(string id)
        {
            return File.ReadAllText(Path.Combine(root, "DTC_Result", "SW_DTC_TestCase_" + id + ".log"));
        }

        private static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
