// Stand-in for the Excel program, a host program that is not rebuilt. The bulk loader's
// ExcelWrapper stand-in does the workbook work itself; this program only makes Excel count as
// installed. "EXCEL /regserver" registers it under the App Paths key where Excel registers
// itself ("/unregserver" removes it), and its file version, 15 (Excel 2013), is the Excel version
// the bulk loader reads from there.
using System;
using System.Windows.Forms;
using Microsoft.Win32;

internal static class Program
{
    private const string AppPathsKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\excel.exe";

    [STAThread]
    private static int Main(string[] args)
    {
        if (args.Length == 1 && args[0].Equals("/regserver", StringComparison.OrdinalIgnoreCase))
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AppPathsKey))
            {
                key.SetValue("", typeof(Program).Assembly.Location);
            }
            return 0;
        }
        if (args.Length == 1 && args[0].Equals("/unregserver", StringComparison.OrdinalIgnoreCase))
        {
            Registry.CurrentUser.DeleteSubKeyTree(AppPathsKey, false);
            return 0;
        }
        MessageBox.Show("This is the stand-in for Excel. Bulk Load opens its workbooks itself; run \"EXCEL /regserver\" once to register it.", "Excel");
        return 0;
    }
}
