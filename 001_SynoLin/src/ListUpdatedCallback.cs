/*
 * Rebuilds the main window's list from each list message the service pushes through the
 * DalriLiaCallback contract. ListUpdated first moves itself onto the window's thread. It then
 * splits the message into newline-separated rows of tab-separated fields and colours the status
 * cells. Only rows that pass the unit, kontaminiert and status menu filters go to ausgabeListView
 * and suchliste. Every non-blank row, shown or not, also feeds the autocomplete sources of
 * ortskennungTextBox and einheitTextBox and the rebuilt einheit menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace SynoLin
{
    public class ListUpdatedCallback : SynoLin.ServiceReference1.DalriLiaCallback
    {
        
		/// <summary>
		/// Shared by every instance and read without a null check, so it must point at the open
		/// MainWindow before the first callback arrives.
		/// </summary>
		public static MainWindow window;

        public void ListUpdated(string message)
        {
            // Mono's WCF calls back on a worker thread and not through the window's
            // synchronization context, so the update is posted to the window's thread here.
            if (window.InvokeRequired)
            {
                // BeginInvoke queues the same message for the UI thread and returns at once, so
                // the callback thread is not held during the rebuild; the return keeps this
                // worker-thread call away from the controls.
                window.BeginInvoke(new Action<string>(ListUpdated), message);
                return;
            }
            // Paired with ausgabeListViewAfterUpdate at the end; keep both calls around the whole
            // rebuild.
            window.ausgabeListViewBeforeUpdate();
            window.ausgabeListView.Items.Clear();
            
            // Fixed entries come first and the place field of every non-blank row is appended
            // later; repeats are not removed.
            List<string> ortstext = new List<string>();
			ortstext.Add("Frankfurt");
			ortstext.Add("Hochtaunus");
			ortstext.Add("Limburg-Weilburg");
			ortstext.Add("Maintaunus");
			ortstext.Add("Rheingau-Taunus");
			ortstext.Add("Wetterau");
            ortstext.Add("Bad Homburg");
            ortstext.Add("Friedrichsdorf");
            ortstext.Add("Königstein");
            ortstext.Add("Kronberg");
            ortstext.Add("Neu-Anspach");
            ortstext.Add("Oberursel");
            ortstext.Add("Steinbach");
            ortstext.Add("Usingen");
            ortstext.Add("Glashütten");
            ortstext.Add("Grävenwiesbach");
            ortstext.Add("Schmitten");
            ortstext.Add("Wehrheim");
            ortstext.Add("Weilrod");
                    
            // Fixed entries, each ending in a space, are followed by the unit field of every
            // non-blank row.
            List<string> einheittext = new List<string>();
			einheittext.Add("LZ ");
			einheittext.Add("HZ ");
			einheittext.Add("SEG ");
			einheittext.Add("TZ ");
			einheittext.Add("ÜMANV-S ");
			einheittext.Add("ÜMANV-B ");
			einheittext.Add("ÜMANV-T ");
            
            // Cleared first so each callback replaces the unit menu instead of appending to it.
            window.einheitToolStripMenuItem.DropDownItems.Clear();
            
            // Holds the units of all non-blank rows, filtered out or not, and is used only to
            // build the unit menu.
            List<string> einheiten = new List<string>();
        
            // Row 0 is the header; an empty message splits into one empty row, which leaves the
            // header blank and the list empty.
            String[] rows = message.Split('\n');
            window.headerTextBox.Text = rows[0];
            // Rebuilt alongside the visible items, with one search string per shown row.
            window.suchliste.Clear();
            Int32 ix = 0;
            
            foreach (String s in rows)
            {
                // ix only serves to skip the header row.
                if (ix == 0)
                {
                    ix++;
                    continue;
                }
                // Every non-blank row needs at least 14 tab-separated fields, because indexes 0 to
                // 13 are read; whitespace-only rows are skipped.
                String[] columns = s.Split('\t');
                if (s.Trim() != "")
                {
                    ListViewItem li = new ListViewItem(columns[0],0);
                    // Without this, the item's own style would apply to every sub-item and none of
                    // the back colours below would show.
                    li.UseItemStyleForSubItems = false;

                    li.SubItems.Add(columns[1]);
                    li.SubItems.Add(columns[2]);
                    // Collected before any filter runs, so autocomplete also suggests values from
                    // hidden rows.
                    ortstext.Add(columns[2]);
                    li.SubItems.Add(columns[3]);
                    li.SubItems.Add(columns[4]);
                    einheittext.Add(columns[4]);
                    einheiten.Add(columns[4]);
                    
                    // Known status texts get fixed back colours, such as yellow for Auf Anmarsch
                    // and light green for Eingetroffen; the match is exact and case-sensitive, and
                    // any other text stays plain.
                    if (columns[5].Equals("Vorgeplant")) {
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[5],li.ForeColor,Color.Silver,li.Font));
                    } else if (columns[5].Equals("Auf Anmarsch")) {
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[5],li.ForeColor,Color.Yellow,li.Font));
                    } else if (columns[5].Equals("Eingetroffen")) {
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[5],li.ForeColor,Color.LightGreen,li.Font));
                    } else if (columns[5].Equals("Ruhepause")) {
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[5],li.ForeColor,Color.MediumSeaGreen,li.Font));
                    } else if (columns[5].Equals("Marschbefehl")) {
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[5],li.ForeColor,Color.SandyBrown,li.Font));
                    } else if (columns[5].Equals("EVTADOR verlassen")) {
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[5],li.ForeColor,Color.Salmon,li.Font));
                    } else {
                        li.SubItems.Add(columns[5]);
                    }
                    
                    // All three cells turn yellow only when fields 6, 7 and 8 are each exactly
                    // "0"; with 0, 0, 1 all three stay plain.
                    if (columns[6].Equals("0") & columns[7].Equals("0") & columns[8].Equals("0"))
                    {
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[6], li.ForeColor, Color.Yellow, li.Font));
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[7], li.ForeColor, Color.Yellow, li.Font));
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[8], li.ForeColor, Color.Yellow, li.Font));
                    }
                    else
                    {
                        li.SubItems.Add(columns[6]);
                        li.SubItems.Add(columns[7]);
                        li.SubItems.Add(columns[8]);
                    }
                    // Only an exact "X" marks the cell salmon, and the same test drives the
                    // kontaminiert filter below.
                    if (columns[9].Equals("X"))
                    {
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[9], li.ForeColor, Color.Salmon, li.Font));
                    }
                    else
                    {
                        li.SubItems.Add(columns[9]);
                    }
                    li.SubItems.Add(columns[10]);
                    // A row with status Eingetroffen and an empty field 11 gets an empty yellow
                    // cell.
                    if (columns[5].Equals("Eingetroffen") && columns[11].Equals(""))
                    {
                        li.SubItems.Add(new ListViewItem.ListViewSubItem(li, columns[11], li.ForeColor, Color.Yellow, li.Font));
                    }
                    else
                    {
                        li.SubItems.Add(columns[11]);
                    }
                    li.SubItems.Add(columns[12]);
                    li.SubItems.Add(columns[13]);
                    

                    // A null einheitfiltertext means no unit filter; otherwise field 4 must match
                    // it exactly, so "" selects rows without a unit.
                    if (window.einheitfiltertext == null || window.einheitfiltertext.Equals(columns[4]))
                    {
						// With both kontaminiert items checked, rows with "X" take this branch and
						// all other rows the next one; with neither checked, no row is shown. A
						// row is shown only if the menu item for its status is checked, so status
						// texts outside the six known ones never appear.
						if (window.kontaminiertJaToolStripMenuItem.Checked && columns[9].Equals("X")) {
							if (window.statusVorgeplantToolStripMenuItem.Checked && columns[5].Equals("Vorgeplant")) {
								window.ausgabeListView.Items.Add(li);
								// Joins fields 0 to 4 and field 10 with single spaces; fields a,
								// b, c, d, e and k give "a b c d e k".
								window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
							} else if (window.statusAufAnmarschToolStripMenuItem.Checked && columns[5].Equals("Auf Anmarsch")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            } else if (window.statusEingetroffenToolStripMenuItem1.Checked && columns[5].Equals("Eingetroffen")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            } else if (window.statusRuhepauseToolStripMenuItem.Checked && columns[5].Equals("Ruhepause")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            } else if (window.statusMarschbefehlToolStripMenuItem.Checked && columns[5].Equals("Marschbefehl")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            } else if (window.statusBSRverlassenToolStripMenuItem1.Checked && columns[5].Equals("EVTADOR verlassen")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            }
						} else if (window.kontaminiertNeinToolStripMenuItem.Checked && !columns[9].Equals("X")) {
							if (window.statusVorgeplantToolStripMenuItem.Checked && columns[5].Equals("Vorgeplant")) {
								window.ausgabeListView.Items.Add(li);
								window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
							} else if (window.statusAufAnmarschToolStripMenuItem.Checked && columns[5].Equals("Auf Anmarsch")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            } else if (window.statusEingetroffenToolStripMenuItem1.Checked && columns[5].Equals("Eingetroffen")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            } else if (window.statusRuhepauseToolStripMenuItem.Checked && columns[5].Equals("Ruhepause")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            } else if (window.statusMarschbefehlToolStripMenuItem.Checked && columns[5].Equals("Marschbefehl")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            } else if (window.statusBSRverlassenToolStripMenuItem1.Checked && columns[5].Equals("EVTADOR verlassen")) {
                                window.ausgabeListView.Items.Add(li);
                                window.suchliste.Add(columns[0] + " " + columns[1] + " " + columns[2] + " " + columns[3] + " " + columns[4] + " " + columns[10]);
                            }
						}
                    }
                }
                ix++;
            }

            // Called once all visible items have been added, closing the pair opened by
            // ausgabeListViewBeforeUpdate.
            window.ausgabeListViewAfterUpdate();
            window.ortskennungTextBox.AutoCompleteCustomSource.Clear();
            window.ortskennungTextBox.AutoCompleteCustomSource.AddRange(ortstext.ToArray());
            window.einheitTextBox.AutoCompleteCustomSource.Clear();
            window.einheitTextBox.AutoCompleteCustomSource.AddRange(einheittext.ToArray());
            // Distinct keeps first occurrences in order, so sorting first keeps the menu sorted:
            // TZ, LZ, TZ, "" becomes "", LZ, TZ.
            einheiten.Sort();
            List<string> values = einheiten.Distinct().ToList();
            // "Alle" comes first and is checked when no unit filter is set; all menu items share
            // one click handler on the window.
            ToolStripMenuItem alleitem = new ToolStripMenuItem("Alle");
			alleitem.Click += new EventHandler(window.einheitToolStripSubmenuItem_Click);
			if (window.einheitfiltertext == null) {
				alleitem.Checked = true;
			}
			// Caps the dropdown at 350 pixels high so a long unit list scrolls.
			window.einheitToolStripMenuItem.DropDown.MaximumSize = new System.Drawing.Size(999, 350);
			window.einheitToolStripMenuItem.DropDownItems.Add(alleitem);
			foreach (String x in values.ToArray()) {
				String text = "";
                // An empty unit is labelled "Ohne Einheit", but the check below compares the raw
                // value, so this item is checked when the filter is "".
                if (x.Equals("")) {
					text = "Ohne Einheit";
                } else {
					text = x;
                }
                ToolStripMenuItem generatedelement = new ToolStripMenuItem(text);
                generatedelement.Click += new EventHandler(window.einheitToolStripSubmenuItem_Click);
				if (x.Equals(window.einheitfiltertext)) {
					generatedelement.Checked = true;
				}
                window.einheitToolStripMenuItem.DropDownItems.Add(generatedelement);
            }
        }
    }
}
