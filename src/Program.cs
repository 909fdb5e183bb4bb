/*
 * Reads the switch, the company folder and the customer number from the command line, sets up
 * logging and settings, checks the licence and shows the import dialog modally. The exit code is 0
 * once the dialog has been shown and closed, and 1 for a bad command line or for an exception
 * thrown by the licence check or the dialog, whose message is shown to the user.
 */
using BELNOLIOCommonClasses.Logging;
using pConOrderImport.Dialogs;
using pConOrderImport.Helpers;
using pConOrderImport.Models;
using System;
using System.Windows.Forms;

namespace pConOrderImport
{
    public static class Program
    {
        /// <summary>
        /// Started from Visma Administration as: pConOrderImport.exe /importorder|/importoffer
        /// &lt;company folder&gt; &lt;customer number&gt;
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            ApplicationCommandLines.AddAppCommandActions();

            int action;
            // Fewer than three arguments, or an unknown first switch, ends with the usage text and
            // exit code 1, and any arguments after the third are ignored.
            if (args.Length < 3 || !ApplicationCommandLines.AppCommandActions.TryGetValue(args[0], out action))
            {
                MessageBox.Show("pConOrderImport.exe <växel> <företagsmapp> <kundnummer>" + Environment.NewLine
                    + ApplicationCommandLines.GetHelpText(),
                    "pConOrderImport", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 1;
            }

            Globals.Instance.VismaPath = args[1];
            LogController.LogToFile(FilesystemHelper.GetDefaultLogFilename());
            // Load runs outside the try, so an exception from it is not caught here and no error
            // box is shown for it.
            Globals.Instance.Load();

            try
            {
                Globals.ValidateLicense();
                // The using block disposes the dialog when it is left, also when ShowDialog
                // throws.
                using (var dialog = CreateImportDialog(action, args[2]))
                {
                    dialog.ShowDialog();
                }
                return 0;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message, "Fel", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
        }

        /// <summary>
        /// What the start does behind the licence check: prepares the work folders and returns the
        /// import dialog for the customer, ready to be shown.
        /// </summary>
        public static ImportOrderDialog CreateImportDialog(int action, string customerNumber)
        {
            FilesystemHelper.SetWorkFolder(Globals.Instance.GetCommonDataDir());
            FilesystemHelper.CreateProfileFileStructure();
            FilesystemHelper.CleanUpFiles();

            var dialog = new ImportOrderDialog();
            // Any action other than the offer action, the order action included, opens the dialog
            // for an order.
            dialog.InitializeUIForCustomer(customerNumber,
                action == ApplicationCommandLines.ActionType.ImportpConOfferAction ? DocumentKind.Offer : DocumentKind.Order);
            return dialog;
        }
    }
}
