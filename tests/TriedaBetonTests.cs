/*
 * Tests TriedaBeton through its setup calls: MetBeton takes situation, effect and class names, and
 * MetOcel takes grade and situation names. The two PracDiagram methods then write a stress for a
 * given strain under a named diagram.
 */
using Xunit;

namespace Beton.Tests
{
    public class TriedaBetonTests
    {
        /// <summary>
        /// Every concrete case uses the same situation and effect names, so only the class varies
        /// between tests.
        /// </summary>
        private static TriedaBeton Concrete(string trieda)
        {
            var beton = new TriedaBeton();
            beton.MetBeton("trvalá", "dlhodobé", trieda);
            return beton;
        }

        private static TriedaBeton Steel(string ocel, string situacia)
        {
            var beton = new TriedaBeton();
            beton.MetOcel(ocel, situacia);
            return beton;
        }

        [Fact]
        public void MetBeton_UpToC50_TakesTheFixedStrains()
        {
            var beton = Concrete("C30/37");

            Assert.Equal(30000, beton.fck);
            Assert.Equal(38000, beton.fcm);
            // The expected 17000 equals 0.85 × 30000 / 1.5, and fcm is fck plus 8000.
            Assert.Equal(17000, beton.fcd, 6);
            Assert.Equal(-0.0022, beton.epsc1, 10);
            Assert.Equal(-0.002, beton.epsc2, 10);
            Assert.Equal(-0.00175, beton.epsc3, 10);
            Assert.Equal(-0.0035, beton.epscu1, 10);
            Assert.Equal(-0.0035, beton.epscu2, 10);
            Assert.Equal(-0.0035, beton.epscu3, 10);
            Assert.Equal(32836568.03, beton.Ecm, 2);
            Assert.Equal(beton.Ecm / 1.2, beton.Ecd, 6);

            Assert.Equal(-0.00225, Concrete("C35/45").epsc1, 10);
        }

        [Fact]
        public void MetBeton_AboveC50_ComputesTheStrainsFromFck()
        {
            var beton = Concrete("C60/75");

            Assert.Equal(68000, beton.fcm);
            Assert.Equal(34000, beton.fcd, 6);
            // Above C50 the ultimate strains shrink in magnitude from the fixed -0.0035.
            Assert.Equal(-0.0030187, beton.epscu1, 9);
            Assert.Equal(-0.00228802, beton.epsc2, 8);
            Assert.Equal(-0.0018875, beton.epsc3, 10);
            Assert.Equal(-0.0028835, beton.epscu2, 9);
            Assert.Equal(-0.0028835, beton.epscu3, 9);
        }

        [Fact]
        public void MetBeton_UnknownNamesOnAFreshInstance_GiveNaNFcd()
        {
            var beton = new TriedaBeton();
            // None of these names matches those the other tests pass, and the test only requires
            // NaN, not an exception.
            beton.MetBeton("Trvala", "Únosnosť", "C99/115");

            Assert.True(double.IsNaN(beton.fcd));
        }

        [Fact]
        public void MetOcel_SetsDesignValuesForTheSituation()
        {
            var trvala = Steel("B500B", "trvalá");
            // 434782.6 is 500000 / 1.15; epsyd is that stress divided by the elastic slope of 2e8
            // seen in the diagram cases, which gives 0.00217391.
            Assert.Equal(434782.6, trvala.fyd, 1);
            Assert.Equal(0.00217391, trvala.epsyd, 8);
            Assert.Equal(1.08 * trvala.fyd, trvala.DesignTensileStrength, 6);
            Assert.Equal(0.05, trvala.epsuk);

            var mimoriadna = Steel("B500B", "mimoriadná");
            Assert.Equal(1.0, mimoriadna.gamaS);
            Assert.Equal(500000, mimoriadna.fyd, 6);
        }

        /// <summary>
        /// Small strains stay elastic, so 0.001 gives 200000. At 0.02 the horizontal branch stays
        /// at fyd, while the other keeps rising to 447747.036. Past epsuk 0.05 that diagram gives
        /// zero, and compression mirrors the signs.
        /// </summary>
        [Theory]
        [InlineData("S vodorovnou vetvou", 0.001, 200000)]
        [InlineData("S vodorovnou vetvou", -0.001, -200000)]
        [InlineData("S vodorovnou vetvou", 0.02, 434782.609)]
        [InlineData("S vodorovnou vetvou", -0.02, -434782.609)]
        [InlineData("Bez vodorovnej vetvy", 0.001, 200000)]
        [InlineData("Bez vodorovnej vetvy", -0.001, -200000)]
        [InlineData("Bez vodorovnej vetvy", 0.02, 447747.036)]
        [InlineData("Bez vodorovnej vetvy", -0.02, -447747.036)]
        [InlineData("Bez vodorovnej vetvy", 0.06, 0)]
        [InlineData("Bez vodorovnej vetvy", -0.06, 0)]
        public void PracDiagramOcel_FollowsTheDiagram(string diagram, double eps, double expected)
        {
            var ocel = Steel("B500B", "trvalá");
            ocel.PracDiagramOcel(diagram, eps);

            Assert.Equal(expected, ocel.SteelStress, 2);
        }

        /// <summary>
        /// For C30/37, -0.001 and -0.003 fall on either side of epsc2 and epsc3, so the rectangular
        /// diagrams reach the full -17000 only at -0.003. "Pre analýzu" exceeds fcd but stays below
        /// fcm 38000.
        /// </summary>
        [Theory]
        [InlineData("Pre analýzu", -0.001, -26674.228)]
        [InlineData("Pre analýzu", -0.003, -32948.463)]
        [InlineData("Para-obdĺžnik", -0.001, -12750)]
        [InlineData("Para-obdĺžnik", -0.003, -17000)]
        [InlineData("Lin-obdĺžnik", -0.001, -9714.286)]
        [InlineData("Lin-obdĺžnik", -0.003, -17000)]
        [InlineData("Návrh-analýza", -0.001, -14160.148)]
        [InlineData("Návrh-analýza", -0.003, -16327.586)]
        [InlineData("Para-obdĺžnik", 0.001, 0)]
        public void PracDiagramBeton_FollowsTheDiagram(string diagram, double eps, double expected)
        {
            var beton = Concrete("C30/37");
            beton.PracDiagramBeton(diagram, eps);

            Assert.Equal(expected, beton.ConcreteStress, 2);
        }

        [Fact]
        public void PracDiagramBeton_ParabolaAboveC50_TakesTheClassExponent()
        {
            // C60/75 changes the parabola shape as well as fcd, so this value is not simply twice
            // the C30/37 result of -12750.
            var beton = Concrete("C60/75");
            beton.PracDiagramBeton("Para-obdĺžnik", -0.001);

            Assert.Equal(-20359.54, beton.ConcreteStress, 2);
        }
    }
}
