// Stand-in for the OPC UA explorer, a host program that is not rebuilt: it only shows the
// arguments it was started with.
using System;
using System.Windows.Forms;

internal static class Program
{
    [STAThread]
    private static void Main(string[] args)
    {
        MessageBox.Show("OPC UA explorer stand-in, started with: " + string.Join(" ", args), "OPC UA Explorer");
    }
}
