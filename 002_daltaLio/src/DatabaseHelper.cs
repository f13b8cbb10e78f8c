/*
 * Opens a local database file in isolated storage, creating and seeding it with sample data the
 * first time it is missing. The other helpers take the context returned by GetcybeRaDataContext:
 * one loads all refuellings into an observable collection, one runs a create, update and delete
 * round trip, and one adds a column when the schema version is still 0.
 */
using System;
using Microsoft.Phone.Data.Linq;
using System.Collections.ObjectModel;
using System.Linq;

public class DatabaseHelper
{

    public static cybeRaDataContext GetcybeRaDataContext()
    {
        // The isostore: prefix puts the .sdf file in the app's isolated storage, and because the
        // path is fixed, every context returned here works on the same file.
        string ISOSTORE = "isostore:/cybeRa.sdf";
        cybeRaDataContext dbContext = new cybeRaDataContext(ISOSTORE);
        // Change tracking must be on for the InsertOnSubmit, update and DeleteOnSubmit calls below
        // to be written by SubmitChanges.
        dbContext.ObjectTrackingEnabled = true;
        if (!dbContext.DatabaseExists())
        {
            dbContext.CreateDatabase();
            // Only a new database gets the sample stations, people, vehicle and refuellings.
            InsertTestObjects(dbContext);
        }
        return dbContext;
    }


    /// <summary>
    /// The query runs once and its rows are copied into a new collection, so later adds or removals
    /// on the collection reach the database only with matching InsertOnSubmit or DeleteOnSubmit
    /// calls, as in testCRUD.
    /// </summary>
    internal static ObservableCollection<Tankvorgang> CreateTankVorgangListe(cybeRaDataContext context)
    {
        IQueryable<Tankvorgang> TankvorgangInDB = from Tankvorgang t in context.Tankvorgang select t;
        return new ObservableCollection<Tankvorgang>(TankvorgangInDB);
        
    }

    public static void InsertTestObjects(cybeRaDataContext context)
    {
        // If no database exists, nothing is inserted.
        if (context.DatabaseExists())
        {

            Tankstelle tanke1 = new Tankstelle
            {
                Bezeichnung = "TestTanke"
            };
            context.Tankstelle.InsertOnSubmit(tanke1);
            Tankstelle tanke2 = new Tankstelle
            {
                Bezeichnung = "BlauTanke"
            };
            context.Tankstelle.InsertOnSubmit(tanke2);

            Person person1 = new Person
            {
                Vorname = "Teo",
                Nachname = "Tester"
            };
            context.Person.InsertOnSubmit(person1); 
            Person person2 = new Person
            {
                Vorname = "Vera",
                Nachname = "Tester"
            };
            context.Person.InsertOnSubmit(person2);

            // The vehicle gets no InsertOnSubmit of its own and is reached only through the
            // FahrzeugFahrzeug reference of the refuellings.
            Fahrzeug fahrzeug1 = new Fahrzeug
            {
                Beschreibung = "Schnell 500",
                Kennzeichen = "R-AB 1234",
                Person = person1
            };
            Tankvorgang vorgang1 = new Tankvorgang
            {
                Kilometerstand = 48230,
                Datum = new DateTime(2010, 3, 10),
                Betrag = 48.5,
                Menge = 39.5,
                FahrzeugFahrzeug = fahrzeug1,
                Person = person1
            };
            context.Tankvorgang.InsertOnSubmit(vorgang1);

            Tankvorgang vorgang2 = new Tankvorgang
            {
                Kilometerstand = 48980,
                Datum = new DateTime(2010, 4, 2),
                Betrag = 52.8,
                Menge = 35.6,
                FahrzeugFahrzeug = fahrzeug1,
                Person = person2
            };

            // One SubmitChanges writes all the pending inserts queued above together.
            context.SubmitChanges();
        }
    }


    /// <summary>
    /// Testen der Erstellung, Lesen, Ändern und Löschen eines (erzeugten) Tankvorgangs
    /// </summary>
    public static void testCRUD(cybeRaDataContext context)
    {
        
        IQueryable<Tankvorgang> TankvorgangInDB = from Tankvorgang t in context.Tankvorgang select t;
        ObservableCollection<Tankvorgang> ts = new ObservableCollection<Tankvorgang>(TankvorgangInDB);
        // Fahrzeug and Bezahler are set as key values here, not as object references.
        Tankvorgang neu =
            new Tankvorgang()
            {
                Kilometerstand = 48230,
                Datum = new DateTime(2010, 3, 10),
                Betrag = 48.5,
                Menge = 39.5,
                Fahrzeug = 1, 
                Bezahler = 1
            };
        ts.Add(neu);
        context.Tankvorgang.InsertOnSubmit(neu);
        // Each step is submitted on its own, so the row is created, changed and deleted in three
        // separate writes.
        context.SubmitChanges();


        // Tracking notices the change to the already inserted object, so no further registration
        // is needed.
        neu.Betrag = 56.8;
        context.SubmitChanges();

        // Löschen
        ts.Remove(neu);
        context.Tankvorgang.DeleteOnSubmit(neu);
        context.SubmitChanges();
    }

    /// <summary>
    /// Fügt neue Datenbankfelder nachträglich hinzu
    /// </summary>
    public static void UpdateDatebaseSchema(cybeRaDataContext context)
    {
        DatabaseSchemaUpdater dbUpdater = context.CreateDatabaseSchemaUpdater();
        int v = dbUpdater.DatabaseSchemaVersion;
        // With version 0 the Anmerkung column is added and the version becomes 1, so a later call
        // sees 1 and changes nothing.
        if (v == 0)
        {
            dbUpdater.AddColumn<Tankvorgang>("Anmerkung");
            dbUpdater.DatabaseSchemaVersion = 1;
            dbUpdater.Execute();
        }
    }
}
