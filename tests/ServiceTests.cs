/*
 * Tests the service in process: each test gets a fresh instance of this class, a new host on a
 * free loopback port, and two clients, a and b, whose Recorders queue every pushed list. The temp
 * file is deleted before the host is built, so the service starts with an empty list and the
 * number 1. Pushed lists are the header line followed by one line per row, each ending in a
 * newline. GetLfdNr returns a value, so calling it after another call makes the next step wait for
 * a server reply.
 */
using System;
using System.IO;
using DalriLia;
using Xunit;

namespace EVTADOR.Tests
{
    /// <summary>The service, hosted on loopback and called through SynoLin's DalriLiaClient.</summary>
    public class ServiceTests : IDisposable
    {
        /// <summary>
        /// FreePort releases the port again before Net.Host binds it, so each test's host gets a
        /// port of its own.
        /// </summary>
        readonly int port = Net.FreePort();
        readonly Recorder ra = new Recorder(), rb = new Recorder();
        readonly SynoLin.ServiceReference1.DalriLiaClient a, b;
        readonly Guid ida = Guid.NewGuid(), idb = Guid.NewGuid();

        public ServiceTests()
        {
            File.Delete(Net.TempFile);
            Net.Host(port);
            a = Net.Client(port, ra);
            b = Net.Client(port, rb);
        }

        public void Dispose()
        {
            // The hosts stay open until the run ends (see Ui.hosts).
            a.Abort();
            b.Abort();
        }

        /// <summary>
        /// Registers both ids; the two GetLfdNr calls wait for replies before the test goes on.
        /// </summary>
        void Register()
        {
            a.RegisterClient(ida);
            b.RegisterClient(idb);
            a.GetLfdNr();
            b.GetLfdNr();
        }

        [Fact] // S1
        public void RegisteredClientsGetChangesUntilTheyUnregister()
        {
            Register();
            a.KeepAlive(ida);
            // A header change sent by b reaches both registered clients, a included.
            b.SetHeader("Einsatz 1");
            Assert.Equal("Einsatz 1\n", ra.Next());
            Assert.Equal("Einsatz 1\n", rb.Next());

            a.UnRegisterClient(ida);
            a.GetLfdNr();
            b.SetHeader("Einsatz 2");
            Assert.Equal("Einsatz 2\n", rb.Next());
            a.GetLfdNr();
            // The GetLfdNr reply comes after b's push, and still nothing has arrived for a since
            // it unregistered.
            Assert.Equal(0, ra.Lists.Count);
        }

        [Fact] // S2, S4: an empty row is ignored
        public void LfdNrRisesWithEachNewRow()
        {
            Register();
            Assert.Equal(1, a.GetLfdNr());
            a.SendRow(Net.Row("0001", "DRK"));
            ra.Next();
            // The empty row takes no number and pushes no list: b still gets 2, and the final
            // count shows no extra push.
            a.SendRow("");
            Assert.Equal(2, b.GetLfdNr());
            a.SendRow(Net.Row("0002", "THW"));
            ra.Next();
            Assert.Equal(3, a.GetLfdNr());
            Assert.Equal(0, ra.Lists.Count);
        }

        [Fact] // S3
        public void GetListAnswersOnlyTheAskingClientAndChangesGoToAll()
        {
            Register();
            a.SendRow(Net.Row("0001", "DRK"));
            // With no header set, the list starts with an empty line.
            Assert.Equal("\n" + Net.Row("0001", "DRK") + "\n", ra.Next());
            rb.Next();

            // GetList pushes only to the asking client, so a's queue stays empty.
            b.GetList(idb);
            Assert.Equal("\n" + Net.Row("0001", "DRK") + "\n", rb.Next());
            a.GetLfdNr();
            Assert.Equal(0, ra.Lists.Count);
        }

        [Fact] // S3: a client whose callback fails is dropped
        public void AClientWhoseCallbackFailsIsDropped()
        {
            Register();
            Net.WithServerLog(output =>
            {
                a.Abort();
                // The drop shows only when a push to the aborted client fails, so the header is
                // set again and b's push taken until the server logs the drop with one client
                // left.
                Assert.True(Net.Until(() =>
                {
                    b.SetHeader("x");
                    rb.Next();
                    return output.ToString().Contains("Client zwangsweise abgemeldet, Gesamt: 1");
                }), output.ToString());
            });
        }

        [Fact] // S4
        public void UpdateDeleteAndPurgeWorkByLfdNr()
        {
            Register();
            a.SendRow(Net.Row("0001", "DRK"));
            a.SendRow(Net.Row("0002", "THW"));
            a.SetHeader("Einsatz");
            // Two rows and the header give three pushes.
            ra.Next(); ra.Next(); ra.Next();

            a.UpdateRow(Net.Row("0002", "ASB"));
            Assert.Equal("Einsatz\n" + Net.Row("0001", "DRK") + "\n" + Net.Row("0002", "ASB") + "\n", ra.Next());
            a.DeleteRow("0001");
            Assert.Equal("Einsatz\n" + Net.Row("0002", "ASB") + "\n", ra.Next());
            // An unknown number changes nothing but still pushes the list.
            a.DeleteRow("0009");
            Assert.Equal("Einsatz\n" + Net.Row("0002", "ASB") + "\n", ra.Next());

            // PurgeAll clears the header and the rows and resets the numbering to 1.
            a.PurgeAll();
            Assert.Equal("\n", ra.Next());
            Assert.Equal(1, a.GetLfdNr());
        }

        [Fact] // S5
        public void TheListIsSavedToTheTempFileAndLoadedAtStart()
        {
            Register();
            a.SetHeader("Einsatz");
            a.SendRow(Net.Row("0001", "DRK"));
            ra.Next(); ra.Next();
            // File layout: version, next number as four digits, header, then one line per row;
            // after row 0001 the next number is 0002.
            Assert.Equal(new[] { "v1.49", "0002", "Einsatz", Net.Row("0001", "DRK") }, File.ReadAllLines(Net.TempFile));

            int lfdnr;
            Assert.Equal("Einsatz\n" + Net.Row("0001", "DRK") + "\n", Started(out lfdnr));
            Assert.Equal(2, lfdnr);
        }

        [Fact] // S5: the temp file's rules
        public void TempFilesOfAnotherVersionAreDeletedAndABadNumberStopsReading()
        {
            // A file of another version is deleted when a service instance is built.
            File.WriteAllLines(Net.TempFile, new[] { "v1.48", "0005", "Alt", Net.Row("0004", "DRK") });
            new ServiceImplementation();
            Assert.False(File.Exists(Net.TempFile));

            // A next number that is not numeric stops the reading: the list stays empty and the
            // numbering starts at 1.
            File.WriteAllLines(Net.TempFile, new[] { "v1.49", "fünf", "Alt", Net.Row("0004", "DRK") });
            int lfdnr;
            Assert.Equal("\n", Started(out lfdnr));
            Assert.Equal(1, lfdnr);
        }

        /// <summary>A new service instance, as at a server's start: the list it loaded and its next Lfd.Nr.</summary>
        static string Started(out int lfdnr)
        {
            // A second host with its own service instance loads the temp file as a server start
            // does; GetList makes it push the loaded list to this client.
            int port = Net.FreePort();
            Net.Host(port);
            var r = new Recorder();
            var c = Net.Client(port, r);
            try
            {
                var id = Guid.NewGuid();
                c.RegisterClient(id);
                c.GetList(id);
                var list = r.Next();
                lfdnr = c.GetLfdNr();
                return list;
            }
            finally
            {
                c.Abort();
            }
        }
    }
}
