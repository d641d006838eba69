/*
 * Resource tables are found by reflection as types with a static ResourceManager property. Every
 * static property except Culture must give a non-null value, and the Icons table must be among
 * them. The second test creates each named form, even through a non-public constructor, and
 * disposes it at once.
 */
using System;
using System.Linq;
using System.Reflection;
using AlveNia.Main;
using Xunit;

namespace AlveNia.Tests
{
    public class ResourceTests
    {
        static readonly Assembly Program = typeof(frmMain).Assembly;

        // Every string table and the image table give a value for each name the code reads.
        [Fact]
        public void EveryStringAndImageTheCodeReadsIsThere()
        {
            var tables = Program.GetTypes().Where(t => t.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public) != null);
            Assert.Contains(tables, t => t.FullName == "AlveNia.Icons");
            foreach (Type t in tables)
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                    if (p.Name != "Culture")
                        Assert.True(p.GetValue(null) != null, t.Name + "." + p.Name);
            // Icons must also give an object for each single-letter name from a to i.
            foreach (char letter in "abcdefghi")
                Assert.NotNull(Icons.ResourceManager.GetObject(letter.ToString()));
        }

        // The forms that read images and icons from their own resources open.
        [Fact]
        public void FormsWithTheirOwnResourcesOpen()
        {
            Assert.NotNull(App.Main);
            foreach (string name in new[] { "AlveNia.Main.frmRelstrength", "AlveNia.Main.frmMountain",
                "AlveNia.Main.frmBeaconPanel", "AlveNia.Indicators.UI.IndicatorPalette.frmIndicatorPalette",
                "AlveNia.Charts.UI.frmBarSeriesPanel", "AlveNia.Charts.Relativity.frmRelativityPanel",
                "AlveNia.MarketMap.frmMarketMap", "AlveNia.Symbols.UI.frmDataManager", "AlveNia.Main.frmChart" })
            {
                // With throwOnError true, a mistyped name fails the test instead of giving null.
                Type t = Program.GetType(name, true);
                // Passing true allows a non-public parameterless constructor; the cast needs each
                // form to be IDisposable.
                using ((IDisposable)Activator.CreateInstance(t, true)) { }
            }
        }
    }
}
