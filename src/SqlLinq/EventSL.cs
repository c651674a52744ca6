using ValdaTia.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.Linq;

/// <summary>
/// Untermenge eines Objektmodells zur Klasse 'Event' 
/// </summary>
namespace ValdaTia.SqlLinq
{
    /// <summary>
    /// EventSL kapselt alle SqlLinq-Methoden für Zugriffe auf die Tabelle EventTbl  
    /// </summary>
    public class EventSL
    {
        /// <summary>
        /// Every method sets this to null first, so it only describes the latest call. Null means
        /// success. Checks append with +=, so several problems are reported together.
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// besorgt in einem eventCollect alle vorhandenen Events (aufsteigend nach ID sortiert)
        /// </summary>
        /// <param name="id">ID des Events, dessen Position ermittelt werden soll (-1: keine)</param>
        /// <param name="eventCollect">zu füllende ObservableCollection nach Typ Event</param>
        /// <param name="idCustomer">ID des Kunden, dessen gebuchte Events ausgeblendet werden (-1: alle Events)</param>
        /// <returns>liefert bei Erfolg die Position des Events mit der übergebenen ID (sonst -1)</returns>
        public int SelectAll(int id, ObservableCollection<Event> eventCollect, int idCustomer)
        {
            int rtn = -1;
            IEnumerable<int> queryids;
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;
                if (dc == null) Message = "No database connection ! ";
                if (eventCollect == null) Message += "Not a valid Event collection ! ";
                if (Message != null) return rtn;

                // Cleared before querying, so on failure the collection holds only the events read
                // up to that point.
                eventCollect.Clear();
                queryids = null;

                try
                {
                    if (idCustomer == -1) queryids = new List<int>();
                    else queryids = from enrollment in dc.EnrollmentTbl
                                    where enrollment.IdCustomer == idCustomer
                                    select enrollment.IdEvent;

                    // With -1 the empty local list makes Contains false for every row, so all
                    // events are kept; otherwise the enrollment query is composed into this one
                    // statement and drops every event the customer is enrolled in.
                    IQueryable<Event> evendquery =
                    from evend in dc.EventTbl
                    where (idCustomer == -1) || ! queryids.Contains(evend.Id)
                    orderby evend.Id
                    select new Event                    // Vorwärts-Projektion mit Initialisierung
                    {                                   // (hier wird 1:1 gemapped)
                        Id = evend.Id,
                        Code = evend.Code,
                        Appointment = evend.Appointment,
                        Title = evend.Title,
                        Text = evend.Text,
                        MaxMember  = evend.MaxMember,
                        Price = evend.Price,
                        DT = evend.DT                    // für Konkurrenzkontrollen !
                    };

                    int count = 0;
                    foreach (Event evend in evendquery)
                    {
                        eventCollect.Add(evend);
                        // rtn is the zero-based position in the ID-sorted collection, e.g. IDs 2,
                        // 5, 9 and id 9 give 2. It stays -1 when the ID is absent or filtered out
                        // for the customer.
                        if (id != -1 && id == evend.Id) rtn = count;
                        ++count;
                    }
                    return rtn;
                }
                catch (System.Data.SqlClient.SqlException) { }
                Message = "All Events cannot be selected !";
                return rtn;
            }
        }

        /// <summary>
        /// besorgt in einem Event die Daten des Events mit der übergebenen ID
        /// </summary>
        /// <param name="id">ID des zu selektierten Datensatzes</param>
        /// <returns>liefert bei Erfolg das vollständig gefüllte Event (bei Misserfolg null)</returns>
        public Event SelectId(int id)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;
                if (dc == null) Message = "No database connection ! ";
                // Negative IDs are rejected before any query runs.
                if (id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return null;

                try
                {
                    EventTbl evend =
                    (from m in dc.EventTbl
                     where m.Id == id
                     select m).SingleOrDefault();
                    if (evend != null)
                        return new Event
                        {
                            Id = evend.Id,
                            Code = evend.Code,
                            Appointment = evend.Appointment,
                            Title = evend.Title,
                            Text = evend.Text,
                            MaxMember = evend.MaxMember,
                            Price = evend.Price,
                            DT = evend.DT
                        };
                }
                catch (SqlException) { }
                // D3 pads to three digits, e.g. 7 gives "ID007" and 1234 gives "ID1234". This is
                // reached when no row matches as well as on a SqlException.
                Message = String.Format("Event with ID{0:D3} cannot be selected !", id);
                return null;
            }
        }


        /// <summary>
        /// überprüft, ob ID bereits vorhanden ist
        /// </summary>
        /// <param name="id">ID des zu prüfenden Events</param>
        public void CheckPK(int id)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;
                if (dc == null) Message = "No database connection ! ";
                if (Message != null) return;

                try
                {
                    EventTbl evend =
                    (from m in dc.EventTbl
                     where m.Id == id
                     select m).SingleOrDefault();
                    if (evend == null) return;                   // gewünscht, da PK neu ist !
                }
                catch (SqlException) { Message = "ID cannot be checked !"; return; }
                // Reached when a row with this ID is found. A null Message means the ID is free.
                Message = "ID already exists !";
            }
        }


        /// <summary>
        /// ermittelt die nächst freie ID
        /// </summary>
        /// <returns>Liefert bei Erfolg die nächst freie ID (bei Misserfolg -1)</returns>
        public int NewPK()
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;
                if (dc == null) Message = "No database connection ! ";
                if (Message != null) return -1;

                try
                {
                    // This starting value is only returned when the table has no rows.
                    int nbr = 1;                         // DB ist noch leer ! erstes Item wird beschrieben !
                    // Max over an empty table has no value to return, so the count check keeps nbr
                    // at 1. Otherwise the highest ID plus one is used, e.g. IDs 1, 2, 7 give 8,
                    // and gaps are not reused.
                    if (dc.EventTbl.Count() > 0) nbr = (from m in dc.EventTbl select m.Id).Max() + 1;
                    return nbr;
                }
                catch (SqlException) { }
                Message = "A valid ID cannot be generated !";
                return -1;
            }
        }


        /// <summary>
        /// fügt ein neues Event in die Datenbank ein: bereits vergebene ID nicht überschreiben ! 
        /// </summary>
        /// <param name="evend">einzuspeicherndes Event. Die ID ist dabei mit der zukünftigen ID des neuen Items vorbelegt</param>
        public void Insert(Event evend)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;
                if (dc == null) Message = "No database connection ! ";
                if (evend == null) Message += "Not a valid Event ! ";
                if (Message != null) return;

                try
                {
                    // The caller's ID is written as given. An ID that already exists makes
                    // SubmitChanges fail with a SqlException, which ends in the message below.
                    dc.EventTbl.InsertOnSubmit(new EventTbl
                    {
                        Id = evend.Id,
                        Code = evend.Code,
                        Appointment = evend.Appointment,
                        Title = evend.Title,
                        Text = evend.Text,
                        MaxMember = evend.MaxMember,
                        Price = evend.Price,
                        DT = evend.DT
                    });
                    dc.SubmitChanges();
                    return;
                }
                catch (SqlException) { }
                Message = "Event with Code " + evend.Code + " cannot be inserted !";
            }
        }


        /// <summary>
        /// aktualisiert ein bestehendes Event in der Datenbank
        /// </summary>
        /// <param name="evend">zu aktualisierendes Event</param>
        public void Update(Event evend)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;
                if (dc == null) Message = "No database connection ! ";
                if (evend == null) Message += "Not a valid Event ! ";
                else if (String.IsNullOrEmpty(evend.Code)) Message += "Not a valid Code ! ";
                if (Message != null) return;

                try
                {
                    EventTbl evendTbl =
                    (from m in dc.EventTbl
                     where m.Id == evend.Id
                     select m).SingleOrDefault();                       // existiert i.d.R. 1x !
                    if (evendTbl != null)
                    {
                        evendTbl.Code = evend.Code;
                        evendTbl.Appointment = evend.Appointment;
                        evendTbl.Title = evend.Title;
                        evendTbl.Text = evend.Text;
                        evendTbl.MaxMember = evend.MaxMember;
                        evendTbl.Price = evend.Price;
                        // The stored DT is kept unless the caller sets UpdateTS, so an ordinary
                        // edit leaves it untouched.
                        if (evend.UpdateTS) evendTbl.DT = evend.DT;
                        dc.SubmitChanges();
                        return;
                    }
                }
                catch (SqlException) { }
                // Also reached when no row with this ID exists, so a missing event and a failed
                // submit give the same message.
                Message = "Event with Code " + evend.Code + " cannot be updated !";
            }
        }

        /// <summary>
        /// löscht ein bestehendes Event in der Datenbank
        /// </summary>
        /// <param name="id">ID des zu löschenden Events</param>
        public void Delete(int id)
        {
            using (DataClassesDataContext dc = new DataClassesDataContext())
            {
                Message = null;
                if (dc == null) Message = "No database connection ! ";
                if (id < 0) Message += "Not a valid ID ! ";
                if (Message != null) return;

                try
                {
                    EventTbl evend =
                    (from m in dc.EventTbl
                     where m.Id == id
                     select m).SingleOrDefault();                       // existiert i.d.R. 1x !
                    if (evend != null)
                    {
                        dc.EventTbl.DeleteOnSubmit(evend);
                        dc.SubmitChanges();
                        return;
                    }
                }
                catch (SqlException) { }
                // Covers both a missing row and a delete the database refuses.
                Message = String.Format("Event with ID{0:D3} cannot be deleted.\nMaybe the event is just used !", id);
            }
        }
    }
}
