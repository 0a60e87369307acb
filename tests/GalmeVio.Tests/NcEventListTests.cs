/*
 * Checks that NcEventList raises its added and removed events once per element it holds. A
 * repeated Add and a Remove of an absent item raise nothing, and Clear reports each remaining item
 * as removed.
 */
using System.Collections.Generic;
using Framework.General;
using Xunit;

namespace GalmeVio.Tests
{
    public class NcEventListTests
    {
        [Fact]
        public void HinzufuegenUndEntfernenMeldenJedesElementEinmal()
        {
            NcEventList<string> lListe = new NcEventList<string>();
            List<string> lHinzugefuegt = new List<string>();
            List<string> lEntfernt = new List<string>();
            lListe.ItemAddedEvent += lHinzugefuegt.Add;
            lListe.ItemRemovedEvent += lEntfernt.Add;

            lListe.Add("Artikel");
            lListe.Add("Artikel");
            lListe.Add("Kunden");
            lListe.Remove("Bestellungen");
            lListe.Clear();

            // Two adds of the same string give one added event, so the list is expected to hold no
            // duplicates.
            Assert.Equal(new[] { "Artikel", "Kunden" }, lHinzugefuegt);
            Assert.Equal(new[] { "Artikel", "Kunden" }, lEntfernt);
            Assert.Equal(0, lListe.Count);
        }
    }
}
