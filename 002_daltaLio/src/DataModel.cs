/*
 * LINQ to SQL entity classes for four tables (vehicles, persons, refuelling records and filling
 * stations), plus a DataContext that exposes one Table per class. Every mapped setter compares
 * before storing, so PropertyChanged fires only on a real change. Each foreign key is held twice
 * on the child: as a raw key column and as an EntityRef. Assigning the reference also writes the
 * key and keeps the parent's EntitySet in step, and the parent's attach and detach callbacks
 * assign the reference back. Once a reference has been loaded or assigned, the raw key setter
 * throws, so keys must be set before any reference is touched.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

/// <summary>
/// A vehicle, owned by a Person through the key Eigentuemer. The EntitySet Tankvorgang is the
/// reverse side of Tankvorgang.FahrzeugFahrzeug.
/// </summary>
[Table()]
public class Fahrzeug : INotifyPropertyChanged
{
    private int _Id;

    private string _Beschreibung;

    private string _Kennzeichen;

    /// <summary>
    /// Nullable key, so a vehicle may have no owner; it is null whenever Person is null.
    /// </summary>
    private Nullable<int> _Eigentuemer;

    /// <summary>
    /// Starts with no loaded or assigned value; that state is what lets the Eigentuemer setter
    /// accept a raw key.
    /// </summary>
    private EntityRef<Person> _Person;

    private EntitySet<Tankvorgang> _Tankvorgang;

    public Fahrzeug()
    {
        this._Person = default(EntityRef<Person>);
        // The callbacks run when an item is added to or removed from the set, and point the item's
        // FahrzeugFahrzeug at this vehicle or clear it, so either side of the link can be edited.
        this._Tankvorgang = new EntitySet<Tankvorgang>(new Action<Tankvorgang>(this.attach_Tankvorgang), new Action<Tankvorgang>(this.detach_Tankvorgang));
    }

    /// <summary>
    /// The database generates the value on insert, and AutoSync.OnInsert copies it back into this
    /// property during SubmitChanges; on a new object it stays 0 until then.
    /// </summary>
    [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get
        {
            return this._Id;
        }
        set
        {
            // Comparing first means re-assigning the same value raises no PropertyChanged.
            if ((this._Id != value))
            {
                this._Id = value;
                this.SendPropertyChanged("Id");
            }
        }
    }

    /// <summary>
    /// Length and NOT NULL limits appear only in the DbType; the setter itself checks neither.
    /// </summary>
    [Column(Storage = "_Beschreibung", DbType = "NVarChar(80) NOT NULL", CanBeNull = false)]
    public string Beschreibung
    {
        get
        {
            return this._Beschreibung;
        }
        set
        {
            if ((this._Beschreibung != value))
            {
                this._Beschreibung = value;
                this.SendPropertyChanged("Beschreibung");
            }
        }
    }

    [Column(Storage = "_Kennzeichen", DbType = "NVarChar(20) NOT NULL", CanBeNull = false)]
    public string Kennzeichen
    {
        get
        {
            return this._Kennzeichen;
        }
        set
        {
            if ((this._Kennzeichen != value))
            {
                this._Kennzeichen = value;
                this.SendPropertyChanged("Kennzeichen");
            }
        }
    }

    [Column(Storage = "_Eigentuemer", DbType = "Int")]
    public Nullable<int> Eigentuemer
    {
        get
        {
            return this._Eigentuemer;
        }
        set
        {
            if ((this._Eigentuemer != value))
            {
                // The key may be changed directly only while no Person entity has been loaded or
                // assigned; after that, changing owner must go through Person, which keeps key,
                // reference and the owner's FahrzeugListe consistent.
                if (this._Person.HasLoadedOrAssignedValue)
                {
                    throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                }
                this._Eigentuemer = value;
                this.SendPropertyChanged("Eigentuemer");
            }
        }
    }

    /// <summary>
    /// Links Eigentuemer to Person.Id; this side owns the foreign key.
    /// </summary>
    [Association(Name = "FK_Fahrzeug_Person", Storage = "_Person", ThisKey = "Eigentuemer", OtherKey = "Id", IsForeignKey = true)]
    public Person Person
    {
        get
        {
            return this._Person.Entity;
        }
        set
        {
            Person previousValue = this._Person.Entity;
            // The second clause lets the first assignment through even when old and new are both
            // null, so the reference gets marked as assigned.
            if (((previousValue != value)
                        || (this._Person.HasLoadedOrAssignedValue == false)))
            {
                if ((previousValue != null))
                {
                    // The reference is cleared before Remove, so detach_Fahrzeug, which sets
                    // Person to null again, finds nothing to change and returns instead of
                    // recursing.
                    this._Person.Entity = null;
                    previousValue.FahrzeugListe.Remove(this);
                }
                // Stored before Add for the same reason: attach_Fahrzeug assigns this vehicle's
                // Person again, finds it equal and stops. Example: moving a vehicle from owner A
                // to B removes it from A.FahrzeugListe, adds it to B.FahrzeugListe and sets
                // Eigentuemer to B.Id.
                this._Person.Entity = value;
                if ((value != null))
                {
                    value.FahrzeugListe.Add(this);
                    this._Eigentuemer = value.Id;
                }
                else
                {
                    // Clearing the owner clears the key too, so both stay in step.
                    this._Eigentuemer = default(Nullable<int>);
                }
                this.SendPropertyChanged("Person");
            }
        }
    }

    /// <summary>
    /// Parent side of FK_Tankvorgang_Fahrzeug: the records whose Fahrzeug key equals this Id. The
    /// setter copies items in with Assign and keeps the same EntitySet instance with its callbacks.
    /// </summary>
    [Association(Name = "FK_Tankvorgang_Fahrzeug", Storage = "_Tankvorgang", ThisKey = "Id", OtherKey = "Fahrzeug", DeleteRule = "NO ACTION")]
    public EntitySet<Tankvorgang> Tankvorgang
    {
        get
        {
            return this._Tankvorgang;
        }
        set
        {
            this._Tankvorgang.Assign(value);
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// With no subscribers it does nothing.
    /// </summary>
    protected virtual void SendPropertyChanged(String propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Runs on Add; the child's FahrzeugFahrzeug setter then writes its Fahrzeug key from this Id.
    /// </summary>
    private void attach_Tankvorgang(Tankvorgang entity)
    {
        entity.FahrzeugFahrzeug = this;
    }

    /// <summary>
    /// Runs on Remove; the child's setter then resets its Fahrzeug key to 0.
    /// </summary>
    private void detach_Tankvorgang(Tankvorgang entity)
    {
        entity.FahrzeugFahrzeug = null;
    }
}

/// <summary>
/// A person who can own vehicles and pay for refuelling records; FahrzeugListe and TankvorgangListe
/// are the parent sides of the keys Fahrzeug.Eigentuemer and Tankvorgang.Bezahler.
/// </summary>
[Table()]
public class Person : INotifyPropertyChanged
{
    private int _Id;

    private string _Vorname;

    private string _Nachname;
    
    private EntitySet<Fahrzeug> _FahrzeugListe;
    
    private EntitySet<Tankvorgang> _TankvorgangListe;

    public Person()
    {
        // Each set gets its own attach and detach pair, so adding a vehicle and adding a record
        // update different child properties.
        this._FahrzeugListe = new EntitySet<Fahrzeug>(new Action<Fahrzeug>(this.attach_Fahrzeug), new Action<Fahrzeug>(this.detach_Fahrzeug));
        this._TankvorgangListe = new EntitySet<Tankvorgang>(new Action<Tankvorgang>(this.attach_Tankvorgang), new Action<Tankvorgang>(this.detach_Tankvorgang));
    }

    [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
    public int Id
    {
        get
        {
            return this._Id;
        }
        set
        {
            if ((this._Id != value))
            {
                this._Id = value;
                this.SendPropertyChanged("Id");
            }
        }
    }

    [Column(Storage = "_Vorname", DbType = "NVarChar(40) NOT NULL", CanBeNull = false)]
    public string Vorname
    {
        get
        {
            return this._Vorname;
        }
        set
        {
            if ((this._Vorname != value))
            {
                this._Vorname = value;
                this.SendPropertyChanged("Vorname");
            }
        }
    }

    [Column(Storage = "_Nachname", DbType = "NVarChar(40) NOT NULL", CanBeNull = false)]
    public string Nachname
    {
        get
        {
            return this._Nachname;
        }
        set
        {
            if ((this._Nachname != value))
            {
                this._Nachname = value;
                this.SendPropertyChanged("Nachname");
            }
        }
    }
    
    [Association(Name = "FK_Fahrzeug_Person", Storage = "_FahrzeugListe", ThisKey = "Id", OtherKey = "Eigentuemer", DeleteRule = "NO ACTION")]
    public EntitySet<Fahrzeug> FahrzeugListe
    {
        get
        {
            return this._FahrzeugListe;
        }
        set
        {
            this._FahrzeugListe.Assign(value);
        }
    }
    
    /// <summary>
    /// The records whose Bezahler key equals this Id, that is, the ones this person paid for.
    /// </summary>
    [Association(Name = "FK_Tankvorgang_Person", Storage = "_TankvorgangListe", ThisKey = "Id", OtherKey = "Bezahler", DeleteRule = "NO ACTION")]
    public EntitySet<Tankvorgang> TankvorgangListe
    {
        get
        {
            return this._TankvorgangListe;
        }
        set
        {
            this._TankvorgangListe.Assign(value);
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void SendPropertyChanged(String propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Works through the child's Person setter, which also writes or clears the child's Eigentuemer
    /// key.
    /// </summary>
    private void attach_Fahrzeug(Fahrzeug entity)
    {
        entity.Person = this;
    }

    private void detach_Fahrzeug(Fahrzeug entity)
    {
        entity.Person = null;
    }

    /// <summary>
    /// Sets the record's payer reference, which also writes or clears its Bezahler key.
    /// </summary>
    private void attach_Tankvorgang(Tankvorgang entity)
    {
        entity.Person = this;
    }

    private void detach_Tankvorgang(Tankvorgang entity)
    {
        entity.Person = null;
    }
}

/// <summary>
/// Maps to the database named cybeRa; DataContext fills each public Table field for its entity
/// type, and callers use these for queries, InsertOnSubmit and SubmitChanges.
/// </summary>
[Database(Name = "cybeRa")]
public class cybeRaDataContext : DataContext
{
	public Table<Fahrzeug> Fahrzeug;
	public Table<Person> Person;
	public Table<Tankstelle> Tankstelle;
	public Table<Tankvorgang> Tankvorgang;

    public cybeRaDataContext(string connectionString) :
		base(connectionString)
    {
    }
}

/// <summary>
/// A single refuelling with odometer reading, quantity, amount and date. It is linked to a vehicle
/// through a non-nullable key, and optionally to a filling station and a payer.
/// </summary>
[Table()]
public class Tankvorgang : INotifyPropertyChanged
{
    private int _Id;

    /// <summary>
    /// Non-nullable key: clearing FahrzeugFahrzeug resets it to 0 rather than null.
    /// </summary>
    private int _Fahrzeug;

    private double _Kilometerstand;

    private double _Menge;

    private double _Betrag;

    private DateTime _Datum;

    /// <summary>
    /// Nullable; null means no filling station is recorded.
    /// </summary>
    private Nullable<int> _Tankstelle;

    /// <summary>
    /// Nullable payer key, matched against Person.Id by the Person association.
    /// </summary>
    private Nullable<int> _Bezahler;

    private string _Anmerkung;

    /// <summary>
    /// Each of the three EntityRefs mirrors one key field; once one has been loaded or assigned,
    /// the matching key setter throws.
    /// </summary>
    private EntityRef<Fahrzeug> _FahrzeugFahrzeug;

    private EntityRef<Person> _Person;

    private EntityRef<Tankstelle> _TankstelleTankstelle;

    public Tankvorgang()
    {
        this._FahrzeugFahrzeug = default(EntityRef<Fahrzeug>);
        this._Person = default(EntityRef<Person>);
        this._TankstelleTankstelle = default(EntityRef<Tankstelle>);
    }

    [Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
    public int Id
    {
        get
        {
            return this._Id;
        }
        set
        {
            if ((this._Id != value))
            {
                this._Id = value;
                this.SendPropertyChanged("Id");
            }
        }
    }

    [Column(Storage="_Fahrzeug", DbType="Int NOT NULL")]
    public int Fahrzeug
    {
        get
        {
            return this._Fahrzeug;
        }
        set
        {
            if ((this._Fahrzeug != value))
            {
                // Raw key edits are allowed only before FahrzeugFahrzeug has been loaded or
                // assigned.
                if (this._FahrzeugFahrzeug.HasLoadedOrAssignedValue)
                {
                    throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                }
                this._Fahrzeug = value;
                this.SendPropertyChanged("Fahrzeug");
            }
        }
    }

    [Column(Storage="_Kilometerstand", DbType="Float NOT NULL")]
    public double Kilometerstand
    {
        get
        {
            return this._Kilometerstand;
        }
        set
        {
            if ((this._Kilometerstand != value))
            {
                this._Kilometerstand = value;
                this.SendPropertyChanged("Kilometerstand");
            }
        }
    }

    [Column(Storage="_Menge", DbType="Float NOT NULL")]
    public double Menge
    {
        get
        {
            return this._Menge;
        }
        set
        {
            if ((this._Menge != value))
            {
                this._Menge = value;
                this.SendPropertyChanged("Menge");
            }
        }
    }

    [Column(Storage="_Betrag", DbType="Float NOT NULL")]
    public double Betrag
    {
        get
        {
            return this._Betrag;
        }
        set
        {
            if ((this._Betrag != value))
            {
                this._Betrag = value;
                this.SendPropertyChanged("Betrag");
            }
        }
    }

    [Column(Storage="_Datum", DbType="datetime NOT NULL")]
    public DateTime Datum
    {
        get
        {
            return this._Datum;
        }
        set
        {
            if ((this._Datum != value))
            {
                this._Datum = value;
                this.SendPropertyChanged("Datum");
            }
        }
    }

    [Column(Storage="_Tankstelle", DbType="Int")]
    public Nullable<int> Tankstelle
    {
        get
        {
            return this._Tankstelle;
        }
        set
        {
            if ((this._Tankstelle != value))
            {
                // Same guard as Fahrzeug: the station key is settable directly only before
                // TankstelleTankstelle has been loaded or assigned.
                if (this._TankstelleTankstelle.HasLoadedOrAssignedValue)
                {
                    throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                }
                this._Tankstelle = value;
                this.SendPropertyChanged("Tankstelle");
            }
        }
    }

    [Column(Storage="_Bezahler", DbType="Int")]
    public Nullable<int> Bezahler
    {
        get
        {
            return this._Bezahler;
        }
        set
        {
            if ((this._Bezahler != value))
            {
                // The payer key is guarded by the Person reference, since that association uses
                // Bezahler as its key.
                if (this._Person.HasLoadedOrAssignedValue)
                {
                    throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                }
                this._Bezahler = value;
                this.SendPropertyChanged("Bezahler");
            }
        }
    }

    /// <summary>
    /// The only text column that allows null; null means no note.
    /// </summary>
    [Column(Storage="_Anmerkung", DbType="NVarChar(200)", CanBeNull=true)]
    public string Anmerkung
    {
        get
        {
            return this._Anmerkung;
        }
        set
        {
            if ((this._Anmerkung != value))
            {
                this._Anmerkung = value;
                this.SendPropertyChanged("Anmerkung");
            }
        }
    }

    [Association(Name="FK_Tankvorgang_Fahrzeug", Storage="_FahrzeugFahrzeug", ThisKey="Fahrzeug", OtherKey="Id", IsForeignKey=true)]
    public Fahrzeug FahrzeugFahrzeug
    {
        get
        {
            return this._FahrzeugFahrzeug.Entity;
        }
        set
        {
            // Follows the same order as Fahrzeug.Person: clear before Remove and store before Add,
            // so the vehicle's attach and detach callbacks find the value already set and stop.
            Fahrzeug previousValue = this._FahrzeugFahrzeug.Entity;
            if (((previousValue != value) 
                        || (this._FahrzeugFahrzeug.HasLoadedOrAssignedValue == false)))
            {
                if ((previousValue != null))
                {
                    this._FahrzeugFahrzeug.Entity = null;
                    previousValue.Tankvorgang.Remove(this);
                }
                this._FahrzeugFahrzeug.Entity = value;
                if ((value != null))
                {
                    value.Tankvorgang.Add(this);
                    this._Fahrzeug = value.Id;
                }
                else
                {
                    // default(int) is 0 because this key column cannot hold null.
                    this._Fahrzeug = default(int);
                }
                this.SendPropertyChanged("FahrzeugFahrzeug");
            }
        }
    }
    
    [Association(Name="FK_Tankvorgang_Person", Storage="_Person", ThisKey="Bezahler", OtherKey="Id", IsForeignKey=true)]
    public Person Person
    {
        get
        {
            return this._Person.Entity;
        }
        set
        {
            // Payer link: it moves the record between the payers' TankvorgangListe sets and writes
            // Bezahler.
            Person previousValue = this._Person.Entity;
            if (((previousValue != value) 
                        || (this._Person.HasLoadedOrAssignedValue == false)))
            {
                if ((previousValue != null))
                {
                    this._Person.Entity = null;
                    previousValue.TankvorgangListe.Remove(this);
                }
                this._Person.Entity = value;
                if ((value != null))
                {
                    value.TankvorgangListe.Add(this);
                    this._Bezahler = value.Id;
                }
                else
                {
                    // Clearing the payer sets Bezahler to null.
                    this._Bezahler = default(Nullable<int>);
                }
                this.SendPropertyChanged("Person");
            }
        }
    }
    
    [Association(Name="FK_Tankvorgang_Tankstelle", Storage="_TankstelleTankstelle", ThisKey="Tankstelle", OtherKey="Id", IsForeignKey=true)]
    public Tankstelle TankstelleTankstelle
    {
        get
        {
            return this._TankstelleTankstelle.Entity;
        }
        set
        {
            // Station link, following the same order as the other references; it also keeps the
            // station's Tankvorgang set and the Tankstelle key in step.
            Tankstelle previousValue = this._TankstelleTankstelle.Entity;
            if (((previousValue != value) 
                        || (this._TankstelleTankstelle.HasLoadedOrAssignedValue == false)))
            {
                if ((previousValue != null))
                {
                    this._TankstelleTankstelle.Entity = null;
                    previousValue.Tankvorgang.Remove(this);
                }
                this._TankstelleTankstelle.Entity = value;
                if ((value != null))
                {
                    value.Tankvorgang.Add(this);
                    this._Tankstelle = value.Id;
                }
                else
                {
                    this._Tankstelle = default(Nullable<int>);
                }
                this.SendPropertyChanged("TankstelleTankstelle");
            }
        }
    }

    /// <summary>
    /// Read-only summary with no column mapping. No setter raises PropertyChanged for it, so a
    /// bound view won't refresh it on edits. Example: 12345, 40.5 and 60 give "Kilometer: 12345 km
    /// Menge: 40.5 l Betrag: 60 EUR", with the decimal separator taken from the current culture.
    /// </summary>
    public string Info
    {
        get
        {
            return String.Format("Kilometer: {0} km  Menge: {1} l Betrag: {2} EUR", Kilometerstand, Menge, Betrag);
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    
    protected virtual void SendPropertyChanged(String propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// A filling station with a name; its Tankvorgang set lists the records whose Tankstelle key equals
/// its Id.
/// </summary>
[Table()]
public class Tankstelle : INotifyPropertyChanged
{
    private int _Id;

    private string _Bezeichnung;

    private EntitySet<Tankvorgang> _Tankvorgang;

    public Tankstelle()
    {
        // The callbacks set or clear each record's TankstelleTankstelle, which also writes or
        // clears its Tankstelle key.
        this._Tankvorgang = new EntitySet<Tankvorgang>(new Action<Tankvorgang>(this.attach_Tankvorgang), new Action<Tankvorgang>(this.detach_Tankvorgang));
    }

    [Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
    public int Id
    {
        get
        {
            return this._Id;
        }
        set
        {
            if ((this._Id != value))
            {
                this._Id = value;
                this.SendPropertyChanged("Id");
            }
        }
    }

    [Column(Storage="_Bezeichnung", DbType="NVarChar(80) NOT NULL", CanBeNull=false)]
    public string Bezeichnung
    {
        get
        {
            return this._Bezeichnung;
        }
        set
        {
            if ((this._Bezeichnung != value))
            {
                this._Bezeichnung = value;
                this.SendPropertyChanged("Bezeichnung");
            }
        }
    }
    
    [Association(Name="FK_Tankvorgang_Tankstelle", Storage="_Tankvorgang", ThisKey="Id", OtherKey="Tankstelle", DeleteRule="NO ACTION")]
    public EntitySet<Tankvorgang> Tankvorgang
    {
        get
        {
            return this._Tankvorgang;
        }
        set
        {
            this._Tankvorgang.Assign(value);
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void SendPropertyChanged(String propertyName)
    {
        if ((this.PropertyChanged != null))
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    private void attach_Tankvorgang(Tankvorgang entity)
    {
        entity.TankstelleTankstelle = this;
    }

    private void detach_Tankvorgang(Tankvorgang entity)
    {
        entity.TankstelleTankstelle = null;
    }
}
