/*
 * Hands a web link or mailto link to Process.Start and shows an error dialog when launching fails,
 * so callers such as the link-click handlers need no error handling of their own.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

class UniformOps
{
    public UniformOps()
    {
    }

    public static void OpenWebPage(string url)
    {
        try
        {
            // Any exception from the launch is caught below and shown as a dialog, never rethrown.
            Process.Start(url);
        }
        catch (Exception)
        {
            MessageBox.Show("Unable to open link on the default web browser.",
            "Link Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public static void OpenEmail()
    {
        try
        {
            // The mailto link pre-fills both the recipient and the subject line.
            Process.Start("mailto:feedback@mailbox.example?subject=Bug Report/Suggestion");
        }
        catch (Exception)
        {
            MessageBox.Show("Unable to open the default mail client.  Please use your email " + 
                            "service to complete your response to feedback@mailbox.example.",
            "Link Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
