/*
 * Main form of a client that keeps a shared list of units on a server, each row holding
 * organisation, location code, Kennziffer, unit, status, crew counts, a contamination mark,
 * vehicle plate, parking spot and the EVTADOR an/ab times. Every change goes out as one
 * tab-separated row of 14 fields, built either from the entry form at the bottom or from a
 * selected list row: SendRow carries new rows with a Lfd.Nr. from GetLfdNr, UpdateRow carries
 * edits and context-menu status changes, and DeleteRow and PurgeAll remove rows. The handlers here
 * never add rows to ausgabeListView themselves; they send data and then request the list with
 * GetList(_guid). Edit mode is shared state: editieren fills the form and remembers the old
 * status, both times and the Lfd.Nr., and eintragenButton_Click uses them to derive the new time
 * fields. Each server call first checks that the channel is not Faulted, a timer sends KeepAlive,
 * and the same displayed rows feed printing, CSV export and the planning file.
 */
using System;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SynoLin.ServiceReference1;
using Microsoft.Win32;
using System.Linq;
using System.Runtime.InteropServices;

namespace SynoLin
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Default location for update information; updatesToolStripMenuItem_Click replaces it with
        /// the UpdateUrl app setting whenever that key exists, so the configuration value always
        /// wins over this literal.
        /// </summary>
        private string updateurl = "https://www.autor.example/download/synolin-latest.txt";
        private string versioninfo = "v" + Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// True from editieren until a successful update, Leeren, Kopieren or a server switch;
        /// while it is true, eintragenButton_Click sends UpdateRow with the remembered Lfd.Nr.
        /// instead of SendRow with a fresh number.
        /// </summary>
        private bool editListViewItem = false;
        /// <summary>
        /// Set after a new row was sent successfully; ausgabeListViewAfterUpdate reads it once to
        /// scroll to the last row instead of restoring the old scroll position, then clears it.
        /// </summary>
        private bool newLineEntered = false;
        /// <summary>
        /// -1 means no row picked. The edit branch of eintragenButton_Click refuses to send unless
        /// this is 0 or more, and the status handlers set it to the picked row's index while they
        /// build their row.
        /// </summary>
        private int selectedIndex = -1;
        /// <summary>
        /// One id per window instance, kept across reconnects, so RegisterClient, GetList,
        /// KeepAlive and UnRegisterClient all name the same client to the server.
        /// </summary>
        private Guid _guid = Guid.NewGuid();
        private string bsrantemp = ""; // Merkt sich EVTADOR-an-Zeit
        private string bsrabtemp = ""; // Merkt sich EVTADOR-ab-Zeit
        /// <summary>
        /// Together with the two time markers above, this is filled only by editieren and emptied
        /// by every path that leaves edit mode; eintragenButton_Click compares it with the newly
        /// chosen status to decide the parking and time fields.
        /// </summary>
        private string statustemp = ""; // Merkt sich Status
        /// <summary>
        /// Needed because the row keeps its Lfd.Nr. through an update, while its position in the
        /// list can change when the list is rebuilt.
        /// </summary>
        private string lfdnrtemp = ""; // Merkt sich Lfd.Nr. der editierten Zeile
        /// <summary>
        /// Replaced by neuVerbinden on every reconnect or server switch; each server wrapper
        /// further down checks its State for Faulted before calling it.
        /// </summary>
        private DalriLiaClient _client;
        /// <summary>
        /// Set when preview or print starts and read by printDocument1_PrintPage across pages; the
        /// enumerator's position is what carries the next unprinted row from one page to the next.
        /// </summary>
        ListView.ListViewItemCollection printliste;
        IEnumerator printMyEnum;
        /// <summary>
        /// 1 while the first page is drawn, the only page that gets the title; PrintPage raises it
        /// for each further page and sets it back to 1 after the last one.
        /// </summary>
        private int seitennummer = 1;
        /// <summary>
        /// Static, so it is one value for the class rather than per window;
        /// ausgabeListViewBeforeUpdate writes it and ausgabeListViewAfterUpdate reads it back.
        /// </summary>
        public static int lastTopItemIndex;
        /// <summary>
        /// checkFilterStatus treats any non-null value, including the empty string, as an active
        /// filter and shows the yellow hint.
        /// </summary>
        public string einheitfiltertext = null; // nullstring --> "Alle"/kein Filter; ""-string --> "Ohne Einheit"; sonst: einheitliteral
        /// <summary>
        /// Position of the next hit to show in fundliste, counted from 1 once sucheButton_Click has
        /// raised it; 0 means the next click starts again at the first hit.
        /// </summary>
        private int suchzaehler = 0;
        /// <summary>
        /// Text lines searched by sucheButton_Click; the first four characters of each matching
        /// line are used as the Lfd.Nr. to look up in the list view.
        /// </summary>
        public List<String> suchliste = new List<String>();
        /// <summary>
        /// Lfd.Nr. keys of the current search hits, rebuilt on every search click and emptied when
        /// the search text changes or the search panel is left.
        /// </summary>
        private List<String> fundliste = new List<String>();
        /// <summary>
        /// Endpoint names from the client section of the app config, in file order; the first
        /// becomes currentServer and two or more make the server submenu appear.
        /// </summary>
        private List<String> endpointNames = new List<String>();
        /// <summary>
        /// Endpoint configuration name passed to the client constructor; this literal is used only
        /// when the config yields no endpoint names, and a click in the server submenu replaces it
        /// with that item's text.
        /// </summary>
        private String currentServer = "NetTcpBinding_DalriLia";

        /// <summary>
        /// Hauptfenster-Routine main.
        /// </summary>
        public MainWindow()
        {
            // Creates all controls and wires their events from the designer part; it has to run
            // before any control is touched.
            InitializeComponent();
            // Stores this form in a static member of ListUpdatedCallback before MainWindow_Load
            // creates any callback objects, so every callback instance made later, including the
            // ones neuVerbinden creates, can read the same form through it.
            ListUpdatedCallback.window = this;
        }

        /// <summary>
        /// Startfunktion. Anmeldung am EVTADOR-Server.
        /// </summary>
        private void MainWindow_Load(object sender, EventArgs e)
        {
            try
            {
                // The InstanceContext wraps a fresh ListUpdatedCallback and is handed to the
                // client constructor below, which makes the channel duplex so the server side can
                // call back into this process.
                var clientContext = new System.ServiceModel.InstanceContext(new ListUpdatedCallback());
                // Must run before the endpoint choice below, because it is what fills
                // endpointNames.
                serverAusAppConfigLaden();
                if (endpointNames.Count > 0) // sicherstellen, dass mindestens einer gelesen wurde
                {
                    currentServer = endpointNames[0];
                }
                if (endpointNames.Count > 1) // wenn es mehr als einen Server gibt, diese zum Menü hinzufügen.
                {
                    // Only with two or more endpoints is the hidden Server item shown; its submenu
                    // is cleared and rebuilt so each endpoint name appears once, and each item
                    // calls endpointToolStripSubmenuItem_Click with itself as sender.
                    endpointToolStripMenuItem.Visible = true;
                    endpointToolStripMenuItem.DropDownItems.Clear();
                    foreach (String endpointname in endpointNames.ToArray())
                    {
                        var endpointToolStripTempItem = new ToolStripMenuItem(endpointname, null, new EventHandler(endpointToolStripSubmenuItem_Click));
                        if (endpointname.Equals(currentServer)) // aktuellen Server in der Menuliste markieren
                        {
                            endpointToolStripTempItem.Checked = true;
                        }
                        endpointToolStripMenuItem.DropDownItems.Add(endpointToolStripTempItem);
                    }
                }
                // Connects to the endpoint named by currentServer; if the constructor throws, the
                // catch below shows the message and the form still opens.
                _client = new DalriLiaClient(clientContext, currentServer);
                // On a Faulted channel registration and list request are both skipped without a
                // message; otherwise the guid is registered first and then used for the list
                // request.
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    _client.RegisterClient(_guid);
                    _client.GetList(_guid);
                }
            }
            catch (Exception ex)
            {
                // Any setup failure only shows a message; the timer start and field defaults below
                // still run.
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Started even after a failed connection, so KeepAlive attempts begin every 30 seconds
            // (the designer's interval) in any case.
            timer1.Start();
            // Default status for new entries; the same default is restored after each successful
            // send and after every Leeren.
            statusTextBox.Text = "Auf Anmarsch";
            // Focus starts in the Organisation box, the first field of the entry row.
            kennwortTextBox.Focus();
        }

        /// <summary>
        /// Beenden mit Nachfrage und Meldung vom Server.
        /// </summary>
        private void MainWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Button2 makes No the default answer, so pressing Enter keeps the window open.
            if (MessageBox.Show("Wollen Sie die Anwendung wirklich beenden?", "EVTADOR-Verwaltung", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                try
                {
                    // Unregister errors are swallowed on purpose here so a broken connection can
                    // never keep the window from closing.
                    if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                        _client.UnRegisterClient(_guid);
                }
                catch (Exception)
                {
                }
                // Stopping the timer keeps a KeepAlive tick from running while the form is
                // shutting down.
                timer1.Stop();
                e.Cancel = false;
            }
            else
            {
                // Cancelling leaves the form, the connection and the timer as they were.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// (Sub-)Menu-Zeile angeklickt.
        /// </summary>
        public void endpointToolStripSubmenuItem_Click(object sender, EventArgs e)
        {
            // Clears the entry form and leaves edit mode first, so a row loaded from the old
            // server can't be sent as an update to the new one.
            leerenButton_Click(sender, e);
            // ToolStripItem.ToString returns the item's text, which here is the endpoint name the
            // submenu item was created with.
            currentServer = sender.ToString();
            // neuVerbinden unregisters from the old endpoint and registers at currentServer;
            // fetchList then requests the list from the new server.
            neuVerbinden();
            fetchList();
            // The submenu is rebuilt the same way as in MainWindow_Load so the check mark moves to
            // the endpoint just chosen.
            if (endpointNames.Count > 1) // wenn es mehr als einen Server gibt, diese zum Menü hinzufügen.
            {
                endpointToolStripMenuItem.Visible = true;
                endpointToolStripMenuItem.DropDownItems.Clear();
                foreach (String endpointname in endpointNames.ToArray())
                {
                    var endpointToolStripTempItem = new ToolStripMenuItem(endpointname, null, new EventHandler(endpointToolStripSubmenuItem_Click));
                    if (endpointname.Equals(currentServer)) // aktuellen Server in der Menuliste markieren
                    {
                        endpointToolStripTempItem.Checked = true;
                    }
                    endpointToolStripMenuItem.DropDownItems.Add(endpointToolStripTempItem);
                }
            }
        }

        /// <summary>
        /// Formular abschicken.
        /// </summary>
        private void eintragenButton_Click(object sender, EventArgs e)
        {
            // Edit mode: the row keeps its existing Lfd.Nr. (column 0) and is sent with UpdateRow,
            // never SendRow. The previous status in statustemp and the stored EVTADOR an/ab times
            // decide which of the last three fields are kept, cleared or stamped.
            if (editListViewItem == true) // Vorhandene Datei editieren
            {
                // An update needs Organisation or Einheit, an Ortskennung, and a picked row; if
                // any of these is missing the click does nothing, shows no message and stays in
                // edit mode.
                if (((kennwortTextBox.Text != "") || (einheitTextBox.Text != "")) && ((ortskennungTextBox.Text != "") && (selectedIndex >= 0)))
                {
                    String eintragungsstring = "";
                    // Rows are 14 tab-separated fields in list-column order: Lfd.Nr.,
                    // Organisation, Ortskennung, Kennziffer, Einheit, Status, FÜ, UF, MA, K, KFZ,
                    // Parkplatz, EVTADOR an, EVTADOR ab. The last field has no trailing tab, so there are
                    // always 13 tabs.
                    eintragungsstring = lfdnrtemp + "\t";
                    eintragungsstring = eintragungsstring + kennwortTextBox.Text + "\t";
                    eintragungsstring = eintragungsstring + ortskennungTextBox.Text + "\t";
                    eintragungsstring = eintragungsstring + kennzifferTextBox.Text + "\t";
                    // The pseudo-unit text "Ohne Einheit" is stored as an empty Einheit field, the
                    // same way einheitfiltertext uses "" for rows without a unit.
                    if (einheitTextBox.Text.Equals("Ohne Einheit"))
                        eintragungsstring += "\t";
                    else
                        eintragungsstring = eintragungsstring + einheitTextBox.Text + "\t";
                    eintragungsstring = eintragungsstring + statusTextBox.Text + "\t";
                    // Empty crew boxes are sent as 0, so the FÜ, UF and MA fields always hold a
                    // number; the masks 00, 00 and 000 limit them to 99, 99 and 999.
                    if (zfTextBox.Text.Equals(""))
                        eintragungsstring += "0" + "\t";
                    else
                        eintragungsstring = eintragungsstring + zfTextBox.Text + "\t";
                    if (gfTextBox.Text.Equals(""))
                        eintragungsstring += "0" + "\t";
                    else
                        eintragungsstring = eintragungsstring + gfTextBox.Text + "\t";
                    if (maTextBox.Text.Equals(""))
                        eintragungsstring += "0" + "\t";
                    else
                        eintragungsstring = eintragungsstring + maTextBox.Text + "\t";
                    // Contamination is encoded as "X" or an empty field, the same text editieren
                    // tests in column 9 when it loads a row back.
                    if (kontaminiertCheckBox.Checked)
                        eintragungsstring += "X" + "\t";
                    else
                        eintragungsstring += "" + "\t";
                    // From here the last three fields (parking spot, EVTADOR an, EVTADOR ab)
                    // depend on two values: the new status in the drop-down and the old status in
                    // statustemp.
                    eintragungsstring = eintragungsstring + kennzeichenTextBox.Text + "\t";
                    // New status Vorgeplant: both times are always cleared; the parking spot from
                    // the form is kept only when the old status was Vorgeplant or Auf Anmarsch.
                    if (statusTextBox.Text.Equals("Vorgeplant"))
                    {
                        // These ifs are independent, but statustemp can equal only one of the six
                        // texts, so at most one tail is appended per new status.
                        if (statustemp.Equals("Vorgeplant"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Auf Anmarsch"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        // Coming from Eingetroffen, Ruhepause, Marschbefehl or EVTADOR verlassen,
                        // the parking spot is dropped together with both times.
                        if (statustemp.Equals("Eingetroffen"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Ruhepause"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Marschbefehl"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("EVTADOR verlassen"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                    }
                    else if (statusTextBox.Text.Equals("Auf Anmarsch"))
                    {
                        // New status Auf Anmarsch: both times are always cleared; the parking spot
                        // is kept from Vorgeplant, Auf Anmarsch and EVTADOR verlassen and dropped
                        // from Eingetroffen, Ruhepause and Marschbefehl.
                        if (statustemp.Equals("Vorgeplant"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Auf Anmarsch"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Eingetroffen"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Ruhepause"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Marschbefehl"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        // EVTADOR verlassen back to Auf Anmarsch keeps the parking spot, the same
                        // rule statusAufAnfahrtToolStripMenuItem_Click applies.
                        if (statustemp.Equals("EVTADOR verlassen"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                    }
                    else if (statusTextBox.Text.Equals("Eingetroffen"))
                    {
                        // New status Eingetroffen: from Vorgeplant or Auf Anmarsch the arrival is
                        // stamped now, e.g. an edit saved at 14:05 writes that day's date and
                        // 14:05 into EVTADOR an; EVTADOR ab is cleared.
                        if (statustemp.Equals("Vorgeplant"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Auf Anmarsch"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t";
                            eintragungsstring += "";
                        }
                        // Already Eingetroffen, Ruhepause or Marschbefehl: the remembered
                        // bsrantemp is written back, so changing other fields of an arrived unit
                        // doesn't move its EVTADOR an.
                        if (statustemp.Equals("Eingetroffen"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Ruhepause"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Marschbefehl"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        // A unit that had left and is set to Eingetroffen again gets a fresh
                        // arrival stamp, and its old departure time is cleared.
                        if (statustemp.Equals("EVTADOR verlassen"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t";
                            eintragungsstring += "";
                        }
                    }
                    else if (statusTextBox.Text.Equals("Ruhepause"))
                    {
                        // New status Ruhepause: for every old status the form's parking spot and
                        // the remembered arrival time are kept and EVTADOR ab is cleared; nothing
                        // is stamped.
                        if (statustemp.Equals("Vorgeplant"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Auf Anmarsch"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Eingetroffen"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Ruhepause"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Marschbefehl"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("EVTADOR verlassen"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                    }
                    else if (statusTextBox.Text.Equals("Marschbefehl"))
                    {
                        // New status Marschbefehl uses the same tail as Ruhepause for every old
                        // status: parking from the form, arrival copied, departure cleared.
                        if (statustemp.Equals("Vorgeplant"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Auf Anmarsch"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Eingetroffen"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Ruhepause"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("Marschbefehl"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                        if (statustemp.Equals("EVTADOR verlassen"))
                        {
                            eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "";
                        }
                    }
                    else if (statusTextBox.Text.Equals("EVTADOR verlassen"))
                    {
                        // New status EVTADOR verlassen: the parking spot is always dropped. From
                        // Vorgeplant or Auf Anmarsch there was no arrival, so only EVTADOR ab is
                        // stamped with the current time.
                        if (statustemp.Equals("Vorgeplant"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                        }
                        if (statustemp.Equals("Auf Anmarsch"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                        }
                        // From Eingetroffen, Ruhepause or Marschbefehl the arrival time is kept
                        // and the departure stamped now.
                        if (statustemp.Equals("Eingetroffen"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                        }
                        if (statustemp.Equals("Ruhepause"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                        }
                        if (statustemp.Equals("Marschbefehl"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                        }
                        // Already EVTADOR verlassen: both remembered times go back unchanged, so
                        // re-saving a departed unit doesn't restamp its departure.
                        if (statustemp.Equals("EVTADOR verlassen"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring = eintragungsstring + bsrantemp + "\t";
                            eintragungsstring += "" + bsrabtemp;
                        }
                    } else {
                        // Any other status text, such as an empty drop-down, sends an empty
                        // parking spot and empty times so the row still has 14 fields.
                        eintragungsstring += "" + "\t";
                        eintragungsstring += "" + "\t";
                        eintragungsstring += "";
                    }
                    // On success every edit marker is cleared and the form returns to new-entry
                    // mode; on failure the form and edit state stay so the user can retry after
                    // reconnecting.
                    if (updateData(eintragungsstring))
                    {
                        emptyEntryFields();
                        editListViewItem = false;
                        selectedIndex = -1;
                        bsrantemp = ""; // Löschen TimeString-Temporär-Merker
                        bsrabtemp = ""; // Löschen TimeString-Temporär-Merker
                        statustemp = ""; // Löschen Status-Temporär-Merker
                        eintragenButton.Text = "Eintragen";
                        kopierenButton.Visible = false;
                        statusTextBox.Text = "Auf Anmarsch";
                    }
                    else
                        MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else // Eine neue Datei anlegen.
            {
                // A new entry needs Organisation or Einheit; without either, or without an
                // Ortskennung below, the click does nothing and shows no message.
                if ((kennwortTextBox.Text != "") || (einheitTextBox.Text != ""))
                {
                    if (ortskennungTextBox.Text != "")
                    {
                        String eintragungsstring = "";
                        // The Lfd.Nr. comes from the server and is padded to four digits, e.g. 37
                        // becomes "0037"; if the call fails getDataLfdNr returns 0, which is sent
                        // as "0000".
                        eintragungsstring = getDataLfdNr().ToString("0000") + "\t";
                        eintragungsstring = eintragungsstring + kennwortTextBox.Text + "\t";
                        eintragungsstring = eintragungsstring + ortskennungTextBox.Text + "\t";
                        eintragungsstring = eintragungsstring + kennzifferTextBox.Text + "\t";
                        if (einheitTextBox.Text.Equals("Ohne Einheit"))
                            eintragungsstring += "\t";
                        else
                            eintragungsstring = eintragungsstring + einheitTextBox.Text + "\t";
                        eintragungsstring = eintragungsstring + statusTextBox.Text + "\t";
                        if (zfTextBox.Text.Equals(""))
                            eintragungsstring += "0" + "\t";
                        else
                            eintragungsstring = eintragungsstring + zfTextBox.Text + "\t";
                        if (gfTextBox.Text.Equals(""))
                            eintragungsstring += "0" + "\t";
                        else
                            eintragungsstring = eintragungsstring + gfTextBox.Text + "\t";
                        if (maTextBox.Text.Equals(""))
                            eintragungsstring += "0" + "\t";
                        else
                            eintragungsstring = eintragungsstring + maTextBox.Text + "\t";
                        if (kontaminiertCheckBox.Checked)
                            eintragungsstring += "X" + "\t";
                        else
                            eintragungsstring += "" + "\t";
                        eintragungsstring = eintragungsstring + kennzeichenTextBox.Text + "\t";
                        eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                        // Creating a row as Eingetroffen stamps EVTADOR an, and creating it as EVTADOR
                        // verlassen stamps EVTADOR ab. Other statuses leave both empty.
                        if (statusTextBox.Text.Equals("Eingetroffen"))
                        {
                            eintragungsstring = eintragungsstring + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t";
                            eintragungsstring += "";
                        }
                        else if (statusTextBox.Text.Equals("EVTADOR verlassen"))
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                        }
                        else
                        {
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "";
                        }
                        // On success newLineEntered makes the next list rebuild scroll to the last
                        // row; on failure the form keeps its values for another try.
                        if (sendData(eintragungsstring))
                        {
                            emptyEntryFields();
                            kopierenButton.Visible = false;
                            statusTextBox.Text = "Auf Anmarsch";
                            newLineEntered = true;
                        }
                        else
                            MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Programm beenden.
        /// </summary>
        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so the same yes/no question and unregistering apply as
            // when the window is closed by its title bar.
            this.Close();
        }

        /// <summary>
        /// Eintrag löschen.
        /// </summary>
        private void löschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is selected.
            if (ausgabeListView.SelectedItems.Count != 0)
            {
                String message = "";
                // Picks singular or plural wording from the selection count, e.g. 3 selected rows
                // give "Es sind 3 Einträge markiert".
                if (ausgabeListView.SelectedItems.Count > 1)
                    message = "Es sind " + ausgabeListView.SelectedItems.Count.ToString() + " Einträge markiert. Wollen Sie diese wirklich löschen?";
                else if (ausgabeListView.SelectedItems.Count == 1)
                    message = "Es ist " + ausgabeListView.SelectedItems.Count.ToString() + " Eintrag markiert. Wollen Sie diesen wirklich löschen?";
                else
                    message = "Wollen Sie die gewählten Einträge wirklich löschen?";
                // No is the default button, so Enter does not delete anything.
                if (MessageBox.Show(message, "EVTADOR-Verwaltung", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Each selected row is deleted by its Lfd.Nr. (column 0) in a separate server
                    // call; a failed call shows a message for that row and the loop goes on with
                    // the next one.
                    foreach (ListViewItem item in ausgabeListView.SelectedItems)
                    {
                            if (deleteData(item.SubItems[0].Text))
                            {
                                // Clears the form and edit state after each successful delete, so
                                // a row that was loaded for editing can't be sent as an update
                                // after it is gone.
                                leerenButton_Click(sender, e);
                            }
                            else
                                MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Eine/Mehrere gewählte Einheiten auf Status vorgeplant setzen.
        /// </summary>
        void statusVorgeplantToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // With several rows selected nothing happens; with none the loop body never runs, so
            // this handler changes at most one row.
            if (ausgabeListView.SelectedItems.Count <= 1) // Wenn mehrere Zeilen gewählt wurden, Aktion abbrechen.
            {
                foreach (ListViewItem item in ausgabeListView.SelectedItems)
                {
                    // Sets selectedIndex to the last selected index; with one selected row that is
                    // the row being changed.
                    foreach (int i in ausgabeListView.SelectedIndices) selectedIndex = i;
                    // Choosing the status the row already has sends nothing, so its parking spot
                    // and times stay exactly as they are.
                    if (item.SubItems[5].Text.Equals("Vorgeplant"))
                    { // Wenn Status bereits vorgeplant, Aktion abbrechen
                        emptyEntryFields();
                        selectedIndex = -1;
                        break;
                    }

                    // The row is rebuilt from the item's columns with only status, parking spot
                    // and times replaced, and sent with UpdateRow under its unchanged Lfd.Nr.
                    String lfdnr, orga, bsrz, kennz, bsre, status, f, uf, ma, k, kfz, parkpl;
                    lfdnr = item.SubItems[0].Text;
                    orga = item.SubItems[1].Text;
                    bsrz = item.SubItems[2].Text;
                    kennz = item.SubItems[3].Text;
                    bsre = item.SubItems[4].Text;
                    status = "Vorgeplant";
                    f = item.SubItems[6].Text;
                    uf = item.SubItems[7].Text;
                    ma = item.SubItems[8].Text;
                    k = item.SubItems[9].Text;
                    kfz = item.SubItems[10].Text;
                    parkpl = "";
                    // The parking spot survives only from Vorgeplant or Auf Anmarsch, the same
                    // rule the edit path of eintragenButton_Click uses for Vorgeplant.
                    if (item.SubItems[5].Text.Equals("Vorgeplant") || item.SubItems[5].Text.Equals("Auf Anmarsch"))
                    {
                        parkpl = item.SubItems[11].Text;
                    }
                    // Ends in an empty parking/EVTADOR an/EVTADOR ab tail after the spot, so both times
                    // are cleared.
                    String eintragungsstring = lfdnr + "\t" + orga + "\t" + bsrz + "\t" + kennz + "\t" + bsre + "\t" + status + "\t" + f + "\t" + uf + "\t" + ma + "\t" + k + "\t" + kfz + "\t" + parkpl + "\t" + "\t" + "";
                    if (!updateData(eintragungsstring))
                        MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Runs whether or not the update reached the server: the entry form is emptied
                    // and selectedIndex reset.
                    emptyEntryFields();
                    selectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Eine/Mehrere gewählte Einheiten auf Status auf anfahrt setzen.
        /// </summary>
        private void statusAufAnfahrtToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same single-row guard as the Vorgeplant handler above.
            if (ausgabeListView.SelectedItems.Count <= 1) // Wenn mehrere Zeilen gewählt wurden, Aktion abbrechen.
            {
                foreach (ListViewItem item in ausgabeListView.SelectedItems)
                {
                    // Records the selected row's index while the row is being rebuilt.
                    foreach (int i in ausgabeListView.SelectedIndices) selectedIndex = i;
                    // Choosing Auf Anmarsch for a row that already has it sends nothing.
                    if (item.SubItems[5].Text.Equals("Auf Anmarsch"))
                    { // Wenn Status bereits aufanfahrt, Aktion abbrechen
                        emptyEntryFields();
                        selectedIndex = -1;
                        break;
                    }

                    String lfdnr, orga, bsrz, kennz, bsre, status, f, uf, ma, k, kfz, parkpl;
                    lfdnr = item.SubItems[0].Text;
                    orga = item.SubItems[1].Text;
                    bsrz = item.SubItems[2].Text;
                    kennz = item.SubItems[3].Text;
                    bsre = item.SubItems[4].Text;
                    status = "Auf Anmarsch";
                    f = item.SubItems[6].Text;
                    uf = item.SubItems[7].Text;
                    ma = item.SubItems[8].Text;
                    k = item.SubItems[9].Text;
                    kfz = item.SubItems[10].Text;
                    parkpl = "";
                    // Parking is kept when coming from Vorgeplant or EVTADOR verlassen and cleared
                    // from Eingetroffen, Ruhepause and Marschbefehl, matching the edit rules for
                    // Auf Anmarsch.
                    if (item.SubItems[5].Text.Equals("Vorgeplant") || item.SubItems[5].Text.Equals("Auf Anmarsch") || item.SubItems[5].Text.Equals("EVTADOR verlassen"))
                    {
                        parkpl = item.SubItems[11].Text;
                    }
                    // Both time fields go out empty whatever the previous status was.
                    String eintragungsstring = lfdnr + "\t" + orga + "\t" + bsrz + "\t" + kennz + "\t" + bsre + "\t" + status + "\t" + f + "\t" + uf + "\t" + ma + "\t" + k + "\t" + kfz + "\t" + parkpl + "\t" + "\t" + "";
                    if (!updateData(eintragungsstring))
                        MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The form is emptied and selectedIndex reset after the attempt, successful or
                    // not.
                    emptyEntryFields();
                    selectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Eine/Mehrere gewählte Einheiten auf Status eingetroffen setzen.
        /// </summary>
        private void statusEingetroffenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same single-row guard as the other status handlers.
            if (ausgabeListView.SelectedItems.Count <= 1) // Wenn mehrere Zeilen gewählt wurden, Aktion abbrechen.
            {
                foreach (ListViewItem item in ausgabeListView.SelectedItems)
                {
                    foreach (int i in ausgabeListView.SelectedIndices) selectedIndex = i;
                    // Setting Eingetroffen on a row that already has it sends nothing, so its
                    // arrival time is not restamped.
                    if (item.SubItems[5].Text.Equals("Eingetroffen"))
                    { // Wenn Status bereits eingetroffen, Aktion abbrechen
                        emptyEntryFields();
                        selectedIndex = -1;
                        break;
                    }

                    String lfdnr, orga, bsrz, kennz, bsre, status, f, uf, ma, k, kfz, parkpl, bsran;
                    lfdnr = item.SubItems[0].Text;
                    orga = item.SubItems[1].Text;
                    bsrz = item.SubItems[2].Text;
                    kennz = item.SubItems[3].Text;
                    bsre = item.SubItems[4].Text;
                    status = "Eingetroffen";
                    f = item.SubItems[6].Text;
                    uf = item.SubItems[7].Text;
                    ma = item.SubItems[8].Text;
                    k = item.SubItems[9].Text;
                    kfz = item.SubItems[10].Text;
                    // Unlike the two handlers above, the parking spot is always kept, whatever the
                    // old status.
                    parkpl = item.SubItems[11].Text;
                    bsran = item.SubItems[12].Text;
                    String eintragungsstring = lfdnr + "\t" + orga + "\t" + bsrz + "\t" + kennz + "\t" + bsre + "\t" + status + "\t" + f + "\t" + uf + "\t" + ma + "\t" + k + "\t" + kfz + "\t";
                    // Coming from outside the area stamps a new EVTADOR an. Otherwise the stored
                    // arrival time is kept. EVTADOR ab is always cleared.
                    if (item.SubItems[5].Text.Equals("Vorgeplant") || item.SubItems[5].Text.Equals("Auf Anmarsch") || item.SubItems[5].Text.Equals("EVTADOR verlassen"))
                    {
                        // Example: a row Auf Anmarsch set to Eingetroffen at 09:30 gets EVTADOR an
                        // of that day at 09:30 and an empty EVTADOR ab.
                        eintragungsstring = eintragungsstring + parkpl + "\t" + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t" + "";
                    }
                    else
                    {
                        // From Ruhepause or Marschbefehl the stored arrival time goes back
                        // unchanged.
                        eintragungsstring = eintragungsstring + parkpl + "\t" + bsran + "\t" + "";
                    }
                    if (!updateData(eintragungsstring))
                        MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    emptyEntryFields();
                    selectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Eine/Mehrere gewählte Einheiten auf Status ruhepause setzen.
        /// </summary>
        private void statusRuhepauseToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same single-row guard as the other status handlers.
            if (ausgabeListView.SelectedItems.Count <= 1) // Wenn mehrere Zeilen gewählt wurden, Aktion abbrechen.
            {
                foreach (ListViewItem item in ausgabeListView.SelectedItems)
                {
                    foreach (int i in ausgabeListView.SelectedIndices) selectedIndex = i;
                    // A row already in Ruhepause is left as it is.
                    if (item.SubItems[5].Text.Equals("Ruhepause"))
                    { // Wenn Status bereits auf Ruhepause, Aktion abbrechen
                        emptyEntryFields();
                        selectedIndex = -1;
                        break;
                    }

                    String lfdnr, orga, bsrz, kennz, bsre, status, f, uf, ma, k, kfz, parkpl, bsran;
                    lfdnr = item.SubItems[0].Text;
                    orga = item.SubItems[1].Text;
                    bsrz = item.SubItems[2].Text;
                    kennz = item.SubItems[3].Text;
                    bsre = item.SubItems[4].Text;
                    status = "Ruhepause";
                    f = item.SubItems[6].Text;
                    uf = item.SubItems[7].Text;
                    ma = item.SubItems[8].Text;
                    k = item.SubItems[9].Text;
                    kfz = item.SubItems[10].Text;
                    parkpl = item.SubItems[11].Text;
                    bsran = item.SubItems[12].Text;
                    // Keeps parking spot and EVTADOR an and clears EVTADOR ab, regardless of the old
                    // status.
                    String eintragungsstring = lfdnr + "\t" + orga + "\t" + bsrz + "\t" + kennz + "\t" + bsre + "\t" + status + "\t" + f + "\t" + uf + "\t" + ma + "\t" + k + "\t" + kfz + "\t" + parkpl + "\t" + bsran + "\t" + "";
                    // A failed update shows the server error text first (from updateData) and then
                    // this general message.
                    if (!updateData(eintragungsstring))
                        MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    emptyEntryFields();
                    selectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Eine/Mehrere gewählte Einheiten auf Status marschbefehl setzen.
        /// </summary>
        private void statusMarschbefehlToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same single-row guard as the other status handlers.
            if (ausgabeListView.SelectedItems.Count <= 1) // Wenn mehrere Zeilen gewählt wurden, Aktion abbrechen.
            {
                foreach (ListViewItem item in ausgabeListView.SelectedItems)
                {
                    foreach (int i in ausgabeListView.SelectedIndices) selectedIndex = i;
                    if (item.SubItems[5].Text.Equals("Marschbefehl"))
                    { // Wenn Status bereits auf marschbefehl, Aktion abbrechen
                        emptyEntryFields();
                        selectedIndex = -1;
                        break;
                    }

                    String lfdnr, orga, bsrz, kennz, bsre, status, f, uf, ma, k, kfz, parkpl, bsran;
                    lfdnr = item.SubItems[0].Text;
                    orga = item.SubItems[1].Text;
                    bsrz = item.SubItems[2].Text;
                    kennz = item.SubItems[3].Text;
                    bsre = item.SubItems[4].Text;
                    status = "Marschbefehl";
                    f = item.SubItems[6].Text;
                    uf = item.SubItems[7].Text;
                    ma = item.SubItems[8].Text;
                    k = item.SubItems[9].Text;
                    kfz = item.SubItems[10].Text;
                    parkpl = item.SubItems[11].Text;
                    bsran = item.SubItems[12].Text;
                    // Same tail as the Ruhepause handler: parking spot and EVTADOR an kept,
                    // EVTADOR ab cleared.
                    String eintragungsstring = lfdnr + "\t" + orga + "\t" + bsrz + "\t" + kennz + "\t" + bsre + "\t" + status + "\t" + f + "\t" + uf + "\t" + ma + "\t" + k + "\t" + kfz + "\t" + parkpl + "\t" + bsran + "\t" + "";
                    if (!updateData(eintragungsstring))
                        MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    emptyEntryFields();
                    selectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Eine/Mehrere gewählte Einheiten auf Status EVTADOR verlassen setzen.
        /// </summary>
        private void statusEVTADORVerlassenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same single-row guard as the other status handlers.
            if (ausgabeListView.SelectedItems.Count <= 1) // Wenn mehrere Zeilen gewählt wurden, Aktion abbrechen.
            {
                foreach (ListViewItem item in ausgabeListView.SelectedItems)
                {
                    foreach (int i in ausgabeListView.SelectedIndices) selectedIndex = i;
                    // A row that has already left is not changed, so its departure time stays.
                    if (item.SubItems[5].Text.Equals("EVTADOR verlassen"))
                    { // Wenn Status bereits evtador verlassen, Aktion abbrechen
                        emptyEntryFields();
                        selectedIndex = -1;
                        break;
                    }

                    String lfdnr, orga, bsrz, kennz, bsre, status, f, uf, ma, k, kfz, parkpl, bsran, bsrab;
                    lfdnr = item.SubItems[0].Text;
                    orga = item.SubItems[1].Text;
                    bsrz = item.SubItems[2].Text;
                    kennz = item.SubItems[3].Text;
                    bsre = item.SubItems[4].Text;
                    status = "EVTADOR verlassen";
                    f = item.SubItems[6].Text;
                    uf = item.SubItems[7].Text;
                    ma = item.SubItems[8].Text;
                    k = item.SubItems[9].Text;
                    kfz = item.SubItems[10].Text;
                    // Leaving always drops the parking spot.
                    parkpl = "";
                    bsran = item.SubItems[12].Text;
                    bsrab = item.SubItems[13].Text;
                    String eintragungsstring = lfdnr + "\t" + orga + "\t" + bsrz + "\t" + kennz + "\t" + bsre + "\t" + status + "\t" + f + "\t" + uf + "\t" + ma + "\t" + k + "\t" + kfz + "\t" + parkpl + "\t";
                    // A unit that never arrived gets no EVTADOR an, only a departure time.
                    if (item.SubItems[5].Text.Equals("Vorgeplant") || item.SubItems[5].Text.Equals("Auf Anmarsch"))
                    {
                        // Example: a row Auf Anmarsch set to EVTADOR verlassen at 11:00 ends with
                        // empty parking, empty EVTADOR an and EVTADOR ab of that day at 11:00.
                        eintragungsstring += "\t";
                        eintragungsstring += DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    }
                    else if (item.SubItems[5].Text.Equals("Eingetroffen") || item.SubItems[5].Text.Equals("Ruhepause") || item.SubItems[5].Text.Equals("Marschbefehl"))
                    {
                        // Example: a row that arrived at 09:30 and leaves at 11:00 keeps 09:30 in
                        // EVTADOR an and gets 11:00 in EVTADOR ab, each with its date.
                        eintragungsstring = eintragungsstring + bsran + "\t";
                        eintragungsstring += DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                    }
                    else // wenn status == evtador verlassen
                    {
                        eintragungsstring = eintragungsstring + bsran + "\t";
                        eintragungsstring += bsrab;
                    }

                    if (!updateData(eintragungsstring))
                        MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    emptyEntryFields();
                    selectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Gesamtstärke der gewünschten Einträge anzeigen lassen.
        /// </summary>
        private void gesamtstärkeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sums FÜ, UF and MA over the selected rows, with empty cells counted as 0; e.g. rows
            // 1/2/6 and 0/empty/4 give 9 + 4 = 13.
            if (ausgabeListView.SelectedItems.Count != 0)
            {
                Int32 gesamt = 0;
                foreach (ListViewItem item in ausgabeListView.SelectedItems)
                {
                    String f = "0";
                    String uf = "0";
                    String ma = "0";
                    if (item.SubItems[6].Text != "") { f = item.SubItems[6].Text; }
                    if (item.SubItems[7].Text != "") { uf = item.SubItems[7].Text; }
                    if (item.SubItems[8].Text != "") { ma = item.SubItems[8].Text; }
                    // Convert.ToInt32 parses each cell text; the masked crew boxes and the 0
                    // default keep these columns numeric for rows entered through this form.
                    gesamt = gesamt + Convert.ToInt32(f) + Convert.ToInt32(uf) + Convert.ToInt32(ma);
                }
                MessageBox.Show("Gesamtstärke der gewählten Zeile(n): " + gesamt.ToString(), "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.None);
            }
        }

        /// <summary>
        /// Editieren des Details in ListViewItem. Programm ins Eingabefenster holen.
        /// </summary>
        private void editierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Loads at most one row; with several selected nothing is loaded.
            if (ausgabeListView.SelectedItems.Count <= 1) // Wenn mehrere Zeilen gewählt wurden, Aktion abbrechen.
            {
                foreach (ListViewItem item in ausgabeListView.SelectedItems)
                {
                    // Loads the selected row into the form and remembers the old status and both
                    // times. eintragenButton_Click uses them to derive the new time fields. The
                    // Lfd.Nr. is kept too, as the row's index changes when the list is rebuilt.
                    foreach (int i in ausgabeListView.SelectedIndices) selectedIndex = i;
                    lfdnrtemp = item.Text; // Lfd.Nr.-Merker speichern
                    // Columns map back onto the controls in the same order eintragenButton_Click
                    // writes them, so an unchanged update sends the same row back.
                    kennwortTextBox.Text = item.SubItems[1].Text;
                    ortskennungTextBox.Text = item.SubItems[2].Text;
                    kennzifferTextBox.Text = item.SubItems[3].Text;
                    einheitTextBox.Text = item.SubItems[4].Text;
                    // Setting the drop-down list's Text selects the item with that text.
                    statusTextBox.Text = item.SubItems[5].Text;
                    statustemp = item.SubItems[5].Text; // Status-Merker speichern
                    zfTextBox.Text = item.SubItems[6].Text;
                    gfTextBox.Text = item.SubItems[7].Text;
                    maTextBox.Text = item.SubItems[8].Text;
                    // Only the exact text "X" counts as contaminated.
                    if (item.SubItems[9].Text.Equals("X"))
                        kontaminiertCheckBox.Checked = true;
                    else
                        kontaminiertCheckBox.Checked = false;
                    kennzeichenTextBox.Text = item.SubItems[10].Text;
                    parkplatzTextBox.Text = item.SubItems[11].Text;
                    bsrantemp = item.SubItems[12].Text; // Merkt sich EVTADOR-an-Zeit
                    bsrabtemp = item.SubItems[13].Text; // Merkt sich EVTADOR-ab-Zeit
                    // Edit mode changes the Eintragen label to Update and shows Kopieren, which
                    // sends the loaded data as a separate new row instead.
                    editListViewItem = true;
                    eintragenButton.Text = "Update";
                    kopierenButton.Visible = true;
                    kennwortTextBox.Focus();
                }
            }
        }

        /// <summary>
        /// Eingabemaske mit den gleichen Daten als neuen Eintrag senden.
        /// </summary>
        private void kopierenButton_Click(object sender, EventArgs e)
        {
            // Leaves edit mode before sending, so the row being edited is not changed and the copy
            // gets its own Lfd.Nr.
            editListViewItem = false;
            selectedIndex = -1;
            bsrantemp = ""; // Löschen TimeString-Temporär-Merker
            bsrabtemp = ""; // Löschen TimeString-Temporär-Merker
            statustemp = ""; // Löschen Status-Temporär-Merker
            eintragenButton.Text = "Eintragen";
            // Requires both Organisation and Ortskennung, unlike eintragenButton_Click, which
            // accepts Einheit in place of Organisation.
            if ((kennwortTextBox.Text != "") && (ortskennungTextBox.Text != ""))
            {
                String eintragungsstring = "";
                eintragungsstring = getDataLfdNr().ToString("0000") + "\t";
                eintragungsstring = eintragungsstring + kennwortTextBox.Text + "\t";
                eintragungsstring = eintragungsstring + ortskennungTextBox.Text + "\t";
                eintragungsstring = eintragungsstring + kennzifferTextBox.Text + "\t";
                if (einheitTextBox.Text.Equals("Ohne Einheit"))
                    eintragungsstring += "\t";
                else
                    eintragungsstring = eintragungsstring + einheitTextBox.Text + "\t";
                eintragungsstring = eintragungsstring + statusTextBox.Text + "\t";
                if (zfTextBox.Text.Equals(""))
                    eintragungsstring += "0" + "\t";
                else
                    eintragungsstring = eintragungsstring + zfTextBox.Text + "\t";
                if (gfTextBox.Text.Equals(""))
                    eintragungsstring += "0" + "\t";
                else
                    eintragungsstring = eintragungsstring + gfTextBox.Text + "\t";
                if (maTextBox.Text.Equals(""))
                    eintragungsstring += "0" + "\t";
                else
                    eintragungsstring = eintragungsstring + maTextBox.Text + "\t";
                if (kontaminiertCheckBox.Checked)
                    eintragungsstring += "X" + "\t";
                else
                    eintragungsstring += "" + "\t";
                eintragungsstring = eintragungsstring + kennzeichenTextBox.Text + "\t";
                eintragungsstring = eintragungsstring + parkplatzTextBox.Text + "\t";
                // The times follow the new-entry rules: Eingetroffen stamps EVTADOR an, EVTADOR
                // verlassen stamps EVTADOR ab, any other status leaves both empty.
                if (statusTextBox.Text.Equals("Eingetroffen"))
                {
                    eintragungsstring = eintragungsstring + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + "\t";
                    eintragungsstring += "";
                }
                else if (statusTextBox.Text.Equals("EVTADOR verlassen"))
                {
                    eintragungsstring += "" + "\t";
                    eintragungsstring += DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                }
                else
                {
                    eintragungsstring += "" + "\t";
                    eintragungsstring += "";
                }
                // The form is not cleared after copying, so each further click sends another copy
                // with a fresh Lfd.Nr.
                if (sendData(eintragungsstring))
                {
                    newLineEntered = true;
                }
                else
                {
                    MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Eingabemaske leeren.
        /// </summary>
        private void leerenButton_Click(object sender, EventArgs e)
        {
            // Also the form's CancelButton, so Esc runs it; it is called as well after deletes,
            // before a server switch and after the list is purged.
            emptyEntryFields();
            editListViewItem = false;
            selectedIndex = -1;
            bsrantemp = ""; // Löschen TimeString-Temporär-Merker
            bsrabtemp = ""; // Löschen TimeString-Temporär-Merker
            statustemp = ""; // Löschen Status-Temporär-Merker
            eintragenButton.Text = "Eintragen";
            kopierenButton.Visible = false;
            // Puts the default status back, since emptyEntryFields leaves the drop-down without a
            // selection.
            statusTextBox.Text = "Auf Anmarsch";
        }

        /// <summary>
        /// Ausgabeliste: Doppelklick öffnet den Eintrag zum Editieren.
        /// </summary>
        private void ausgabeListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on a row opens it for editing through the same path as the context
            // menu, including its single-row guard.
            editierenToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Infos ausgeben: Name, Version.
        /// </summary>
        private void infoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The last argument is a help path, which makes the message box show a Help button
            // that opens it.
            MessageBox.Show("EVTADOR-Verwaltung\n\nMax Mustermann\n\nInfos & Support:\nsynolin@autor.example\n\n" + versioninfo, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0, "https://www.autor.example/synolin.html");
        }

        /// <summary>
        /// Anleitung anzeigen.
        /// </summary>
        private void anleitungToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A relative file name, so Process.Start looks for it relative to the current working
            // directory and opens it with the program registered for PDF files; a missing file or
            // viewer ends in the message below.
            String url = "EVTADOR-Verwaltung_Anleitung.pdf";
            try
            {
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Probleme beim Laden der Anleitung: " + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Updates auf dem Update-Server suchen.
        /// </summary>
        private void updatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The UpdateUrl app setting, when present, replaces the built-in location and is
            // remembered in updateurl.
            updateurl = ConfigurationManager.AppSettings["UpdateUrl"] ?? updateurl;
            // CheckUpdates receives the location and provides version and newdownloadlink, which
            // are read below.
            CheckUpdates updates = new CheckUpdates(this.updateurl);
            String versionstring = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            String newversion = updates.version;
            Version currentversion = null, newversionparsed = null;
            // Both strings must parse as System.Version; if either fails, for example because no
            // version could be read, the third message is shown.
            if (Version.TryParse(versionstring, out currentversion) && Version.TryParse(newversion, out newversionparsed))
            {
                if (currentversion < newversionparsed)
                {
                    // The Help button of this box opens the download link passed as the last
                    // argument.
                    MessageBox.Show("Es ist ein Update auf v" + newversionparsed + " verfügbar." +
                                    "\n\nWenn Sie auf Hilfe klicken, werden Sie zum Update-Server" +
                                    "\n\n" + updates.newdownloadlink +
                                    "\nweitergeleitet und können die neue Version dort herunterladen.\n", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, (MessageBoxOptions)0, updates.newdownloadlink);
                }
                else
                    MessageBox.Show("Es ist kein Update verfügbar.", "EVTADOR-Verwaltung", MessageBoxButtons.OK);
            }
            else
                MessageBox.Show("Es konnten keine Update-Informationen gelesen werden.", "EVTADOR-Verwaltung", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Neu mit Server verbinden.
        /// </summary>
        private void neuVerbindenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reconnect first, then request the list over the new channel.
            neuVerbinden();
            fetchList();
        }

        /// <summary>
        /// Liste neu vom Server holen.
        /// </summary>
        private void listeaktualisierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Also bound to F5 by its shortcut key.
            fetchList();
        }

        /// <summary>
        /// Suchfeld ein- bzw. ausblenden.
        /// </summary>
        private void listeDurchsuchenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the search panel (also Ctrl+F); showing it puts focus in the search box,
            // hiding it returns focus to the Organisation box.
            if (panel1.Visible == false)
            {
                panel1.Visible = true;
                label11.Visible = true;
                sucheTextBox.Visible = true;
                sucheButton.Visible = true;
                sucheTextBox.Focus();
            }
            else if (panel1.Visible == true)
            {
                panel1.Visible = false;
                label11.Visible = false;
                sucheTextBox.Visible = false;
                sucheButton.Visible = false;
                kennwortTextBox.Focus();
            }
        }

        /// <summary>
        /// Status: vorgeplant anzeigen.
        /// </summary>
        private void statusVorgeplantToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each filter item flips its own check, then checkFilterStatus updates the yellow hint
            // and the list is requested again; the other five status items and both Kontaminiert
            // items work the same way.
            if (statusVorgeplantToolStripMenuItem.Checked)
            {
                statusVorgeplantToolStripMenuItem.Checked = false;
            }
            else
            {
                statusVorgeplantToolStripMenuItem.Checked = true;
            }
            checkFilterStatus();
            fetchList();
        }

        /// <summary>
        /// Status: Auf Anmarsch anzeigen.
        /// </summary>
        private void statusAufAnmarschToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle, hint update and list request as the Vorgeplant filter.
            if (statusAufAnmarschToolStripMenuItem.Checked)
            {
                statusAufAnmarschToolStripMenuItem.Checked = false;
            }
            else
            {
                statusAufAnmarschToolStripMenuItem.Checked = true;
            }
            checkFilterStatus();
            fetchList();
        }

        /// <summary>
        /// Status: Eingetroffen anzeigen.
        /// </summary>
        private void statusEingetroffenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same toggle, hint update and list request as the Vorgeplant filter.
            if (statusEingetroffenToolStripMenuItem1.Checked)
            {
                statusEingetroffenToolStripMenuItem1.Checked = false;
            }
            else
            {
                statusEingetroffenToolStripMenuItem1.Checked = true;
            }
            checkFilterStatus();
            fetchList();
        }

        /// <summary>
        /// Status: Ruhepause anzeigen.
        /// </summary>
        private void statusRuhepauseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle, hint update and list request as the Vorgeplant filter.
            if (statusRuhepauseToolStripMenuItem.Checked)
            {
                statusRuhepauseToolStripMenuItem.Checked = false;
            }
            else
            {
                statusRuhepauseToolStripMenuItem.Checked = true;
            }
            checkFilterStatus();
            fetchList();
        }

        /// <summary>
        /// Status: Marschbefehl anzeigen.
        /// </summary>
        private void statusMarschbefehlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle, hint update and list request as the Vorgeplant filter.
            if (statusMarschbefehlToolStripMenuItem.Checked)
            {
                statusMarschbefehlToolStripMenuItem.Checked = false;
            }
            else
            {
                statusMarschbefehlToolStripMenuItem.Checked = true;
            }
            checkFilterStatus();
            fetchList();
        }

        /// <summary>
        /// Status: EVTADOR verlassen anzeigen.
        /// </summary>
        private void statusBSRverlassenToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same toggle, hint update and list request as the Vorgeplant filter.
            if (statusBSRverlassenToolStripMenuItem1.Checked)
            {
                statusBSRverlassenToolStripMenuItem1.Checked = false;
            }
            else
            {
                statusBSRverlassenToolStripMenuItem1.Checked = true;
            }
            checkFilterStatus();
            fetchList();
        }

        /// <summary>
        /// Kontaminiert(Ja) gewählte anzeigen.
        /// </summary>
        private void kontaminiertJaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle, hint update and list request as the status filters.
            if (kontaminiertJaToolStripMenuItem.Checked)
            {
                kontaminiertJaToolStripMenuItem.Checked = false;
            }
            else
            {
                kontaminiertJaToolStripMenuItem.Checked = true;
            }
            checkFilterStatus();
            fetchList();
        }

        /// <summary>
        /// Kontaminiert(Nein) gewählte anzeigen.
        /// </summary>
        private void kontaminiertNeinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same toggle, hint update and list request as the status filters.
            if (kontaminiertNeinToolStripMenuItem.Checked)
            {
                kontaminiertNeinToolStripMenuItem.Checked = false;
            }
            else
            {
                kontaminiertNeinToolStripMenuItem.Checked = true;
            }
            checkFilterStatus();
            fetchList();
        }

        /// <summary>
        /// Filter nach Einheit aus dem Untermenü der Einheiten setzen.
        /// </summary>
        public void einheitToolStripSubmenuItem_Click(object sender, EventArgs e)
        {
            // The sender's text chooses the mode: "Alle" clears the unit filter (null), "Ohne
            // Einheit" selects rows without a unit (""), any other text filters for that unit. The
            // Einheit item stays checked only while no unit filter is set.
            if (sender.ToString().Equals("Alle"))
            {
                einheitfiltertext = null;
                einheitToolStripMenuItem.Checked = true;
            }
            else if (sender.ToString().Equals("Ohne Einheit"))
            {
                einheitfiltertext = "";
                einheitToolStripMenuItem.Checked = false;
            }
            else
            {
                einheitfiltertext = sender.ToString();
                einheitToolStripMenuItem.Checked = false;
            }
            checkFilterStatus();
            fetchList();
        }

        /// <summary>
        /// Alle Filter zurücksetzen.
        /// </summary>
        private void zurücksetzenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets every filter back to show all; the hint label is hidden directly rather than
            // through checkFilterStatus, with the same result.
            statusVorgeplantToolStripMenuItem.Checked = true;
            statusAufAnmarschToolStripMenuItem.Checked = true;
            statusEingetroffenToolStripMenuItem1.Checked = true;
            statusRuhepauseToolStripMenuItem.Checked = true;
            statusMarschbefehlToolStripMenuItem.Checked = true;
            statusBSRverlassenToolStripMenuItem1.Checked = true;
            kontaminiertJaToolStripMenuItem.Checked = true;
            kontaminiertNeinToolStripMenuItem.Checked = true;
            einheitToolStripMenuItem.Checked = true;
            einheitfiltertext = null;
            filterAktivLabel.Visible = false;

            // Requests the list again so it is rebuilt with the filters cleared.
            fetchList();
        }

        /// <summary>
        /// Gesamte Liste vom Server löschen.
        /// </summary>
        private void listeLöschenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Offered only while the list shows rows; No is the default answer.
            if (ausgabeListView.Items.Count > 0)
            {
                if (MessageBox.Show("Wollen Sie wirklich die gesamte Liste vom Server löschen?", "EVTADOR-Verwaltung", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // After a successful purge the filters are reset, which also requests the list
                    // again, and the entry form is emptied.
                    if (!purgeList())
                        MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    else
                    {
                        zurücksetzenToolStripMenuItem_Click(sender, e);
                        leerenButton_Click(sender,e);
                    }
                }
            }
        }

        /// <summary>
        /// Eine Spalte in Listview sortieren.
        /// </summary>
        private void ausgabeListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Retrieve the number of the column selected.          
            ItemComparer lvwColumnSorter = ausgabeListView.ListViewItemSorter as ItemComparer;
            // Clicks on FÜ, UF, MA, K and KFZ-Kennz. (columns 6 to 10) do not sort at all.
            if (e.Column.Equals(6)|e.Column.Equals(7)|e.Column.Equals(8)|e.Column.Equals(9)|e.Column.Equals(10))
                return; // Disable some columns from listview being sorted
            // The first click creates the sorter Ascending for that column and then falls into the
            // same-column branch below, so that first sort runs descending and the header shows
            // [z-a].
            if (lvwColumnSorter == null) // First time sorting == there is no sorter yet
            {
                lvwColumnSorter = new ItemComparer(e.Column);
                lvwColumnSorter.Order = SortOrder.Ascending; 
                ausgabeListView.ListViewItemSorter = lvwColumnSorter;
            }
            // Same column: toggles direction. Every header is reset to its plain name before the
            // marker is appended, so only the sorted column carries [a-z] or [z-a].
            if (e.Column == lvwColumnSorter.Column)
            {
                // If the same column is clicked:
                // Reverse the current sort direction
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                    ausgabeListView.Columns[0].Text = "Lfd.Nr.";
                    ausgabeListView.Columns[1].Text = "Organisation";
                    ausgabeListView.Columns[2].Text = "Ortskennung";
                    ausgabeListView.Columns[3].Text = "Kennziffer";
                    ausgabeListView.Columns[4].Text = "Einheit";
                    ausgabeListView.Columns[5].Text = "Status";
                    ausgabeListView.Columns[6].Text = "FÜ";
                    ausgabeListView.Columns[7].Text = "UF";
                    ausgabeListView.Columns[8].Text = "MA";
                    ausgabeListView.Columns[9].Text = "K";
                    ausgabeListView.Columns[10].Text = "KFZ-Kennz.";
                    ausgabeListView.Columns[11].Text = "Parkpl.";
                    ausgabeListView.Columns[12].Text = "EVTADOR an";
                    ausgabeListView.Columns[13].Text = "EVTADOR ab";
                    ausgabeListView.Columns[lvwColumnSorter.Column].Text = ausgabeListView.Columns[lvwColumnSorter.Column].Text + "   [z-a]";
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                    ausgabeListView.Columns[0].Text = "Lfd.Nr.";
                    ausgabeListView.Columns[1].Text = "Organisation";
                    ausgabeListView.Columns[2].Text = "Ortskennung";
                    ausgabeListView.Columns[3].Text = "Kennziffer";
                    ausgabeListView.Columns[4].Text = "Einheit";
                    ausgabeListView.Columns[5].Text = "Status";
                    ausgabeListView.Columns[6].Text = "FÜ";
                    ausgabeListView.Columns[7].Text = "UF";
                    ausgabeListView.Columns[8].Text = "MA";
                    ausgabeListView.Columns[9].Text = "K";
                    ausgabeListView.Columns[10].Text = "KFZ-Kennz.";
                    ausgabeListView.Columns[11].Text = "Parkpl.";
                    ausgabeListView.Columns[12].Text = "EVTADOR an";
                    ausgabeListView.Columns[13].Text = "EVTADOR ab";
                    ausgabeListView.Columns[lvwColumnSorter.Column].Text = ausgabeListView.Columns[lvwColumnSorter.Column].Text + "   [a-z]";
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.Column = e.Column;
                // Clicking a different column always starts ascending.
                lvwColumnSorter.Order = SortOrder.Ascending;
                ausgabeListView.Columns[0].Text = "Lfd.Nr.";
                ausgabeListView.Columns[1].Text = "Organisation";
                ausgabeListView.Columns[2].Text = "Ortskennung";
                ausgabeListView.Columns[3].Text = "Kennziffer";
                ausgabeListView.Columns[4].Text = "Einheit";
                ausgabeListView.Columns[5].Text = "Status";
                ausgabeListView.Columns[6].Text = "FÜ";
                ausgabeListView.Columns[7].Text = "UF";
                ausgabeListView.Columns[8].Text = "MA";
                ausgabeListView.Columns[9].Text = "K";
                ausgabeListView.Columns[10].Text = "KFZ-Kennz.";
                ausgabeListView.Columns[11].Text = "Parkpl.";
                ausgabeListView.Columns[12].Text = "EVTADOR an";
                ausgabeListView.Columns[13].Text = "EVTADOR ab";
                ausgabeListView.Columns[lvwColumnSorter.Column].Text = ausgabeListView.Columns[lvwColumnSorter.Column].Text + "   [a-z]";
            }
            // Perform the sort with these new sort options.
            ausgabeListView.Sort();
        }

        /// <summary>
        /// Druckvorschaudialog aufrufen.
        /// </summary>
        private void druckvorschauToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the enumerator at the first displayed row; PrintPage advances it, so the
            // preview shows the list as currently sorted and filtered.
            printliste = ausgabeListView.Items;
            printMyEnum = printliste.GetEnumerator();  // Enumerator for print function
            // The job name begins with date and time as yyyy-MM-dd_HH-mm, so printed jobs sort by
            // creation time.
            printDocument1.DocumentName = DateTime.Now.ToString("yyyy-MM-dd_HH-mm") + "_EVTADOR-Verwaltung-Liste";  // Druckjobbenamung
            printDocument1.DefaultPageSettings.Landscape = true;  // Querformat drucken
            // 826 by 1169 are hundredths of an inch for A4; with Landscape set, the page's width
            // and height are swapped when it is laid out.
            printDocument1.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("A4", 826, 1169);   // Blattgröße
            // Margins in hundredths of an inch: left, right and bottom 40, top 80.
            printDocument1.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0x28, 0x28, 80, 0x28);   // Ränder
            printPreviewDialog1.Size = new Size(800, 620);
            // printPreviewDialog1 renders printDocument1, so printDocument1_PrintPage runs once
            // for each preview page.
            printPreviewDialog1.ShowDialog(); // Open Preview
        }

        /// <summary>
        /// Druckfunktion aufrufen (seperates Fenster).
        /// </summary>
        private void druckenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The enumerator and page setup are prepared only after the user confirms the printer
            // dialog, which is bound to printDocument1 as well.
            if (printDialog1.ShowDialog() == DialogResult.OK) // Druckerdialog mit Einstellungsmoeglichkeit
            {
                printliste = ausgabeListView.Items;
                printMyEnum = printliste.GetEnumerator();  // Enumerator for print function
                printDocument1.DocumentName = DateTime.Now.ToString("yyyy-MM-dd_HH-mm") + "_EVTADOR-Verwaltung-Liste";  // Druckjobbenamung
                printDocument1.DefaultPageSettings.Landscape = true;  // Querformat drucken
                printDocument1.DefaultPageSettings.PaperSize = new System.Drawing.Printing.PaperSize("A4", 826, 1169);   // Blattgröße
                printDocument1.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(0x28, 0x28, 80, 0x28);   // Ränder
                // Mono's Druckvorschau leaves its preview controller on the document: print to the printer again
                printDocument1.PrintController = new PrintControllerWithStatusDialog(new System.Drawing.Printing.StandardPrintController());
                // The standard controller wrapped in PrintControllerWithStatusDialog shows a
                // progress dialog while printing; Print then raises PrintPage once per page.
                printDocument1.Print(); // Starte den Druck
            }
        }

        /// <summary>
        /// Ausdruckseite erstellen.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            float LinesPerPage = 0;
            float yPos = 0;
            int count = 0;
            float leftMargin = e.MarginBounds.Left;
            float rightMargin = e.MarginBounds.Right;
            float topMargin = e.MarginBounds.Top;
            bool morePagesToPrint = false;

            StringFormat centerFormat = new StringFormat();
            centerFormat.Alignment = StringAlignment.Center;

            Font drucktitelfont = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold);
            Font druckfont = new Font(FontFamily.GenericSansSerif, 9, FontStyle.Regular);
            Brush druckpinsel = Brushes.Black;

            LinesPerPage = e.MarginBounds.Height / druckfont.GetHeight(e.Graphics);
            yPos = topMargin + (count * druckfont.GetHeight(e.Graphics));

            if (seitennummer == 1) // Ueberschrift zaehlt als yPos Zeile
            {
                string einheitname = "";
                string headername = "";

                // The title combines the EinheitName app setting and the header box: both set
                // gives "name, header", only the setting gives the name, otherwise the header text
                // alone, which may be empty.
                if (ConfigurationManager.AppSettings["EinheitName"] != null)
                    einheitname = ConfigurationManager.AppSettings["EinheitName"];
                if (!(einheitname.Equals("")) && !(headerTextBox.Text.Equals("")))
                    headername = einheitname + ", " + headerTextBox.Text;
                else if (!(einheitname.Equals("")) && (headerTextBox.Text.Equals("")))
                    headername = einheitname;
                else
                    headername = headerTextBox.Text;

                // Drawn into the whole margin rectangle with centered alignment, so it appears
                // centered at the top of the page.
                e.Graphics.DrawString(headername, drucktitelfont, druckpinsel, e.MarginBounds, centerFormat); //Drucktitel einfuegen

                count++;
                count++;  // Gang nach Titel frei haben
            }

            // Column x-positions are fixed offsets from X1 in page units; they do not follow the
            // list view's column widths, so long texts can run into the next column.
            float X1 = leftMargin + 5;    // Lfd.Nr.
            float X2 = X1 + 35;           // Organisation
            float X3 = X1 + 130;          // Ortsname
            float X4 = X1 + 260;          // Kennziffer
            float X5 = X1 + 333;          // Einheit
            float X6 = X1 + 515;          // Status
            float X7 = X1 + 608;          // F/UF/MA
            float X8 = X1 + 678;          // Kontaminiert
            float X9 = X1 + 735;         // KFZ-Kennz.
            float X10 = X1 + 820;         // Parkplatz
            float X11 = X1 + 865;        // EVTADOR an
            float X12 = X1 + 975;        // EVTADOR ab

            yPos = topMargin + (count * druckfont.GetHeight(e.Graphics));

            // Ueberschrift Spalten
            e.Graphics.DrawString("Nr.", druckfont, druckpinsel, X1, yPos);
            e.Graphics.DrawString("Organisation", druckfont, druckpinsel, X2, yPos);
            e.Graphics.DrawString("Ort", druckfont, druckpinsel, X3, yPos);
            e.Graphics.DrawString("Kennziffer", druckfont, druckpinsel, X4, yPos);
            e.Graphics.DrawString("Einheit", druckfont, druckpinsel, X5, yPos);
            e.Graphics.DrawString("Status", druckfont, druckpinsel, X6, yPos);
            e.Graphics.DrawString("Besatzung", druckfont, druckpinsel, X7, yPos);
            e.Graphics.DrawString("Kontam.", druckfont, druckpinsel, X8, yPos);
            e.Graphics.DrawString("KFZ-Kennz.", druckfont, druckpinsel, X9, yPos);
            e.Graphics.DrawString("Parkpl.", druckfont, druckpinsel, X10, yPos);
            e.Graphics.DrawString("EVTADOR an", druckfont, druckpinsel, X11, yPos);
            e.Graphics.DrawString("EVTADOR ab", druckfont, druckpinsel, X12, yPos);
            count++;

            // Eine Linie unter die Headerzeile (nach Count)
            yPos = topMargin + (count * druckfont.GetHeight(e.Graphics));
            Pen p = new Pen(druckpinsel);
            // The rule sits 6 units below the top of its line and runs from the first column to
            // the right margin.
            Point p1 = new Point((int)X1, (int)yPos + 6);
            Point p2 = new Point((int)rightMargin, (int)yPos + 6);
            e.Graphics.DrawLine(p, p1, p2);
            // The loop checks the remaining space before calling MoveNext, so when the page is
            // full no row is consumed; morePagesToPrint then still holds true from the last
            // printed row and another page follows. With no rows left MoveNext sets it false.
            count++;

            // Jeden Datensatz Zeile fuer Zeile in PrintPage bis LinesPerPage-2 schreiben (yPos + count)
            while ((count < LinesPerPage - 2) && ((morePagesToPrint) = printMyEnum.MoveNext()))
            {
                // Empty crew cells print as 0, e.g. "2", "" and "5" print as 2/0/5.
                string f = "0";
                string uf = "0";
                string ma = "0";
                yPos = topMargin + (count * druckfont.GetHeight(e.Graphics));
                // Neue Druckzeile -> Datenset in string:
                ListViewItem druckzeile = (ListViewItem)printMyEnum.Current;
                e.Graphics.DrawString(druckzeile.Text, druckfont, druckpinsel, X1, yPos);
                e.Graphics.DrawString(druckzeile.SubItems[1].Text, druckfont, druckpinsel, X2, yPos);
                e.Graphics.DrawString(druckzeile.SubItems[2].Text, druckfont, druckpinsel, X3, yPos);
                e.Graphics.DrawString(druckzeile.SubItems[3].Text, druckfont, druckpinsel, X4, yPos);
                e.Graphics.DrawString(druckzeile.SubItems[4].Text, druckfont, druckpinsel, X5, yPos);
                if (druckzeile.SubItems[6].Text != "") { f = druckzeile.SubItems[6].Text; }
                if (druckzeile.SubItems[7].Text != "") { uf = druckzeile.SubItems[7].Text; }
                if (druckzeile.SubItems[8].Text != "") { ma = druckzeile.SubItems[8].Text; }
                e.Graphics.DrawString(druckzeile.SubItems[5].Text, druckfont, druckpinsel, X6, yPos);
                e.Graphics.DrawString(f + "/" + uf + "/" + ma, druckfont, druckpinsel, X7, yPos);
                // Shifted 15 units so the single X sits under the Kontam. heading.
                e.Graphics.DrawString(druckzeile.SubItems[9].Text, druckfont, druckpinsel, X8 + 15, yPos);
                e.Graphics.DrawString(druckzeile.SubItems[10].Text, druckfont, druckpinsel, X9, yPos);
                e.Graphics.DrawString(druckzeile.SubItems[11].Text, druckfont, druckpinsel, X10, yPos);
                e.Graphics.DrawString(druckzeile.SubItems[12].Text, druckfont, druckpinsel, X11, yPos);
                e.Graphics.DrawString(druckzeile.SubItems[13].Text, druckfont, druckpinsel, X12, yPos);
                count++;
            }

            // Luecke vor Drucktagzeile
            while (count < LinesPerPage - 1)
            {   
                // Moves count to the last line so the footer always lands at the bottom of the
                // page, however few rows were printed.
                count++;
            }
            
            // Seiteninformationen unten drucken:
            yPos = topMargin + (count * druckfont.GetHeight(e.Graphics)); // print in yPos line
            string print = "Ausdruck: " + DateTime.Now.ToString("yyyy-MM-dd") + ", " + DateTime.Now.ToString("HH:mm") + " Uhr";  // Drucktag
            // Printed pages are marked as filtered whenever the yellow hint is visible.
            if (filterAktivLabel.Visible == true)
            {
                print += " - Liste gefiltert";
            }
            string printpage = "Seite: " + seitennummer.ToString();    // Seitenzahl
            float printpaging = 0;  // Berechnung Pagingsposition
            SizeF sizepage = new System.Drawing.SizeF();  // Größe der Seitenangabe
            sizepage = e.Graphics.MeasureString(printpage, druckfont); // Berechnung Breite des druckstring in (Einzel)Pixeln.
            // Right-aligns the page number by subtracting its measured width from the right
            // margin.
            printpaging = rightMargin - (sizepage.Width);
            e.Graphics.DrawString(print, druckfont, druckpinsel, leftMargin, yPos);         // Drucktag
            e.Graphics.DrawString(printpage, druckfont, druckpinsel, printpaging, yPos);    // Seitenzahl
            count++;

            // Neue Seite beginnen
            if (morePagesToPrint)
            {
                // Setting HasMorePages makes the print system call this handler again for the next
                // page.
                e.HasMorePages = true;
                seitennummer++;
            }
            else
            {
                // After the last page the page counter and enumerator are reset, so the next
                // preview or print starts at page 1 with the first row.
                e.HasMorePages = false;
                seitennummer = 1;       // Seitenzaehler fuer naechsten Druckjob resetten
                printMyEnum.Reset();    // Closing MyEnumerator
            }
            // Format, Schriften und Stift der Seite freigeben
            centerFormat.Dispose();
            // The fonts, pen and format are created per page and released here at its end.
            drucktitelfont.Dispose();
            druckfont.Dispose();
            p.Dispose();
        }

        /// <summary>
        /// Angezeigte Liste als CSV exportieren.
        /// </summary>
        private void exportCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The proposed name is the current date, the time as HH-mm and a fixed suffix.
            exportCsvSaveFileDialog.FileName = DateTime.Now.ToString("yyyy-MM-dd") + "_" + DateTime.Now.ToString("HH-mm") + "_Bereitstellungsraum-Liste.csv";
            if (exportCsvSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Exports only the rows currently displayed, so active filters and the sort order
                // carry into the file.
                IEnumerator exportMyEnum = ausgabeListView.Items.GetEnumerator();  // Enumerator for CSV-Export
                String name = exportCsvSaveFileDialog.FileName;
                try
                {
                    // false overwrites an existing file; Encoding.Default is the same encoding the
                    // planning file reader and writer use.
                    using (StreamWriter exportCSV = new StreamWriter(name, false, System.Text.Encoding.Default))
                    {
                        // CSV-Datei erstellen
                        string einheitname = "";
                        // The title line follows the same EinheitName and header rules as the
                        // printout.
                        string headername = "";

                        if (ConfigurationManager.AppSettings["EinheitName"] != null)
                            einheitname = ConfigurationManager.AppSettings["EinheitName"];
                        if (!(einheitname.Equals("")) && !(headerTextBox.Text.Equals("")))
                            headername = einheitname + ", " + headerTextBox.Text;
                        else if (!(einheitname.Equals("")) && (headerTextBox.Text.Equals("")))
                            headername = einheitname;
                        else
                            headername = headerTextBox.Text;

                        // A filtered export is marked in its title line, like the printed footer.
                        if (filterAktivLabel.Visible == true)
                        {
                            headername += " - Liste gefiltert";
                        }

                        // Three preamble lines (title, export time, column headings) come first,
                        // then one line of 14 semicolon-separated fields per row in list-column
                        // order.
                        exportCSV.WriteLine(headername);
                        exportCSV.WriteLine("Exportdatum/-zeit:;" + DateTime.Now.ToString("yyyy-MM-dd") + " " + DateTime.Now.ToString("HH:mm"));
                        exportCSV.WriteLine("Lfd.Nr.;Organisation;Ortskennung;Kennziffer;Einheit;Status;Führer;Unterführer;Mannschaft;Kontaminiert;KFZ-Kennzeichen;Parkplatz;EVTADOR an;EVTADOR ab");
                        while (exportMyEnum.MoveNext())
                        {
                            ListViewItem erzeile = (ListViewItem)exportMyEnum.Current;
                            exportCSV.Write(erzeile.Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[1].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[2].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[3].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[4].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[5].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[6].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[7].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[8].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[9].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[10].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[11].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[12].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[13].Text);
                            exportCSV.WriteLine("");
                        }
                        exportCSV.Close();
                    }
                    // Shown only after the file was written; any exception in creating or writing
                    // it goes to the catch below instead.
                    MessageBox.Show("Die CSV-Datei wurde unter " + name.ToString() + " gespeichert.", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Probleme beim Speichern der Datei: " + exc.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// CSV für Vorlage importieren.
        /// </summary>
        private void vorplanungEinlesenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (importCsvOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The name comes from the dialog, whose filter and default extension are set for
                // .bsrv files.
                String name = importCsvOpenFileDialog.FileName;
                if (File.Exists(name))
                {
                    // Reads with Encoding.Default, the encoding vorplanungSpeichern writes with.
                    StreamReader importCsvReader = new StreamReader(name, System.Text.Encoding.Default);
                    // Skips exactly the five preamble lines vorplanungSpeichern writes; for a
                    // shorter file the skipping simply stops at the end.
                    for (int i = 0; i < 5; i++) // CSV-Headerzeilen überlesen
                    {
                        if (importCsvReader.Peek() > -1)
                        {
                            try
                            {
                                importCsvReader.ReadLine();
                            }
                            catch (Exception e1)
                            {
                                importCsvReader.Close();
                                MessageBox.Show("Probleme beim Lesen der Datei: " + e1.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                    while (importCsvReader.Peek() > -1)   // Datensaetze lesen
                    {
                        try
                        {
                            String readline = importCsvReader.ReadLine();
                            // Only the first four fields are used, as Organisation, Ortskennung,
                            // Kennziffer and Einheit; missing ones become empty, and extra ones,
                            // like the empty fifth field left by the trailing semicolon
                            // vorplanungSpeichern writes, are ignored.
                            String[] readsplit = readline.Split(';');   // readsplit[0] = "",readsplit[1] = ""...
                            String eintragungsstring = "";
                            // Each imported line asks the server for its own Lfd.Nr., so every
                            // planned unit becomes a separate row.
                            eintragungsstring = getDataLfdNr().ToString("0000") + "\t";
                            if (readsplit.Length > 0)
                                eintragungsstring = eintragungsstring + readsplit[0] + "\t";
                            else
                                eintragungsstring += "" + "\t";
                            if (readsplit.Length > 1)
                                eintragungsstring = eintragungsstring + readsplit[1] + "\t";
                            else
                                eintragungsstring += "" + "\t";
                            if (readsplit.Length > 2)
                                eintragungsstring = eintragungsstring + readsplit[2] + "\t";
                            else
                                eintragungsstring += "" + "\t";
                            if (readsplit.Length > 3)
                                eintragungsstring = eintragungsstring + readsplit[3] + "\t";
                            else
                                eintragungsstring += "" + "\t";
                            // Imported rows are always Vorgeplant with crew 0/0/0 and empty K,
                            // KFZ, parking and both times, which gives the same 14 fields as any
                            // other row.
                            eintragungsstring = eintragungsstring + "Vorgeplant" + "\t";
                            eintragungsstring += "0" + "\t";
                            eintragungsstring += "0" + "\t";
                            eintragungsstring += "0" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring += "" + "\t";
                            eintragungsstring = eintragungsstring + "";
                            // A failed send shows a message for that line and the import goes on
                            // with the next one.
                            if (!sendData(eintragungsstring))
                                MessageBox.Show("Die Daten konnten nicht zum Server gesendet werden!\n\nBitte kontrollieren Sie den Server, verbinden Sie sich neu und versuchen Sie es noch einmal!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // Kurze Pause, damit die Oberfläche weiter reagiert.
                            DateTime pauseTime = System.DateTime.Now;
                            // Busy-waits about 50 ms per line while processing window messages,
                            // e.g. 40 lines take at least two seconds.
                            do
                            {
                                Application.DoEvents();
                            } while (pauseTime.AddMilliseconds(50) > System.DateTime.Now);
                        }
                        catch (Exception e1)
                        {
                            // A read error closes the file and stops the import; rows already sent
                            // stay on the server.
                            importCsvReader.Close();
                            MessageBox.Show("Probleme beim Lesen der Datei: " + e1.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    // Closes the file after the last line.
                    importCsvReader.Close();
                }
                else
                {
                    // Reached when the chosen file no longer exists.
                    MessageBox.Show("Datei existiert nicht!", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// CSV für Vorlage speichern.
        /// </summary>
        private void vorplanungSpeichernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog's default extension adds .bsrv to the proposed name.
            exportVorplanungSaveFileDialog.FileName = "Vorplanung";
            if (exportVorplanungSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Saves the currently displayed rows, so an active filter limits the plan to the
                // visible units.
                IEnumerator exportMyEnum = ausgabeListView.Items.GetEnumerator();  // Enumerator for CSV-Export
                String name = exportVorplanungSaveFileDialog.FileName;
                try
                {
                    using (StreamWriter exportCSV = new StreamWriter(name, false, System.Text.Encoding.Default))
                    {
                        // CSV-Vorlage erstellen
                        string fileHeader01 = "DIE ERSTEN FUENF ZEILEN NICHT LOESCHEN - SIE WERDEN NICHT IMPORTIERT";
                        string fileHeader02 = "BESCHREIBUNG";
                        string fileHeader03 = "DATUM UND NAME";
                        string fileHeader04 = "Organisation;Ortskennung;Kennziffer;Einheit;";
                        string fileHeader05 = "============================================";
                        // The five preamble lines match the five lines vorplanungEinlesen skips,
                        // so a saved file can be read back without changes.
                        exportCSV.WriteLine(fileHeader01);
                        exportCSV.WriteLine(fileHeader02);
                        exportCSV.WriteLine(fileHeader03);
                        exportCSV.WriteLine(fileHeader04);
                        exportCSV.WriteLine(fileHeader05);
                        while (exportMyEnum.MoveNext())
                        {
                            ListViewItem erzeile = (ListViewItem)exportMyEnum.Current;
                            // Only Organisation, Ortskennung, Kennziffer and Einheit are saved,
                            // each followed by a semicolon; status, crew and times are not part of
                            // a plan.
                            exportCSV.Write(erzeile.SubItems[1].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[2].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[3].Text);
                            exportCSV.Write(";");
                            exportCSV.Write(erzeile.SubItems[4].Text);
                            exportCSV.Write(";");
                            exportCSV.WriteLine("");
                        }
                        exportCSV.Close();
                    }
                    MessageBox.Show("Die CSV-Datei wurde unter " + name.ToString() + " gespeichert.", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Probleme beim Speichern der Datei: " + exc.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Gesamtstaerke aller Einheiten im View berechnen.
        /// </summary>
        private void gesamtstärkeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // The same sum as the context-menu Gesamtstärke, but over every displayed row instead
            // of the selection, so active filters change the total.
            IEnumerator exportMyEnum = ausgabeListView.Items.GetEnumerator();  // Enumerator für die Summierung
            Int32 gesamt = 0;
            while (exportMyEnum.MoveNext())
            {
                ListViewItem erzeile = (ListViewItem)exportMyEnum.Current;
                String f = "0";
                String uf = "0";
                String ma = "0";
                if (erzeile.SubItems[6].Text != "") { f = erzeile.SubItems[6].Text; }
                if (erzeile.SubItems[7].Text != "") { uf = erzeile.SubItems[7].Text; }
                if (erzeile.SubItems[8].Text != "") { ma = erzeile.SubItems[8].Text; }
                gesamt = gesamt + Convert.ToInt32(f) + Convert.ToInt32(uf) + Convert.ToInt32(ma);
            }
            MessageBox.Show("Gesamtstärke aller Einheiten in der angezeigten Liste: " + gesamt.ToString(), "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>
        /// Verbindung zum Server im TimerTick aufrechterhalten.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The designer sets the interval to 30000 ms, so this runs every 30 seconds while the
            // timer is running; neuVerbinden stops it during a reconnect.
            keepAlive();
        }

        /// <summary>
        /// Text im Schreibfeld ist markiert.
        /// </summary>
        private void kennwortTextBox_Enter(object sender, EventArgs e)
        {
            // Selecting all on entry lets typing replace the old value.
            kennwortTextBox.SelectAll();
        }

        /// <summary>
        /// Text im Schreibfeld ist markiert.
        /// </summary>
        private void ortskennungTextBox_Enter(object sender, EventArgs e)
        {
            // Same select-all on entry as the Organisation box.
            ortskennungTextBox.SelectAll();
        }

        /// <summary>
        /// Text im Schreibfeld ist markiert.
        /// </summary>
        private void kennzifferTextBox_Enter(object sender, EventArgs e)
        {
            // Same select-all on entry as the Organisation box.
            kennzifferTextBox.SelectAll();
        }

        /// <summary>
        /// Text im Schreibfeld ist markiert.
        /// </summary>
        private void einheitTextBox_Enter(object sender, EventArgs e)
        {
            // Same select-all on entry as the Organisation box.
            einheitTextBox.SelectAll();
        }

        /// <summary>
        /// Text im Schreibfeld ist markiert.
        /// </summary>
        private void zfTextBox_Enter(object sender, EventArgs e)
        {
            // The masked crew boxes call Focus before SelectAll in their Enter handlers.
            zfTextBox.Focus();
            zfTextBox.SelectAll();
        }

        /// <summary>
        /// Text im Schreibfeld ist markiert.
        /// </summary>
        private void gfTextBox_Enter(object sender, EventArgs e)
        {
            // Same as the first crew box.
            gfTextBox.Focus();
            gfTextBox.SelectAll();
        }

        /// <summary>
        /// Text im Schreibfeld ist markiert.
        /// </summary>
        private void maTextBox_Enter(object sender, EventArgs e)
        {
            // Same as the first crew box.
            maTextBox.Focus();
            maTextBox.SelectAll();
        }

        /// <summary>
        /// Header-String an den Server senden.
        /// </summary>
        private void headerTextBox_Leave(object sender, EventArgs e)
        {
            // The header is sent every time the box loses focus, whether or not it changed.
            sendHeader();
        }

        /// <summary>
        /// Beim Verlassen der Liste alle Selektionen im Listview löschen.
        /// </summary>
        private void ausgabeListView_Leave(object sender, EventArgs e)
        {
            // Clears the selection when focus leaves the list, so status and edit actions apply
            // only to rows selected while the list has focus.
            ausgabeListView.SelectedItems.Clear();
        }

        /// <summary>
        /// ContextMenu je nach Selektion oder nicht anzeigen und enablen.
        /// </summary>
        private void ausgabeListViewContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // With no row the whole strip is disabled, so even the visible Gesamtstärke item can't
            // be chosen.
            if (ausgabeListView.SelectedItems.Count < 1) // Keine Zeile ausgewählt
            {
                ausgabeListViewContextMenuStrip.Enabled = false;
                statusVorgeplantToolStripMenuItem1.Visible = false;
                statusAufAnfahrtToolStripMenuItem.Visible = false;
                statusEingetroffenToolStripMenuItem.Visible = false;
                statusRuhepauseToolStripMenuItem1.Visible = false;
                statusMarschbefehlToolStripMenuItem1.Visible = false;
                statusEVTADORVerlassenToolStripMenuItem.Visible = false;
                toolStripSeparator3.Visible = false;
                gesamtstärkeToolStripMenuItem.Visible = true;
                toolStripSeparator2.Visible = false;
                editierenToolStripMenuItem.Visible = false;
                löschenToolStripMenuItem.Visible = false;
            }
            else if (ausgabeListView.SelectedItems.Count > 1) // mehrere Zeilen ausgewählt
            {
                // Several rows: only Gesamtstärke is offered, matching the single-row guards in
                // the status and edit handlers.
                ausgabeListViewContextMenuStrip.Enabled = true;
                statusVorgeplantToolStripMenuItem1.Visible = false;
                statusAufAnfahrtToolStripMenuItem.Visible = false;
                statusEingetroffenToolStripMenuItem.Visible = false;
                statusRuhepauseToolStripMenuItem1.Visible = false;
                statusMarschbefehlToolStripMenuItem1.Visible = false;
                statusEVTADORVerlassenToolStripMenuItem.Visible = false;
                toolStripSeparator3.Visible = false;
                gesamtstärkeToolStripMenuItem.Visible = true;
                toolStripSeparator2.Visible = false;
                editierenToolStripMenuItem.Visible = false;
                löschenToolStripMenuItem.Visible = false;
            }
            else // genau 1 Zeile ausgewählt
            {
                // Exactly one row: every action in the menu is offered.
                ausgabeListViewContextMenuStrip.Enabled = true;
                statusVorgeplantToolStripMenuItem1.Visible = true;
                statusAufAnfahrtToolStripMenuItem.Visible = true;
                statusEingetroffenToolStripMenuItem.Visible = true;
                statusRuhepauseToolStripMenuItem1.Visible = true;
                statusMarschbefehlToolStripMenuItem1.Visible = true;
                statusEVTADORVerlassenToolStripMenuItem.Visible = true;
                toolStripSeparator3.Visible = true;
                gesamtstärkeToolStripMenuItem.Visible = true;
                toolStripSeparator2.Visible = true;
                editierenToolStripMenuItem.Visible = true;
                löschenToolStripMenuItem.Visible = true;
            }
        }

        /// <summary>
        /// Suchfunktion. Jeder weitere Klick springt zum nächsten Treffer.
        /// Die textbox muss dazu etwas enthalten.
        /// </summary>
        private void sucheButton_Click(object sender, EventArgs e)
        {
            // Empty search text does nothing and leaves the counter unchanged.
            if (sucheTextBox.Text.Equals(""))
                return;
            // The counter goes up before use, so the first click shows hit 1. With three hits,
            // clicks 1 to 3 show hits 1 to 3, the counter then resets to 0 and click 4 shows hit 1
            // again.
            suchzaehler++;

            // Find some items to select.
            fundliste.Clear();
            // Hits are recomputed on every click, case-insensitively, from suchliste; the first
            // four characters of each matching line are kept as its Lfd.Nr.
            foreach (string text in suchliste.ToArray())
            {
                if (text.IndexOf(sucheTextBox.Text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    fundliste.Add(text.Substring(0, 4)); // 0-3
                }
            }
            // Found none
            if (fundliste.Count == 0)
            {
                MessageBox.Show("Ausdruck nicht gefunden.", "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.None);
                return;
            }

            // Found some
            if (suchzaehler <= fundliste.Count) // es gibt gefundenes
            {
                // Prefix search over item texts and subitems from index 0, returning the first
                // item whose text or a subitem starts with the four-character key.
                ListViewItem item = ausgabeListView.FindItemWithText(fundliste[suchzaehler - 1].ToString(), true, 0, true);
                if (item != null)
                {
                    // The following may be useful if you use BeginUpdate and EndUpdate.
                    ausgabeListView.EndUpdate();

                    // Zuerst ans Ende der Liste scrollen, damit der Treffer danach oben steht.
                    try
                    {
                        ausgabeListView.TopItem = ausgabeListView.Items[ausgabeListView.Items.Count - 1];
                    }
                    catch
                    {
                    }

                    // Position the currently found item to the top of visible list.
                    try
                    {
                        // Makes the found row the first visible line.
                        ausgabeListView.TopItem = item;
                    }
                    catch
                    {
                    }

                    // Clear any selected items, then ensure the item is visible and selected.                    
                    ausgabeListView.SelectedItems.Clear();
                    // Selects only the found row, so a following context-menu action applies to
                    // it.
                    ausgabeListView.Items[item.Index].Selected = true;
                }
                // Nichts gefunden.
                else
                {
                    ausgabeListView.SelectedItems.Clear();
                }
                // Ende der Liste wieder von vorn los...nochmal abfragen ist ok.
                if (suchzaehler == fundliste.Count)
                    suchzaehler = 0;
            }
            else
            {
                // The counter passed the hit count, which happens when fewer lines match than on
                // an earlier click; resetting makes the next click start at hit 1.
                suchzaehler = 0;
            }
        }

        /// <summary>
        /// Beim Betreten des Suchfelds Enter auf den Suche-Button legen.
        /// </summary>
        private void panel1_Enter(object sender, EventArgs e)
        {
            // While focus is in the search panel, Enter triggers the search instead of Eintragen.
            AcceptButton = sucheButton;
        }

        /// <summary>
        /// Löschen des panel1 Suchfeld mit Suchergebnis. AcceptButton einklinkern.
        /// </summary>
        private void panel1_Leave(object sender, EventArgs e)
        {
            // Leaving the panel ends the search: the panel is hidden, Enter goes back to Eintragen
            // and the hit state is cleared.
            sucheTextBox.Clear();
            panel1.Visible = false;
            label11.Visible = false;
            sucheTextBox.Visible = false;
            sucheButton.Visible = false;
            AcceptButton = eintragenButton;
            fundliste.Clear();
            suchzaehler = 0;
        }

        /// <summary>
        /// Bei Textänderung das Suchergebnis zurücksetzen.
        /// </summary>
        private void sucheTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any change of the search text restarts at the first hit.
            fundliste.Clear();
            suchzaehler = 0;
        }        

        /// <summary>
        /// Menüleiste betreten.
        /// </summary>
        private void mainWindowMenuStrip_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Status aller Filtermenueitems prüfen. Bei mindestens einem aktiven Filter Hinweis anzeigen.
        /// </summary>
        private void checkFilterStatus()
        {
            // Any unchecked status or Kontaminiert item, or any unit filter including "" for Ohne
            // Einheit, counts as filtered; the hint's visibility is also what marks printed pages
            // and CSV exports.
            if ((statusVorgeplantToolStripMenuItem.Checked == false) ||
                (statusAufAnmarschToolStripMenuItem.Checked == false) ||
                (statusEingetroffenToolStripMenuItem1.Checked == false) ||
                (statusRuhepauseToolStripMenuItem.Checked == false) ||
                (statusMarschbefehlToolStripMenuItem.Checked == false) ||
                (statusBSRverlassenToolStripMenuItem1.Checked == false) ||
                (kontaminiertJaToolStripMenuItem.Checked == false) ||
                (kontaminiertNeinToolStripMenuItem.Checked == false) ||
                !(einheitfiltertext == null)
                )
                filterAktivLabel.Visible = true;
            else
                filterAktivLabel.Visible = false;
        }

        /// <summary>
        /// Entry-Felder leeren.
        /// </summary>
        private void emptyEntryFields()
        {
            // Clears only the controls; callers reset the edit markers and the status default
            // themselves.
            kennwortTextBox.Text = "";
            ortskennungTextBox.Text = "";
            kennzifferTextBox.Text = "";
            einheitTextBox.Text = "";
            // Leaves the status drop-down without a selection; callers that continue with new
            // entries set it back to Auf Anmarsch.
            statusTextBox.Text = "";
            zfTextBox.Text = "";
            gfTextBox.Text = "";
            maTextBox.Text = "";
            kontaminiertCheckBox.Checked = false;
            kennzeichenTextBox.Text = "";
            parkplatzTextBox.Text = "";
            // Focus returns to the first entry field.
            kennwortTextBox.Focus();
        }

        /// <summary>
        /// Item-Geschichte: Letzte Zeile im TopItem-Index speichern.
        /// </summary>
        public void ausgabeListViewBeforeUpdate()
        {
            // Saves the index of the first visible row; nothing is saved while the list is empty.
            if (ausgabeListView.TopItem != null)
            {
                lastTopItemIndex = ausgabeListView.TopItem.Index;
            }
        }

        /// <summary>
        /// Item-Geschichte: Letzte Zeile im TopItem-Index wieder hervorholen.
        /// </summary>
        public void ausgabeListViewAfterUpdate()
        {
            // Restores only while the list has rows and the saved index still exists; e.g. a saved
            // 20 with only 15 rows left does nothing.
            if ((ausgabeListView.TopItem != null) && (lastTopItemIndex < ausgabeListView.Items.Count))
            {
                if (ausgabeListView.Items[lastTopItemIndex] != null)
                {
                    // Resumes drawing of the list view before it is scrolled.
                    ausgabeListView.EndUpdate();
                    if (newLineEntered)
                    {
                        try
                        {
                            // After a new row was sent, the view shows the last row instead of the
                            // old position.
                            ausgabeListView.EnsureVisible(ausgabeListView.Items.Count - 1);
                        }
                        catch
                        {
                        }
                        newLineEntered = false;
                    }
                    else // Stelle die Scrollposition wieder her
                    {
                        // Zuerst ans Ende der Liste scrollen
                        try
                        {
                            // Example: saved index 20 in a list of 50 rows: row 49 is shown first,
                            // then setting TopItem to row 20 places that row at the top.
                            ausgabeListView.TopItem = ausgabeListView.Items[ausgabeListView.Items.Count - 1];
                        }
                        catch
                        {
                        }
                        // Die zuvor oberste Zeile wieder nach oben setzen
                        try
                        {
                            ausgabeListView.TopItem = ausgabeListView.Items[lastTopItemIndex];
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keep client alive on server side.
        /// </summary>
        private void keepAlive()
        {
            // A Faulted channel is skipped without a message; any other failure shows a message on
            // each tick until a call succeeds.
            try
            {
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    _client.KeepAlive(_guid);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Nächste freie Lfd-Nr vom Server anfordern.
        /// </summary>
        private int getDataLfdNr()
        {
            // Returns 0 when the channel is Faulted or the call throws; callers format the value
            // as four digits either way.
            int lfdnr = 0;
            try
            {
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    lfdnr = _client.GetLfdNr();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return lfdnr;
        }

        /// <summary>
        /// EVTADOR-Liste vom Server holen.
        /// </summary>
        private bool fetchList()
        {
            // True means only that GetList was called without an exception; no list data comes
            // back through this method.
            try
            {
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    _client.GetList(_guid);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Einen neuen Eintrag senden.
        /// </summary>
        private bool sendData(string data)
        {
            // The server wrappers below share one pattern: return false on a Faulted channel, call
            // and return true, or show the exception text and return false. Callers show a second,
            // general message on false.
            try
            {
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    _client.SendRow(data);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Einen Eintrag updaten.
        /// </summary>
        private bool updateData(string data)
        {
            try
            {
                // UpdateRow receives the complete 14-field row; the Lfd.Nr. in its first field is
                // the one kept from the edited row.
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    _client.UpdateRow(data);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Einen Eintrag löschen.
        /// </summary>
        private bool deleteData(string data)
        {
            try
            {
                // DeleteRow receives only the Lfd.Nr. text of the row.
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    _client.DeleteRow(data);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Komplette Liste ohne Header löschen.
        /// </summary>
        private bool purgeList()
        {
            try
            {
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    // Removes every row on the server; the caller then resets filters and requests
                    // the list again.
                    _client.PurgeAll();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Header-String an den Server senden.
        /// </summary>
        private void sendHeader()
        {
            try
            {
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    // Sends the current text of the header box, empty or not.
                    _client.SetHeader(headerTextBox.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Neu mit Server verbinden.
        /// </summary>
        private void neuVerbinden()
        {
            // The timer is stopped so no KeepAlive runs against the client while it is replaced;
            // it is restarted at the end even if reconnecting failed.
            timer1.Stop();
            try
            {
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    // Unregisters the guid on the old channel before it is torn down; the same
                    // _guid is registered again on the new channel below.
                    _client.UnRegisterClient(_guid);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The old channel is aborted, which ends its session on the server; Mono's Close
            // waits on this duplex binding until it times out.
            _client.Abort();
            try
            {
                // Each new client gets a fresh callback object and context of its own.
                var clientContext = new System.ServiceModel.InstanceContext(new ListUpdatedCallback());
                // Uses currentServer, so after a server submenu click this connects to the newly
                // chosen endpoint; the list itself is requested by the caller afterwards.
                _client = new DalriLiaClient(clientContext, currentServer);
                if (_client.State != System.ServiceModel.CommunicationState.Faulted)
                {
                    _client.RegisterClient(_guid);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Es ist ein Fehler aufgetreten!\n\n" + ex.Message, "EVTADOR-Verwaltung", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            timer1.Start();
        }

        /// <summary>
        /// Serverinformationen aus config auslesen.
        /// </summary>
        private void serverAusAppConfigLaden()
        {
            // Reads the client endpoints from the system.serviceModel/client section;
            // Properties[string.Empty] holds the section's default collection of endpoint
            // elements.
            var clientSection = ConfigurationManager.GetSection("system.serviceModel/client") as System.ServiceModel.Configuration.ClientSection;
            foreach (System.ServiceModel.Configuration.ChannelEndpointElement endpoint in clientSection.ElementInformation.Properties[string.Empty].Value as System.ServiceModel.Configuration.ChannelEndpointElementCollection)
            {
                // Appends names in config order without clearing the list; it runs once, from
                // MainWindow_Load.
                endpointNames.Add(endpoint.Name);
            }
        }
    }
}
