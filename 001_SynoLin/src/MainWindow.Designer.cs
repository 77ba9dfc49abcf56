namespace SynoLin
{
    partial class MainWindow
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.ausgabeListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader13 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2b = new System.Windows.Forms.ColumnHeader();
            this.ausgabeListViewContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.statusVorgeplantToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusAufAnfahrtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusEingetroffenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusRuhepauseToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMarschbefehlToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusEVTADORVerlassenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.gesamtstärkeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.editierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.löschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.kennzifferTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.eintragenButton = new System.Windows.Forms.Button();
            this.EintragenGroupBox = new System.Windows.Forms.GroupBox();
            this.einheitTextBox = new System.Windows.Forms.TextBox();
            this.ortskennungTextBox = new System.Windows.Forms.TextBox();
            this.kennwortTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.parkplatzTextBox = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.kennzeichenTextBox = new System.Windows.Forms.TextBox();
            this.kopierenButton = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.kontaminiertCheckBox = new System.Windows.Forms.CheckBox();
            this.maTextBox = new System.Windows.Forms.MaskedTextBox();
            this.gfTextBox = new System.Windows.Forms.MaskedTextBox();
            this.zfTextBox = new System.Windows.Forms.MaskedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.statusTextBox = new System.Windows.Forms.ComboBox();
            this.leerenButton = new System.Windows.Forms.Button();
            this.mainWindowMenuStrip = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuVerbindenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.druckvorschauToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.druckenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.vorplanungEinlesenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vorplanungSpeichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.gesamtstärkeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.serverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeaktualisierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeDurchsuchenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeLöschenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einheitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusVorgeplantToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusAufAnmarschToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusEingetroffenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusRuhepauseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMarschbefehlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBSRverlassenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.kontaminiertJaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kontaminiertNeinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zurücksetzenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.anleitungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportCsvSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.headerTextBox = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.filterAktivLabel = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.sucheTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.sucheButton = new System.Windows.Forms.Button();
            this.importCsvOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.exportVorplanungSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.endpointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ausgabeListViewContextMenuStrip.SuspendLayout();
            this.EintragenGroupBox.SuspendLayout();
            this.mainWindowMenuStrip.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ausgabeListView
            // 
            this.ausgabeListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ausgabeListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader12,
            this.columnHeader13,
            this.columnHeader2,
            this.columnHeader2b});
            this.ausgabeListView.ContextMenuStrip = this.ausgabeListViewContextMenuStrip;
            this.ausgabeListView.FullRowSelect = true;
            this.ausgabeListView.GridLines = true;
            this.ausgabeListView.HideSelection = false;
            this.ausgabeListView.LabelWrap = false;
            this.ausgabeListView.Location = new System.Drawing.Point(12, 60);
            this.ausgabeListView.Name = "ausgabeListView";
            this.ausgabeListView.ShowGroups = false;
            this.ausgabeListView.Size = new System.Drawing.Size(1072, 433);
            this.ausgabeListView.TabIndex = 4;
            this.ausgabeListView.UseCompatibleStateImageBehavior = false;
            this.ausgabeListView.View = System.Windows.Forms.View.Details;
            this.ausgabeListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.ausgabeListView_ColumnClick);
            this.ausgabeListView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ausgabeListView_MouseDoubleClick);
            this.ausgabeListView.Leave += new System.EventHandler(this.ausgabeListView_Leave);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Lfd.Nr.";
            this.columnHeader1.Width = 73;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Organisation";
            this.columnHeader3.Width = 104;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Ortskennung";
            this.columnHeader4.Width = 124;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Kennziffer";
            this.columnHeader5.Width = 89;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Einheit";
            this.columnHeader6.Width = 156;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Status";
            this.columnHeader7.Width = 82;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "FÜ";
            this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader8.Width = 26;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "UF";
            this.columnHeader9.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader9.Width = 26;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "MA";
            this.columnHeader10.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader10.Width = 30;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "K";
            this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader11.Width = 20;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "KFZ-Kennz.";
            this.columnHeader12.Width = 80;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Parkpl.";
            this.columnHeader13.Width = 45;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "EVTADOR an";
            this.columnHeader2.Width = 97;
            // 
            // columnHeader2b
            // 
            this.columnHeader2b.Text = "EVTADOR ab";
            this.columnHeader2b.Width = 97;
            // 
            // ausgabeListViewContextMenuStrip
            // 
            this.ausgabeListViewContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusVorgeplantToolStripMenuItem1,
            this.statusAufAnfahrtToolStripMenuItem,
            this.statusEingetroffenToolStripMenuItem,
            this.statusRuhepauseToolStripMenuItem1,
            this.statusMarschbefehlToolStripMenuItem1,
            this.statusEVTADORVerlassenToolStripMenuItem,
            this.toolStripSeparator3,
            this.gesamtstärkeToolStripMenuItem,
            this.toolStripSeparator2,
            this.editierenToolStripMenuItem,
            this.löschenToolStripMenuItem});
            this.ausgabeListViewContextMenuStrip.Name = "ausgabeListViewContextMenuStrip";
            this.ausgabeListViewContextMenuStrip.ShowImageMargin = false;
            this.ausgabeListViewContextMenuStrip.Size = new System.Drawing.Size(164, 214);
            this.ausgabeListViewContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ausgabeListViewContextMenuStrip_Opening);
            // 
            // statusVorgeplantToolStripMenuItem1
            // 
            this.statusVorgeplantToolStripMenuItem1.Name = "statusVorgeplantToolStripMenuItem1";
            this.statusVorgeplantToolStripMenuItem1.Size = new System.Drawing.Size(163, 22);
            this.statusVorgeplantToolStripMenuItem1.Text = "Status: Vorgeplant";
            this.statusVorgeplantToolStripMenuItem1.Click += new System.EventHandler(this.statusVorgeplantToolStripMenuItem1_Click);
            // 
            // statusAufAnfahrtToolStripMenuItem
            // 
            this.statusAufAnfahrtToolStripMenuItem.Name = "statusAufAnfahrtToolStripMenuItem";
            this.statusAufAnfahrtToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.statusAufAnfahrtToolStripMenuItem.Text = "Status: Auf Anmarsch";
            this.statusAufAnfahrtToolStripMenuItem.Click += new System.EventHandler(this.statusAufAnfahrtToolStripMenuItem_Click);
            // 
            // statusEingetroffenToolStripMenuItem
            // 
            this.statusEingetroffenToolStripMenuItem.Name = "statusEingetroffenToolStripMenuItem";
            this.statusEingetroffenToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.statusEingetroffenToolStripMenuItem.Text = "Status: Eingetroffen";
            this.statusEingetroffenToolStripMenuItem.Click += new System.EventHandler(this.statusEingetroffenToolStripMenuItem_Click);
            // 
            // statusRuhepauseToolStripMenuItem1
            // 
            this.statusRuhepauseToolStripMenuItem1.Name = "statusRuhepauseToolStripMenuItem1";
            this.statusRuhepauseToolStripMenuItem1.Size = new System.Drawing.Size(163, 22);
            this.statusRuhepauseToolStripMenuItem1.Text = "Status: Ruhepause";
            this.statusRuhepauseToolStripMenuItem1.Click += new System.EventHandler(this.statusRuhepauseToolStripMenuItem1_Click);
            // 
            // statusMarschbefehlToolStripMenuItem1
            // 
            this.statusMarschbefehlToolStripMenuItem1.Name = "statusMarschbefehlToolStripMenuItem1";
            this.statusMarschbefehlToolStripMenuItem1.Size = new System.Drawing.Size(163, 22);
            this.statusMarschbefehlToolStripMenuItem1.Text = "Status: Marschbefehl";
            this.statusMarschbefehlToolStripMenuItem1.Click += new System.EventHandler(this.statusMarschbefehlToolStripMenuItem1_Click);
            // 
            // statusEVTADORVerlassenToolStripMenuItem
            // 
            this.statusEVTADORVerlassenToolStripMenuItem.Name = "statusEVTADORVerlassenToolStripMenuItem";
            this.statusEVTADORVerlassenToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.statusEVTADORVerlassenToolStripMenuItem.Text = "Status: EVTADOR verlassen";
            this.statusEVTADORVerlassenToolStripMenuItem.Click += new System.EventHandler(this.statusEVTADORVerlassenToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(160, 6);
            // 
            // gesamtstärkeToolStripMenuItem
            // 
            this.gesamtstärkeToolStripMenuItem.Name = "gesamtstärkeToolStripMenuItem";
            this.gesamtstärkeToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.gesamtstärkeToolStripMenuItem.Text = "Stärke, gesamt...";
            this.gesamtstärkeToolStripMenuItem.Click += new System.EventHandler(this.gesamtstärkeToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(160, 6);
            // 
            // editierenToolStripMenuItem
            // 
            this.editierenToolStripMenuItem.Name = "editierenToolStripMenuItem";
            this.editierenToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.editierenToolStripMenuItem.Text = "Editieren...";
            this.editierenToolStripMenuItem.Click += new System.EventHandler(this.editierenToolStripMenuItem_Click);
            // 
            // löschenToolStripMenuItem
            // 
            this.löschenToolStripMenuItem.Name = "löschenToolStripMenuItem";
            this.löschenToolStripMenuItem.Size = new System.Drawing.Size(163, 22);
            this.löschenToolStripMenuItem.Text = "Löschen...";
            this.löschenToolStripMenuItem.Click += new System.EventHandler(this.löschenToolStripMenuItem_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(94, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(66, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Organisation";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(206, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "Ortskennung";
            // 
            // kennzifferTextBox
            // 
            this.kennzifferTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.kennzifferTextBox.Location = new System.Drawing.Point(305, 32);
            this.kennzifferTextBox.MaxLength = 9;
            this.kennzifferTextBox.Name = "kennzifferTextBox";
            this.kennzifferTextBox.Size = new System.Drawing.Size(100, 20);
            this.kennzifferTextBox.TabIndex = 3;
            this.kennzifferTextBox.Enter += new System.EventHandler(this.kennzifferTextBox_Enter);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(325, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Kennziffer";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.Location = new System.Drawing.Point(412, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(154, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Einheit";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // eintragenButton
            // 
            this.eintragenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.eintragenButton.Location = new System.Drawing.Point(932, 30);
            this.eintragenButton.Name = "eintragenButton";
            this.eintragenButton.Size = new System.Drawing.Size(64, 23);
            this.eintragenButton.TabIndex = 12;
            this.eintragenButton.Text = "Eintragen";
            this.eintragenButton.UseVisualStyleBackColor = true;
            this.eintragenButton.Click += new System.EventHandler(this.eintragenButton_Click);
            // 
            // EintragenGroupBox
            // 
            this.EintragenGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.EintragenGroupBox.Controls.Add(this.einheitTextBox);
            this.EintragenGroupBox.Controls.Add(this.ortskennungTextBox);
            this.EintragenGroupBox.Controls.Add(this.kennwortTextBox);
            this.EintragenGroupBox.Controls.Add(this.label10);
            this.EintragenGroupBox.Controls.Add(this.parkplatzTextBox);
            this.EintragenGroupBox.Controls.Add(this.label9);
            this.EintragenGroupBox.Controls.Add(this.kennzeichenTextBox);
            this.EintragenGroupBox.Controls.Add(this.kopierenButton);
            this.EintragenGroupBox.Controls.Add(this.label7);
            this.EintragenGroupBox.Controls.Add(this.kontaminiertCheckBox);
            this.EintragenGroupBox.Controls.Add(this.maTextBox);
            this.EintragenGroupBox.Controls.Add(this.gfTextBox);
            this.EintragenGroupBox.Controls.Add(this.zfTextBox);
            this.EintragenGroupBox.Controls.Add(this.label6);
            this.EintragenGroupBox.Controls.Add(this.label5);
            this.EintragenGroupBox.Controls.Add(this.statusTextBox);
            this.EintragenGroupBox.Controls.Add(this.leerenButton);
            this.EintragenGroupBox.Controls.Add(this.eintragenButton);
            this.EintragenGroupBox.Controls.Add(this.label4);
            this.EintragenGroupBox.Controls.Add(this.label3);
            this.EintragenGroupBox.Controls.Add(this.kennzifferTextBox);
            this.EintragenGroupBox.Controls.Add(this.label2);
            this.EintragenGroupBox.Controls.Add(this.label1);
            this.EintragenGroupBox.Location = new System.Drawing.Point(12, 499);
            this.EintragenGroupBox.Name = "EintragenGroupBox";
            this.EintragenGroupBox.Size = new System.Drawing.Size(1072, 59);
            this.EintragenGroupBox.TabIndex = 0;
            this.EintragenGroupBox.TabStop = false;
            // 
            // einheitTextBox
            // 
            this.einheitTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.einheitTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.einheitTextBox.Location = new System.Drawing.Point(408, 32);
            this.einheitTextBox.MaxLength = 24;
            this.einheitTextBox.Name = "einheitTextBox";
            this.einheitTextBox.Size = new System.Drawing.Size(164, 20);
            this.einheitTextBox.TabIndex = 4;
            this.einheitTextBox.Enter += new System.EventHandler(this.einheitTextBox_Enter);
            // 
            // ortskennungTextBox
            // 
            this.ortskennungTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.ortskennungTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.ortskennungTextBox.Location = new System.Drawing.Point(181, 32);
            this.ortskennungTextBox.MaxLength = 17;
            this.ortskennungTextBox.Name = "ortskennungTextBox";
            this.ortskennungTextBox.Size = new System.Drawing.Size(120, 20);
            this.ortskennungTextBox.TabIndex = 2;
            this.ortskennungTextBox.Enter += new System.EventHandler(this.ortskennungTextBox_Enter);
            // 
            // kennwortTextBox
            // 
            this.kennwortTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.kennwortTextBox.AutoCompleteCustomSource.AddRange(new string[] {
            "Akkon",
            "Antonius",
            "Bergwacht",
            "Canis",
            "Christoph",
            "Florian",
            "Heros",
            "Hydra",
            "Johannes",
            "Kater",
            "KatS",
            "Leopold",
            "Neptun",
            "Pelikan",
            "Rettung",
            "Rotkreuz",
            "Sama",
            "Triton",
            "Wasserwacht"});
            this.kennwortTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.kennwortTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.kennwortTextBox.Location = new System.Drawing.Point(76, 32);
            this.kennwortTextBox.MaxLength = 12;
            this.kennwortTextBox.Name = "kennwortTextBox";
            this.kennwortTextBox.Size = new System.Drawing.Size(101, 20);
            this.kennwortTextBox.TabIndex = 1;
            this.kennwortTextBox.Enter += new System.EventHandler(this.kennwortTextBox_Enter);
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(880, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(40, 13);
            this.label10.TabIndex = 22;
            this.label10.Text = "Parkpl.";
            // 
            // parkplatzTextBox
            // 
            this.parkplatzTextBox.Location = new System.Drawing.Point(882, 32);
            this.parkplatzTextBox.MaxLength = 5;
            this.parkplatzTextBox.Name = "parkplatzTextBox";
            this.parkplatzTextBox.Size = new System.Drawing.Size(37, 20);
            this.parkplatzTextBox.TabIndex = 11;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(807, 16);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(63, 13);
            this.label9.TabIndex = 21;
            this.label9.Text = "KFZ-Kennz.";
            // 
            // kennzeichenTextBox
            // 
            this.kennzeichenTextBox.Location = new System.Drawing.Point(801, 32);
            this.kennzeichenTextBox.MaxLength = 11;
            this.kennzeichenTextBox.Name = "kennzeichenTextBox";
            this.kennzeichenTextBox.Size = new System.Drawing.Size(75, 20);
            this.kennzeichenTextBox.TabIndex = 10;
            // 
            // kopierenButton
            // 
            this.kopierenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.kopierenButton.Location = new System.Drawing.Point(7, 30);
            this.kopierenButton.Name = "kopierenButton";
            this.kopierenButton.Size = new System.Drawing.Size(64, 23);
            this.kopierenButton.TabIndex = 0;
            this.kopierenButton.Text = "Kopieren";
            this.kopierenButton.UseVisualStyleBackColor = true;
            this.kopierenButton.Visible = false;
            this.kopierenButton.Click += new System.EventHandler(this.kopierenButton_Click);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(757, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 20;
            this.label7.Text = "Kontam.";
            // 
            // kontaminiertCheckBox
            // 
            this.kontaminiertCheckBox.AutoSize = true;
            this.kontaminiertCheckBox.Location = new System.Drawing.Point(774, 34);
            this.kontaminiertCheckBox.Name = "kontaminiertCheckBox";
            this.kontaminiertCheckBox.Size = new System.Drawing.Size(29, 17);
            this.kontaminiertCheckBox.TabIndex = 9;
            this.kontaminiertCheckBox.Text = " ";
            this.kontaminiertCheckBox.UseVisualStyleBackColor = true;
            // 
            // maTextBox
            // 
            this.maTextBox.Location = new System.Drawing.Point(731, 32);
            this.maTextBox.Mask = "000";
            this.maTextBox.Name = "maTextBox";
            this.maTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.maTextBox.Size = new System.Drawing.Size(29, 20);
            this.maTextBox.TabIndex = 8;
            this.maTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.maTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maTextBox.Enter += new System.EventHandler(this.maTextBox_Enter);
            // 
            // gfTextBox
            // 
            this.gfTextBox.Location = new System.Drawing.Point(707, 32);
            this.gfTextBox.Mask = "00";
            this.gfTextBox.Name = "gfTextBox";
            this.gfTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.gfTextBox.Size = new System.Drawing.Size(22, 20);
            this.gfTextBox.TabIndex = 7;
            this.gfTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.gfTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.gfTextBox.Enter += new System.EventHandler(this.gfTextBox_Enter);
            // 
            // zfTextBox
            // 
            this.zfTextBox.Location = new System.Drawing.Point(683, 32);
            this.zfTextBox.Mask = "00";
            this.zfTextBox.Name = "zfTextBox";
            this.zfTextBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.zfTextBox.Size = new System.Drawing.Size(22, 20);
            this.zfTextBox.TabIndex = 6;
            this.zfTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.zfTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.zfTextBox.Enter += new System.EventHandler(this.zfTextBox_Enter);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(694, 16);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "Besatzung";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(606, 16);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 13);
            this.label5.TabIndex = 18;
            this.label5.Text = "Status";
            // 
            // statusTextBox
            // 
            this.statusTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.statusTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.statusTextBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.statusTextBox.FormattingEnabled = true;
            this.statusTextBox.Items.AddRange(new object[] {
            "Vorgeplant",
            "Auf Anmarsch",
            "Eingetroffen",
            "Ruhepause",
            "Marschbefehl",
            "EVTADOR verlassen"});
            this.statusTextBox.Location = new System.Drawing.Point(575, 32);
            this.statusTextBox.Name = "statusTextBox";
            this.statusTextBox.Size = new System.Drawing.Size(104, 21);
            this.statusTextBox.TabIndex = 5;
            // 
            // leerenButton
            // 
            this.leerenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.leerenButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.leerenButton.Location = new System.Drawing.Point(1002, 30);
            this.leerenButton.Name = "leerenButton";
            this.leerenButton.Size = new System.Drawing.Size(64, 23);
            this.leerenButton.TabIndex = 13;
            this.leerenButton.Text = "Leeren";
            this.leerenButton.UseVisualStyleBackColor = true;
            this.leerenButton.Click += new System.EventHandler(this.leerenButton_Click);
            // 
            // mainWindowMenuStrip
            // 
            this.mainWindowMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.serverToolStripMenuItem,
            this.filterToolStripMenuItem,
            this.hilfeToolStripMenuItem});
            this.mainWindowMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainWindowMenuStrip.Name = "mainWindowMenuStrip";
            this.mainWindowMenuStrip.Size = new System.Drawing.Size(1096, 24);
            this.mainWindowMenuStrip.TabIndex = 1;
            this.mainWindowMenuStrip.Text = "mainWindowMenuStrip";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.endpointToolStripMenuItem,
            this.neuVerbindenToolStripMenuItem,
            this.toolStripSeparator6,
            this.druckvorschauToolStripMenuItem,
            this.druckenToolStripMenuItem,
            this.exportCSVToolStripMenuItem,
            this.toolStripSeparator5,
            this.vorplanungEinlesenToolStripMenuItem,
            this.vorplanungSpeichernToolStripMenuItem,
            this.toolStripSeparator4,
            this.gesamtstärkeToolStripMenuItem1,
            this.toolStripSeparator1,
            this.beendenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.dateiToolStripMenuItem.Text = "&Datei";
            // 
            // neuVerbindenToolStripMenuItem
            // 
            this.neuVerbindenToolStripMenuItem.Name = "neuVerbindenToolStripMenuItem";
            this.neuVerbindenToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.neuVerbindenToolStripMenuItem.Text = "&Neu mit Server verbinden";
            this.neuVerbindenToolStripMenuItem.Click += new System.EventHandler(this.neuVerbindenToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(205, 6);
            // 
            // druckvorschauToolStripMenuItem
            // 
            this.druckvorschauToolStripMenuItem.Name = "druckvorschauToolStripMenuItem";
            this.druckvorschauToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.druckvorschauToolStripMenuItem.Text = "Druck&vorschau...";
            this.druckvorschauToolStripMenuItem.Click += new System.EventHandler(this.druckvorschauToolStripMenuItem_Click);
            // 
            // druckenToolStripMenuItem
            // 
            this.druckenToolStripMenuItem.Name = "druckenToolStripMenuItem";
            this.druckenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.druckenToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.druckenToolStripMenuItem.Text = "&Drucken...";
            this.druckenToolStripMenuItem.Click += new System.EventHandler(this.druckenToolStripMenuItem_Click);
            // 
            // exportCSVToolStripMenuItem
            // 
            this.exportCSVToolStripMenuItem.Name = "exportCSVToolStripMenuItem";
            this.exportCSVToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.exportCSVToolStripMenuItem.Text = "&Export CSV...";
            this.exportCSVToolStripMenuItem.Click += new System.EventHandler(this.exportCSVToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(205, 6);
            // 
            // vorplanungEinlesenToolStripMenuItem
            // 
            this.vorplanungEinlesenToolStripMenuItem.Name = "vorplanungEinlesenToolStripMenuItem";
            this.vorplanungEinlesenToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.vorplanungEinlesenToolStripMenuItem.Text = "Vor&planung einlesen...";
            this.vorplanungEinlesenToolStripMenuItem.Click += new System.EventHandler(this.vorplanungEinlesenToolStripMenuItem_Click);
            // 
            // vorplanungSpeichernToolStripMenuItem
            // 
            this.vorplanungSpeichernToolStripMenuItem.Name = "vorplanungSpeichernToolStripMenuItem";
            this.vorplanungSpeichernToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.vorplanungSpeichernToolStripMenuItem.Text = "Vorplanung &speichern...";
            this.vorplanungSpeichernToolStripMenuItem.Click += new System.EventHandler(this.vorplanungSpeichernToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(205, 6);
            // 
            // gesamtstärkeToolStripMenuItem1
            // 
            this.gesamtstärkeToolStripMenuItem1.Name = "gesamtstärkeToolStripMenuItem1";
            this.gesamtstärkeToolStripMenuItem1.Size = new System.Drawing.Size(208, 22);
            this.gesamtstärkeToolStripMenuItem1.Text = "&Gesamtstärke...";
            this.gesamtstärkeToolStripMenuItem1.Click += new System.EventHandler(this.gesamtstärkeToolStripMenuItem1_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(205, 6);
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.beendenToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.beendenToolStripMenuItem.Text = "&Beenden...";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // serverToolStripMenuItem
            // 
            this.serverToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listeaktualisierenToolStripMenuItem,
            this.listeDurchsuchenToolStripMenuItem,
            this.listeLöschenToolStripMenuItem});
            this.serverToolStripMenuItem.Name = "serverToolStripMenuItem";
            this.serverToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.serverToolStripMenuItem.Text = "&Liste";
            // 
            // listeaktualisierenToolStripMenuItem
            // 
            this.listeaktualisierenToolStripMenuItem.Name = "listeaktualisierenToolStripMenuItem";
            this.listeaktualisierenToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.listeaktualisierenToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.listeaktualisierenToolStripMenuItem.Text = "Liste &aktualisieren";
            this.listeaktualisierenToolStripMenuItem.Click += new System.EventHandler(this.listeaktualisierenToolStripMenuItem_Click);
            // 
            // listeDurchsuchenToolStripMenuItem
            // 
            this.listeDurchsuchenToolStripMenuItem.Name = "listeDurchsuchenToolStripMenuItem";
            this.listeDurchsuchenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.listeDurchsuchenToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.listeDurchsuchenToolStripMenuItem.Text = "Liste durch&suchen...";
            this.listeDurchsuchenToolStripMenuItem.Click += new System.EventHandler(this.listeDurchsuchenToolStripMenuItem_Click);
            // 
            // listeLöschenToolStripMenuItem
            // 
            this.listeLöschenToolStripMenuItem.Name = "listeLöschenToolStripMenuItem";
            this.listeLöschenToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.listeLöschenToolStripMenuItem.Text = "&Liste löschen...";
            this.listeLöschenToolStripMenuItem.Click += new System.EventHandler(this.listeLöschenToolStripMenuItem_Click);
            // 
            // filterToolStripMenuItem
            // 
            this.filterToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einheitToolStripMenuItem,
            this.statusVorgeplantToolStripMenuItem,
            this.statusAufAnmarschToolStripMenuItem,
            this.statusEingetroffenToolStripMenuItem1,
            this.statusRuhepauseToolStripMenuItem,
            this.statusMarschbefehlToolStripMenuItem,
            this.statusBSRverlassenToolStripMenuItem1,
            this.kontaminiertJaToolStripMenuItem,
            this.kontaminiertNeinToolStripMenuItem,
            this.zurücksetzenToolStripMenuItem});
            this.filterToolStripMenuItem.Name = "filterToolStripMenuItem";
            this.filterToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.filterToolStripMenuItem.Text = "&Filter";
            // 
            // einheitToolStripMenuItem
            // 
            this.einheitToolStripMenuItem.Checked = true;
            this.einheitToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.einheitToolStripMenuItem.Name = "einheitToolStripMenuItem";
            this.einheitToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.einheitToolStripMenuItem.Text = "E&inheit";
            // 
            // statusVorgeplantToolStripMenuItem
            // 
            this.statusVorgeplantToolStripMenuItem.Checked = true;
            this.statusVorgeplantToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusVorgeplantToolStripMenuItem.Name = "statusVorgeplantToolStripMenuItem";
            this.statusVorgeplantToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.statusVorgeplantToolStripMenuItem.Text = "Status: Vorge&plant";
            this.statusVorgeplantToolStripMenuItem.Click += new System.EventHandler(this.statusVorgeplantToolStripMenuItem_Click);
            // 
            // statusAufAnmarschToolStripMenuItem
            // 
            this.statusAufAnmarschToolStripMenuItem.Checked = true;
            this.statusAufAnmarschToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusAufAnmarschToolStripMenuItem.Name = "statusAufAnmarschToolStripMenuItem";
            this.statusAufAnmarschToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.statusAufAnmarschToolStripMenuItem.Text = "Status: Auf &Anmarsch";
            this.statusAufAnmarschToolStripMenuItem.Click += new System.EventHandler(this.statusAufAnmarschToolStripMenuItem_Click);
            // 
            // statusEingetroffenToolStripMenuItem1
            // 
            this.statusEingetroffenToolStripMenuItem1.Checked = true;
            this.statusEingetroffenToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusEingetroffenToolStripMenuItem1.Name = "statusEingetroffenToolStripMenuItem1";
            this.statusEingetroffenToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.statusEingetroffenToolStripMenuItem1.Text = "Status: &Eingetroffen";
            this.statusEingetroffenToolStripMenuItem1.Click += new System.EventHandler(this.statusEingetroffenToolStripMenuItem1_Click);
            // 
            // statusRuhepauseToolStripMenuItem
            // 
            this.statusRuhepauseToolStripMenuItem.Checked = true;
            this.statusRuhepauseToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusRuhepauseToolStripMenuItem.Name = "statusRuhepauseToolStripMenuItem";
            this.statusRuhepauseToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.statusRuhepauseToolStripMenuItem.Text = "Status: &Ruhepause";
            this.statusRuhepauseToolStripMenuItem.Click += new System.EventHandler(this.statusRuhepauseToolStripMenuItem_Click);
            // 
            // statusMarschbefehlToolStripMenuItem
            // 
            this.statusMarschbefehlToolStripMenuItem.Checked = true;
            this.statusMarschbefehlToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusMarschbefehlToolStripMenuItem.Name = "statusMarschbefehlToolStripMenuItem";
            this.statusMarschbefehlToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.statusMarschbefehlToolStripMenuItem.Text = "Status: &Marschbefehl";
            this.statusMarschbefehlToolStripMenuItem.Click += new System.EventHandler(this.statusMarschbefehlToolStripMenuItem_Click);
            // 
            // statusBSRverlassenToolStripMenuItem1
            // 
            this.statusBSRverlassenToolStripMenuItem1.Checked = true;
            this.statusBSRverlassenToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBSRverlassenToolStripMenuItem1.Name = "statusBSRverlassenToolStripMenuItem1";
            this.statusBSRverlassenToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.statusBSRverlassenToolStripMenuItem1.Text = "Status: EVTADOR &verlassen";
            this.statusBSRverlassenToolStripMenuItem1.Click += new System.EventHandler(this.statusBSRverlassenToolStripMenuItem1_Click);
            // 
            // kontaminiertJaToolStripMenuItem
            // 
            this.kontaminiertJaToolStripMenuItem.Checked = true;
            this.kontaminiertJaToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kontaminiertJaToolStripMenuItem.Name = "kontaminiertJaToolStripMenuItem";
            this.kontaminiertJaToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.kontaminiertJaToolStripMenuItem.Text = "Kontaminiert: &Ja";
            this.kontaminiertJaToolStripMenuItem.Click += new System.EventHandler(this.kontaminiertJaToolStripMenuItem_Click);
            // 
            // kontaminiertNeinToolStripMenuItem
            // 
            this.kontaminiertNeinToolStripMenuItem.Checked = true;
            this.kontaminiertNeinToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.kontaminiertNeinToolStripMenuItem.Name = "kontaminiertNeinToolStripMenuItem";
            this.kontaminiertNeinToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.kontaminiertNeinToolStripMenuItem.Text = "Kontaminiert: &Nein";
            this.kontaminiertNeinToolStripMenuItem.Click += new System.EventHandler(this.kontaminiertNeinToolStripMenuItem_Click);
            // 
            // zurücksetzenToolStripMenuItem
            // 
            this.zurücksetzenToolStripMenuItem.Name = "zurücksetzenToolStripMenuItem";
            this.zurücksetzenToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.zurücksetzenToolStripMenuItem.Text = "&Zurücksetzen";
            this.zurücksetzenToolStripMenuItem.Click += new System.EventHandler(this.zurücksetzenToolStripMenuItem_Click);
            // 
            // hilfeToolStripMenuItem
            // 
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.anleitungToolStripMenuItem,
            this.toolStripSeparator8,
            this.updatesToolStripMenuItem,
            this.toolStripSeparator7,
            this.infoToolStripMenuItem});
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.hilfeToolStripMenuItem.Text = "&Hilfe";
            // 
            // anleitungToolStripMenuItem
            // 
            this.anleitungToolStripMenuItem.Name = "anleitungToolStripMenuItem";
            this.anleitungToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.anleitungToolStripMenuItem.Text = "&Anleitung...";
            this.anleitungToolStripMenuItem.Click += new System.EventHandler(this.anleitungToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(195, 6);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.updatesToolStripMenuItem.Text = "Nach &Updates suchen...";
            this.updatesToolStripMenuItem.Click += new System.EventHandler(this.updatesToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(195, 6);
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.infoToolStripMenuItem.Text = "&Info...";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // exportCsvSaveFileDialog
            // 
            this.exportCsvSaveFileDialog.DefaultExt = "csv";
            this.exportCsvSaveFileDialog.Filter = "CSV-Dateien|*.csv|Alle Dateien|*.*";
            this.exportCsvSaveFileDialog.Title = "EVTADOR-Verwaltung - CSV exportieren";
            // 
            // timer1
            // 
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // printDialog1
            // 
            this.printDialog1.AllowPrintToFile = false;
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "EVTADOR-Verwaltung-Liste";
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.UseAntiAlias = true;
            this.printPreviewDialog1.Visible = false;
            // 
            // headerTextBox
            // 
            this.headerTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerTextBox.Location = new System.Drawing.Point(113, 31);
            this.headerTextBox.MaxLength = 60;
            this.headerTextBox.Name = "headerTextBox";
            this.headerTextBox.Size = new System.Drawing.Size(372, 20);
            this.headerTextBox.TabIndex = 2;
            this.headerTextBox.TabStop = false;
            this.headerTextBox.Leave += new System.EventHandler(this.headerTextBox_Leave);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 34);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(95, 13);
            this.label8.TabIndex = 5;
            this.label8.Text = "Einsatz/Einsatzort:";
            // 
            // filterAktivLabel
            // 
            this.filterAktivLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterAktivLabel.BackColor = System.Drawing.Color.Yellow;
            this.filterAktivLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.filterAktivLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterAktivLabel.Location = new System.Drawing.Point(987, 31);
            this.filterAktivLabel.Name = "filterAktivLabel";
            this.filterAktivLabel.Padding = new System.Windows.Forms.Padding(1);
            this.filterAktivLabel.Size = new System.Drawing.Size(97, 20);
            this.filterAktivLabel.TabIndex = 6;
            this.filterAktivLabel.Text = "Liste ist gefiltert!";
            this.filterAktivLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.filterAktivLabel.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(3, 6);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 13);
            this.label11.TabIndex = 2;
            this.label11.Text = "Suche:";
            this.label11.Visible = false;
            // 
            // sucheTextBox
            // 
            this.sucheTextBox.Location = new System.Drawing.Point(56, 3);
            this.sucheTextBox.MaxLength = 50;
            this.sucheTextBox.Name = "sucheTextBox";
            this.sucheTextBox.Size = new System.Drawing.Size(313, 20);
            this.sucheTextBox.TabIndex = 0;
            this.sucheTextBox.Visible = false;
            this.sucheTextBox.TextChanged += new System.EventHandler(this.sucheTextBox_TextChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.sucheButton);
            this.panel1.Controls.Add(this.label11);
            this.panel1.Controls.Add(this.sucheTextBox);
            this.panel1.Location = new System.Drawing.Point(510, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(455, 28);
            this.panel1.TabIndex = 3;
            this.panel1.Visible = false;
            this.panel1.Enter += new System.EventHandler(this.panel1_Enter);
            this.panel1.Leave += new System.EventHandler(this.panel1_Leave);
            // 
            // sucheButton
            // 
            this.sucheButton.Location = new System.Drawing.Point(375, 1);
            this.sucheButton.Name = "sucheButton";
            this.sucheButton.Size = new System.Drawing.Size(75, 23);
            this.sucheButton.TabIndex = 1;
            this.sucheButton.Text = "Suche";
            this.sucheButton.UseVisualStyleBackColor = true;
            this.sucheButton.Visible = false;
            this.sucheButton.Click += new System.EventHandler(this.sucheButton_Click);
            // 
            // importCsvOpenFileDialog
            // 
            this.importCsvOpenFileDialog.DefaultExt = "bsrv";
            this.importCsvOpenFileDialog.Filter = "BSRV-Dateien|*.bsrv|Alle Dateien|*.*";
            this.importCsvOpenFileDialog.Title = "EVTADOR-Verwaltung - Vorplanung einlesen";
            // 
            // exportVorplanungSaveFileDialog
            // 
            this.exportVorplanungSaveFileDialog.DefaultExt = "bsrv";
            this.exportVorplanungSaveFileDialog.Filter = "BSRV-Dateien|*.bsrv|Alle Dateien|*.*";
            this.exportVorplanungSaveFileDialog.Title = "EVTADOR-Verwaltung - Vorplanung speichern";
            // 
            // endpointToolStripMenuItem
            // 
            this.endpointToolStripMenuItem.Name = "endpointToolStripMenuItem";
            this.endpointToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.endpointToolStripMenuItem.Text = "Se&rver";
            this.endpointToolStripMenuItem.Visible = false;
            // 
            // MainWindow
            // 
            this.AcceptButton = this.eintragenButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.leerenButton;
            this.ClientSize = new System.Drawing.Size(1096, 570);
            this.Controls.Add(this.EintragenGroupBox);
            this.Controls.Add(this.filterAktivLabel);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.headerTextBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ausgabeListView);
            this.Controls.Add(this.mainWindowMenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainWindowMenuStrip;
            this.MinimumSize = new System.Drawing.Size(1112, 608);
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EVTADOR-Verwaltung";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.ausgabeListViewContextMenuStrip.ResumeLayout(false);
            this.EintragenGroupBox.ResumeLayout(false);
            this.EintragenGroupBox.PerformLayout();
            this.mainWindowMenuStrip.ResumeLayout(false);
            this.mainWindowMenuStrip.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox kennzifferTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button eintragenButton;
        private System.Windows.Forms.GroupBox EintragenGroupBox;
        private System.Windows.Forms.MenuStrip mainWindowMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem druckenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportCSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem serverToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeLöschenToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ContextMenuStrip ausgabeListViewContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem editierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem löschenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button leerenButton;
        private System.Windows.Forms.SaveFileDialog exportCsvSaveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem listeaktualisierenToolStripMenuItem;
        public System.Windows.Forms.ListView ausgabeListView;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox statusTextBox;
        private System.Windows.Forms.ToolStripMenuItem statusAufAnfahrtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusEingetroffenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusEVTADORVerlassenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.MaskedTextBox maTextBox;
        private System.Windows.Forms.MaskedTextBox gfTextBox;
        private System.Windows.Forms.MaskedTextBox zfTextBox;
        private System.Windows.Forms.ToolStripMenuItem gesamtstärkeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem gesamtstärkeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem neuVerbindenToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader2b;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.ToolStripMenuItem druckvorschauToolStripMenuItem;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox kontaminiertCheckBox;
        private System.Windows.Forms.Button kopierenButton;
        public System.Windows.Forms.TextBox headerTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label filterAktivLabel;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox parkplatzTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox kennzeichenTextBox;
        public System.Windows.Forms.TextBox einheitTextBox;
        public System.Windows.Forms.TextBox ortskennungTextBox;
        private System.Windows.Forms.TextBox kennwortTextBox;
        private System.Windows.Forms.ToolStripMenuItem filterToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem statusAufAnmarschToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem statusEingetroffenToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem statusBSRverlassenToolStripMenuItem1;
        public System.Windows.Forms.ToolStripMenuItem kontaminiertJaToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem kontaminiertNeinToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem einheitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zurücksetzenToolStripMenuItem;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox sucheTextBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripMenuItem listeDurchsuchenToolStripMenuItem;
        private System.Windows.Forms.Button sucheButton;
        public System.Windows.Forms.ToolStripMenuItem statusVorgeplantToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem statusRuhepauseToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem statusMarschbefehlToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusVorgeplantToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem statusRuhepauseToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem statusMarschbefehlToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem vorplanungEinlesenToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog importCsvOpenFileDialog;
        private System.Windows.Forms.SaveFileDialog exportVorplanungSaveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem vorplanungSpeichernToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem anleitungToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem updatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem endpointToolStripMenuItem;
    }
}
