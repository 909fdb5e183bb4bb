/*
 * Covers the start path: switches mapping to action types and help text, a licence check that
 * fails in the test company and logs two messages, and CreateImportDialog, which prepares the data
 * folders, removes old processed files and fills the view model from the customer number.
 */
using BELNOLIOCommonClasses.Logging;
using pConOrderImport.Helpers;
using pConOrderImport.Models;
using System;
using System.IO;
using Xunit;

namespace pConOrderImport.Tests
{
    public class StartTests
    {
        [Fact]
        public void The_switches_map_to_their_actions_and_help()
        {
            // Fills AppCommandActions, which the lookups below read by switch.
            ApplicationCommandLines.AddAppCommandActions();

            Assert.Equal(ApplicationCommandLines.ActionType.ImportpConOrderAction, ApplicationCommandLines.AppCommandActions["/importorder"]);
            Assert.Equal(ApplicationCommandLines.ActionType.ImportpConOfferAction, ApplicationCommandLines.AppCommandActions["/importoffer"]);
            Assert.Contains("/importoffer - Visar fönster för att skapa en offert", ApplicationCommandLines.GetHelpText());
        }

        [Fact]
        public void The_licence_refuses_and_both_errors_are_logged()
        {
            TestCompany.Create();
            var log = FilesystemHelper.GetDefaultLogFilename();
            // Logging goes to the default log file so that the text can be read back after the
            // failure.
            LogController.LogToFile(log);

            // The test company carries no valid licence, so validation is expected to throw.
            var exc = Assert.Throws<Exception>(() => Globals.ValidateLicense());

            Assert.Equal("Invalid license", exc.Message);
            var text = File.ReadAllText(log);
            // Both the invalid-licence message and the failed-update message are expected in the
            // log, not only the first.
            Assert.Contains("Ogiltlig licens", text);
            Assert.Contains("Licensuppdatering misslyckades", text);
        }

        [Fact]
        public void Behind_the_licence_the_start_prepares_the_folders_and_opens_the_dialog_for_the_customer()
        {
            // The data folder sits inside the company folder under Defs.FolderName; only the
            // processed folder is created here, the others are left for the start to make.
            var data = Path.Combine(TestCompany.Create(), Defs.FolderName);
            var processed = Path.Combine(data, "import", "behandlade");
            Directory.CreateDirectory(processed);
            var old_file = Path.Combine(processed, "old.csv");
            var new_file = Path.Combine(processed, "new.csv");
            File.WriteAllText(old_file, "");
            File.WriteAllText(new_file, "");
            // Mono on Linux reports the modification time as the creation time.
            File.SetCreationTime(old_file, DateTime.Now.AddDays(-31));
            // Setting both times 31 days back makes the file old by whichever timestamp is read.
            File.SetLastWriteTime(old_file, DateTime.Now.AddDays(-31));

            using (var dialog = Program.CreateImportDialog(ApplicationCommandLines.ActionType.ImportpConOfferAction, "1001"))
            {
                Assert.Equal(DocumentKind.Offer, dialog.ImportpConOrderVM.KindOfDocument);
                // Built from customer 1001 in the company XML: number and name, then CRLF and the
                // organisation number.
                Assert.Equal("1001, Kontorsbolaget AB\r\n556677-8899", dialog.ImportpConOrderVM.CustomerInfo);
            }
            Assert.True(Directory.Exists(Path.Combine(data, "import", "obehandlade")));
            Assert.True(Directory.Exists(Path.Combine(data, "export", "skickas")));
            // The 31-day-old file is removed while the one just written stays.
            Assert.False(File.Exists(old_file));
            Assert.True(File.Exists(new_file));
        }

        [Fact]
        public void An_unknown_customer_is_refused_by_its_number()
        {
            TestCompany.Create();

            // No customer 9999 exists in the company file, and the message must name the number.
            var exc = Assert.Throws<Exception>(() => Program.CreateImportDialog(ApplicationCommandLines.ActionType.ImportpConOrderAction, "9999"));

            Assert.Contains("9999", exc.Message);
        }
    }
}
