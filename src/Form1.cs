/*
 * Checks folders of DTC text files against expected DTCs read from an Excel sheet, and writes one
 * pass/fail log for each file. Three dialogs fill the text boxes with the workbook path, the
 * folder of DTC files and, for negative testing, a file of DTCs to leave out. Start runs
 * Result_Click on a new thread, and that thread reads those text boxes and the checkbox directly.
 * Result_Click first builds a table from test ID to expected DTC, then, when the checkbox is
 * ticked, a list of DTCs to ignore, and only then walks each "_SetDTCs.txt" file. The checkbox
 * decides both the pass rule and whether the log name ends in "_NEG".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using System.Threading;



namespace DTC_Testing
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Only stores the chosen folder in textBox2. Result_Click later lists that folder's files,
        /// so an empty or invalid path makes Directory.GetFiles throw there.
        /// </summary>
        private void Folder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            DialogResult folder = dialog.ShowDialog();

            if (folder == DialogResult.OK)
            {
                textBox2.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// Only stores the workbook path in textBox1. The workbook is opened later, on the worker
        /// thread, by Result_Click.
        /// </summary>
        private void Excel_Click(object sender, EventArgs e)
        {

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "Select a Excel file";
            openFileDialog1.Filter = "Excel Files (*.xls*)|*.xls*|Excel Files (*.xls*)|*.xls*";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = openFileDialog1.FileName;
            }
        }



        /// <summary>
        /// No filter is set, so any file can be picked. Result_Click reads it only when the
        /// Negative Testing box is ticked.
        /// </summary>
        private void NoFailure_Click(object sender, EventArgs e)
        {   OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "Select a .txt file";

            if(openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox3.Text = openFileDialog1.FileName;       
            }
        }

        /// <summary>
        /// Holds the most recently started worker. Nothing else in this class reads it after
        /// Start_Click.
        /// </summary>
        Thread thread1;
        private void Start_Click(object sender, EventArgs e)
        {
            // Turning off the cross-thread check lets Result_Click, running on thread1, read and
            // set controls without WinForms throwing InvalidOperationException in a debug build.
            CheckForIllegalCrossThreadCalls = false;
            thread1 = new Thread(() => Result_Click(sender, e));
            thread1.Start();
        }
        /// <summary>
        /// Builds the expected table from the sheet, then scores every _SetDTCs file in the
        /// textBox2 folder. The log files are the only output. Any exception stops the whole run,
        /// but logs already written are kept, and the finally block restores the buttons.
        /// </summary>
        public void Result_Click(object sender, EventArgs e) 
        {
            //disable uncorrect buttons
            button4.Enabled = false;
            button1.Enabled = false;
            button2.Enabled = false;

            // This starts an Excel instance through COM interop. The finally block quits it
            // whether the run succeeds or throws.
            Excel.Application xlApp = new Excel.Application();
            try
            {
                // Type.Missing fills each optional parameter of Workbooks.Open, so Excel applies
                // its own default for each.
                Excel.Workbook xlWorkbook = xlApp.Workbooks.Open(textBox1.Text, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                // The sheet read is whichever one is active in the saved workbook, not one chosen
                // by name.
                Excel.Worksheet xlWorksheet = xlWorkbook.ActiveSheet;


                // The row loop below starts at 2, so row 1 is treated as a header. The last row
                // read is the used-range row count.
                int rangeRow = xlWorksheet.UsedRange.Rows.Count;
                int rangeColumn = xlWorksheet.UsedRange.Columns.Count;
                // A flag set when a test ID is already in the table. It is reset after each use,
                // so it never carries over to the next row.
                int itemSame = 0;
                //Save data in Dictionary
                Dictionary<string, string> Fsf_Spec_Result = new Dictionary<string, string>();
                // Column 1 holds the test ID and column 3 the expected DTC. Keys are upper-cased,
                // so later lookups ignore case.
                for (int i = 2; i <= rangeRow; i++)
                {
                    // Value2 returns a double for a cell that holds a number, so it is turned into
                    // text. An empty cell stays null.
                    string Test_ID = (xlWorksheet.Cells[i, 1] as Excel.Range).Value2?.ToString();

                    string Expected_DTC = (xlWorksheet.Cells[i, 3] as Excel.Range).Value2?.ToString();

                    if (string.IsNullOrEmpty(Test_ID))
                    {
                        continue;
                    }
                    else
                    {
                        // When the table is empty this loop doesn't run, so the first row is
                        // always added. Later duplicates of an ID are skipped, which keeps the
                        // first row's DTC.
                        foreach (string K in Fsf_Spec_Result.Keys)
                        {
                            if (Fsf_Spec_Result.ContainsKey(Test_ID.ToUpper()))
                            {
                                itemSame = 1;

                                break;
                            }
                        }
                        if (itemSame == 1)
                        {
                            itemSame = 0;
                        }
                        else
                        {
                            // An empty expected DTC is still stored, as null or "". A later lookup
                            // then finds the test ID but gets no DTC to match.
                            if (string.IsNullOrEmpty(Expected_DTC))
                            {
                                Fsf_Spec_Result.Add(Test_ID.ToUpper(), Expected_DTC);
                            }
                            else
                            {
                                Fsf_Spec_Result.Add(Test_ID.ToUpper(), Expected_DTC.ToUpper());
                            }
                        }
                    }
                }


                // The workbook is closed once the table is built. Everything after this works only
                // on the dictionary and text files.
                xlWorkbook.Close();



                // A DTC counts as reported only when its status, with spaces removed and
                // upper-cased, equals one of these six strings exactly.
                string[] DtcStatus = { "0XAF", "0X2F", "0XA3", "0XA7", "0X23", "0X27" };
                List<string> No_failure_DTC = new List<string>();

                // no_failure DtcSpec
                if (checkBox1.Checked == true)
                {
                    // Re-enables button3, which the worker never disables, so picking another
                    // ignore file stays possible during the run.
                    button3.Enabled=true;
                    List<string> No_failure = new List<string>();
                    // Read only in negative mode. An empty or missing path throws and is reported
                    // by the catch block.
                    string[] No_failureValue = System.IO.File.ReadAllLines(textBox3.Text);

                    foreach (var line in No_failureValue)
                    {
                        No_failure.Add(line);
                    }

                    // Any DTC whose status line carries a set status goes into No_failure_DTC. The DTC value
                    // is read from the line before the status line. A status line on the first line of
                    // the file makes y - 1 equal -1 and throws.
                    for (int y = 0; y < No_failure.Count; y++)
                    {
                        if (No_failure[y].Contains("DTCStatus         = "))
                        {
                            for (int j = 0; j < DtcStatus.Length; j++)
                            {
                                // Both markers are 20 characters long, so the Substring begins
                                // just after the marker. Example: "DTCStatus         = 0x AF"
                                // gives "0x AF", then "0xAF", then "0XAF", which matches the first
                                // entry.
                                if (DtcStatus[j] == No_failure[y].Substring(No_failure[y].LastIndexOf("DTCStatus         = ") + 20).Replace(" ", "").ToUpper())
                                {
                                    No_failure_DTC.Add(No_failure[y - 1].Substring(No_failure[y - 1].LastIndexOf("DTC               = ") + 20).Replace(" ", "").ToUpper());
                                }
                            }
                        }
                    }
                }



                // Only the top-level files of the folder are listed. Each one is filtered by name
                // below.
                string[] filenames = Directory.GetFiles(textBox2.Text);


                foreach (var s in filenames)
                {
                    //Get dtc information in txt file
                    Dictionary<string, string> Getdtc_status = new Dictionary<string, string>();

                    List<string> Getfail = new List<string>();
                    List<string> Getfail_n = new List<string>();


                    string DTCfilename = Path.GetFileName(s);

                    // The test is made on the full path, and files without this suffix produce no
                    // log.
                    if (s.Contains("_SetDTCs.txt"))
                    {
                        List<string> lines = new List<string>();
                        string[] file = System.IO.File.ReadAllLines(textBox2.Text + "\\" + DTCfilename);


                        foreach (var line in file)
                        {
                            lines.Add(line);
                        }


                        // For each "DTC = " line, the next line must be its status line. A DTC line
                        // that is the last line has no status and is passed over.
                        for (int y = 0; y < lines.Count; y++)
                        {
                            if (lines[y].Contains("DTC               = "))
                            {
                                // Only the first occurrence of a DTC is kept. A repeat later in
                                // the file is skipped before its status is even checked.
                                if (Getdtc_status.ContainsKey(lines[y].Substring(lines[y].LastIndexOf("DTC               = ") + 20).Replace(" ", "").ToUpper()))
                                {
                                    continue;
                                }

                                if (y + 1 < lines.Count && lines[y + 1].Contains("DTCStatus         = "))
                                {
                                    // In negative mode, DTCs from the ignore list are left out of
                                    // the table. They therefore count neither as the expected DTC
                                    // nor as an extra one.
                                    if (checkBox1.Checked == true)
                                    {
                                        if (No_failure_DTC.Contains(lines[y].Substring(lines[y].LastIndexOf("DTC               = ") + 20).Replace(" ", "").ToUpper()))
                                        {
                                            continue;
                                        }
                                        else
                                            Getdtc_status.Add(lines[y].Substring(lines[y].LastIndexOf("DTC               = ") + 20).Replace(" ", "").ToUpper(), lines[y + 1].Substring(lines[y + 1].LastIndexOf("DTCStatus         = ") + 20).Replace(" ", "").ToUpper());
                                    }

                                    else
                                        Getdtc_status.Add(lines[y].Substring(lines[y].LastIndexOf("DTC               = ") + 20).Replace(" ", "").ToUpper(), lines[y + 1].Substring(lines[y + 1].LastIndexOf("DTCStatus         = ") + 20).Replace(" ", "").ToUpper());
                                   
                                }

                            }

                        }


                        // The four characters just before "_SetDTCs" are dropped. Example:
                        // "T100abcd_SetDTCs.txt" has the marker at index 8, so Substring(0, 4)
                        // gives "T100". A name with fewer than four characters before the marker
                        // throws.
                        string DTCID = DTCfilename.Substring(0, DTCfilename.IndexOf("_SetDTCs") - 4);
                        string FSf_Result = null;
                        // FSf_Result stays null either when the test ID is absent from the sheet
                        // or when its expected-DTC cell was empty. Both cases are scored the same
                        // below.
                        foreach (string key in Fsf_Spec_Result.Keys)
                        {
                            if (Fsf_Spec_Result.ContainsKey(DTCID.ToUpper()))
                            {

                                FSf_Result = Fsf_Spec_Result[DTCID.ToUpper()];

                                break;
                            }

                        }

                        // Negative mode passes only when the expected DTC is present with one of
                        // the six statuses and no other parsed DTC has one of them.
                        if (checkBox1.Checked == true)
                        {
                            int itemmissing = 0;
                            int fsf_table = 0;
                            string expectedStatus = null;
                            // fsf_table ends at 1 when the file has DTCs but none of them equals
                            // the expected one. With an empty file table it stays 0, but
                            // expectedStatus is then null, which still fails below.
                            if (FSf_Result != null)
                            {
                                foreach (string key in Getdtc_status.Keys)
                                {
                                    if (key == FSf_Result)
                                    {
                                        expectedStatus = Getdtc_status[FSf_Result];
                                        fsf_table = 0;
                                        break;
                                    }
                                    else
                                        fsf_table = 1;

                                }
                            }

                            // itemmissing becomes 0 only if the expected DTC's status is one of
                            // the six. Otherwise, or when expectedStatus is null, it becomes 1.
                            for (int j = 0; j < DtcStatus.Length; j++)
                            {
                                if (expectedStatus == null)
                                {
                                    itemmissing = 1;
                                    break;
                                }

                                if (DtcStatus[j] == expectedStatus.ToUpper())
                                {
                                    itemmissing = 0;
                                    break;
                                }
                                else
                                    itemmissing = 1;

                            }

                            // This counts other DTCs that carry one of the six statuses. Example:
                            // the expected DTC is P1, and the table is {P1: "0XAF", P2: "0X2F"}.
                            // P1 sets itemmissing to 0, P2 raises it to 1, and the result is
                            // Failed.
                            foreach (string key in Getdtc_status.Keys)
                            {
                                for (int j = 0; j < DtcStatus.Length; j++)
                                {
                                    if (Getdtc_status[key] == DtcStatus[j])
                                    {
                                        // With no expected DTC, every DTC that has one of the six
                                        // statuses adds its own "not present in FSF spec" block.
                                        // The break leaves only the status loop, so the outer loop
                                        // continues. The Failed block below follows these blocks,
                                        // because itemmissing is already 1.
                                        if (FSf_Result == null)
                                        {
                                            Getfail_n.Add("Test_Case: " + "Negative DTC check");
                                            Getfail_n.Add("Reference_Nr: " + "SW_DTC_TestCase_" + DTCID);
                                            Getfail_n.Add("Requirement_ID:");
                                            Getfail_n.Add("  ");
                                            Getfail_n.Add("  ");
                                            Getfail_n.Add("  ");
                                            Getfail_n.Add("Acceptance criteria: " + "DTC value = " + FSf_Result);
                                            Getfail_n.Add("  " + ":  " + "Failed");
                                            Getfail_n.Add("  " + ":  " + "Failure is not present in FSF spec");
                                            Getfail_n.Add("  ");
                                            Getfail_n.Add("  ");
                                            Getfail_n.Add("Maneuver_ID: " + DTCID);
                                            Getfail_n.Add("Trace: " + DTCID + ".dl3");
                                            Getfail_n.Add("  ");
                                            Getfail_n.Add("  ");
                                            Getfail_n.Add("Accept_Criteria: " + "All Preconditions and Accept Criterias are fulfilled and Failed" + "  ");
                                            Getfail_n.Add("Test_Case_Result: " + "Failed" + "  ");
                                            break;
                                        }
                                        else
                                        {

                                            if (key == FSf_Result)
                                            {


                                            }

                                            else itemmissing++;
                                        }

                                    }
                                }
                            }

                            // The log gets exactly one of these two closing blocks. Any earlier
                            // "not present" blocks come before it.
                            if (itemmissing >= 1 || fsf_table == 1)
                            {
                                Getfail_n.Add("Test_Case: " + "Negative DTC check");
                                Getfail_n.Add("Reference_Nr: " + "SW_DTC_TestCase_" + DTCID);
                                Getfail_n.Add("Requirement_ID:");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("Acceptance criteria: " + "DTC value = " + FSf_Result);
                                Getfail_n.Add("  " + ":  " + "Failed");
                                Getfail_n.Add("  " + ":  " + "Other Failure set along with this DTC or DTC not set");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("Maneuver_ID: " + DTCID);
                                Getfail_n.Add("Trace: " + DTCID + ".dl3");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("Accept_Criteria: " + "All Preconditions and Accept Criterias are fulfilled and Failed" + "  ");
                                Getfail_n.Add("Test_Case_Result: " + "Failed" + "  ");
                                itemmissing = 0;
                            }
                            else
                            {
                                Getfail_n.Add("Test_Case: " + "Negative DTC check");
                                Getfail_n.Add("Reference_Nr: " + "SW_DTC_TestCase_" + DTCID);
                                Getfail_n.Add("Requirement_ID:");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("Acceptance criteria: " + "DTC value = " + FSf_Result);
                                Getfail_n.Add("  " + ":  " + "PASSED ");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("Maneuver_ID: " + DTCID);
                                Getfail_n.Add("Trace: " + DTCID + ".dl3");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("  ");
                                Getfail_n.Add("Accept_Criteria: " + "All Preconditions and Accept Criterias are fulfilled and PASSED" + "  ");
                                Getfail_n.Add("Test_Case_Result: " + "PASSED" + "  ");
                                itemmissing = 0;
                            }
                        }


                        else
                        {
                            // Positive mode passes as soon as the expected DTC is found with one
                            // of the six statuses. Other DTCs in the file don't matter.
                            int itemmissing = 0;
                            string expectedStatus = null;
                            if (FSf_Result != null)
                            {
                                foreach (string key in Getdtc_status.Keys)
                                {
                                    if (key == FSf_Result)
                                    {
                                        expectedStatus = Getdtc_status[FSf_Result];
                                        itemmissing = 0;

                                        break;
                                    }
                                    else
                                        itemmissing = 1;

                                }
                            }

                            // Example: the expected DTC is P1 and the table is {P1: "0X27"}. The
                            // loop reaches the sixth entry, adds the PASSED block and breaks with
                            // itemmissing 0, so no Failed block follows.
                            for (int j = 0; j < DtcStatus.Length; j++)
                            {
                                if (expectedStatus == null)
                                {
                                    itemmissing = 1;
                                    break;
                                }

                                if (DtcStatus[j] == expectedStatus.ToUpper())
                                {
                                    Getfail.Add("Test_Case: " + "DTC check");
                                    Getfail.Add("Reference_Nr: " + "SW_DTC_TestCase_" + DTCID);
                                    Getfail.Add("Requirement_ID:");
                                    Getfail.Add("  ");
                                    Getfail.Add("  ");
                                    Getfail.Add("  ");
                                    Getfail.Add("Acceptance criteria: " + "DTC value = " + FSf_Result);
                                    Getfail.Add("  " + ":  " + "PASSED ");
                                    Getfail.Add("  ");
                                    Getfail.Add("  ");
                                    Getfail.Add("Maneuver_ID: " + DTCID);
                                    Getfail.Add("Trace: " + DTCID + ".dl3");
                                    Getfail.Add("  ");
                                    Getfail.Add("  ");
                                    Getfail.Add("Accept_Criteria: " + "All Preconditions and Accept Criterias are fulfilled and PASSED" + "  ");
                                    Getfail.Add("Test_Case_Result: " + "PASSED" + "  ");
                                    itemmissing = 0;
                                    break;
                                }
                                else
                                    itemmissing = 1;

                            }

                            // This is reached when the expected DTC is missing, has no expected
                            // value, or has a status outside the six. Each of these adds a single
                            // Failed block.
                            if (itemmissing == 1)
                            {
                          
                                    Getfail.Add("Test_Case: " + "DTC check");
                                    Getfail.Add("Reference_Nr: " + "SW_DTC_TestCase_" + DTCID);
                                    Getfail.Add("Requirement_ID:");
                                    Getfail.Add("  ");
                                    Getfail.Add("  ");
                                    Getfail.Add("  ");
                                    Getfail.Add("Acceptance criteria: " + "DTC value = " + FSf_Result);
                                    Getfail.Add("  " + ":  " + "Failed ");
                                    Getfail.Add("  ");
                                    Getfail.Add("  ");
                                    Getfail.Add("Maneuver_ID: " + DTCID);
                                    Getfail.Add("Trace: " + DTCID + ".dl3");
                                    Getfail.Add("  ");
                                    Getfail.Add("  ");
                                    Getfail.Add("Accept_Criteria: " + "All Preconditions and Accept Criterias are fulfilled and Failed" + "  ");
                                    Getfail.Add("Test_Case_Result: " + "Failed" + "  ");
                                    itemmissing=0;
                               
                            }

                        }


                        //log file
                        if (checkBox1.Checked == false)
                        {

                            // Logs go to DTC_Result under the process's current directory at the
                            // time of writing, which need not be the program's own folder.
                            if (!Directory.Exists(Directory.GetCurrentDirectory() + "\\DTC_Result\\"))
                                Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\DTC_Result\\");

                            // WriteAllLines replaces any earlier log of the same name, so
                            // rerunning a folder overwrites its results.
                            File.WriteAllLines((Directory.GetCurrentDirectory() + "\\DTC_Result\\" + "SW_DTC_TestCase_" + DTCfilename.Substring(0, DTCfilename.IndexOf("_SetDTCs") - 4)) + ".log", Getfail);
                        }

                        if (checkBox1.Checked == true)
                        {
                            if (!Directory.Exists(Directory.GetCurrentDirectory() + "\\DTC_Result\\"))
                                Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\DTC_Result\\");

                            // Negative results use the same name plus "_NEG", so positive and
                            // negative logs for one test ID don't overwrite each other.
                            File.WriteAllLines((Directory.GetCurrentDirectory() + "\\DTC_Result\\SW_DTC_TestCase_" + DTCfilename.Substring(0, DTCfilename.IndexOf("_SetDTCs") - 4) + "_NEG") + ".log", Getfail_n);
                        }
                    }
                    Getfail.Clear();
                    Getfail_n.Clear();
                    Getdtc_status.Clear();

                }
                // Shown only after every file has been handled. An exception skips it and shows
                // its own message instead.
                MessageBox.Show("Result file were created");
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad path, an Excel error or a short file name, ends the
                // run here. Files after the failing one get no log.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The buttons come back here whether the run ended normally or through the catch
                // block.
                button4.Enabled = true;
                button1.Enabled=true;
                button2.Enabled=true;
                button3.Enabled=true;
                // Quit runs whether or not the check failed, so the Excel process never stays
                // behind and the buttons always come back.
                xlApp.Quit();
            }
        }
    }
    }
