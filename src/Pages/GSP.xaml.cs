/*
 * Declares a property-only record for one diagnostic step, holding temperatures, timings, power
 * and pressure ranges and text pass/fail verdicts, alongside a WPF page whose constructor only
 * loads its XAML layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Unitronics.ComDriver;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing;

namespace MDLogger.Pages
{
    /// <summary>
    /// Holds no logic; every member is an auto-property, so nothing checks that the verdict strings
    /// agree with the measured values.
    /// </summary>
    class DiagStep
    {
        public string FromTemperature { get; set; }
        public double ToTemperature { get; set; }
        public TimeSpan ReachTime { get; set; }
        public string ColdSideReach { get; set; }
        public TimeSpan StabTime { get; set; }
        public string ActualTemperature { get; set; }
        public TimeSpan TotalTime { get; set; }
        public double HotSide { get; set; }
        public double PowerMin { get; set; }
        public double PowerMax { get; set; }
        public double PressureMin { get; set; }
        public double PressureMax { get; set; }
        public string PassFailReachTime { get; set; }
        public string PassFailStabTime { get; set; }
        public string PassFailHotSide { get; set; }
        public string PassFailPower { get; set; }
        public string PassFailPressure { get; set; }
        public string Result { get; set; }
    }
    /// <summary>
    /// Interaction logic for GSP.xaml
    /// </summary>
    public partial class GSP : Page
    {
        public GSP()
        {
            // Loads the XAML markup; named controls from it are unset until this call returns.
            InitializeComponent();
        }
    }
}
