/*
 * Keeps a shared list of text rows as a duplex WCF service. One service instance holds an ordered
 * list of tab-separated rows, a header line and a running counter, and pushes the whole list to
 * registered clients through their callback channels. Clients register by Guid, which stores their
 * callback channel. Each change (add, update, delete, purge, header) runs under one lock, sends
 * the full list to every client and then rewrites a temp file. The constructor reads that file
 * back, so the list, header and counter survive a restart while the stored version line matches.
 */
namespace DalriLia
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Wraps a client's Guid as the key of the callback table; it has no equality override, so keys
    /// compare by reference and lookups by id must scan the keys.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Client
    {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid id { get; set; }
    }
    
    /// <summary>
    /// Every operation except GetLfdNr is one-way, so results reach the caller only through
    /// IServiceCallBack.ListUpdated; the required session ties the callback channel taken at
    /// registration to that client's session.
    /// </summary>
    [ServiceContractAttribute(Namespace="http://www.ralvoria.de/", SessionMode=SessionMode.Required, CallbackContract=typeof(DalriLia.IServiceCallBack), Name="DalriLia")]
    public interface IService
    {
        [OperationContractAttribute(IsOneWay=true)]
        void RegisterClient(System.Guid id);
        
        [OperationContractAttribute(IsOneWay=true)]
        void UnRegisterClient(System.Guid id);
        
        [OperationContractAttribute(IsOneWay=true)]
        void KeepAlive(System.Guid id);
        
        /// <summary>
        /// The only request-reply operation; it returns the running counter directly.
        /// </summary>
        [OperationContractAttribute()]
        int GetLfdNr();
        
        [OperationContractAttribute(IsOneWay=true)]
        void GetList(System.Guid id);
        
        /// <summary>
        /// A row is a string whose first tab-separated field serves as the key for UpdateRow and
        /// DeleteRow.
        /// </summary>
        [OperationContractAttribute(IsOneWay=true)]
        void SendRow(string s);
        
        [OperationContractAttribute(IsOneWay=true)]
        void UpdateRow(string s);
        
        /// <summary>
        /// Takes only the key field, not a whole row.
        /// </summary>
        [OperationContractAttribute(IsOneWay=true)]
        void DeleteRow(string s);
        
        [OperationContractAttribute(IsOneWay=true)]
        void PurgeAll();
        
        [OperationContractAttribute(IsOneWay=true)]
        void SetHeader(string s);
    }
    
    /// <summary>
    /// ListUpdated receives the header and all rows as one newline-separated string.
    /// </summary>
    public interface IServiceCallBack
    {
        [OperationContractAttribute(IsOneWay=true)]
        void ListUpdated(string message);
    }
    
    /// <summary>
    /// Single together with Multiple means one instance serves every client and its methods can run
    /// at the same time, which is why shared state is touched under locker.
    /// </summary>
    [System.ServiceModel.ServiceBehaviorAttribute(InstanceContextMode=System.ServiceModel.InstanceContextMode.Single, ConcurrencyMode=System.ServiceModel.ConcurrencyMode.Multiple)]
    public class ServiceImplementation : IService
    {
        
        /// <summary>
        /// Starts at 1, rises by one per stored SendRow and is reset to 1 by PurgeAll; UpdateRow
        /// and DeleteRow leave it unchanged.
        /// </summary>
        private int lfdnr = 1;

        public static EventLog SynoLinEventLog;

        /// <summary>
        /// Row strings in insertion order; the broadcast and the temp file both keep this order.
        /// </summary>
        private ArrayList gesamtliste = new ArrayList();

        /// <summary>
        /// Guards gesamtliste, header, lfdnr and clients across concurrent calls.
        /// </summary>
        private object locker = new object();

        private Dictionary<Client, IServiceCallBack> clients = new Dictionary<Client, IServiceCallBack>();

        /// <summary>
        /// GetTempPath ends with a directory separator, so plain concatenation yields a file inside
        /// the temp directory.
        /// </summary>
        private string tempfilename = Path.GetTempPath() + "DalriLia.tmp";

        /// <summary>
        /// Written as the first line of the temp file; LoadFromTemp discards a file whose first
        /// line differs.
        /// </summary>
        private string dbversion = "v1.49";

        private string header = "";

        #region Client Management
        
        /// <summary>
        /// With a single instance this runs once, restoring the saved state before any client call
        /// is served.
        /// </summary>
        public ServiceImplementation()
        {
            LoadFromTemp();
        }

        public void RegisterClient(System.Guid guid)
        {
            // Read from the current operation context before locking; it is the caller's duplex
            // channel that later broadcasts use.
            IServiceCallBack callback = OperationContext.Current.GetCallbackChannel<IServiceCallBack>();
            lock (locker)
            {
                // A new Client object is made per call, so registering the same Guid twice adds
                // two entries instead of throwing.
                clients.Add(
                    new Client { id = guid }, 
                    callback);
                if (SynoLinEventLog != null)
                    SynoLinEventLog.WriteEntry("Client angemeldet, Gesamt: " + clients.Count.ToString(), EventLogEntryType.Information);
                else
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Client angemeldet, Gesamt: " + clients.Count.ToString());
            }
        }

        public void UnRegisterClient(System.Guid guid)
        {
            lock (locker)
            {
                // Keys are matched by id because Client objects compare by reference; only the
                // first match is removed.
                IEnumerable<Client> clientList = clients.Keys.Where(c => c.id == guid);
                if (clientList.Any())
                    clients.Remove(clientList.First());
                if (SynoLinEventLog != null)
                    SynoLinEventLog.WriteEntry("Client abgemeldet, Gesamt: " + clients.Count.ToString(), EventLogEntryType.Information);
                else
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Client abgemeldet, Gesamt: " + clients.Count.ToString());
            }
        }

        public void KeepAlive(System.Guid guid)
        { }
        
        #endregion

        public int GetLfdNr()
        {
            // The four-digit format is only for the log, e.g. 7 is logged as 0007; the caller gets
            // the plain int.
            int nlfd = lfdnr;
            if (SynoLinEventLog != null)
                SynoLinEventLog.WriteEntry("GetLfdNr: " + nlfd.ToString("0000"), EventLogEntryType.Information);
            else
                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - GetLfdNr: " + nlfd.ToString("0000"));
            
            return lfdnr;
        }

        public void GetList(System.Guid id)
        {
            if (SynoLinEventLog != null)
                SynoLinEventLog.WriteEntry("GetList, Liste angefordert", EventLogEntryType.Information);
            else
                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - GetList, Liste angefordert ");
            lock (locker)
            {
                // Only entries whose Guid matches receive the list; a Guid that was never
                // registered gets nothing.
                CallBackSingle(id);
            }
        }

        public void SendRow(string s)
        {
            // An empty row is ignored completely: nothing is logged, stored, counted or broadcast.
            if (s != "")
            {
                if (SynoLinEventLog != null)
                    SynoLinEventLog.WriteEntry("SendRow: " + s, EventLogEntryType.Information);
                else
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - SendRow: " + s);

                lock (locker)
                {
                    // Store, count, broadcast, persist, all inside the lock, so clients and the
                    // temp file both see the new row and counter together.
                    gesamtliste.Add(s);
                    lfdnr += 1;
                    CallBack();
                    SaveToTemp();
                }
            }
        }

        public void UpdateRow(string s)
        {
            // Only splits[0], the key field, is compared; e.g. "17\tneu" replaces a stored
            // "17\talt".
            string[] splits = s.Split('\t');

            lock (locker)
            {
                int arrIndex = -1;
                int i = 0;
                // The loop does not stop at a match, so when several rows share a key the last one
                // is replaced.
                foreach (string item in gesamtliste)
                {
                    string[] itemsplits = item.Split('\t');
                    if (splits[0].Equals(itemsplits[0]))
                    {
                        arrIndex = i;
                    }
                    i++;
                }
                // With no match the list stays unchanged, but the broadcast and save below still
                // run.
                if (arrIndex >= 0)
                {
                    gesamtliste[arrIndex] = s;
                }
			
                if (SynoLinEventLog != null)
                    SynoLinEventLog.WriteEntry("UpdateRow: " + s, EventLogEntryType.Information);
                else
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - UpdateRow: " + s);
                CallBack();
                SaveToTemp();
            }
        }

        public void DeleteRow(string s)
        {
            lock (locker)
            {
                int arrIndex = -1;
                int i = 0;
                foreach (string item in gesamtliste)
                {
                    string[] itemsplits = item.Split('\t');
                    // s is compared with each row's key field; as in UpdateRow, the last matching
                    // row is chosen.
                    if (s.Equals(itemsplits[0]))
                    {
                        arrIndex = i;
                    }
                    i++;
                }
                if (arrIndex >= 0)
                {
                    gesamtliste.RemoveAt(arrIndex);
                }
                // The logged index is -1 when no row matched.
                if (SynoLinEventLog != null)
                    SynoLinEventLog.WriteEntry("DeleteRow: " + s + " - ArrayIndex: " + arrIndex.ToString(), EventLogEntryType.Information);
                else
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - DeleteRow: " + s + " - ArrayIndex: " + arrIndex.ToString());
                CallBack();
                SaveToTemp();
            }
        }

        public void PurgeAll()
        {
            if (SynoLinEventLog != null)
                SynoLinEventLog.WriteEntry("PurgeAll", EventLogEntryType.Information);
            else
                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - PurgeAll");
            lock (locker)
            {
                // Rows, counter and header are reset together, and the save below writes a file
                // with an empty list rather than deleting it.
                gesamtliste.Clear();
                lfdnr = 1;
                header = "";
                CallBack();            
                SaveToTemp();
            }
        }

        public void SetHeader(string s)
        {
            if (SynoLinEventLog != null)
                SynoLinEventLog.WriteEntry("SetHeader: " + s, EventLogEntryType.Information);
            else
                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - SetHeader: " + s);
            lock (locker)
            {
                // The header goes first in every broadcast and on the third line of the temp file.
                header = s;
                CallBack();
                SaveToTemp();
            }
        }

        /// <summary>
        /// Builds the full message and sends it to every registered client; callers hold locker,
        /// since it reads the list and may remove clients. For header "H" and rows "a" and "b" the
        /// message is "H\na\nb\n"; with an empty header it starts with a bare newline.
        /// </summary>
        private void CallBack()
        {
            string rueckgabe = "";
            rueckgabe += header + "\n";
            foreach (string item in gesamtliste)
            {
               rueckgabe += item + "\n";
            }

            // Looping over a copied list lets the catch block remove a failed client from the
            // dictionary without disturbing the iteration.
            List<IServiceCallBack> clientCallbackList = clients.Select(c => c.Value).ToList();
            Action<IServiceCallBack> doCallback =
                callback =>
                {
                    try
                    {
                        callback.ListUpdated(rueckgabe);
                    }
                    catch (Exception)
                    {
                        // A client whose callback throws is dropped; it is found by its channel,
                        // and only the first entry with that channel is removed.
                        IEnumerable<Client> clientList = clients.Where(c => c.Value == callback).Select(c => c.Key);
                        clients.Remove(clientList.First());
                        if (SynoLinEventLog != null)
                            SynoLinEventLog.WriteEntry("Client zwangsweise abgemeldet, Gesamt: " + clients.Count.ToString(), EventLogEntryType.Information);
                        else
                            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Client zwangsweise abgemeldet, Gesamt: " + clients.Count.ToString());
                    }
                };
            clientCallbackList.ForEach(doCallback);
        }

        /// <summary>
        /// Same message as CallBack, sent only to entries registered under guid; a failing one is
        /// dropped the same way.
        /// </summary>
        private void CallBackSingle(System.Guid guid)
        {
            string rueckgabe = "";
            rueckgabe += header + "\n";
            foreach (string item in gesamtliste)
            {
                rueckgabe += item + "\n";
            }

            // A Guid registered twice has two entries here and so receives the list twice.
            List<IServiceCallBack> clientCallbackList = clients.Where(c => c.Key.id == guid).Select(c => c.Value).ToList();
            Action<IServiceCallBack> doCallback =
                callback =>
                {
                    try
                    {
                        callback.ListUpdated(rueckgabe);
                    }
                    catch (Exception)
                    {
                        IEnumerable<Client> clientList = clients.Where(c => c.Value == callback).Select(c => c.Key);
                        clients.Remove(clientList.First());
                        if (SynoLinEventLog != null)
                            SynoLinEventLog.WriteEntry("Client zwangsweise abgemeldet, Gesamt: " + clients.Count.ToString(), EventLogEntryType.Information);
                        else
                            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Client zwangsweise abgemeldet, Gesamt: " + clients.Count.ToString());
                    }
                };
            clientCallbackList.ForEach(doCallback);
        }

        /// <summary>
        /// Rewrites the whole file each time: version, counter as four digits (12 becomes "0012"),
        /// header, then one row per line. Errors are logged and swallowed, so the in-memory change
        /// stands even when the file is not written.
        /// </summary>
        private void SaveToTemp()
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(tempfilename))
                {
                    writer.WriteLine(dbversion);
                    writer.WriteLine(lfdnr.ToString("0000"));
                    writer.WriteLine(header);
                    foreach (string item in gesamtliste)
                    {
                        writer.WriteLine(item);
                    }
                }
            }
            catch (Exception e)
            {
                if (SynoLinEventLog != null)
                    SynoLinEventLog.WriteEntry("Fehler beim Schreiben der TEMP-Datei:" + e.Message, EventLogEntryType.Error);
                else
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Fehler beim Schreiben der TEMP-Datei: " + e.Message);
            }
        }

        /// <summary>
        /// Reads back the layout SaveToTemp writes, line by line. An empty file, a version mismatch
        /// (which deletes the file) or a read error leaves the remaining fields at their defaults;
        /// fields read before an error keep their loaded values.
        /// </summary>
        private void LoadFromTemp()
        {
            if (File.Exists(tempfilename))
            {
                StreamReader reader = new StreamReader(tempfilename);
                string s = "";
                if (reader.Peek() > -1)
                {
                    try
                    {
                        s = reader.ReadLine();
                    }
                    catch (Exception e)
                    {
                        reader.Close();
                        if (SynoLinEventLog != null)
                            SynoLinEventLog.WriteEntry("Fehler beim Lesen der TEMP-Datei (dbversion):" + e.Message, EventLogEntryType.Error);
                        else
                            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Fehler beim Lesen der TEMP-Datei (dbversion): " + e.Message);
                        return;
                    }

                    // Only an exact match of the first line is accepted; e.g. a file starting with
                    // "v1.48" is deleted and the service starts empty.
                    if (!s.Equals(dbversion))
                    {
                        if (SynoLinEventLog != null)
                            SynoLinEventLog.WriteEntry("DB-Version stimmt nicht überein, TEMP-Datei wird gelöscht und neu angelegt.", EventLogEntryType.Information);
                        else
                            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - DB-Version stimmt nicht überein, TEMP-Datei wird gelöscht.");
                        try
                        {
                            reader.Close();
                            if (File.Exists(tempfilename))
                            {
                                File.Delete(tempfilename);
                            }
                        }
                        catch (Exception e)
                        {
                            reader.Close();
                            if (SynoLinEventLog != null)
                                SynoLinEventLog.WriteEntry("Fehler beim Löschen der TEMP-Datei (dbversion):" + e.Message, EventLogEntryType.Error);
                            else
                                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Fehler beim Löschen der TEMP-Datei (dbversion): " + e.Message);
                        }
                        return;

                    }
                }
                if (reader.Peek() > -1)
                {
                    try
                    {
                        // Convert.ToInt32 parses the four-digit form back, so "0012" becomes 12.
                        lfdnr = Convert.ToInt32(reader.ReadLine());
                    }
                    catch (Exception e)
                    {
                        reader.Close();
                        if (SynoLinEventLog != null)
                            SynoLinEventLog.WriteEntry("Fehler beim Lesen der TEMP-Datei (lfdnr):" + e.Message, EventLogEntryType.Error);
                        else
                            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Fehler beim Lesen der TEMP-Datei (lfdnr): " + e.Message);
                        return;
                    }
                }
                if (reader.Peek() > -1)
                {
                    try
                    {
                        header = reader.ReadLine();
                    }
                    catch (Exception e)
                    {
                        reader.Close();
                        if (SynoLinEventLog != null)
                            SynoLinEventLog.WriteEntry("Fehler beim Lesen der TEMP-Datei (lfdnr):" + e.Message, EventLogEntryType.Error);
                        else
                            Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Fehler beim Lesen der TEMP-Datei (lfdnr): " + e.Message);
                        return;
                    }
                    // Rows are read only when a header line was present; every remaining line,
                    // empty ones included, becomes a row.
                    while (reader.Peek() > -1)
                    {
                        try
                        {
                            gesamtliste.Add(reader.ReadLine());
                        }
                        catch (Exception e)
                        {
                            reader.Close();
                            if (SynoLinEventLog != null)
                                SynoLinEventLog.WriteEntry("Fehler beim Lesen der TEMP-Datei (liste):" + e.Message, EventLogEntryType.Error);
                            else
                                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Fehler beim Lesen der TEMP-Datei (liste): " + e.Message);
                            return;
                        }
                    }
                }
                reader.Close();
            }
        }

        /// <summary>
        /// Removes the temp file if it exists and logs a failure instead of throwing.
        /// </summary>
        private void DeleteTemp()
        {
            try
            {
                if (File.Exists(tempfilename))
                {
                    File.Delete(tempfilename);
                }
            }
            catch (Exception e)
            {
                if (SynoLinEventLog != null)
                    SynoLinEventLog.WriteEntry("Fehler beim Löschen der TEMP-Datei:" + e.Message, EventLogEntryType.Error);
                else
                    Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - Fehler beim Löschen der TEMP-Datei: " + e.Message);
            }
        }        
    }
}
