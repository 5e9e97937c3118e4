/*
 * Records live PLC register values into a table and, when logging stops, writes them with a
 * snapshot of other PLC settings into an Excel workbook built from an embedded template. The
 * constructor builds the register list from a fixed set plus extras chosen by
 * MainPage.sTypeSystem, and the user can tick, edit or add registers in dgvRegisters. Start builds
 * one log column per register and starts a timer whose ticks read every register through
 * PLCcl.PerformRead and append one row to lvLog. Stop passes the rows held in lvLog to CreateXls,
 * which saves them under a file name fixed at Start. Rows exist only in lvLog.Items until Stop,
 * and the next Start clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Unitronics.ComDriver;
using OfficeOpenXml;

namespace MDLogger.Pages
{
    /// <summary>
    /// Interaction logic for Logger.xaml
    /// </summary>
    public partial class Logger
    {
        /// <summary>
        /// The three operand types offered by the type column colRegType, so a register's Type can
        /// be picked there only if it is one of these.
        /// </summary>
        public OperandTypes[] regTypes { get; set; }

        /// <summary>
        /// Registers in display order; a register's position here is also its index in each
        /// Protocol.Values array and in the log column bindings, so reordering changes which value
        /// each column shows.
        /// </summary>
        private List<Register> lstRegisters = new List<Register>();

        /// <summary>
        /// MainPage.sTypeSystem must already be set here, because CreateRegistersList reads it once
        /// to choose the extra registers.
        /// </summary>
        public Logger()
        {
            InitializeComponent();

            regTypes = new[] { OperandTypes.IntInputRegReadWrite, OperandTypes.BitRegisterRead, OperandTypes.Float10ReadWrite };

            colRegType.ItemsSource = regTypes;

            CreateRegistersList();


        }

        /// <summary>
        /// Rebuilds the register list from scratch: five registers common to every system, all
        /// ticked, then the registers for the current system type, all unticked.
        /// </summary>
        void CreateRegistersList()
        {
            lstRegisters.Clear();

            lstRegisters.Add(new Register() { IsCheck = true, Name = "SetPoint", Number = 699, Type = OperandTypes.IntInputRegReadWrite });//SetPoint
            lstRegisters.Add(new Register() { IsCheck = true, Name = "ActualT", Number = 6, Type = OperandTypes.IntInputRegReadWrite });//ActualT
            lstRegisters.Add(new Register() { IsCheck = true, Name = "Stabilization", Number = 83, Type = OperandTypes.BitRegisterRead });//Stabilization
            lstRegisters.Add(new Register() { IsCheck = true, Name = "StandBy", Number = 20, Type = OperandTypes.BitRegisterRead });//StandBy
            lstRegisters.Add(new Register() { IsCheck = true, Name = "Fault", Number = 1000, Type = OperandTypes.BitRegisterRead });//Fault
            // Each case adds unticked extras; a type that matches no case leaves only the five
            // common registers. Some names share a number across types but not all, e.g. ColdSide
            // is 1 for FlexTC, MaxTC and both TopCool types but 1305 for PowerPlus, EcoCool and
            // EcoDualHead.
            switch (MainPage.sTypeSystem)
            {
                case "FlexTC":
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "ColdSide", Number = 1, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "HotSide", Number = 0, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "Power", Number = 551, Type = OperandTypes.IntInputRegReadWrite });
                    break;
                case "MaxTC":
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "ColdSide", Number = 1, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "HotSide", Number = 0, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "Power", Number = 551, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StepM", Number = 441, Type = OperandTypes.IntInputRegReadWrite });//StepM
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TCFan", Number = 719, Type = OperandTypes.IntInputRegReadWrite });//TCFan
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "PWM", Number = 632, Type = OperandTypes.IntInputRegReadWrite });//PWM
                    break;
                case "PowerPlus":
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "ColdSide", Number = 1305, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "Power", Number = 1138, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StepM", Number = 1183, Type = OperandTypes.IntInputRegReadWrite });//StepM
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TIP", Number = 1304, Type = OperandTypes.IntInputRegReadWrite });//TempInPout
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TCFan", Number = 1135, Type = OperandTypes.IntInputRegReadWrite });//TCFan
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "PWM", Number = 1332, Type = OperandTypes.IntInputRegReadWrite });//PWM
                    break;
                case "EcoCool":
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "ColdSide", Number = 1305, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "Power", Number = 1138, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StepM", Number = 1183, Type = OperandTypes.IntInputRegReadWrite });//StepM
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TIP", Number = 1304, Type = OperandTypes.IntInputRegReadWrite });//TempInPout
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TCFan", Number = 1135, Type = OperandTypes.IntInputRegReadWrite });//TCFan
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "PWM", Number = 1332, Type = OperandTypes.IntInputRegReadWrite });//PWM
                    break;
                case "EcoDualHead":
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "ColdSideL", Number = 1305, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "PowerL", Number = 1138, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StepML", Number = 1183, Type = OperandTypes.IntInputRegReadWrite });//StepML
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TIPL", Number = 1304, Type = OperandTypes.IntInputRegReadWrite });//TempInPoutL
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TCFan", Number = 106, Type = OperandTypes.IntInputRegReadWrite });//TCFan
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "PWM", Number = 1332, Type = OperandTypes.IntInputRegReadWrite });//PWM
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "SetPointR", Number = 701, Type = OperandTypes.IntInputRegReadWrite });//SetPointR
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "ColdSideR", Number = 1317, Type = OperandTypes.IntInputRegReadWrite });//ColdSideR
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "PowerR", Number = 1139, Type = OperandTypes.IntInputRegReadWrite });//PowerR
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StepMR", Number = 7, Type = OperandTypes.IntInputRegReadWrite });//StepMR
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TIPR", Number = 1372, Type = OperandTypes.IntInputRegReadWrite });//TempInPoutR
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StabR", Number = 90, Type = OperandTypes.BitRegisterRead });//StabilizationR
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StandByR", Number = 33, Type = OperandTypes.BitRegisterRead });//StandByR
                    break;
                case "TopCool":
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "ColdSide", Number = 1, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "Power", Number = 1138, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StepOut", Number = 1201, Type = OperandTypes.IntInputRegReadWrite });//!!-StepOut
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StepIN", Number = 1200, Type = OperandTypes.IntInputRegReadWrite });//!!-StepIN
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TCFan", Number = 1135, Type = OperandTypes.IntInputRegReadWrite });//TCFan
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "Planar", Number = 462, Type = OperandTypes.BitRegisterRead });//Planar
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "PWM", Number = 1332, Type = OperandTypes.IntInputRegReadWrite });//PWM
                    break;
                case "TopCool1Kw":
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "ColdSide", Number = 1, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "Power", Number = 1138, Type = OperandTypes.IntInputRegReadWrite });
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StepOut", Number = 1201, Type = OperandTypes.IntInputRegReadWrite });//!!-StepOut
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "StepIN", Number = 1200, Type = OperandTypes.IntInputRegReadWrite });//!!-StepIN
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "TCFan", Number = 1135, Type = OperandTypes.IntInputRegReadWrite });//TCFan
                    lstRegisters.Add(new Register() { IsCheck = false, Name = "PWM", Number = 1332, Type = OperandTypes.IntInputRegReadWrite });//PWM
                    break;
            }

            // Setting ItemsSource to null first makes the grid rebind, since the same list
            // instance is assigned again after being cleared and refilled.
            dgvRegisters.ItemsSource = null;
            dgvRegisters.ItemsSource = lstRegisters;
        }

        /// <summary>
        /// Rebuilds lvLog's columns from lstRegisters at each Start: Date and Time first, then one
        /// column per register bound to its index in Values.
        /// </summary>
        void AddColumnsToLogTable()
        {
            // ItemsSource is cleared before Items.Clear because WPF does not allow changes to
            // Items while ItemsSource is set; this also removes the rows of the previous run.
            lvLog.ItemsSource = null;
            lvLog.Items.Clear();

            gvLog.Columns.Clear();

            gvLog.Columns.Add(new GridViewColumn() { Width = 95, Header = "Date", DisplayMemberBinding = new System.Windows.Data.Binding("DateMeauserment") });
            gvLog.Columns.Add(new GridViewColumn() { Width = 90, Header = "Time", DisplayMemberBinding = new System.Windows.Data.Binding("TimeMeauserment") });

            // i counts every register and so gives the Values index to bind; t counts only ticked
            // registers and is used to size the list.
            int i = 0;
            int t = 0;

            foreach (Register reg in lstRegisters)
            {
                if (reg.IsCheck)
                {
                    // Binding "Values[i]" takes element i of the Protocol.Values array built in
                    // timerTick, which holds one entry per register in lstRegisters order.
                    gvLog.Columns.Add(new GridViewColumn() { Header = reg.Name, DisplayMemberBinding = new System.Windows.Data.Binding("Values[" + i.ToString() + "]"), Width = 70 });
                    t++;
                }
                else
                {
                    // An unticked register still gets a column, with width 0, so later column
                    // indexes stay aligned with Values and its header is still exported by
                    // CreateXls.
                    gvLog.Columns.Add(new GridViewColumn() { Header = reg.Name, DisplayMemberBinding = new System.Windows.Data.Binding("Values[" + i.ToString() + "]"), Width = 0 });
                }
                i++;
            }

            // Width fits the visible register columns plus about 200 for Date and Time (95 + 90);
            // e.g. 5 ticked registers give 5 * 70 + 200 = 550.
            lvLog.Width = t * 70 + 200;

        }

        /// <summary>
        /// Set at Start and used at Stop, so every run's log goes to the file named when that run
        /// began.
        /// </summary>
        string sFileName;

        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that created it, here the UI thread, so
        /// timerTick can change lvLog directly.
        /// </summary>
        private System.Windows.Forms.Timer timerReadings;

        /// <summary>
        /// The button caption is the run state: "Start" means idle, "Stop" means logging; a read or
        /// setup error is shown and the caption may already have changed.
        /// </summary>
        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (btnStart.Content.ToString() == "Start")
                {
                    // Logging starts only when MainPage reports a connection; otherwise nothing
                    // changes and a message is shown.
                    if (MainPage.isConnected)
                    {
                        btnStart.Content = "Stop";

                        // Columns are built once here, so registers ticked, unticked or added
                        // during a run keep the column layout of this Start until the next one.
                        AddColumnsToLogTable();

                        Random rnd = new Random();
                        // Name is a leading backslash (so it can be appended to
                        // MainPage.sExcelPath), the date as yyyyMMdd, system type, serial number,
                        // "_LOG" and a random number from 100000 to 999998, which keeps two logs
                        // from the same day and system from sharing a name.
                        sFileName = "\\" + DateTime.Now.ToString("yyyyMMdd") +  "_" + MainPage.sTypeSystem + "_" + MainPage.sSNSystem + "_LOG" + rnd.Next(100000, 999999).ToString() + ".xlsx";
                        // The speed choice is disabled while logging, because the interval is read
                        // only here.
                        spnlSpeedReading.IsEnabled = false;
                        timerReadings = new System.Windows.Forms.Timer();
                        // One reading per second by default, or every 200 ms (five per second)
                        // when rdb5BySec is checked.
                        timerReadings.Interval = 1000;
                        if (rdb5BySec.IsChecked == true) timerReadings.Interval = 200;
                        timerReadings.Tick += timerTick;
                        timerReadings.Start();
                    }
                    else
                        MessageBox.Show("Please connect");
                }
                else
                {
                    // The workbook is written before the timer stops and reads every row collected
                    // in lvLog during this run.
                    CreateXls(MainPage.sExcelPath+sFileName);

                    spnlSpeedReading.IsEnabled = true;

                    // The handler is detached and the timer stopped; the next Start creates a new
                    // timer.
                    timerReadings.Tick -= timerTick;
                    timerReadings.Stop();
                    btnStart.Content = "Start";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// One sample: reads each register in turn, then appends a timestamped Protocol row and
        /// scrolls to it.
        /// </summary>
        public void timerTick(object sender, EventArgs e)
        {
            try
            {

                // Every register is read, ticked or not, so hidden columns and the export still
                // get values; each read goes to the PLC in sequence, so a long list lengthens each
                // tick.
                foreach (var reg in lstRegisters)
                    reg.ReadOut = PLCcl.PerformRead(reg.Number, reg.Type);

                // Values is taken after all reads finish, in lstRegisters order, so element i
                // matches the column bound to "Values[i]"; the time keeps milliseconds, e.g.
                // "14:05:09,200", to tell 200 ms samples apart.
                lvLog.Items.Add(new Protocol()
                {
                    DateMeauserment = DateTime.Now.ToString("yyyy-MM-dd"),
                    TimeMeauserment = DateTime.Now.ToString("HH:mm:ss,fff"),
                    Values = lstRegisters.Select(r => r.ReadOut).ToArray()
                });
                // Selecting the last row and scrolling to it keeps the newest sample in view.
                lvLog.SelectedIndex = lvLog.Items.Count - 1;
                lvLog.ScrollIntoView(lvLog.SelectedItem);
            }
            catch (Exception ex)
            {
                // The timer pauses while the message box is open, so ticks don't nest and open
                // more boxes, and runs again after it closes, so the next tick tries the reads again.
                timerReadings.Stop();
                MessageBox.Show(ex.ToString());
                timerReadings.Start();
            }

        }

        /// <summary>
        /// Writes the embedded template to fileName, fills the first worksheet with system details,
        /// the log rows and type-specific PLC values, then saves it with a password through EPPlus;
        /// any failure is shown in a message box and leaves whatever file was written.
        /// </summary>
        public void CreateXls(string fileName)
        {
            // The wait cursor is set before the work and cleared after the catch, so it is also
            // cleared when an error is shown.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            try
            {
                // The template bytes are written out first, replacing any file with that name, so
                // ExcelPackage opens an existing workbook with its layout in place.
                byte[] xlsTemplate = Properties.Resources.template;

                File.WriteAllBytes(fileName, xlsTemplate);

                using (var package = new ExcelPackage(new FileInfo(fileName)))
                {

                    // The worksheet at index 1 is the one all cell addresses below refer to.
                    var workSheet = package.Workbook.Worksheets[1];

                    // Header block: serial number, IP, today's date and system type in B1–B4, unit
                    // and asset numbers in E4–E5, and a PLC value in E1.
                    workSheet.Cells["B1"].Value = MainPage.sSNSystem;
                    workSheet.Cells["B2"].Value = MainPage.sIPSystem;
                    workSheet.Cells["B3"].Value = DateTime.Now.ToShortDateString();
                    workSheet.Cells["B4"].Value = MainPage.sTypeSystem;

                    workSheet.Cells["E1"].Value = PLCcl.PerformRead(70, OperandTypes.IntInputRegReadWrite);

                    workSheet.Cells["E4"].Value = MainPage.sUnitNo;
                    workSheet.Cells["E5"].Value = MainPage.sAssetNo;

                    // Eight PLC values are multiplied by 10 as numbers, e.g. a read of 25 becomes
                    // 250; if any conversion fails, the catch reads all eight again and writes
                    // them raw, replacing any already scaled.
                    try
                    {
                        // E2 and E3 read the same registers (136), as do G2 and G3 (196); only the
                        // F and H cells differ between the two rows.
                        workSheet.Cells["E2"].Value = Convert.ToDouble(PLCcl.PerformRead(136, OperandTypes.IntInputRegReadWrite)) * 10;
                        workSheet.Cells["F2"].Value = Convert.ToDouble(PLCcl.PerformRead(209, OperandTypes.IntInputRegReadWrite)) * 10;
                        workSheet.Cells["G2"].Value = Convert.ToDouble(PLCcl.PerformRead(196, OperandTypes.IntInputRegReadWrite)) * 10;
                        workSheet.Cells["H2"].Value = Convert.ToDouble(PLCcl.PerformRead(211, OperandTypes.IntInputRegReadWrite)) * 10;

                        workSheet.Cells["E3"].Value = Convert.ToDouble(PLCcl.PerformRead(136, OperandTypes.IntInputRegReadWrite)) * 10;
                        workSheet.Cells["F3"].Value = Convert.ToDouble(PLCcl.PerformRead(214, OperandTypes.IntInputRegReadWrite)) * 10;
                        workSheet.Cells["G3"].Value = Convert.ToDouble(PLCcl.PerformRead(196, OperandTypes.IntInputRegReadWrite)) * 10;
                        workSheet.Cells["H3"].Value = Convert.ToDouble(PLCcl.PerformRead(199, OperandTypes.IntInputRegReadWrite)) * 10;
                    }
                    catch
                    {
                        workSheet.Cells["E2"].Value = PLCcl.PerformRead(136, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["F2"].Value = PLCcl.PerformRead(209, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["G2"].Value = PLCcl.PerformRead(196, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["H2"].Value = PLCcl.PerformRead(211, OperandTypes.IntInputRegReadWrite);

                        workSheet.Cells["E3"].Value = PLCcl.PerformRead(136, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["F3"].Value = PLCcl.PerformRead(214, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["G3"].Value = PLCcl.PerformRead(196, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["H3"].Value = PLCcl.PerformRead(199, OperandTypes.IntInputRegReadWrite);
                    }

                    // Headers go to row 1 from column 10 (J): Date in J, Time in K, and register
                    // k's header in column k + 12, which lines up with the values written below.
                    for (int i = 0; i < gvLog.Columns.Count; ++i)
                        workSheet.Cells[1, i + 10].Value = gvLog.Columns[i].Header;

                    // Log rows start at row 2, one per Protocol in lvLog, in the order they were
                    // recorded.
                    int r = 2;
                    foreach (Protocol prot in lvLog.Items)
                    {
                        // Values are written as numbers where possible; if any value in the row
                        // fails to convert, the whole row is rewritten with the raw values so the
                        // row stays complete.
                        try
                        {
                            workSheet.Cells[r, 10].Value = prot.DateMeauserment;
                            workSheet.Cells[r, 11].Value = prot.TimeMeauserment;

                            // Value i goes to column i + 12; e.g. the first register (index 0)
                            // lands in column 12 (L), next to Date in J and Time in K.
                            for (int i = 0; i < prot.Values.Length; i++)
                                workSheet.Cells[r, i + 12].Value = Convert.ToDouble(prot.Values[i]);
                        }
                        catch
                        {
                            workSheet.Cells[r, 10].Value = prot.DateMeauserment;
                            workSheet.Cells[r, 11].Value = prot.TimeMeauserment;

                            for (int i = 0; i < prot.Values.Length; i++)
                                workSheet.Cells[r, i + 12].Value = prot.Values[i];
                        }
                        r++;
                    }





                    // The rest of the sheet depends on the system type: FlexTC and MaxTC fill the
                    // template's own rows, and every other type, including one not listed in
                    // CreateRegistersList, takes the last branch.
                    if (MainPage.sTypeSystem == "FlexTC")
                    {
                        workSheet.Cells["C7"].Value = PLCcl.PerformRead(501, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C8"].Value = PLCcl.PerformRead(502, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C9"].Value = PLCcl.PerformRead(503, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C10"].Value = PLCcl.PerformRead(9, OperandTypes.BitRegisterRead);
                        workSheet.Cells["C11"].Value = PLCcl.PerformRead(555, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C12"].Value = PLCcl.PerformRead(557, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C15"].Value = PLCcl.PerformRead(129, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C16"].Value = PLCcl.PerformRead(128, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C17"].Value = PLCcl.PerformRead(330, OperandTypes.BitRegisterRead);
                        // FlexTC fills only down to row 17, so rows 18 to 47 in columns A–C are
                        // cleared of their template contents.
                        workSheet.Cells[18, 1, 47, 3].Clear();
                    }
                    else
                    if (MainPage.sTypeSystem == "MaxTC")
                    {
                        // MaxTC uses the template's rows 7 to 47 as laid out, only relabelling
                        // A17, so nothing is cleared in this branch.
                        workSheet.Cells["C7"].Value = PLCcl.PerformRead(501, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C8"].Value = PLCcl.PerformRead(502, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C9"].Value = PLCcl.PerformRead(503, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C10"].Value = PLCcl.PerformRead(9, OperandTypes.BitRegisterRead);
                        workSheet.Cells["C11"].Value = PLCcl.PerformRead(555, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C12"].Value = PLCcl.PerformRead(557, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C15"].Value = PLCcl.PerformRead(129, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C16"].Value = PLCcl.PerformRead(128, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["A17"].Value = "MB334";
                        workSheet.Cells["C17"].Value = PLCcl.PerformRead(334, OperandTypes.BitRegisterRead);
                        workSheet.Cells["C18"].Value = PLCcl.PerformRead(308, OperandTypes.BitRegisterRead);
                        workSheet.Cells["C19"].Value = PLCcl.PerformRead(606, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C20"].Value = PLCcl.PerformRead(307, OperandTypes.BitRegisterRead);
                        workSheet.Cells["C21"].Value = PLCcl.PerformRead(889, OperandTypes.BitRegisterRead);
                        workSheet.Cells["B23"].Value = PLCcl.PerformRead(900, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B24"].Value = PLCcl.PerformRead(901, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B25"].Value = PLCcl.PerformRead(902, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B26"].Value = PLCcl.PerformRead(903, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B27"].Value = PLCcl.PerformRead(904, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B28"].Value = PLCcl.PerformRead(905, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B29"].Value = PLCcl.PerformRead(906, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B30"].Value = PLCcl.PerformRead(910, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B31"].Value = PLCcl.PerformRead(911, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B32"].Value = PLCcl.PerformRead(912, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B33"].Value = PLCcl.PerformRead(913, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B34"].Value = PLCcl.PerformRead(914, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B35"].Value = PLCcl.PerformRead(915, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["B36"].Value = PLCcl.PerformRead(916, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C39"].Value = PLCcl.PerformRead(313, OperandTypes.BitRegisterRead);
                        workSheet.Cells["C40"].Value = PLCcl.PerformRead(314, OperandTypes.BitRegisterRead);
                        workSheet.Cells["C41"].Value = PLCcl.PerformRead(608, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C42"].Value = PLCcl.PerformRead(441, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C43"].Value = PLCcl.PerformRead(288, OperandTypes.BitRegisterRead);
                        workSheet.Cells["C44"].Value = PLCcl.PerformRead(287, OperandTypes.BitRegisterRead);
                        workSheet.Cells["C45"].Value = PLCcl.PerformRead(691, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C46"].Value = PLCcl.PerformRead(689, OperandTypes.IntInputRegReadWrite);
                        workSheet.Cells["C47"].Value = PLCcl.PerformRead(690, OperandTypes.IntInputRegReadWrite);

                    }
                    else
                    {
                        // The labels in A7–A9 are rewritten because these types read different
                        // registers for rows 7 to 9 than the template lists.
                        workSheet.Cells["A7"].Value = "MI1080";
                        workSheet.Cells["A8"].Value = "MI1081";
                        workSheet.Cells["A9"].Value = "MI1082";
                        workSheet.Cells["C7"].Value = PLCcl.PerformRead(1080, OperandTypes.IntInputRegReadWrite);//!!-StepBL
                        workSheet.Cells["C8"].Value = PLCcl.PerformRead(1081, OperandTypes.IntInputRegReadWrite);//!!-StepBIN
                        workSheet.Cells["C9"].Value = PLCcl.PerformRead(1082, OperandTypes.IntInputRegReadWrite);//!!-StepBOUT
                        workSheet.Cells["C10"].Value = PLCcl.PerformRead(9, OperandTypes.BitRegisterRead);//RemotStart
                        workSheet.Cells["C11"].Value = PLCcl.PerformRead(555, OperandTypes.IntInputRegReadWrite);//TempInpIndA
                        workSheet.Cells["C12"].Value = PLCcl.PerformRead(557, OperandTypes.IntInputRegReadWrite);//TempInpIndF
                        workSheet.Cells["C15"].Value = PLCcl.PerformRead(129, OperandTypes.IntInputRegReadWrite);//Setpoint1
                        workSheet.Cells["C16"].Value = PLCcl.PerformRead(128, OperandTypes.IntInputRegReadWrite);//ActualT1
                        workSheet.Cells["A17"].Value = "MB334";
                        workSheet.Cells["C17"].Value = PLCcl.PerformRead(334, OperandTypes.BitRegisterRead);//Planar
                        // Rows 18 to 21 in columns A–C have no value for these types and are
                        // cleared.
                        workSheet.Cells[18, 1, 21, 3].Clear();

                        workSheet.Cells["B23"].Value = PLCcl.PerformRead(900, OperandTypes.IntInputRegReadWrite);//tempInpIndOverT
                        workSheet.Cells["B24"].Value = PLCcl.PerformRead(901, OperandTypes.IntInputRegReadWrite);//tempInputIndOverload
                        workSheet.Cells["B25"].Value = PLCcl.PerformRead(902, OperandTypes.IntInputRegReadWrite);//TempInputIndFailToCoolTemp
                        workSheet.Cells["B26"].Value = PLCcl.PerformRead(903, OperandTypes.IntInputRegReadWrite);//TempInputIndFailToStabilize
                        workSheet.Cells["B27"].Value = PLCcl.PerformRead(904, OperandTypes.IntInputRegReadWrite);//TempInputIndActualTempMinAlarm
                        workSheet.Cells["B28"].Value = PLCcl.PerformRead(905, OperandTypes.IntInputRegReadWrite);//TempInputIndActualTempMaxAlarm
                        workSheet.Cells["B29"].Value = PLCcl.PerformRead(906, OperandTypes.IntInputRegReadWrite);//TemLoss
                        workSheet.Cells["B30"].Value = PLCcl.PerformRead(910, OperandTypes.IntInputRegReadWrite);//tempInpLIndOverT
                        workSheet.Cells["B31"].Value = PLCcl.PerformRead(911, OperandTypes.IntInputRegReadWrite);//tempInputLIndOverload
                        workSheet.Cells["B32"].Value = PLCcl.PerformRead(912, OperandTypes.IntInputRegReadWrite);//TempInputLIndFailToCoolTemp
                        workSheet.Cells["B33"].Value = PLCcl.PerformRead(913, OperandTypes.IntInputRegReadWrite);//TempInputLIndFailToStabilize
                        workSheet.Cells["B34"].Value = PLCcl.PerformRead(914, OperandTypes.IntInputRegReadWrite);//TempInputLIndActualTempMinAlarm
                        workSheet.Cells["B35"].Value = PLCcl.PerformRead(915, OperandTypes.IntInputRegReadWrite);//TempInputLIndActualTempMaxAlarm
                        workSheet.Cells["B36"].Value = PLCcl.PerformRead(916, OperandTypes.IntInputRegReadWrite);//TempLossLInd
                        // Rows 39–40 and 46 are cleared, and rows 41 to 45 and 47 get new labels
                        // and values to match these types' registers.
                        workSheet.Cells[39, 1, 40, 3].Clear();
                        workSheet.Cells[46, 1, 46, 3].Clear();
                        workSheet.Cells["A41"].Value = "MI1200";
                        workSheet.Cells["C41"].Value = PLCcl.PerformRead(1200, OperandTypes.IntInputRegReadWrite);//StepOut
                        workSheet.Cells["A42"].Value = "MI1183";
                        workSheet.Cells["C42"].Value = PLCcl.PerformRead(1183, OperandTypes.IntInputRegReadWrite);//StepM
                        workSheet.Cells["A43"].Value = "MB425";
                        workSheet.Cells["C43"].Value = PLCcl.PerformRead(425, OperandTypes.BitRegisterRead);//StabilizationF
                        workSheet.Cells["A44"].Value = "MB424";
                        workSheet.Cells["C44"].Value = PLCcl.PerformRead(424, OperandTypes.BitRegisterRead);//StandByF
                        workSheet.Cells["A45"].Value = "MI1203";
                        workSheet.Cells["C45"].Value = PLCcl.PerformRead(1203, OperandTypes.IntInputRegReadWrite);//!!-StepF
                        workSheet.Cells["A47"].Value = "MI1204";
                        workSheet.Cells["C47"].Value = PLCcl.PerformRead(1204, OperandTypes.IntInputRegReadWrite);//StepF

                    }



                    package.Save("PASSWORD_PLACEHOLDER");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

            System.Windows.Input.Mouse.OverrideCursor = null;

        }

        /// <summary>
        /// Adds a blank ticked integer register for the user to fill in; a plain List does not
        /// notify the grid, so Items.Refresh is needed to show the new row.
        /// </summary>
        private void btnAddRegister_Click(object sender, RoutedEventArgs e)
        {
            lstRegisters.Add(new Register() { IsCheck = true, Type = OperandTypes.IntInputRegReadWrite });
            dgvRegisters.Items.Refresh();
        }

        /// <summary>
        /// When the entered password matches the fixed string, the indicators panel is shown, the
        /// password panel is hidden and the box is cleared; a wrong entry changes nothing.
        /// </summary>
        private void btnCheckPassword_Click(object sender, RoutedEventArgs e)
        {
            if (txtPwd.Password == "PASSWORD_PLACEHOLDER")
            {
                spnlIndicators.Visibility = System.Windows.Visibility.Visible;
                spnlSetPassword.Visibility = System.Windows.Visibility.Collapsed;
                txtPwd.Clear();
            }
        }

        /// <summary>
        /// Hides the indicators panel again and brings back the password panel, so showing the
        /// indicators again needs the password.
        /// </summary>
        private void btnHideRegisters_Click(object sender, RoutedEventArgs e)
        {
            spnlIndicators.Visibility = System.Windows.Visibility.Collapsed;
            spnlSetPassword.Visibility = System.Windows.Visibility.Visible;
        }
    }

}
