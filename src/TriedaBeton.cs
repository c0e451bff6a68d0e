/*
 * Computes material values and stress–strain relations for concrete and reinforcing steel from
 * text selections. MetBeton and MetOcel turn strings into factors, strengths and strains stored in
 * the public properties. PracDiagramBeton and PracDiagramOcel then read those properties to write
 * one stress for a given strain into ConcreteStress or SteelStress. The diagram methods therefore
 * need the matching Met method to run first on the same instance; otherwise they work with zeros.
 * Four string properties share one backing field and reject empty input with an exception.
 */
using System;

namespace Beton
{
    class TriedaBeton
    {
        /// <summary>
        /// Single backing field read and written by all four NazovVynimky properties, so whichever
        /// setter ran last decides what every one of their getters returns.
        /// </summary>
        string bcislo;
        /// <summary>
        /// Backing fields for the numeric properties below; on a new instance all are 0 until
        /// MetBeton and MetOcel assign them. Strengths and moduli share one scale, where a concrete
        /// class label's first number times 1000 gives fck (C30/37 gives 30000) and Es is
        /// 200000000. Strains are plain ratios, negative for concrete compression.
        /// </summary>
        double alfaccValue, gamaSValue, gamaCValue, fckValue, fcmValue, epsc1Value, epsc2Value, epsc3Value, epscu1Value, epscu2Value, epscu3Value, ecmValue, ecdValue, esValue, fcdValue, fykValue, taznostValue, fydValue, epsydValue, epsukValue, designTensileStrengthValue, strengthRatioValue, concreteFactorDesignValue, concreteStressValue, steelStressValue, concreteFactorValue, parabolaExponentValue;

        public double alfacc { get { return alfaccValue; } set { alfaccValue = value; } }
        public double gamaS { get { return gamaSValue; } set { gamaSValue = value; } }
        public double gamaC { get { return gamaCValue; } set { gamaCValue = value; } }
        public double fck { get { return fckValue; } set { fckValue = value; } }
        public double fcm { get { return fcmValue; } set { fcmValue = value; } }
        public double epsc1 { get { return epsc1Value; } set { epsc1Value = value; } }
        public double epsc2 { get { return epsc2Value; } set { epsc2Value = value; } }
        public double epsc3 { get { return epsc3Value; } set { epsc3Value = value; } }
        public double epscu1 { get { return epscu1Value; } set { epscu1Value = value; } }
        public double epscu2 { get { return epscu2Value; } set { epscu2Value = value; } }
        public double epscu3 { get { return epscu3Value; } set { epscu3Value = value; } }
        public double Ecm { get { return ecmValue; } set { ecmValue = value; } }
        public double Ecd { get { return ecdValue; } set { ecdValue = value; } }
        public double Es { get { return esValue; } set { esValue = value; } }
        public double fcd { get { return fcdValue; } set { fcdValue = value; } }
        public double fyk { get { return fykValue; } set { fykValue = value; } }
        public double Taznost { get { return taznostValue; } set { taznostValue = value; } }
        public double fyd { get { return fydValue; } set { fydValue = value; } }
        public double epsyd { get { return epsydValue; } set { epsydValue = value; } }
        public double epsuk { get { return epsukValue; } set { epsukValue = value; } }
        public double DesignTensileStrength { get { return designTensileStrengthValue; } set { designTensileStrengthValue = value; } }
        public double StrengthRatio { get { return strengthRatioValue; } set { strengthRatioValue = value; } }
        public double ConcreteFactorDesign { get { return concreteFactorDesignValue; } set { concreteFactorDesignValue = value; } }
        public double ConcreteStress { get { return concreteStressValue; } set { concreteStressValue = value; } }
        public double SteelStress { get { return steelStressValue; } set { steelStressValue = value; } }
        public double ConcreteFactor { get { return concreteFactorValue; } set { concreteFactorValue = value; } }
        public double ParabolaExponent { get { return parabolaExponentValue; } set { parabolaExponentValue = value; } }


        /// <summary>
        /// Setter rejects null or an empty string with an ApplicationException carrying the message
        /// shown, leaving bcislo unchanged; whitespace-only text is accepted.
        /// </summary>
        public string NazovVynimky //v metroch
        {
            get
            {
                return bcislo;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                { throw new ApplicationException("Zadaj hodnotu v metroch"); }
                bcislo = value;
            }
        }

        /// <summary>
        /// Same check and same shared field as NazovVynimky, differing only in the exception
        /// message.
        /// </summary>
        public string NazovVynimkyPocet
        {
            get
            {
                return bcislo;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                { throw new ApplicationException("Zadaj počet výstuží v jednom rade"); }
                bcislo = value;
            }
        }

        public string NazovVynimkyPriemer
        {
            get
            {
                return bcislo;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                { throw new ApplicationException("Zadaj priemer výstuže v mm"); }
                bcislo = value;
            }
        }

        /// <summary>
        /// Also stores into bcislo, so setting it overwrites values set through the other three
        /// NazovVynimky properties.
        /// </summary>
        public string NazovVynimkyh //v metroch
        {
            get
            {
                return bcislo;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                { throw new ApplicationException("Zadaj výšku prierezu v m"); }
                bcislo = value;
            }
        }

        /// <summary>
        /// Leaves every number at 0 and bcislo null; MetBeton and MetOcel must run before the
        /// diagram methods give meaningful stresses.
        /// </summary>
        public TriedaBeton()
        {

        }

        /// <summary>
        /// Fills the concrete properties from three selections: ss picks gamaC, ss1 picks alfacc
        /// and ss2 picks the class. A string that matches no case leaves that property as it was (0
        /// on a fresh instance), and all derived values below are recomputed from whatever fck,
        /// alfacc and gamaC then hold.
        /// </summary>
        public void MetBeton (string ss, string ss1, string ss2)
        {
            switch(ss)
            {
                case ("trvalá"):
                    {
                        gamaC = 1.5;
                        break;
                    }
                case ("dočasná"):
                    {
                        gamaC = 1.5;
                        break;
                    }
                case ("mimoriadná"):
                    {
                        gamaC = 1.2;
                        break;
                    }
            }

            // alfacc scales fck in fcd at the end; for example dlhodobé with trvalá and C30/37
            // gives fcd = 0.85 * 30000 / 1.5 = 17000.
            switch(ss1)
            {
                case ("dlhodobé"):
                    {
                        alfacc = 0.85;
                        break;
                    }
                case ("krátkodobé"):
                    {
                        alfacc = 1.0;
                        break;
                    }
            }

            // Each class sets fck and the peak strain epsc1; C80/95 and C90/105 share epsc1 =
            // -0.0028.
            switch(ss2)
            {
                case ("C12/15"):
                    {
                        fck = 12000;
                        epsc1 = -0.0018;
                        break;
                    }
                case ("C16/20"):
                    {
                        fck = 16000;
                        epsc1 = -0.0019;
                        break;
                    }
                case ("C20/25"):
                    {
                        fck = 20000;
                        epsc1 = -0.002;
                        break;
                    }
                case ("C25/30"):
                    {
                        fck = 25000;
                        epsc1 = -0.0021;
                        break;
                    }
                case ("C30/37"):
                    {
                        fck = 30000;
                        epsc1 = -0.0022;
                        break;
                    }
                case ("C35/45"):
                    {
                        fck = 35000;
                        epsc1 = -0.00225;
                        break;
                    }
                case ("C40/50"):
                    {
                        fck = 40000;
                        epsc1 = -0.0023;
                        break;
                    }
                case ("C45/55"):
                    {
                        fck = 45000;
                        epsc1 = -0.0024;
                        break;
                    }
                case ("C50/60"):
                    {
                        fck = 50000;
                        epsc1 = -0.00245;
                        break;
                    }
                case ("C55/67"):
                    {
                        fck = 55000;
                        epsc1 = -0.0025;
                        break;
                    }
                case ("C60/75"):
                    {
                        fck = 60000;
                        epsc1 = -0.0026;
                        break;
                    }
                case ("C70/85"):
                    {
                        fck = 70000;
                        epsc1 = -0.0027;
                        break;
                    }
                case ("C80/95"):
                    {
                        fck = 80000;
                        epsc1 = -0.0028;
                        break;
                    }
                case ("C90/105"):
                    {
                        fck = 90000;
                        epsc1 = -0.0028;
                        break;
                    }
            }
            // fcm adds 8000 on the same scale, e.g. 38000 for C30/37; epscu1 and Ecm below use fcm
            // while the other limits use fck.
            fcm = fck + 8000;

            // Up to fck 50000 the strain limits are fixed constants; above it they follow formulas
            // in fck or fcm. Because fck is a double, divisions such as (98000 - fcm) / 100000
            // stay fractional. For C60/75 (fcm 68000) epscu1 = -(2.8 + 27 * 0.3^4) * 0.001 ≈
            // -0.00302.
            if (fck <= 50000)
            { epscu1 = -0.0035; }
            else
            { epscu1 = -(2.8 + 27 * Math.Pow((98000 - fcm) / 100000, 4)) * 0.001; }

            // For C60/75: (60000 - 50000) / 1000 = 10 and 10^0.53 ≈ 3.39, so epsc2 ≈ -(2 + 0.288)
            // * 0.001 ≈ -0.00229.
            if (fck <= 50000)
            { epsc2 = -0.002; }
            else
            { epsc2 = -(2 + 0.085 * Math.Pow((fck - 50000) / 1000, 0.53)) * 0.001; }

            // Exponent used by the Para-obdĺžnik curve: 2 up to fck 50000, and for C60/75 it is
            // 1.4 + 23.4 * 0.0081 ≈ 1.59.
            if (fck <= 50000)
            { ParabolaExponent = 2; }
            else
            { ParabolaExponent = 1.4 + 23.4 * Math.Pow((90000 - fck) / 100000, 4); }

            // For C60/75 epscu2 ≈ -(2.6 + 35 * 0.0081) * 0.001 ≈ -0.00288; epscu3 below uses the
            // identical formula.
            if (fck <= 50000)
            { epscu2 = -0.0035; }
            else { epscu2 = -(2.6 + 35 * Math.Pow((90000 - fck) / 100000, 4)) * 0.001; }

            // Grows linearly above fck 50000: C60/75 gives -(1.75 + 0.55 * 0.25) * 0.001 ≈
            // -0.00189.
            if (fck <= 50000)
            { epsc3 = -0.00175; }
            else { epsc3 = -(1.75 + 0.55 * (fck - 50000) / 40000) * 0.001; }

            if (fck <= 50000)
            { epscu3 = -0.0035; }
            else { epscu3 = -(2.6 + 35 * Math.Pow((90000 - fck) / 100000, 4)) * 0.001; }

            // For C30/37, 3.8^0.3 ≈ 1.493, so Ecm ≈ 32.8 million and Ecd is that divided by 1.2.
            // fcd comes last so it uses the alfacc and gamaC chosen above.
            Ecm = Math.Pow(fcm / 10000, 0.3) * 22000000;
            Ecd = Ecm / 1.2;
            fcd = alfacc * fck / gamaC;

        }

        /// <summary>
        /// Fills steel properties: ss1 selects gamaS and ss the grade, which sets fyk, Taznost,
        /// StrengthRatio and epsuk; unmatched strings leave those values unchanged. For B500B with
        /// trvalá: fyd = 500000 / 1.15 ≈ 434783, epsyd ≈ 0.00217 and DesignTensileStrength ≈
        /// 469565.
        /// </summary>
        public void MetOcel(string ss, string ss1)
        {
            switch(ss1)
            {
                case ("trvalá"):
                    {
                        gamaS = 1.15;
                        break;
                    }
                case ("dočasná"):
                    {
                        gamaS = 1.15;
                        break;
                    }
                case ("mimoriadná"):
                    {
                        gamaS = 1.0;
                        break;
                    }
            }

            // Grade letters A, B and C set Taznost 1, 2, 3 with StrengthRatio 1.05, 1.08, 1.15 and
            // epsuk 0.025, 0.05, 0.075; V and R follow the B pattern with their own fyk.
            if(ss == "V")
            {
                fyk = 410000;
                Taznost = 2;
                StrengthRatio = 1.08;
                epsuk = 0.05;
            }

            else if (ss == "R")
            {
                fyk = 490000;
                Taznost = 2;
                StrengthRatio = 1.08;
                epsuk = 0.05;
            }

            else if (ss == "B400A")
            {
                fyk = 400000;
                Taznost = 1;
                StrengthRatio = 1.05;
                epsuk = 0.025;
            }

            else if (ss == "B400B")
            {
                fyk = 400000;
                Taznost = 2;
                StrengthRatio = 1.08;
                epsuk = 0.05;
            }

            else if (ss == "B400C")
            {
                fyk = 400000;
                Taznost = 3;
                StrengthRatio = 1.15;
                epsuk = 0.075;
            }

            else if (ss == "B500A")
            {
                fyk = 500000;
                Taznost = 1;
                StrengthRatio = 1.05;
                epsuk = 0.025;
            }

            else if (ss == "B500B")
            {
                fyk = 500000;
                Taznost = 2;
                StrengthRatio = 1.08;
                epsuk = 0.05;
            }

            else if (ss == "B500C")
            {
                fyk = 500000;
                Taznost = 3;
                StrengthRatio = 1.15;
                epsuk = 0.075;
            }

            else if (ss == "B600A")
            {
                fyk = 600000;
                Taznost = 1;
                StrengthRatio = 1.05;
                epsuk = 0.025;
            }

            else if (ss == "B600B")
            {
                fyk = 600000;
                Taznost = 2;
                StrengthRatio = 1.08;
                epsuk = 0.05;
            }

            else if (ss == "B600C")
            {
                fyk = 600000;
                Taznost = 3;
                StrengthRatio = 1.15;
                epsuk = 0.075;
            }

            // Es is the same for every grade and must be set before epsyd, which is fyd / Es.
            Es = 200000000;
            fyd = fyk / gamaS;
            epsyd = fyd / Es;
            DesignTensileStrength = fyd * StrengthRatio;


        }

        /// <summary>
        /// Writes SteelStress for strain epss (positive in tension) using fyd, epsyd, Es, epsuk and
        /// StrengthRatio from MetOcel; an unmatched ss leaves SteelStress unchanged.
        /// </summary>
        public void PracDiagramOcel (string ss, double epss)
        {
            switch(ss)
            {
                case ("S vodorovnou vetvou"):
                    {
                        // Elastic up to the yield strain, then a flat plateau at ±fyd with no
                        // upper strain limit; B500B with trvalá at epss 0.01 gives about 434783.
                        if (Math.Abs(epss) <= epsyd)
                        {
                            SteelStress = Es * epss;
                        }
                        else
                        {
                            // Math.Sign gives the plateau the strain's sign; epss 0 never reaches
                            // here because it falls in the elastic branch.
                            SteelStress = fyd * Math.Sign(epss);
                        }
                        break;
                    }
                case ("Bez vodorovnej vetvy"):
                    {
                        // Beyond yield the stress rises linearly from fyd at epsyd to
                        // StrengthRatio * fyd at epsuk; for B500B at epss 0.05 that is 1.08 * fyd
                        // ≈ 469565. At exactly epsyd this branch and the elastic one both give
                        // fyd.
                        if(epss <= epsuk && epss >= epsyd)
                        {
                            SteelStress = fyd + ((epss - epsyd) * ((StrengthRatio * fyd - fyd) / (epsuk - epsyd)));
                        }
                        else if( epss <= epsyd && epss >= -epsyd)
                        {
                            SteelStress = Es * epss;
                        }
                        else if (epss < -epsyd && epss >= -epsuk )
                        {
                            // Mirror of the tensile branch: epss + epsyd is negative, so stress
                            // grows from -fyd toward -StrengthRatio * fyd at -epsuk.
                            SteelStress = -fyd + ((epss + epsyd) * ((StrengthRatio * fyd - fyd) / (epsuk - epsyd)));
                        }
                        else
                        {
                            // Strains beyond ±epsuk give zero stress.
                            SteelStress = 0;
                        }

                        break;
                    }
            }


        }

        /// <summary>
        /// Writes ConcreteStress for strain epss, compression negative, using values set by
        /// MetBeton. Tensile strains and strains past the chosen ultimate limit give 0, and an
        /// unmatched ss leaves ConcreteStress unchanged.
        /// </summary>
        public void PracDiagramBeton (string ss, double epss)
        {
            {
                // Curve-shape factors from the mean (Ecm, fcm) and design (Ecd, fcd) values; for
                // C30/37 ConcreteFactor = 1.05 * 32.8 million * 0.0022 / 38000 ≈ 2.0. They are
                // recomputed on each call, so they follow the latest MetBeton results.
                ConcreteFactor = 1.05 * Ecm * -epsc1 / fcm;
                ConcreteFactorDesign = 1.05 * Ecd * -epsc1 / fcd;
            }
            switch (ss)
            {
                case ("Pre analýzu"):
                    {
                        // With η = epss / epsc1 and k = ConcreteFactor the stress is -fcm (kη -
                        // η²) / (1 + (k - 2)η); at epss = epsc1, η = 1 gives exactly -fcm, the
                        // peak, and the curve then falls off until epscu1.
                        if (epss <= 0 && epss >= epscu1)
                        { ConcreteStress = -fcm *((( ConcreteFactor * epss / epsc1) - Math.Pow((epss / epsc1), 2)) / (1 + (ConcreteFactor - 2) * (epss/epsc1))); }
                        else
                        { ConcreteStress = 0; }
                        break;
                    }
                // Curved up to epsc2, then held at -fcd down to epscu2.
                case ("Para-obdĺžnik"):
                    {
                        // Parabolic part with exponent 2 up to C50/60, so at epss = epsc2 / 2 the
                        // stress is -fcd * (1 - 0.25) = -0.75 fcd; above it the exponent is smaller.
                        if (epss <= 0 && epss >= epsc2)
                        { ConcreteStress = -fcd * (1 - Math.Pow((1 - Math.Abs(epss) / (-epsc2)), ParabolaExponent)); }
                        else if (epss < epsc2 && epss >= epscu2)
                        { ConcreteStress = -fcd; }
                        else
                        { ConcreteStress = 0; }
                        break;
                    }
                case ("Lin-obdĺžnik"):
                    {
                        // Rises linearly to -fcd at epsc3, then stays at -fcd down to epscu3; for
                        // C30/37 an epss of -0.000875 is half of epsc3 and gives -0.5 fcd. At epss
                        // = epsc3 both branches give -fcd.
                        if (epss <= 0 && epss >= epsc3)
                        { ConcreteStress = -fcd * (Math.Abs(epss) / -epsc3); }
                        else if (epss <= epsc3 && epss >= epscu3)
                        { ConcreteStress = -fcd; }
                        else
                        { ConcreteStress = 0; }
                        break;
                    }
                case ("Návrh-analýza"):
                    {
                        // Same curve as Pre analýzu but built from fcd and ConcreteFactorDesign,
                        // so its peak at epsc1 is -fcd.
                        if (epss <= 0 && epss >= epscu1)
                        { ConcreteStress = -fcd *((( ConcreteFactorDesign * epss / epsc1) - Math.Pow((epss / epsc1), 2)) / (1 + (ConcreteFactorDesign - 2) * (epss/epsc1))); }
                        else
                        { ConcreteStress = 0; }
                        break;
                    }
            }
        }
    }
}
