/*
 * Drives a real MainWindow through Ui. Each test opens a window whose first server holds the given
 * rows under the header Einsatz. It then acts on the window's thread through clicks, menus and
 * queued dialog answers, and waits until the server's push reaches the list before it checks
 * anything. Ui.Shown collects, in order, the text of each message box answered. Rows are compared
 * as text, and the column indexes follow the CSV header: 0 Lfd.Nr., 1 Organisation, 4 Einheit, 5
 * Status, 6 to 8 the three crew counts, 9 Kontaminiert, 11 Parkplatz, 12 EVTADOR an, 13 EVTADOR
 * ab.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace EVTADOR.Tests
{
    /// <summary>The client window, a real MainWindow joined to real servers on loopback.</summary>
    public class WindowTests : IDisposable
    {
        /// <summary>
        /// Set by Open so that Dispose can close the window; it stays null when a test fails before
        /// opening one.
        /// </summary>
        Ui ui;
        /// <summary>
        /// Time stamps in the an and ab columns, to the minute.
        /// </summary>
        const string Time = @"^\d{4}-\d\d-\d\d \d\d:\d\d$";

        Ui Open(params string[] rows) { return ui = new Ui(rows); }

        public void Dispose() { if (ui != null) ui.Dispose(); }

        [Fact] // C1
        public void StartConnectsToTheFirstEndpointRegistersAndShowsTheList()
        {
            Open(Net.Row("0001", "DRK"));
            Assert.Equal("Einsatz", ui.Call(() => ui.W.headerTextBox.Text));
            Assert.True(ui.Call(() => ui.C<Timer>("timer1").Enabled));

            var r = new Recorder();
            // This client sends without registering; the row shows up in the window only if the
            // window registered itself at start.
            var other = Net.Client(18731, r);
            other.SendRow(Net.Row("0002", "THW"));
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 2, "the window is not registered");
            other.Abort();
        }

        [Fact] // C2
        public void EintragenSendsANewRowWithTheServersNumber()
        {
            Open();
            ui.Enter("DRK");
            // The server numbers the rows 0001 to 0003. Eingetroffen fills only the an column and
            // EVTADOR verlassen only the ab column; a row needs an Organisation or an Einheit, not
            // both.
            ui.Enter("", "LZ 1", "Eingetroffen");
            ui.Enter("THW", "", "EVTADOR verlassen");
            Assert.Equal(new[] { "0001", "0002", "0003" }, ui.Column(0));
            Assert.Equal(new[] { "", "LZ 1", "" }, ui.Column(4));
            Assert.Matches(Time, ui.Column(12)[1]);
            Assert.Equal("", ui.Column(13)[1]);
            Assert.Equal("", ui.Column(12)[2]);
            Assert.Matches(Time, ui.Column(13)[2]);
            // A sent entry clears the form.
            Assert.Equal("", ui.Call(() => ui.C<TextBox>("kennwortTextBox").Text));

            // Neither Organisation nor Einheit, or no Ortskennung: nothing is sent.
            ui.Do(() => { ui.C<TextBox>("kennwortTextBox").Text = ""; ui.W.ortskennungTextBox.Text = "Usingen"; });
            ui.Click("eintragenButton");
            ui.Do(() => { ui.C<TextBox>("kennwortTextBox").Text = "ASB"; ui.W.ortskennungTextBox.Text = ""; });
            ui.Click("eintragenButton");
            // Enter waits for exactly one more row; getting 0004 shows that neither click above
            // took a number or sent a row.
            ui.Enter("MHD");
            Assert.Equal("0004", ui.Column(0)[3]);
        }

        /// <summary>
        /// Edits one row as a user does: select it, choose Editieren from the context menu, set the
        /// status and any other field, click the button, now Update, and return the row's fields
        /// joined by |.
        /// </summary>
        string Edit(int row, string status, Action change = null)
        {
            ui.Select(row);
            ui.Context("editierenToolStripMenuItem");
            ui.Do(() => { ui.C<ComboBox>("statusTextBox").Text = status; if (change != null) change(); });
            return AfterChange(() => ui.Click("eintragenButton"), "the update did not arrive")[row];
        }

        /// <summary>Runs a user action and waits until the list it changes comes back from the server.</summary>
        string[] AfterChange(Action act, string what)
        {
            // Compares the whole list as text, so the wait fails with what if the action sends
            // nothing or the server answers with an unchanged list.
            var before = string.Join("\n", ui.Rows());
            act();
            ui.Wait(() => string.Join("\n", ui.Rows()) != before, what);
            return ui.Rows();
        }

        [Fact] // C3: the status rules of Update
        public void EditierenAndUpdateKeepOrClearParkingSpotAndTimes()
        {
            // Crew 1, 2 and 3 and the parking spot P1.
            Open(Net.Row("0001", "DRK", "", "Auf Anmarsch", "", "1\t2\t3", "P1\t\t"));
            ui.Select(0);
            // A double click loads the row into the form and turns Eintragen into Update, as
            // Editieren does.
            ui.Raise(ui.W.ausgabeListView, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 20, 40, 0));
            Assert.Equal("DRK", ui.Call(() => ui.C<TextBox>("kennwortTextBox").Text));
            Assert.Equal("Update", ui.Call(() => ui.C<Button>("eintragenButton").Text));

            // Eingetroffen keeps the parking spot and the crew and sets the arrival time; after
            // the update the button reads Eintragen again.
            var an = Edit(0, "Eingetroffen").Split('|');
            Assert.Equal("P1", an[11]);
            Assert.Matches(Time, an[12]);
            Assert.Equal("1|2|3", string.Join("|", an.Skip(6).Take(3)));
            Assert.Equal("Eintragen", ui.Call(() => ui.C<Button>("eintragenButton").Text));

            // Leaving clears the parking spot, keeps the arrival time and sets the leaving time.
            var ab = Edit(0, "EVTADOR verlassen").Split('|');
            Assert.Equal(new[] { "", an[12] }, ab.Skip(11).Take(2));
            Assert.Matches(Time, ab[13]);

            // Going back to Auf Anmarsch with P1 typed in clears both times and keeps P1, and
            // Vorgeplant then keeps it too. After a Ruhepause with P2, Vorgeplant clears the
            // parking spot.
            Assert.Equal(new[] { "P1", "", "" }, Edit(0, "Auf Anmarsch", () => ui.C<TextBox>("parkplatzTextBox").Text = "P1").Split('|').Skip(11));
            Assert.Equal(new[] { "P1", "", "" }, Edit(0, "Vorgeplant").Split('|').Skip(11));
            Edit(0, "Ruhepause", () => ui.C<TextBox>("parkplatzTextBox").Text = "P2");
            Assert.Equal(new[] { "", "", "" }, Edit(0, "Vorgeplant").Split('|').Skip(11));

            // Another client deletes a row above the one in the form: Update still changes that row.
            var other = Net.Client(18731, new Recorder());
            other.SendRow(Net.Row("0002", "THW"));
            other.SendRow(Net.Row("0003", "ASB"));
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 3, "the new rows did not arrive");
            // Row 1 is 0002; once 0001 is deleted, 0002 moves to index 0 while the form still
            // holds it.
            ui.Select(1);
            ui.Context("editierenToolStripMenuItem");
            other.DeleteRow("0001");
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 2, "the row was not deleted");
            ui.Do(() => ui.C<ComboBox>("statusTextBox").Text = "Eingetroffen");
            var rows = AfterChange(() => ui.Click("eintragenButton"), "the update did not arrive");
            other.Abort();
            // Only number, Organisation and status are compared; the update landed on 0002, not on
            // index 1.
            Assert.Equal(new[] { "0002|THW|Eingetroffen", "0003|ASB|Auf Anmarsch" }, rows.Select(r => r.Split('|')).Select(f => f[0] + "|" + f[1] + "|" + f[5]));
        }

        [Fact] // C4
        public void KopierenSendsTheFormAsANewRow()
        {
            Open(Net.Row("0001", "DRK", "LZ 1"));
            ui.Select(0);
            // In edit mode the Kopieren button is visible; it sends the form as a new row with the
            // next number.
            ui.Context("editierenToolStripMenuItem");
            Assert.True(ui.Call(() => ui.C<Button>("kopierenButton").Visible));
            ui.Click("kopierenButton");
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 2, "the copy did not arrive");
            Assert.Equal(new[] { "0001", "0002" }, ui.Column(0));
            Assert.Equal(new[] { "LZ 1", "LZ 1" }, ui.Column(4));
            // The form keeps its content after copying but is no longer in edit mode.
            Assert.Equal("DRK", ui.Call(() => ui.C<TextBox>("kennwortTextBox").Text));
            Assert.Equal("Eintragen", ui.Call(() => ui.C<Button>("eintragenButton").Text));
        }

        [Fact] // C5
        public void LeerenResetsTheFormAndEditMode()
        {
            Open(Net.Row("0001", "DRK", "LZ 1", "Eingetroffen"));
            ui.Select(0);
            ui.Context("editierenToolStripMenuItem");
            // Leeren empties the fields, sets the status back to Auf Anmarsch, ends edit mode and
            // hides Kopieren.
            ui.Click("leerenButton");
            Assert.Equal(new[] { "", "", "Auf Anmarsch", "Eintragen", "False" }, ui.Call(() => new[] {
                ui.C<TextBox>("kennwortTextBox").Text, ui.W.einheitTextBox.Text, ui.C<ComboBox>("statusTextBox").Text,
                ui.C<Button>("eintragenButton").Text, ui.C<Button>("kopierenButton").Visible.ToString() }));
            ui.Enter("THW");
            // The entry after Leeren makes a new row instead of updating 0001.
            Assert.Equal(new[] { "0001", "0002" }, ui.Column(0));
        }

        /// <summary>
        /// Sets the first row's status from the context menu and returns its fields from Status on,
        /// joined by |: index 0 status, 1 to 3 crew, 4 Kontaminiert, 5 KFZ, 6 Parkplatz, 7 an, 8
        /// ab.
        /// </summary>
        string Quick(string item)
        {
            ui.Select(0);
            var rows = AfterChange(() => ui.Context(item), item + " sent nothing");
            return string.Join("|", rows[0].Split('|').Skip(5));
        }

        [Fact] // C6: the quick status menu and its rules
        public void QuickStatusFromTheContextMenu()
        {
            Open(Net.Row("0001", "DRK", "", "Auf Anmarsch", "", "1\t2\t3", "P1\t\t"));
            var an = Quick("statusEingetroffenToolStripMenuItem").Split('|');
            // Eingetroffen keeps the crew and P1 and stamps the arrival time.
            Assert.Equal("Eingetroffen|1|2|3|||P1", string.Join("|", an.Take(7)));
            Assert.Matches(Time, an[7]);
            // Ruhepause and Marschbefehl keep the parking spot and the arrival time and leave ab
            // empty.
            Assert.Equal("Ruhepause|1|2|3|||P1|" + an[7] + "|", Quick("statusRuhepauseToolStripMenuItem1"));
            Assert.Equal("Marschbefehl|1|2|3|||P1|" + an[7] + "|", Quick("statusMarschbefehlToolStripMenuItem1"));
            // Leaving drops the parking spot, keeps the arrival time and stamps ab.
            var ab = Quick("statusEVTADORVerlassenToolStripMenuItem").Split('|');
            Assert.Equal("EVTADOR verlassen|1|2|3||||" + an[7], string.Join("|", ab.Take(8)));
            Assert.Matches(Time, ab[8]);
            // Auf Anmarsch and Vorgeplant clear both time stamps.
            Assert.Equal("Auf Anmarsch|1|2|3|||||", Quick("statusAufAnfahrtToolStripMenuItem"));
            Assert.Equal("Vorgeplant|1|2|3|||||", Quick("statusVorgeplantToolStripMenuItem1"));

            // The status the row already has sends nothing.
            ui.Select(0);
            ui.Context("statusVorgeplantToolStripMenuItem1");
            // The new row's round trip through the server gives the click time to act; row 0 still
            // being Vorgeplant shows that nothing was sent.
            ui.Enter("THW");
            Assert.Equal("Vorgeplant", ui.Column(5)[0]);
        }

        [Fact] // C7
        public void LoeschenDeletesTheSelectedRowsAfterConfirmation()
        {
            Open(Net.Row("0001", "DRK"), Net.Row("0002", "THW"), Net.Row("0003", "ASB"));
            ui.Select(0, 2);
            // No deletes nothing and Yes deletes 0001 and 0003; both confirmations name the count
            // of selected rows, so Shown holds the same text twice.
            ui.Answer(DialogResult.No);
            ui.Click("löschenToolStripMenuItem");
            ui.Select(0, 2);
            ui.Answer(DialogResult.Yes);
            ui.Click("löschenToolStripMenuItem");
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 1, "the rows were not deleted");
            Assert.Equal(new[] { "0002" }, ui.Column(0));
            Assert.Equal(new[] { "Es sind 2 Einträge markiert. Wollen Sie diese wirklich löschen?", "Es sind 2 Einträge markiert. Wollen Sie diese wirklich löschen?" }, ui.Shown);
        }

        [Fact] // C8
        public void GesamtstaerkeOfTheSelectedAndOfAllShownRows()
        {
            Open(Net.Row("0001", "DRK", "", "Auf Anmarsch", "", "1\t2\t3"), Net.Row("0002", "THW", "", "Auf Anmarsch", "", "0\t1\t10"), Net.Row("0003", "ASB", "", "Vorgeplant", "", "1\t0\t0"));
            // Rows 0 and 1 hold 1+2+3 and 0+1+10, so the selection sums to 17. Clicking Vorgeplant
            // hides 0003 and leaves the same two rows shown, again 17.
            ui.Select(0, 1);
            ui.Answer(DialogResult.OK);
            ui.Context("gesamtstärkeToolStripMenuItem");
            ui.Do(() => ui.W.statusVorgeplantToolStripMenuItem.PerformClick());
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 2, "the filter did not apply");
            ui.Answer(DialogResult.OK);
            ui.Click("gesamtstärkeToolStripMenuItem1");
            Assert.Equal(new[] { "Gesamtstärke der gewählten Zeile(n): 17", "Gesamtstärke aller Einheiten in der angezeigten Liste: 17" }, ui.Shown);
        }

        void Filter(Action click, params string[] shown)
        {
            // Clicks a filter on the window's thread and waits until column 0 lists exactly the
            // expected numbers; the message names both lists.
            ui.Do(click);
            ui.Wait(() => ui.Column(0).SequenceEqual(shown), "shown: " + string.Join(",", ui.Column(0)) + ", expected " + string.Join(",", shown));
        }

        [Fact] // C9: the filter combinations
        public void FiltersByStatusContaminationAndUnit()
        {
            // One row per status; 0002 and 0004 are contaminated, 0001 and 0004 belong to LZ 1,
            // and 0003 and 0006 to LZ 2.
            Open(Net.Row("0001", "DRK", "LZ 1", "Vorgeplant"), Net.Row("0002", "THW", "", "Auf Anmarsch", "X"), Net.Row("0003", "ASB", "LZ 2", "Eingetroffen"),
                Net.Row("0004", "MHD", "LZ 1", "Ruhepause", "X"), Net.Row("0005", "DLRG", "", "Marschbefehl"), Net.Row("0006", "JUH", "LZ 2", "EVTADOR verlassen"));
            var w = ui.W;
            Assert.False(ui.Call(() => ui.C<Label>("filterAktivLabel").Visible));
            // A checked status item means that status is shown: each click unchecks one more
            // status and hides its rows until none is left, and the label shows that a filter is
            // active.
            Filter(() => w.statusVorgeplantToolStripMenuItem.PerformClick(), "0002", "0003", "0004", "0005", "0006");
            Assert.True(ui.Call(() => ui.C<Label>("filterAktivLabel").Visible));
            Filter(() => w.statusAufAnmarschToolStripMenuItem.PerformClick(), "0003", "0004", "0005", "0006");
            Filter(() => w.statusEingetroffenToolStripMenuItem1.PerformClick(), "0004", "0005", "0006");
            Filter(() => w.statusRuhepauseToolStripMenuItem.PerformClick(), "0005", "0006");
            Filter(() => w.statusMarschbefehlToolStripMenuItem.PerformClick(), "0006");
            Filter(() => w.statusBSRverlassenToolStripMenuItem1.PerformClick());
            // Zurücksetzen shows all rows again and hides the label.
            Filter(() => ui.C<ToolStripMenuItem>("zurücksetzenToolStripMenuItem").PerformClick(), "0001", "0002", "0003", "0004", "0005", "0006");
            Assert.False(ui.Call(() => ui.C<Label>("filterAktivLabel").Visible));

            // Each Kontaminiert item toggles one group: Nein hides the rows without a mark,
            // leaving 0002 and 0004, Ja then hides the marked ones, and clicking each again brings
            // its group back.
            Filter(() => w.kontaminiertNeinToolStripMenuItem.PerformClick(), "0002", "0004");
            Filter(() => w.kontaminiertJaToolStripMenuItem.PerformClick());
            Filter(() => w.kontaminiertNeinToolStripMenuItem.PerformClick(), "0001", "0003", "0005", "0006");
            Filter(() => w.kontaminiertJaToolStripMenuItem.PerformClick(), "0001", "0002", "0003", "0004", "0005", "0006");

            // The Einheit menu holds Alle, Ohne Einheit, and then each unit found in the rows.
            Assert.Equal(new[] { "Alle", "Ohne Einheit", "LZ 1", "LZ 2" }, ui.Call(() => w.einheitToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
            Filter(() => w.einheitToolStripMenuItem.DropDownItems[2].PerformClick(), "0001", "0004");
            Assert.True(ui.Call(() => ((ToolStripMenuItem)w.einheitToolStripMenuItem.DropDownItems[2]).Checked));
            // Unit and status filters combine: Vorgeplant hides 0001 among the LZ 1 rows.
            Filter(() => w.statusVorgeplantToolStripMenuItem.PerformClick(), "0004");
            // Ohne Einheit keeps the rows with an empty Einheit, 0002 and 0005.
            Filter(() => w.einheitToolStripMenuItem.DropDownItems[1].PerformClick(), "0002", "0005");
            // Alle lifts only the unit filter; Vorgeplant stays hidden, so 0001 is missing and the
            // label stays visible.
            Filter(() => w.einheitToolStripMenuItem.DropDownItems[0].PerformClick(), "0002", "0003", "0004", "0005", "0006");
            Assert.True(ui.Call(() => ui.C<Label>("filterAktivLabel").Visible));
        }

        [Fact] // C10
        public void ColumnClickSortsAndMarksTheHeader()
        {
            Open(Net.Row("0001", "DRK"), Net.Row("0002", "ASB"), Net.Row("0003", "THW"));
            // The first click on Organisation sorts descending and marks the header with [z-a];
            // the second click sorts ascending.
            ui.Raise(ui.W.ausgabeListView, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "THW", "DRK", "ASB" }, ui.Column(1));
            Assert.Equal("Organisation   [z-a]", ui.Call(() => ui.W.ausgabeListView.Columns[1].Text));
            ui.Raise(ui.W.ausgabeListView, "OnColumnClick", new ColumnClickEventArgs(1));
            Assert.Equal(new[] { "ASB", "DRK", "THW" }, ui.Column(1));
            Assert.Equal("Organisation   [a-z]", ui.Call(() => ui.W.ausgabeListView.Columns[1].Text));
            // Column 7 holds 0 in every row, so the order stays.
            ui.Raise(ui.W.ausgabeListView, "OnColumnClick", new ColumnClickEventArgs(7));
            Assert.Equal(new[] { "ASB", "DRK", "THW" }, ui.Column(1));
            // Sorting by another column moves the mark to that column's header and removes it from
            // Organisation.
            ui.Raise(ui.W.ausgabeListView, "OnColumnClick", new ColumnClickEventArgs(0));
            Assert.Equal(new[] { "0001", "0002", "0003" }, ui.Column(0));
            Assert.Equal(new[] { "Lfd.Nr.   [a-z]", "Organisation" }, ui.Call(() => new[] { ui.W.ausgabeListView.Columns[0].Text, ui.W.ausgabeListView.Columns[1].Text }));
        }

        [Fact] // C11
        public void ListeDurchsuchenSelectsTheNextHitOnEachClick()
        {
            Open(Net.Row("0001", "DRK", "LZ 1"), Net.Row("0002", "THW"), Net.Row("0003", "DRK", "LZ 2"));
            ui.Click("listeDurchsuchenToolStripMenuItem");
            Assert.True(ui.Call(() => ui.C<Panel>("panel1").Visible));
            // The search ignores case: drk finds both DRK rows.
            ui.Do(() => ui.C<TextBox>("sucheTextBox").Text = "drk");
            Func<int[]> selected = () => ui.Call(() => ui.W.ausgabeListView.SelectedIndices.Cast<int>().ToArray());
            ui.Click("sucheButton");
            Assert.Equal(new[] { 0 }, selected());
            ui.Click("sucheButton");
            Assert.Equal(new[] { 2 }, selected());
            // Each click selects the next hit and wraps around to the first after the last.
            ui.Click("sucheButton");
            Assert.Equal(new[] { 0 }, selected());
            ui.Do(() => ui.C<TextBox>("sucheTextBox").Text = "ASB");
            // A term with no hit opens a message box.
            ui.Answer(DialogResult.OK);
            ui.Click("sucheButton");
            Assert.Equal(new[] { "Ausdruck nicht gefunden." }, ui.Shown);
        }

        [Fact] // C12
        public void TheHeaderIsSentOnLeaveAndShownOnEveryClient()
        {
            Open();
            var r = new Recorder();
            var other = Net.Client(18731, r);
            var id = Guid.NewGuid();
            other.RegisterClient(id);
            other.GetList(id);
            r.Next();
            // The header is sent when the text box loses focus, raised here through OnLeave; the
            // other client gets it with the empty list.
            ui.Do(() => ui.W.headerTextBox.Text = "Großbrand Oberursel");
            ui.Raise(ui.W.headerTextBox, "OnLeave", EventArgs.Empty);
            Assert.Equal("Großbrand Oberursel\n", r.Next());
            // A header from another client replaces the window's text.
            other.SetHeader("Hochwasser");
            ui.Wait(() => ui.W.headerTextBox.Text == "Hochwasser", "the header did not arrive");
            other.UnRegisterClient(id);
            other.GetLfdNr();
            other.Abort();
        }

        [Fact] // C13
        public void DruckvorschauAndDruckenDrawTheShownRowsOnPages()
        {
            // Sixty rows fill two pages: the first reports more pages and the second does not.
            Open(Enumerable.Range(1, 60).Select(i => Net.Row(i.ToString("0000"), "DRK")).ToArray());
            var doc = ui.C<System.Drawing.Printing.PrintDocument>("printDocument1");
            var pages = new System.Collections.Generic.List<bool>();
            doc.PrintPage += (s, e) => pages.Add(e.HasMorePages);
            var preview = ui.C<PrintPreviewDialog>("printPreviewDialog1");
            // The timer closes the preview only after both pages are drawn, so the click returns
            // with the page list complete.
            ui.Queue(() => { if (!preview.Visible || pages.Count < 2) return false; preview.Close(); return true; });
            ui.Click("druckvorschauToolStripMenuItem");
            Assert.Equal(new[] { true, false }, pages);
            Assert.EndsWith("_EVTADOR-Verwaltung-Liste", doc.DocumentName);

            pages.Clear();
            // Hiding Auf Anmarsch leaves no row shown; printing then draws a single page.
            ui.Do(() => ui.W.statusAufAnmarschToolStripMenuItem.PerformClick());
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 0, "the filter did not apply");
            Func<int> jobs = () =>
            {
                // Counts the lines that lpstat prints for the PDF queue; -W all lists finished
                // jobs too, so a new job raises the count.
                var lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-W all -o PDF") { UseShellExecute = false, RedirectStandardOutput = true });
                var lines = lpstat.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
                lpstat.WaitForExit();
                return lines;
            };
            int before = jobs();
            // The print dialog is accepted through its OK button once it shows.
            ui.AnswerDialog("printDialog1", d => ((Button)Ui.Field(typeof(PrintDialog), d, "accept_button")).PerformClick());
            ui.Click("druckenToolStripMenuItem");
            Assert.Equal(new[] { false }, pages);
            Assert.True(Net.Until(() => jobs() > before), "Drucken sent no job to the PDF printer");
        }

        [Fact] // C14
        public void ExportCsvWritesTheShownRows()
        {
            Open(Net.Row("0001", "DRK", "LZ 1"), Net.Row("0002", "THW", "", "Vorgeplant"));
            // Hiding Vorgeplant leaves only 0001, which is all that the export writes.
            ui.Do(() => ui.W.statusVorgeplantToolStripMenuItem.PerformClick());
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 1, "the filter did not apply");
            var file = Path.Combine(Path.GetTempPath(), "export.csv");
            ui.AnswerFile("exportCsvSaveFileDialog", file);
            ui.Answer(DialogResult.OK);
            ui.Click("exportCSVToolStripMenuItem");
            // The file is read in the system's default encoding. Its first line gives the header
            // and that the list is filtered, followed by the export time, the column names and the
            // rows.
            var lines = File.ReadAllLines(file, System.Text.Encoding.Default);
            Assert.Equal("Einsatz - Liste gefiltert", lines[0]);
            Assert.StartsWith("Exportdatum/-zeit:;", lines[1]);
            Assert.Equal("Lfd.Nr.;Organisation;Ortskennung;Kennziffer;Einheit;Status;Führer;Unterführer;Mannschaft;Kontaminiert;KFZ-Kennzeichen;Parkplatz;EVTADOR an;EVTADOR ab", lines[2]);
            // Fields are joined by semicolons, and empty fields stay empty.
            Assert.Equal(new[] { "0001;DRK;Oberursel;;LZ 1;Auf Anmarsch;0;0;0;;;;;" }, lines.Skip(3));
            Assert.Equal(new[] { "Die CSV-Datei wurde unter " + file + " gespeichert." }, ui.Shown);
        }

        [Fact] // C15
        public void VorplanungIsSavedAndReadBackAsVorgeplant()
        {
            Open(Net.Row("0001", "DRK", "LZ 1", "Eingetroffen", "X", "1\t2\t3"));
            var file = Path.Combine(Path.GetTempPath(), "Vorplanung.csv");
            ui.AnswerFile("exportVorplanungSaveFileDialog", file);
            ui.Answer(DialogResult.OK);
            ui.Click("vorplanungSpeichernToolStripMenuItem");
            // The saved planning keeps Organisation, Ortskennung, Kennziffer and Einheit of each
            // row, here on the file's sixth line, and drops status, crew and contamination.
            Assert.Equal("DRK;Oberursel;;LZ 1;", File.ReadAllLines(file, System.Text.Encoding.Default)[5]);

            ui.AnswerFile("importCsvOpenFileDialog", file);
            ui.Click("vorplanungEinlesenToolStripMenuItem");
            // Reading the file back sends each line as a new row: 0002 with status Vorgeplant and
            // zero crew.
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 2, "the planned row did not arrive");
            Assert.Equal("0002|DRK|Oberursel||LZ 1|Vorgeplant|0|0|0|||||", ui.Rows()[1]);
        }

        [Fact] // C16
        public void ListeLoeschenPurgesTheServerAndResetsFiltersAndForm()
        {
            Open(Net.Row("0001", "DRK"), Net.Row("0002", "THW"));
            // Before the purge, Vorgeplant is hidden and row 0 is loaded in the form.
            ui.Do(() => ui.W.statusVorgeplantToolStripMenuItem.PerformClick());
            ui.Select(0);
            ui.Context("editierenToolStripMenuItem");
            ui.Answer(DialogResult.Yes);
            ui.Click("listeLöschenToolStripMenuItem");
            // The purge empties both the list and the header on the server.
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 0 && ui.W.headerTextBox.Text == "", "the list was not purged");
            // Afterwards every status is shown again, so Vorgeplant is checked and the filter
            // label hidden; the form is empty and out of edit mode.
            Assert.Equal(new[] { "True", "False", "", "Eintragen" }, ui.Call(() => new[] { ui.W.statusVorgeplantToolStripMenuItem.Checked.ToString(),
                ui.C<Label>("filterAktivLabel").Visible.ToString(), ui.C<TextBox>("kennwortTextBox").Text, ui.C<Button>("eintragenButton").Text }));
            ui.Enter("ASB");
            // The numbering starts over at 0001.
            Assert.Equal(new[] { "0001" }, ui.Column(0));
        }

        [Fact] // C17
        public void ListeAktualisierenAndNeuVerbinden()
        {
            Open(Net.Row("0001", "DRK", "", "Vorgeplant"));
            ui.Do(() => ui.W.statusVorgeplantToolStripMenuItem.Checked = false);
            ui.Do(() =>
            {
                // F5 is sent as a WM_KEYDOWN through ProcessCmdKey, the way a key press reaches
                // the form; the fetched list then leaves out the unchecked Vorgeplant row.
                var args = new object[] { Message.Create(ui.W.Handle, 0x100, (IntPtr)Keys.F5, IntPtr.Zero), Keys.F5 };
                typeof(Form).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(ui.W, args);
            });
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 0, "F5 did not fetch the list");

            // The connection is lost; Neu mit Server verbinden builds a new one and fetches the list.
            ui.Do(() => ui.C<SynoLin.ServiceReference1.DalriLiaClient>("_client").Abort());
            // Using the aborted channel shows one error message; Vorgeplant is checked again so
            // that the refetched row appears.
            ui.Answer(DialogResult.OK);
            ui.Do(() => ui.W.statusVorgeplantToolStripMenuItem.Checked = true);
            ui.Click("neuVerbindenToolStripMenuItem");
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 1, "no list after reconnecting");
            Assert.StartsWith("Es ist ein Fehler aufgetreten!", ui.Shown.Single());
        }

        [Fact] // C18
        public void TheServerMenuSwitchesBetweenTheConfiguredEndpoints()
        {
            Open();
            ui.Enter("DRK");
            var menu = ui.C<ToolStripMenuItem>("endpointToolStripMenuItem");
            Func<string> check = () => ui.Call(() => string.Join(",", menu.DropDownItems.Cast<ToolStripMenuItem>().Select(i => i.Text + "=" + i.Checked)));
            // The menu lists the configured endpoint names, and the one in use is checked.
            Assert.Equal("NetTcpBinding_DalriLia=True,NetTcpBinding_DalriLia_Dienst=False", check());
            ui.Do(() => menu.DropDownItems[1].PerformClick());
            // Ui emptied the second server, so switching shows an empty list.
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 0, "still the first server's list");
            Assert.Equal("NetTcpBinding_DalriLia=False,NetTcpBinding_DalriLia_Dienst=True", check());
            ui.Enter("THW");
            ui.Do(() => menu.DropDownItems[0].PerformClick());
            // Back on the first server only its own row shows; THW stayed on the second server.
            ui.Wait(() => ui.W.ausgabeListView.Items.Count == 1 && ui.W.ausgabeListView.Items[0].SubItems[1].Text == "DRK", "not back on the first server");
        }

        [Fact] // C19
        public void HilfeShowsInfoOpensTheManualAndChecksForUpdates()
        {
            Open();
            ui.Answer(DialogResult.OK);
            ui.Click("infoToolStripMenuItem");
            // The info box contains the program's version.
            Assert.Contains("v1.0.0.0", ui.Shown[0]);

            // The manual lies next to the program under the name the menu opens.
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EVTADOR-Verwaltung_Anleitung.pdf")));

            var server = new System.Net.HttpListener();
            server.Prefixes.Add("http://127.0.0.1:18733/");
            server.Start();
            string version = "1.1.0.0";
            // Serve reads version through the closure at each request, so changing it between
            // clicks changes the answer: first an update, then none.
            server.BeginGetContext(Serve, Tuple.Create(server, (Func<string>)(() => version)));
            try
            {
                ui.Answer(DialogResult.OK);
                ui.Click("updatesToolStripMenuItem");
                version = "1.0.0.0";
                ui.Answer(DialogResult.OK);
                ui.Click("updatesToolStripMenuItem");
            }
            finally
            {
                server.Close();
            }
            // With the listener closed, the check opens two message boxes, both answered; Shown[3]
            // is the first of them and Shown[4] the one checked below.
            ui.Answer(DialogResult.OK);
            ui.Answer(DialogResult.OK);
            ui.Click("updatesToolStripMenuItem");
            Assert.StartsWith("Es ist ein Update auf v1.1.0.0 verfügbar.", ui.Shown[1]);
            Assert.Contains("http://127.0.0.1:18733/neu", ui.Shown[1]);
            Assert.Equal("Es ist kein Update verfügbar.", ui.Shown[2]);
            Assert.Equal("Es konnten keine Update-Informationen gelesen werden.", ui.Shown[4]);
        }

        /// <summary>
        /// Answers each request with SynoLin, the version and a link, separated by semicolons. It
        /// arms the next BeginGetContext before answering so that later checks are served; once the
        /// listener is closed, EndGetContext throws and the loop ends.
        /// </summary>
        static void Serve(IAsyncResult r)
        {
            var state = (Tuple<System.Net.HttpListener, Func<string>>)r.AsyncState;
            System.Net.HttpListenerContext c;
            try { c = state.Item1.EndGetContext(r); } catch (Exception) { return; }
            state.Item1.BeginGetContext(Serve, state);
            var body = System.Text.Encoding.UTF8.GetBytes("SynoLin;" + state.Item2() + ";http://127.0.0.1:18733/neu");
            c.Response.OutputStream.Write(body, 0, body.Length);
            c.Response.Close();
        }

        [Fact] // C20
        public void BeendenAsksAndUnregisters()
        {
            Open();
            // The servers run in this process, so their console log, captured here, shows the
            // window unregistering.
            Net.WithServerLog(output =>
            {
                // No keeps the window open; Yes closes it, and it unregisters, leaving zero
                // clients.
                ui.Answer(DialogResult.No);
                ui.Click("beendenToolStripMenuItem");
                Assert.False(ui.Call(() => ui.W.IsDisposed));
                ui.Answer(DialogResult.Yes);
                ui.Click("beendenToolStripMenuItem");
                Assert.True(Net.Until(() => output.ToString().Contains("Client abgemeldet, Gesamt: 0")), output.ToString());
            });
            Assert.Equal(new[] { "Wollen Sie die Anwendung wirklich beenden?", "Wollen Sie die Anwendung wirklich beenden?" }, ui.Shown);
        }

        [Fact] // C21
        public void SuggestionsComeFromTheFixedListsAndTheRows()
        {
            Open(Net.Row("0001", "DRK", "LZ 7"));
            var orte = ui.Call(() => ui.W.ortskennungTextBox.AutoCompleteCustomSource.Cast<string>().ToArray());
            var einheiten = ui.Call(() => ui.W.einheitTextBox.AutoCompleteCustomSource.Cast<string>().ToArray());
            // The suggestions hold the fixed names first and the values from the rows after them,
            // so the row's Oberursel and LZ 7 come last.
            Assert.Contains("Frankfurt", orte);
            Assert.Equal("Oberursel", orte.Last());
            Assert.Contains("ÜMANV-S ", einheiten);
            Assert.Equal("LZ 7", einheiten.Last());
        }
    }
}
