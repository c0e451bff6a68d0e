/*
 * Reads the ListBox items from MainWindow.xaml next to the test binaries and runs every
 * combination of situation, effect, concrete and steel entries through TriedaBeton. Each
 * combination must give positive, finite fcd and fyd.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Beton.Tests
{
    public class MainWindowXamlTests
    {
        private static readonly XNamespace Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";

        /// <summary>
        /// Picks the single ListBox whose Name matches, in the WPF presentation namespace, and
        /// returns its items' Content strings; Single throws if the name is missing or repeated.
        /// </summary>
        private static string[] Items(XDocument xaml, string listBox)
        {
            return xaml.Descendants(Presentation + "ListBox")
                .Single(box => (string)box.Attribute("Name") == listBox)
                .Elements(Presentation + "ListBoxItem")
                .Select(item => (string)item.Attribute("Content"))
                .ToArray();
        }

        [Fact]
        public void EveryMaterialChoiceGivesFiniteDesignStrengths()
        {
            var xaml = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MainWindow.xaml"));
            var situacie = Items(xaml, "SituaciaBox");
            var ucinky = Items(xaml, "UcinkyBox");
            var betony = Items(xaml, "BetonBox");
            var ocele = Items(xaml, "OcelBox");
            // Without this check, an empty list would make the nested loops run zero times and the
            // test pass with nothing checked.
            Assert.All(new[] { situacie, ucinky, betony, ocele }, Assert.NotEmpty);

            foreach (var situacia in situacie)
                foreach (var ucinok in ucinky)
                    foreach (var beton in betony)
                        foreach (var ocel in ocele)
                        {
                            var trieda = new TriedaBeton();
                            // Each combination gets a fresh instance, so no value carries over
                            // from an earlier case.
                            trieda.MetBeton(situacia, ucinok, beton);
                            trieda.MetOcel(ocel, situacia);
                            // A NaN fails too, because the greater-than comparison is false for
                            // NaN.
                            Assert.True(trieda.fcd > 0 && !double.IsInfinity(trieda.fcd), $"fcd for {situacia}, {ucinok}, {beton}: {trieda.fcd}");
                            Assert.True(trieda.fyd > 0 && !double.IsInfinity(trieda.fyd), $"fyd for {ocel}, {situacia}: {trieda.fyd}");
                        }
        }
    }
}
