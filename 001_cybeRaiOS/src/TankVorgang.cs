/*
 * Data for one entry, dated today when created.
 */
using System;

namespace cybeRaiOS
{
    public class TankVorgang
    {
        public TankVorgang()
        {
            this.Datum = DateTime.Today;
        }

        #region Properties
        public DateTime Datum { get; set; }
        public double Kilometerstand { get; set; }
        public double Menge { get; set; }
        public double Betrag { get; set; }
        public string Anmerkung { get; set; }
        public string Info
        {
            // Uses current-culture numbers; 48230, 39.5, 48.5 and "Testtanke" give "Kilometer:
            // 48230km  Menge: 39.5l Betrag: 48.5EUR Testtanke".
            get { return "Kilometer: " + this.Kilometerstand + "km " + " Menge: " + this.Menge + "l Betrag: " + this.Betrag + "EUR " + this.Anmerkung; }
        }
        #endregion
    }
}
