/*
 * Checks a rectangular or circular reinforced concrete column section under axial force and
 * biaxial bending by raising the load in steps until the most compressed strain passes a limit.
 * button1_Click reads materials, geometry and bars from the window and builds the grid and
 * Gauss-point tables. It passes them to cyklusA3w, whose steps call NewtonGauss, which repeats
 * NewGaussD1 to solve for three corner strains. Each step is stored as a 13-value record in NEdk,
 * which Triedenie splits into columns for the display and the slider. ZapisovacPrierez appends a
 * shown result to parallel lists that the save handlers write as a text report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;



namespace Beton
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //GLOBALNE PREMENNE

        double Ecm, Ecd, gamaS, gamaC, alfacc, fck, fcd, fcm, epsc1, epsc2, epsc3, epscu1, epscu2, epscu3, fyk, fyd, sigc, sigo, epsyd, Es, epsuk, k, k1, k1d, n, Deltaz, Deltay;
        /// <summary>
        /// sigc1 to sigc4 hold the four concrete stresses of the step on show and are set by
        /// button1_Click or slider1_ValueChanged. epsymax and epsymin are that step's extreme bar
        /// strains, which zapisat_Click passes on. The remaining fields hold the eccentricity,
        /// moment-step, curvature-factor and buckling-length inputs that button1_Click reads and
        /// hands to cyklusA3w.
        /// </summary>
        double sigc1, sigc2, sigc3, sigc4, epsymax, epsymin, e0z, e2z, e0y, e2y, DeltaM, c0z, c0y, l0z, l0y;
        /// <summary>
        /// Hold the four rounded values of the step on show: stresses divided by 1000 here and
        /// strains in epsArrayWrite. Both stay null until button1_Click or the slider fills them.
        /// ZapisovacPrierez unboxes them into sigcWrite and epsh0Write.
        /// </summary>
        ArrayList sigcArrayWrite;
        ArrayList epsArrayWrite;
        int PomDeltaz, PomDeltay;

        /// <summary>
        /// Each save adds four entries to these lists, so ulozitDokument_Click finds the values of
        /// saved element i at indexes 4i to 4i + 3.
        /// </summary>
        List<double> epsh0Write = new List<double>();
        List<double> sigcWrite = new List<double>();
        /// <summary>
        /// These List fields, down to NRdminList, are parallel, except for NEdk and the bar-row
        /// lists. Each ZapisovacPrierez call adds exactly one entry to each, so index i describes
        /// the i-th saved element in both report writers.
        /// </summary>
        List<double> epsymaxList = new List<double>();
        List<double> epsyminList = new List<double>();
        List<double> sigsmaxList = new List<double>();
        List<double> sigsminList = new List<double>();
        List<double> NEdList = new List<double>();
        List<double> MEdzList = new List<double>();
        List<double> MEdyList = new List<double>();
        List<double> OcelVyuzitieList = new List<double>();
        List<double> BetonVyuzitieList = new List<double>();

        List<string> NazovList = new List<string>();
        List<string> bList = new List<string>();
        List<double> hList = new List<double>();
        List<double> fcdList = new List<double>();
        List<double> fydList = new List<double>();
        List<string> PosudokList = new List<string>();

        List<string> tvarList = new List<string>();

        List<double> krokList = new List<double>();

        List<double> lcrzList = new List<double>();
        List<double> lcryList = new List<double>();
        List<double> ezList = new List<double>();
        List<double> eyList = new List<double>();
        List<double> czList = new List<double>();
        List<double> cyList = new List<double>();
        /// <summary>
        /// Flat buffer of load-step records from cyklusA3w, 13 doubles per step in the field order
        /// listed at Triedenie. button1_Click clears it before each run, and slider1_ValueChanged
        /// does nothing while it is empty.
        /// </summary>
        List<double> NEdk = new List<double>();

        /// <summary>
        /// Bar rows of all saved elements, laid end to end. Each save appends the grid's rows here
        /// and appends that row count to tabpocet. vysledok_Click finds each element's slice
        /// through the running sums of tabpocet.
        /// </summary>
        List<double> priemery = new List<double>();
        List<double> rady = new List<double>();
        List<double> vzdialenosti = new List<double>();
        List<int> tabpocet = new List<int>();

        List<double> FikruhList = new List<double>();
        List<double> pocetkruhList = new List<double>();
        List<double> NRdminList = new List<double>();

        /// <summary>
        /// Backing list of dataGrid1, so grid edits land in these User objects. Several methods
        /// cast ItemsSource back to List&lt;User&gt;, so the grid source must stay this type.
        /// </summary>
        List<User> users = new List<User>();
        List<User> kruhusers = new List<User>();

        public MainWindow()
        {
            InitializeComponent();

            // Circle-only inputs start hidden. listBox1_SelectionChanged shows them when "kruh" is
            // picked.
            priemerKruhBox.Visibility = Visibility.Hidden;
            pocetKruhBox.Visibility = Visibility.Hidden;
            label4.Visibility = Visibility.Hidden;
            label15.Visibility = Visibility.Hidden;
            label25.Visibility = Visibility.Hidden;

            // Default reinforcement: two rows of two 14 mm bars, 35 mm and 365 mm from the edge at
            // z = −h/2. For a 0.4 m deep section, Metzss turns these into z = −0.165 m and +0.165
            // m.
            users.Add(new User() { Rad = "Spodný", Počet = 2, Priemer = 14, Vzdialenosť = 35 });
            users.Add(new User() { Rad = "Horný", Počet = 2, Priemer = 14, Vzdialenosť = 365 });

            // Leading zero, so vysledok_Click can read tabpocet[i + 1] for element i. Because
            // every save adds one entry here and one to each report list, tabpocet holds one entry
            // more than they do.
            tabpocet.Add(0);

            // The grid shows and edits this list in place. PoleMetPocet and the other readers
            // leave out the grid's last item when they walk it.
            dataGrid1.ItemsSource = users;
        }

        private void BetonBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Writes every saved element to a file the user picks. Each entry has geometry, buckling
        /// data, reinforcement, the resistance NRdmin, the loads of the shown step, the
        /// utilisations and the verdict with the ratio NRdmin/NEd. Cancelling the dialog writes
        /// nothing, and an existing file is replaced after the overwrite prompt.
        /// </summary>
        public void vysledok_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "doc";
            saveFileDialog.AddExtension = true;
            saveFileDialog.FileName = "Dokument";
            saveFileDialog.InitialDirectory = "C:\\Vaio\\Pokus dokumenty";
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.Title = "Uložiť dokument";
            saveFileDialog.ValidateNames = true;

            // ShowDialog returns a nullable bool; only an explicit true goes on to write.
            if (saveFileDialog.ShowDialog() == true)
            {
                using (StreamWriter objstrmWriter = new StreamWriter(saveFileDialog.FileName))
                {
                    objstrmWriter.WriteLine("Posúdenie železobetónového stĺpa");

                    // The element count comes from NEdList. The other report lists get their entry
                    // in the same ZapisovacPrierez call, so each is at least this long.
                    int pom = NEdList.Count;
                    int TabZac = 0;
                    int TabKon = 0;
                    for (int i = 0; i < pom; i++)
                    {
                        objstrmWriter.WriteLine("Názov prvku: {0}", NazovList[i]);
                        objstrmWriter.WriteLine("Geometria prierezu: {2}   {0}/{1} mm", bList[i], hList[i], tvarList[i]);
                        objstrmWriter.WriteLine("Materiálové charakteristiky: fcd={0} MPa , fyd={1} MPa", fcdList[i], fydList[i]);

                        objstrmWriter.WriteLine("Geometria a zaťaženie stĺpa");
                        objstrmWriter.WriteLine("lcrz={0}m  , lcry={1}m   - vzperné dĺžky stĺpa", lcrzList[i], lcryList[i]);
                        objstrmWriter.WriteLine("e0z ={0}m, e0y ={1}m - excentricity prvého rádu", ezList[i], eyList[i]);
                        objstrmWriter.WriteLine("cz  ={0} , cy  ={1}   - súčinitele rozdelenia krivosti", czList[i], cyList[i]);

                        objstrmWriter.WriteLine("Výstuž stĺpa");
                        // Running offsets into the flat bar lists. With tabpocet = [0, 2, 3],
                        // element 0 prints rows 0–1 (TabZac 0, TabKon 2). Element 1 prints rows
                        // 2–4 (TabZac 2, TabKon 5).
                        TabZac = tabpocet[i] + TabZac;
                        TabKon = tabpocet[i + 1] + TabZac;

                        // Rectangles list their bar rows. Any other shape prints the ring bar
                        // diameter and count instead, but its grid rows were still stored and
                        // still move TabZac forward.
                        if (tvarList[i] == "obdĺžnik" )
                        {
                            for (int j = TabZac; j < TabKon; j++)
                            {
                                objstrmWriter.WriteLine("Priemer {0}, Počet v rade {1}, Vzdialenosť radu od spd. hrany {2}", priemery[j], rady[j], vzdialenosti[j]);
                            }
                        }


                        else
                        {
                            objstrmWriter.WriteLine("Priemer výstuže {0}mm, Počet v kruhu {1} ", FikruhList[i], pocetkruhList[i]);
                        }
                        objstrmWriter.WriteLine("Odolnosť stĺpa NRdmin={0}kN", NRdminList[i]);
                        objstrmWriter.WriteLine("Vnútorné sily v stĺpe v kroku {0}", krokList[i]);
                        objstrmWriter.Write("NEd= {0} kN ,", NEdList[i]);
                        // MEdzList holds the negated box value, so negating it again prints the
                        // moment with the sign it had on screen.
                        objstrmWriter.Write("MEdz= {0} kNm ,", -MEdzList[i]);
                        objstrmWriter.WriteLine("MEdy= {0} kNm", MEdyList[i]);


                        objstrmWriter.Write("Využitie výstuže na {0} %      ", OcelVyuzitieList[i]);
                        objstrmWriter.WriteLine("Využitie betónu na {0} %    ", BetonVyuzitieList[i]);
                        // Safety factor. Both forces are compressive and so negative: NRdmin =
                        // −1500 and NEd = −1200 print 1.25. An NEd of 0 gives an infinite or NaN
                        // ratio.
                        objstrmWriter.WriteLine("Železobetónový stĺp {0} so súčiniteľom spoľahlivosti {1}", PosudokList[i], Math.Round(NRdminList[i] / NEdList[i], 2));
 
                        objstrmWriter.WriteLine("");
                    }

                    // Pauses the UI thread for one second. The file stays open until the message
                    // box is closed and the using block ends.
                    System.Threading.Thread.Sleep(1000);
                    MessageBox.Show("Dokument bol uložený", "Save");
                }
            }
        }

        /// <summary>
        /// Concrete stress for strain epss under the diagram named ss, with compression negative.
        /// Positive (tensile) strain gives 0 in every case. The result is also kept in the field
        /// sigc, so a diagram name that matches no case returns whatever sigc held before.
        /// </summary>
        private double sigcMet(string ss, double epss)
        {

            switch (ss)
            {
                case "Pre analýzu":
                    // Curve built from fcm and the shape factor k1 set in button1_Click, down to
                    // epscu1. Past epscu1 the stress becomes −fcm·(1 + |ε|), slightly beyond fcm.
                    // Both strains are negative in compression, so epss/epsc1 is positive.
                    if (epss <= 0 && epss >= epscu1) sigc = -fcm * (((k1 * epss / epsc1) - Math.Pow((epss / epsc1), 2)) / (1 + (k1 - 2) * (epss / epsc1)));
                    else if (epss <= epscu1) sigc = -fcm * (1 + Math.Abs(epss));
                    else sigc = 0;
                    break;

                case "Para-obdĺžnik":
                    // Parabola down to epsc2, then the plateau −fcd down to epscu2, then −fcd·(1 +
                    // |ε|) beyond it. Example with n = 2, epsc2 = −0.002, fcd = 20000 and epss =
                    // −0.001: 1 − 0.001/0.002 = 0.5, and 0.5² = 0.25, so sigc = −20000·0.75 =
                    // −15000.
                    if (epss <= 0 && epss >= epsc2) sigc = -fcd * (1 - Math.Pow((1 - Math.Abs(epss) / -epsc2), n));
                    else if (epss < epsc2 && epss >= epscu2) sigc = (-fcd) * (1);
                    else if (epss <= epscu2) sigc = (-fcd) * (1 + Math.Abs(epss));
                    else sigc = 0;
                    break;

                case "Lin-obdĺžnik":
                    // Straight line to −fcd at epsc3, then −fcd·(1 + |ε|) down to epscu3. Strain
                    // more negative than epscu3 falls to the last branch and gives 0. With epsc3 =
                    // −0.00175, a strain of −0.000875 gives −fcd/2.
                    if (epss <= 0 && epss >= epsc3) sigc = -fcd * (Math.Abs(epss) / -epsc3);
                    else if (epss <= epsc3 && epss >= epscu3) sigc = (-fcd) * (1 + Math.Abs(epss));
                    else sigc = 0;
                    break;

                case "Návrh-analýza":
                    // Same curve as "Pre analýzu", but scaled by the design strength fcd and using
                    // the design shape factor k1d.
                    if (epss <= 0 && epss >= epscu1) sigc = -fcd * (((k1d * epss / epsc1) - Math.Pow((epss / epsc1), 2)) / (1 + (k1d - 2) * (epss / epsc1)));
                    else if (epss <= epscu1) sigc = -fcd * (1 + Math.Abs(epss));
                    else sigc = 0;
                    break;

            }
            return sigc;
        }

        /// <summary>
        /// Reinforcement stress for strain epss under the steel diagram named ss2, with tension
        /// positive. Like sigcMet, it stores the value in a field, sigo, which an unmatched name
        /// returns unchanged.
        /// </summary>
        private double sigoMet(string ss2, double epss)
        {
            switch (ss2)
            {
                case "S vodorovnou vetvou":
                    // Elastic up to ±epsyd, then constant at ±fyd. With Es = 200e6 and epsyd =
                    // 0.002, a strain of 0.001 gives 200000 and −0.005 gives −fyd.
                    if (Math.Abs(epss) <= epsyd) sigo = Es * epss;
                    else sigo = fyd * Math.Sign(epss);
                    break;

                case "Bez vodorovnej vetvy":
                    // Bilinear with hardening: from epsyd to epsuk the stress rises from fyd with
                    // slope (k·fyd − fyd)/(epsuk − epsyd) and reaches k·fyd at epsuk. Compression
                    // mirrors this from −fyd and reaches −k·fyd at −epsuk. Tension past epsuk
                    // stays on the same line, while compression beyond −epsuk gives 0.
                    if (epss <= epsuk && epss >= epsyd) sigo = fyd + ((epss - epsyd) * (k * fyd - fyd) / (epsuk - epsyd));
                    else if (epss <= epsyd && epss >= -epsyd) sigo = Es * epss;
                    else if (epss < -epsyd && epss >= -epsuk) sigo = -fyd + ((epss + epsyd) * (k * fyd - fyd) / (epsuk - epsyd));
                    else if (epss >= epsuk) sigo = fyd * Math.Sign(epss) + ((epss - epsyd) * (k * fyd - fyd) / (epsuk - epsyd));
                    else if (epss >= epsuk) sigo = fyd * Math.Sign(epss) + ((epss - epsyd) * (k * fyd - fyd) / (epsuk - epsyd));
                    else sigo = 0;
                    break;



            }
            return sigo;

        }

        //Tabulka pre odsadzovanie bodov osky z
        private double[,] ZZ(double h, double Deltz, int PomDeltaz, int PomDeltay)
        {
            // Cell-centre z for each cell, repeated along cy. Index 0 in each dimension stays 0
            // because the loops run from 1 to Pom. Example: PomDeltaz = 4 and Deltz = 0.1 give
            // −0.15, −0.05, 0.05 and 0.15.
            double[,] zz = new double[PomDeltaz + 1, PomDeltay + 1];


            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    // Cell centres about the section centre, for an odd cell count too.
                    zz[cz, cy] = (cz - ((PomDeltaz) / 2.0 + 0.5)) * Deltz;
                }
            }
            return zz;
        }

        //Tabulka pre odsadzovanie bodov osky y
        private double[,] YY(double b, double Delty, int PomDeltaz, int PomDeltay)
        {
            // Same as ZZ but along y, driven by cy: PomDeltay = 3 and Delty = 0.1 give −0.1, 0 and
            // 0.1.
            double[,] yy = new double[PomDeltaz + 1, PomDeltay + 1];
            //Orientaovane body pre y
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    yy[cz, cy] = (cy - ((PomDeltay) / 2.0 + 0.5)) * Delty;
                }
            }
            return yy;
        }

        //Tabulka OBD
        private double[,] OBD(int PomDeltaz, int PomDeltay, double Delty, double Deltz)
        {
            //oznacenie oblasti , 0 a 1
            double[,] OBD = new double[PomDeltaz + 1, PomDeltay + 1];
            // Section mask: 1 marks a cell inside the section and 0 one outside. Each concrete
            // integral in NewGaussD1 goes through it, because every Gauss table is multiplied by
            // it. The circle test uses hBox as the diameter, and a shape string other than the two
            // leaves the mask all zero.
            double h = MetDouble(hBox.Text);
            ListBoxItem oBox = listBox1.SelectedItem as ListBoxItem;
            string tvar = oBox.Content.ToString();
            if (tvar == "obdĺžnik")
            {
                for (int i = 1; i < PomDeltaz + 1; i++)
                {
                    for (int j = 1; j < PomDeltay + 1; j++)
                    {
                        OBD[i, j] = 1;
                    }
                }
            }
            else if (tvar == "kruh")
            {
                double r;
                double[,] rydx = new double[PomDeltaz + 1, PomDeltay + 1];
                double[,] rzdx = new double[PomDeltaz + 1, PomDeltay + 1];
                for (int i = 1; i < PomDeltaz + 1; i++)
                {
                    for (int j = 1; j < PomDeltay + 1; j++)
                    {
                        rydx[i, j] = (j - (PomDeltay / 2.0 + 0.5)) * Delty;
                        rzdx[i, j] = (i - (PomDeltaz / 2.0 + 0.5)) * Deltz;
                        r = Math.Sqrt(Math.Pow(rydx[i, j], 2) + Math.Pow(rzdx[i, j], 2));
                        // A cell belongs to the circle when its centre lies strictly inside radius
                        // h/2. With h = 0.4 and 0.1 m cells, the corner cell centred at (0.15,
                        // 0.15) has r ≈ 0.212 and is left out.
                        if (r < h * 0.5) OBD[i, j] = 1;
                        else OBD[i, j] = 0;
                    }
                }
            }

            return OBD;
        }

        //plocha
        private double Ac(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            // Masked area: the number of cells inside the section times Deltz·Delty. A 4 × 4 grid
            // of 0.1 m cells on a rectangle gives 16 · 0.01 = 0.16 m².
            double Ac = 0;
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    Ac = Ac + OBD[cz, cy] * Deltz * Delty;
                }
            }
            return Ac;
        }

        //zz respektive yydx*  z1  y1
        private double[,] Gaussyy(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            // Lower y edge of each cell, zeroed outside the mask. Cell cy spans from (cy − 1 −
            // Pom/2)·Delty to (cy − Pom/2)·Delty, so with PomDeltay = 4 and Delty = 0.1, cell 1
            // gives −0.2.
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    suradnice[cz, cy] = (cy - ((PomDeltay) / 2.0 + 1)) * Delty * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        //zz respektive yydx* +1 z1*y1
        private double[,] Gaussy1(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            // Upper y edge of each cell, zeroed outside the mask. Subtracting Gaussyy gives Delty
            // inside the section and 0 outside, which NewGaussD1 uses as the cell width.
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    suradnice[cz, cy] = (cy + 1 - ((PomDeltay) / 2.0 + 1)) * Delty * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        //zz respektive yydx*  z1  y1
        private double[,] Gausszz(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            // Lower z edge of each cell, zeroed outside the mask; the z counterpart of Gaussyy.
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    suradnice[cz, cy] = (cz - ((PomDeltaz) / 2.0 + 1)) * Deltz * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        //zz respektive yydx* + 1 z1*y1
        private double[,] Gaussz1(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            // Upper z edge of each cell. Gaussz1 − Gausszz is Deltz inside the mask and 0 outside.
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    suradnice[cz, cy] = (cz + 1 - ((PomDeltaz) / 2.0 + 1)) * Deltz * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        private double[,] Gaussyy0(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            // Cell midpoint plus half the cell width times √(3/5): the outer point of three-point
            // Gauss–Legendre quadrature, whose weights 5/9, 8/9 and 5/9 are applied in NewGaussD1.
            // For a cell from 0 to 0.1 this gives 0.05 + 0.05·0.7746 ≈ 0.0887.
            double GaussPoint = 0.77459666924;
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] ydx_1 = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] ydx0 = new double[PomDeltaz + 1, PomDeltay + 1];

            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    ydx0[cz, cy] = (cy - ((PomDeltay) / 2.0 + 1)) * Delty;
                    ydx_1[cz, cy] = (cy + 1 - ((PomDeltay) / 2.0 + 1)) * Delty;
                    suradnice[cz, cy] = (((ydx0[cz, cy] + ydx_1[cz, cy]) / 2.0 + (ydx_1[cz, cy] - ydx0[cz, cy]) / 2.0 * GaussPoint)) * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        private double[,] Gaussyy1(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] yydx = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] yydx_1 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    yydx_1[cz, cy] = (cy - ((PomDeltay) / 2.0 + 1)) * Delty;
                    yydx[cz, cy] = (cy + 1 - ((PomDeltay) / 2.0 + 1)) * Delty;
                    // Cell midpoint in y, the middle Gauss point. NewGaussD1 also uses it as the
                    // lever arm for My and to evaluate the strain derivatives.
                    suradnice[cz, cy] = ((yydx_1[cz, cy] + yydx[cz, cy]) / 2.0) * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        private double[,] Gaussyy2(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            // Lower Gauss point in y: Gaussyy0 with the offset reversed, ≈ 0.0113 for a cell from
            // 0 to 0.1.
            double GaussPoint = -0.77459666924;
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] ydx_1 = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] ydx0 = new double[PomDeltaz + 1, PomDeltay + 1];

            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    ydx0[cz, cy] = (cy - ((PomDeltay) / 2.0 + 1)) * Delty;
                    ydx_1[cz, cy] = (cy + 1 - ((PomDeltay) / 2.0 + 1)) * Delty;
                    suradnice[cz, cy] = (((ydx0[cz, cy] + ydx_1[cz, cy]) / 2.0 + (ydx_1[cz, cy] - ydx0[cz, cy]) / 2.0 * GaussPoint)) * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        /// <summary>
        /// z counterparts of the three y points: Gausszz0 is the upper point, Gausszz1 the midpoint
        /// and Gausszz2 the lower point. NewGaussD1 pairs upper with upper and lower with lower, so
        /// each cell's three samples lie on its diagonal rather than on a 3 × 3 pattern.
        /// </summary>
        private double[,] Gausszz0(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            double GaussPoint = 0.77459666924;
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] yydx_1 = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] yydx0 = new double[PomDeltaz + 1, PomDeltay + 1];

            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    yydx0[cz, cy] = (cz - ((PomDeltaz) / 2.0 + 1)) * Deltz;
                    yydx_1[cz, cy] = (cz + 1 - ((PomDeltaz) / 2.0 + 1)) * Deltz;
                    suradnice[cz, cy] = (((yydx0[cz, cy] + yydx_1[cz, cy]) / 2.0 + (yydx_1[cz, cy] - yydx0[cz, cy]) / 2.0 * GaussPoint)) * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        private double[,] Gausszz1(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] yydx = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] yydx_1 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    yydx_1[cz, cy] = (cz - ((PomDeltaz) / 2.0 + 1)) * Deltz;
                    yydx[cz, cy] = (cz + 1 - ((PomDeltaz) / 2.0 + 1)) * Deltz;
                    suradnice[cz, cy] = ((yydx_1[cz, cy] + yydx[cz, cy]) / 2.0) * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        private double[,] Gausszz2(double h, double b, double Deltz, double Delty, int PomDeltaz, int PomDeltay, double[,] OBD)
        {
            double GaussPoint = -0.77459666924;
            double[,] suradnice = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] yydx_1 = new double[PomDeltaz + 1, PomDeltay + 1];
            double[,] yydx0 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    yydx0[cz, cy] = (cz - ((PomDeltaz) / 2.0 + 1)) * Deltz;
                    yydx_1[cz, cy] = (cz + 1 - ((PomDeltaz) / 2.0 + 1)) * Deltz;
                    suradnice[cz, cy] = (((yydx0[cz, cy] + yydx_1[cz, cy]) / 2.0 + (yydx_1[cz, cy] - yydx0[cz, cy]) / 2.0 * GaussPoint)) * OBD[cz, cy];
                }
            }
            return suradnice;
        }

        /// <summary>
        /// Builds one Newton step's data for the strain plane given by eps0, epsb and epsh. It
        /// returns the three residuals (internal minus applied N, My and Mz) and the inverse of
        /// their Jacobian, so NewtonGauss updates the strains without solving a system. The plane
        /// is ε(y, z) = eps0 + (b/2 − y)(epsb − eps0)/b + (h/2 − z)(epsh − eps0)/h, with b the y
        /// extent and h the z extent. So eps0 is the strain at corner (b/2, h/2), epsb at (−b/2,
        /// h/2) and epsh at (b/2, −h/2).
        /// </summary>
        private double[] NewGaussD1(double eps0, double epsh, double epsb, double h, double b, double NEd, double MEdz, double MEdy, double Deltz, double Delty, double[,] yyg, double[,] y1, double[,] yy0, double[,] yy1, double[,] yy2, double[,] zz0, double[,] zz1, double[,] zz2, double[,] zzg, double[,] z1, double[] zzs1, double[] yys1, double[] AS, string diagramB, string diagramO, double gamaC, double alfacc, double fck, double fcd, double fcm, double epsc1, double epsc2, double epsc3, double epscu1, double epscu2, double epscu3, double Ecm, double k1, double fyk, double gamaS, double fyd, double epsyd, double Es, double epsuk, double k, double k1d)
        {
            // Arrays are sized by the fields PomDeltaz and PomDeltay, not by the tables passed in.
            // Those tables must come from the same counts that button1_Click stored in the fields.
            double[,] epsz0 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    // Strain at each cell's upper Gauss point. Cells outside the mask have
                    // coordinates 0 and get the centre strain, which drops out later because their
                    // width factor is 0.
                    epsz0[cz, cy] = +eps0 + (((b / 2) - (yy0[cz, cy])) * (epsb - eps0) / (b)) + (((h / 2) - (zz0[cz, cy])) * (epsh - eps0) / (h));
                }
            }

            double[,] epszz1 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    epszz1[cz, cy] = +eps0 + (((b / 2) - (yy1[cz, cy])) * (epsb - eps0) / (b)) + (((h / 2) - (zz1[cz, cy])) * (epsh - eps0) / (h));
                }
            }

            double[,] epszz2 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    epszz2[cz, cy] = +eps0 + (((b / 2) - (yy2[cz, cy])) * (epsb - eps0) / (b)) + (((h / 2) - (zz2[cz, cy])) * (epsh - eps0) / (h));
                }
            }

            // Concrete stress at the three Gauss points of every cell, through sigcMet with the
            // chosen diagram.
            double[,] MAINC = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    MAINC[cz, cy] = sigcMet(diagramB, epsz0[cz, cy]);
                }
            }

            double[,] pom2 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    pom2[cz, cy] = sigcMet(diagramB, epszz1[cz, cy]);
                }
            }

            double[,] pom3 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    pom3[cz, cy] = sigcMet(diagramB, epszz2[cz, cy]);
                }
            }

            // Integrates concrete stress. Each cell contributes its width (Delty inside the mask)
            // × Deltz/2 × the weighted sum with 5/9, 8/9 and 5/9. The weights add to 2, so a
            // uniform stress σ on a 0.1 × 0.1 cell contributes 0.01·σ. The moment sums also
            // multiply by the centre coordinate, zz1 for Mz and yy1 for My. The Mz sum takes its
            // width from the z edges times Delty, which is the same area.
            double XINTSIG = 0, XINTSIGZ = 0, XINTSIGY = 0;
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    XINTSIG = +(y1[cz, cy] - yyg[cz, cy]) * Deltz / 2 * (5 / 9.0 * MAINC[cz, cy] + 8 / 9.0 * pom2[cz, cy] + 5 / 9.0 * pom3[cz, cy]) + XINTSIG;
                    XINTSIGZ = +(z1[cz, cy] - zzg[cz, cy]) * Delty / 2 * (5 / 9.0 * MAINC[cz, cy] + 8 / 9.0 * pom2[cz, cy] + 5 / 9.0 * pom3[cz, cy]) * zz1[cz, cy] + XINTSIGZ;
                    XINTSIGY = (y1[cz, cy] - yyg[cz, cy]) * Deltz / 2 * (5 / 9.0 * MAINC[cz, cy] + 8 / 9.0 * pom2[cz, cy] + 5 / 9.0 * pom3[cz, cy]) * yy1[cz, cy] + XINTSIGY;
                }
            }

            // m is the bar count; AS, yys1 and zzs1 must share this length and order.
            int m = yys1.Length;

            double[] pom = new double[m];
            double[] sigoMinusSigc = new double[m];

            double MzOcel = 0;
            double NOcel = 0, MyOcel = 0;

            for (int j = 0; j < m; j++)
            {
                // Strain at bar j from the same plane. The concrete stress at that point is
                // subtracted, because the cell integrals already count concrete over the bar's
                // area.
                pom[j] = eps0 + (((b / 2) - (yys1[j])) * ((epsb - eps0) / b)) + (((h / 2) - (zzs1[j])) * ((epsh - eps0) / h));
                sigoMinusSigc[j] = (sigoMet(diagramO, pom[j])) - (sigcMet(diagramB, pom[j]));

                NOcel = (AS[j] * sigoMinusSigc[j]) + NOcel;
                MzOcel = (AS[j] * sigoMinusSigc[j] * zzs1[j]) + MzOcel;
                MyOcel = (AS[j] * sigoMinusSigc[j] * yys1[j]) + MyOcel;
            }

            // Residuals: internal force minus applied load, which NewtonGauss drives toward zero
            // for N, My and Mz together.
            double Fx1 = XINTSIG + NOcel - NEd;
            double Fx1y = XINTSIGY + MyOcel - MEdy;
            double Fx1z = XINTSIGZ + MzOcel - MEdz;


            // Tangent dσc/dε at the three Gauss points, matching the branch sigcMet uses. It is 0
            // on the other branches: past the limit strain, in tension, or on the plateau. The
            // strains are recomputed here with the same plane formula.
            double[,] POMPOM66 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    epsz0[cz, cy] = +eps0 + (((b / 2) - (yy0[cz, cy])) * (epsb - eps0) / (b)) + (((h / 2) - (zz0[cz, cy])) * (epsh - eps0) / (h));
                    switch (diagramB)
                    {
                        case "Pre analýzu":
                            // Derivative of the "Pre analýzu" curve. At ε = 0 it equals
                            // −fcm·k1/epsc1, which is positive because epsc1 is negative, and at
                            // the peak strain epsc1 it is 0.
                            if (epsz0[cz, cy] <= 0 && epsz0[cz, cy] >= epscu1) POMPOM66[cz, cy] = -(((-fcm) * (epsz0[cz, cy] - epsc1) * ((epsz0[cz, cy] * k1) - (2 * epsz0[cz, cy]) + (k1 * epsc1)) / (epsc1 * Math.Pow((epsc1 - (2 * epsz0[cz, cy]) + (epsz0[cz, cy] * k1)), 2))));
                            else POMPOM66[cz, cy] = 0;
                            break;

                        case "Para-obdĺžnik":
                            // Derivative of the parabola -fcd(1-(1-ε/εc2)ⁿ).
                            if (epsz0[cz, cy] <= 0 && epsz0[cz, cy] >= epsc2) POMPOM66[cz, cy] = n * fcd * Math.Pow(1 - epsz0[cz, cy] / epsc2, n - 1) / -epsc2;
                            else POMPOM66[cz, cy] = 0;
                            break;

                        case "Lin-obdĺžnik":
                            // Constant slope of the linear branch, −fcd/epsc3, positive because
                            // epsc3 is negative.
                            if (epsz0[cz, cy] <= 0 && epsz0[cz, cy] >= epsc3) POMPOM66[cz, cy] = -((fcd) / epsc3);
                            else POMPOM66[cz, cy] = 0;
                            break;

                        case "Návrh-analýza":
                            if (epsz0[cz, cy] <= 0 && epsz0[cz, cy] >= epscu1) POMPOM66[cz, cy] = -(((-fcd) * (epsz0[cz, cy] - epsc1) * ((epsz0[cz, cy] * k1d) - (2 * epsz0[cz, cy]) + (k1d * epsc1)) / (epsc1 * Math.Pow((epsc1 - (2 * epsz0[cz, cy]) + (epsz0[cz, cy] * k1d)), 2))));
                            else POMPOM66[cz, cy] = 0;
                            break;

                    }
                }
            }

            double[,] POMPOM67 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    epszz1[cz, cy] = eps0 + (((b / 2) - (yy1[cz, cy])) * (epsb - eps0) / (b)) + (((h / 2) - (zz1[cz, cy])) * (epsh - eps0) / (h));
                    switch (diagramB)
                    {
                        case "Pre analýzu":
                            if (epszz1[cz, cy] <= 0 && epszz1[cz, cy] >= epscu1) POMPOM67[cz, cy] = -(((-fcm) * (epszz1[cz, cy] - epsc1) * ((epszz1[cz, cy] * k1) - (2 * epszz1[cz, cy]) + (k1 * epsc1)) / (epsc1 * Math.Pow((epsc1 - (2 * epszz1[cz, cy]) + (epszz1[cz, cy] * k1)), 2))));
                            else POMPOM67[cz, cy] = 0;
                            break;

                        case "Para-obdĺžnik":
                            if (epszz1[cz, cy] <= 0 && epszz1[cz, cy] >= epsc2) POMPOM67[cz, cy] = n * fcd * Math.Pow(1 - epszz1[cz, cy] / epsc2, n - 1) / -epsc2;
                            else POMPOM67[cz, cy] = 0;
                            break;

                        case "Lin-obdĺžnik":
                            if (epszz1[cz, cy] <= 0 && epszz1[cz, cy] >= epsc3) POMPOM67[cz, cy] = -((fcd) / epsc3);
                            else POMPOM67[cz, cy] = 0;
                            break;

                        case "Návrh-analýza":
                            if (epszz1[cz, cy] <= 0 && epszz1[cz, cy] >= epscu1) POMPOM67[cz, cy] = -(((-fcd) * (epszz1[cz, cy] - epsc1) * ((epszz1[cz, cy] * k1d) - (2 * epszz1[cz, cy]) + (k1d * epsc1)) / (epsc1 * Math.Pow((epsc1 - (2 * epszz1[cz, cy]) + (epszz1[cz, cy] * k1d)), 2))));
                            else POMPOM67[cz, cy] = 0;
                            break;

                    }
                }
            }

            double[,] POMPOM68 = new double[PomDeltaz + 1, PomDeltay + 1];
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    epszz2[cz, cy] = eps0 + (((b / 2) - (yy2[cz, cy])) * (epsb - eps0) / (b)) + (((h / 2) - (zz2[cz, cy])) * (epsh - eps0) / (h));
                    switch (diagramB)
                    {
                        case "Pre analýzu":
                            if (epszz2[cz, cy] <= 0 && epszz2[cz, cy] >= epscu1) POMPOM68[cz, cy] = -(((-fcm) * (epszz2[cz, cy] - epsc1) * (epszz2[cz, cy] * k1 - (2 * epszz2[cz, cy]) + (k1 * epsc1)) / (epsc1 * Math.Pow(epsc1 - (2 * epszz2[cz, cy]) + epszz2[cz, cy] * k1, 2))));
                            else POMPOM68[cz, cy] = 0;
                            break;

                        case "Para-obdĺžnik":
                            if (epszz2[cz, cy] <= 0 && epszz2[cz, cy] >= epsc2) POMPOM68[cz, cy] = n * fcd * Math.Pow(1 - epszz2[cz, cy] / epsc2, n - 1) / -epsc2;
                            else POMPOM68[cz, cy] = 0;
                            break;

                        case "Lin-obdĺžnik":
                            if (epszz2[cz, cy] <= 0 && epszz2[cz, cy] >= epsc3) POMPOM68[cz, cy] = -((fcd) / epsc3);
                            else POMPOM68[cz, cy] = 0;
                            break;

                        case "Návrh-analýza":
                            if (epszz2[cz, cy] <= 0 && epszz2[cz, cy] >= epscu1) POMPOM68[cz, cy] = -(((-fcd) * (epszz2[cz, cy] - epsc1) * (epszz2[cz, cy] * k1d - (2 * epszz2[cz, cy]) + (k1d * epsc1)) / (epsc1 * Math.Pow(epsc1 - (2 * epszz2[cz, cy]) + epszz2[cz, cy] * k1d, 2))));
                            else POMPOM68[cz, cy] = 0;
                            break;

                    }
                }
            }

            double[] pom4 = new double[m];

            double f41 = 0;
            double f42 = 0;
            double f43 = 0;
            double f44 = 0;
            double f45 = 0;
            double f46 = 0;
            double f47 = 0;
            double f48 = 0;
            double f49 = 0;

            // Concrete part of the Jacobian. From the strain plane, ∂ε/∂eps0 = 1 + (y − b/2)/b +
            // (z − h/2)/h, ∂ε/∂epsh = −(z − h/2)/h and ∂ε/∂epsb = −(y − b/2)/b, all taken at the
            // cell centre. f41–f43 differentiate N by eps0, epsh and epsb; f44–f46 do the same for
            // Mz (times zz1) and f47–f49 for My (times yy1). Check: at corner (b/2, h/2) the three
            // factors are 1, 0 and 0.
            for (int cz = 1; cz < PomDeltaz + 1; cz++)
            {
                for (int cy = 1; cy < PomDeltay + 1; cy++)
                {
                    f41 = (y1[cz, cy] - yyg[cz, cy]) * Deltz / 2 * ((5 / 9.0 * POMPOM66[cz, cy]) + (8 / 9.0 * POMPOM67[cz, cy]) + (5 / 9.0 * POMPOM68[cz, cy])) * ((yy1[cz, cy] - (b / 2)) / b + (((zz1[cz, cy] - (h / 2)) / h) + 1)) + f41;
                    f42 = (y1[cz, cy] - yyg[cz, cy]) * Deltz / 2 * ((5 / 9.0 * POMPOM66[cz, cy]) + (8 / 9.0 * POMPOM67[cz, cy]) + (5 / 9.0 * POMPOM68[cz, cy])) * (-1 * (zz1[cz, cy] - (h / 2)) / h) + f42;
                    f43 = (y1[cz, cy] - yyg[cz, cy]) * Deltz / 2 * ((5 / 9.0 * POMPOM66[cz, cy]) + (8 / 9.0 * POMPOM67[cz, cy]) + (5 / 9.0 * POMPOM68[cz, cy])) * (-1 * (yy1[cz, cy] - (b / 2)) / (b)) + f43;
                    f44 = (z1[cz, cy] - zzg[cz, cy]) * Delty / 2 * ((5 / 9.0 * POMPOM66[cz, cy]) + (8 / 9.0 * POMPOM67[cz, cy]) + (5 / 9.0 * POMPOM68[cz, cy])) * zz1[cz, cy] * ((yy1[cz, cy] - (b / 2)) / (b) + (((zz1[cz, cy] - (h / 2)) / (h)) + 1)) + f44;
                    f45 = (z1[cz, cy] - zzg[cz, cy]) * Delty / 2 * ((5 / 9.0 * POMPOM66[cz, cy]) + (8 / 9.0 * POMPOM67[cz, cy]) + (5 / 9.0 * POMPOM68[cz, cy])) * zz1[cz, cy] * (-1 * (zz1[cz, cy] - (h / 2)) / h) + f45;
                    f46 = (z1[cz, cy] - zzg[cz, cy]) * Delty / 2 * ((5 / 9.0 * POMPOM66[cz, cy]) + (8 / 9.0 * POMPOM67[cz, cy]) + (5 / 9.0 * POMPOM68[cz, cy])) * zz1[cz, cy] * (-1 * (yy1[cz, cy] - (b / 2)) / (b)) + f46;
                    f47 = (y1[cz, cy] - yyg[cz, cy]) * Deltz / 2 * ((5 / 9.0 * POMPOM66[cz, cy]) + (8 / 9.0 * POMPOM67[cz, cy]) + (5 / 9.0 * POMPOM68[cz, cy])) * yy1[cz, cy] * ((yy1[cz, cy] - (b / 2)) / (b) + (((zz1[cz, cy] - (h / 2)) / (h)) + 1)) + f47;
                    f48 = (y1[cz, cy] - yyg[cz, cy]) * Deltz / 2 * ((5 / 9.0 * POMPOM66[cz, cy]) + (8 / 9.0 * POMPOM67[cz, cy]) + (5 / 9.0 * POMPOM68[cz, cy])) * yy1[cz, cy] * (-1 * (zz1[cz, cy] - (h / 2)) / h) + f48;
                    f49 = (y1[cz, cy] - yyg[cz, cy]) * Deltz / 2 * ((5 / 9.0 * POMPOM66[cz, cy]) + (8 / 9.0 * POMPOM67[cz, cy]) + (5 / 9.0 * POMPOM68[cz, cy])) * yy1[cz, cy] * (-1 * ((yy1[cz, cy]) - (b / 2)) / b) + f49;
                }
            }


            // Bar part of the Jacobian: pom4 is d(σs − σc)/dε at bar j for the chosen pair of
            // diagrams. In compression its test uses only the concrete limits and combines Es with
            // the concrete tangent. For positive strain up to epsyd it is the steel slope alone,
            // since concrete carries no tension. Otherwise it is 0, and a strain of exactly 0 also
            // gives 0 because both tests need a non-zero strain.
            for (int j = 0; j < m; j++)
            {
                pom[j] = eps0 + (((b / 2) - (yys1[j])) * ((epsb - eps0) / b)) + (((h / 2) - (zzs1[j])) * ((epsh - eps0) / h));
                switch (diagramB)
                {
                    case "Pre analýzu":
                        switch (diagramO)
                        {
                            case "S vodorovnou vetvou":
                                if (pom[j] < 0 && pom[j] <= 0 && pom[j] >= epscu1) pom4[j] = ((Es) - (fcm * (pom[j] - epsc1) * ((pom[j] * k1) - (2 * pom[j]) + (k1 * epsc1)) / (epsc1 * Math.Pow((epsc1 - (2 * pom[j]) + (pom[j] * k1)), 2))));
                                else if (pom[j] > 0 && pom[j] <= epsyd && pom[j] >= -epsyd) pom4[j] = Es;
                                else pom4[j] = 0;
                                break;

                            case "Bez vodorovnej vetvy":
                                // "Bez vodorovnej vetvy" adds (fyd − k·fyd)/(epsuk − epsyd) to Es
                                // in compression and subtracts it for positive strain.
                                if (pom[j] < 0 && pom[j] <= 0 && pom[j] >= epscu1) pom4[j] = ((Es) + ((fyd - fyd * k) / (epsuk - epsyd)) - ((fcm * (pom[j] - epsc1) * ((pom[j] * k1) - (2 * pom[j]) + (k1 * epsc1)) / (epsc1 * Math.Pow((epsc1 - (2 * pom[j]) + (pom[j] * k1)), 2)))));
                                else if (pom[j] > 0 && pom[j] <= epsyd && pom[j] >= -epsyd) pom4[j] = ((Es) - ((fyd - fyd * k) / (epsuk - epsyd)));
                                else pom4[j] = 0;
                                break;
                        }
                        break;

                    case "Para-obdĺžnik":
                        switch (diagramO)
                        {
                            case "S vodorovnou vetvou":
                                if (pom[j] < 0 && pom[j] <= 0 && pom[j] >= epsc2) pom4[j] = ((Es) - (n * fcd * Math.Pow(1 - pom[j] / epsc2, n - 1) / -epsc2));
                                else if (pom[j] > 0 && pom[j] <= epsyd && pom[j] >= -epsyd) pom4[j] = Es;
                                else pom4[j] = 0;
                                break;

                            case "Bez vodorovnej vetvy":
                                if (pom[j] < 0 && pom[j] <= 0 && pom[j] >= epsc2) pom4[j] = ((Es) + ((fyd - fyd * k) / (epsuk - epsyd)) - (n * fcd * Math.Pow(1 - pom[j] / epsc2, n - 1) / -epsc2));
                                else if (pom[j] > 0 && pom[j] <= epsyd && pom[j] >= -epsyd) pom4[j] = (Es) - ((fyd - fyd * k) / (epsuk - epsyd));
                                else pom4[j] = 0;
                                break;
                        }
                        break;

                    case "Lin-obdĺžnik":
                        switch (diagramO)
                        {
                            case "S vodorovnou vetvou":
                                if (pom[j] < 0 && pom[j] <= 0 && pom[j] >= epsc3) pom4[j] = ((Es) + fcd / epsc3);
                                else if (pom[j] > 0 && pom[j] <= epsyd && pom[j] >= -epsyd) pom4[j] = Es;
                                else pom4[j] = 0;
                                break;

                            case "Bez vodorovnej vetvy":
                                if (pom[j] < 0 && pom[j] <= 0 && pom[j] >= epsc3) pom4[j] = ((Es) + ((fyd - fyd * k) / (epsuk - epsyd)) + (fcd / epsc3));
                                else if (pom[j] > 0 && pom[j] <= epsyd && pom[j] >= -epsyd) pom4[j] = (Es) - ((fyd - fyd * k) / (epsuk - epsyd));
                                else pom4[j] = 0;
                                break;


                        }
                        break;

                    case "Návrh-analýza":
                        switch (diagramO)
                        {
                            case "S vodorovnou vetvou":
                                if (pom[j] < 0 && pom[j] <= 0 && pom[j] >= epscu1) pom4[j] = ((Es) - (fcd * (pom[j] - epsc1) * ((pom[j] * k1d) - (2 * pom[j]) + (k1d * epsc1)) / (epsc1 * Math.Pow((epsc1 - (2 * pom[j]) + (pom[j] * k1d)), 2))));
                                else if (pom[j] > 0 && pom[j] <= epsyd && pom[j] >= -epsyd) pom4[j] = Es;
                                else pom4[j] = 0;
                                break;

                            case "Bez vodorovnej vetvy":
                                if (pom[j] < 0 && pom[j] <= 0 && pom[j] >= epscu1) pom4[j] = ((Es) + ((fyd - (fyd * k)) / (epsuk - epsyd)) - (fcd * (pom[j] - epsc1) * ((pom[j] * k1d) - (2 * pom[j]) + (k1d * epsc1)) / (epsc1 * Math.Pow((epsc1 - (2 * pom[j]) + (pom[j] * k1d)), 2))));
                                else if (pom[j] > 0 && pom[j] <= epsyd && pom[j] >= -epsyd) pom4[j] = (Es) - ((fyd - (fyd * k)) / (epsuk - epsyd));
                                else pom4[j] = 0;
                                break;

                        }
                        break;

                }


            }
            // Bar sums that mirror f41–f49. Each bar adds pom4·AS times the same three strain
            // derivatives, times zzs1 for Mz and yys1 for My.
            double pom48XintR = 0;
            double pom49XintR = 0;
            double pom410XintR = 0;
            double pom411XintR = 0;
            double pom412XintR = 0;
            double pom413XintR = 0;

            double pom74 = 0, pom75 = 0, pom76 = 0;

            for (int j = 0; j < m; j++)
            {
                pom48XintR = (pom4[j] * AS[j] * ((((yys1[j] - (b / 2)) / (b)) + ((zzs1[j] - (h / 2)) / (h)) + 1))) + pom48XintR;
                pom49XintR = (pom4[j] * AS[j] * (-1 * (zzs1[j] - (h / 2)) / (h))) + pom49XintR;
                pom410XintR = (pom4[j] * AS[j] * (-1 * (yys1[j] - (b / 2)) / (b))) + pom410XintR;
                pom411XintR = (pom4[j] * AS[j] * zzs1[j] * ((((yys1[j] - (b / 2)) / (b)) + ((zzs1[j] - (h / 2)) / (h)) + 1))) + pom411XintR;
                pom412XintR = (pom4[j] * AS[j] * zzs1[j] * (-1 * (zzs1[j] - (h / 2)) / (h))) + pom412XintR;
                pom413XintR = (pom4[j] * AS[j] * zzs1[j] * (-1 * (yys1[j] - (b / 2)) / (b))) + pom413XintR;
                pom74 = pom4[j] * AS[j] * yys1[j] * ((((yys1[j] - (b / 2)) / (b)) + ((zzs1[j] - (h / 2)) / (h)) + 1)) + pom74;
                pom75 = pom4[j] * AS[j] * yys1[j] * (-1 * (zzs1[j] - (h / 2)) / (h)) + pom75;
                pom76 = pom4[j] * AS[j] * yys1[j] * (-1 * (yys1[j] - (b / 2)) / (b)) + pom76;
            }

            // Full Jacobian. f47XintR, f49XintR and f48XintR are dN/d(eps0, epsb, epsh); f52, f54
            // and f53 the same for My; f51, f59 and f510 for Mz. Rows follow the residual order N,
            // My, Mz and columns the unknowns eps0, epsb, epsh.
            double f47XintR = f41 + pom48XintR;
            double f48XintR = f42 + pom49XintR;
            double f49XintR = f43 + pom410XintR;
            double f52 = f47 + pom74;
            double f53 = f48 + pom75;
            double f54 = f49 + pom76;
            double f51 = f44 + pom411XintR;
            double f510 = f45 + pom412XintR;
            double f59 = f46 + pom413XintR;


            // Determinant by cofactor expansion along the N row. It is zero when all tangents
            // vanish, for example with every point past its limit.
            double Ifull = f47XintR * (f54 * f510 - f53 * f59) - f49XintR * (f510 * f52 - f53 * f51) + f48XintR * (f52 * f59 - f54 * f51);

            // Inverse as adjugate over determinant: A[r, c] maps residual c to the correction of
            // unknown r (0 = eps0, 1 = epsb, 2 = epsh). A determinant of exactly 0 does not throw;
            // double division gives infinities or NaN that pass into the strains.
            double[,] A = new double[3, 3];

            A[0, 0] = (f54 * f510 - f53 * f59) / Ifull;
            A[1, 0] = -(f510 * f52 - f53 * f51) / Ifull;
            A[2, 0] = (f52 * f59 - f54 * f51) / Ifull;

            A[0, 1] = -(f49XintR * f510 - f48XintR * f59) / Ifull;
            A[1, 1] = (f47XintR * f510 - f48XintR * f51) / Ifull;
            A[2, 1] = -(f47XintR * f59 - f49XintR * f51) / Ifull;

            A[0, 2] = (f49XintR * f53 - f48XintR * f54) / Ifull;
            A[1, 2] = -(f47XintR * f53 - f48XintR * f52) / Ifull;
            A[2, 2] = (f47XintR * f54 - f49XintR * f52) / Ifull;


            // Layout read by NewtonGauss: entries 0–2 are the input strains, 3–5 the residuals for
            // N, My and Mz, and 6–14 the inverse row by row.
            double[] xintSTUPNY = new double[15];
            xintSTUPNY[0] = eps0;
            xintSTUPNY[1] = epsb;
            xintSTUPNY[2] = epsh;
            xintSTUPNY[3] = Fx1;
            xintSTUPNY[4] = Fx1y;
            xintSTUPNY[5] = Fx1z;
            xintSTUPNY[6] = A[0, 0];
            xintSTUPNY[7] = A[0, 1];
            xintSTUPNY[8] = A[0, 2];
            xintSTUPNY[9] = A[1, 0];
            xintSTUPNY[10] = A[1, 1];
            xintSTUPNY[11] = A[1, 2];
            xintSTUPNY[12] = A[2, 0];
            xintSTUPNY[13] = A[2, 1];
            xintSTUPNY[14] = A[2, 2];

            return xintSTUPNY;
        }

        /// <summary>
        /// Runs a full calculation. It reads the selections, materials, geometry and bars, builds
        /// the grid tables and runs cyklusA3w. It then shows the forces, corner strains and
        /// stresses of the chosen step, the bar strain extremes and both utilisations. An exception
        /// inside the try, including a null selection or a malformed number, is caught and handled
        /// in the catch block.
        /// </summary>
        public void button1_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                
            ListBoxItem SituaciaR = SituaciaBox.SelectedItem as ListBoxItem;
            string situacia = SituaciaR.Content.ToString();

            ListBoxItem UcinkyR = UcinkyBox.SelectedItem as ListBoxItem;
            string ucinky = UcinkyR.Content.ToString();

            ListBoxItem BetonR = BetonBox.SelectedItem as ListBoxItem;
            string beton = BetonR.Content.ToString();

            ListBoxItem OcelR = OcelBox.SelectedItem as ListBoxItem;
            string ocel = OcelR.Content.ToString();

            ListBoxItem DiagramBetonR = DiagramBetonBox.SelectedItem as ListBoxItem;
            string diagramB = DiagramBetonR.Content.ToString();

            ListBoxItem DiagramOcelR = DiagramOcelBox.SelectedItem as ListBoxItem;
            string diagramO = DiagramOcelR.Content.ToString();

            {
                //nacitanie hodnot z triedy beton.
                TriedaBeton COconcreteclass = new TriedaBeton();
                // MetBeton fills the concrete values read below from the chosen situation, load
                // effect and class. MetOcel later fills the steel values on the same object.
                COconcreteclass.MetBeton(situacia, ucinky, beton);
                gamaC = COconcreteclass.gamaC;
                alfacc = COconcreteclass.alfacc;
                fck = COconcreteclass.fck;
                n = COconcreteclass.ParabolaExponent;
                // Design strength from the characteristic one: alfacc = 1, fck = 30000 and gamaC =
                // 1.5 give fcd = 20000.
                fcd = alfacc * (fck / gamaC);
                fcm = COconcreteclass.fcm;
                epsc1 = COconcreteclass.epsc1;
                epsc2 = COconcreteclass.epsc2;
                epsc3 = COconcreteclass.epsc3;
                epscu1 = COconcreteclass.epscu1;
                epscu2 = COconcreteclass.epscu2;
                epscu3 = COconcreteclass.epscu3;
                Ecm = COconcreteclass.Ecm;
                Ecd = COconcreteclass.Ecd;
                // Shape factors for the two curved diagrams; epsc1 is negative, so −epsc1 is its
                // magnitude. Ecm = 33e6, epsc1 = −0.0022 and fcm = 38000 give k1 ≈ 2.01.
                k1 = 1.05 * Ecm * -(epsc1) / fcm;
                k1d = 1.05 * Ecd * -(epsc1) / fcd;

                // nacitanie hodnot z oceli
                COconcreteclass.MetOcel(ocel, situacia);
                fyk = COconcreteclass.fyk;
                gamaS = COconcreteclass.gamaS;
                fyd = COconcreteclass.fyd;
                epsyd = COconcreteclass.epsyd;
                Es = COconcreteclass.Es;
                epsuk = COconcreteclass.epsuk;
                k = COconcreteclass.StrengthRatio;

                
                    // Here h is the y extent (bBox for a rectangle, the diameter hBox for a
                    // circle) and b is the z extent from hBox. cyklusA3w receives them as (b, h),
                    // so inside it and in NewGaussD1, h is the z extent and b the y extent.
                    double h = brozmer();
                double b = RepMet(hBox.Text);
                //kontola zlych hodnot
                if (h > 1 || b > 1) MessageBox.Show("Rozmery výšky a šírky prierezu sa zadávajú v metroch");
                // Cell counts, also stored in the fields NewGaussD1 sizes its arrays with.
                // int.Parse throws on empty or non-integer text, which the catch handles. A count
                // of 0 gives an infinite cell size.
                PomDeltay = int.Parse(DeltabBox.Text);
                PomDeltaz = int.Parse(DeltahBox.Text);

                // Cell sizes: a 0.3 × 0.4 m rectangle with 3 cells along y and 4 along z gives
                // Deltay = 0.1 and Deltaz = 0.1.
                Deltay = h / PomDeltay;
                Deltaz = b / PomDeltaz;
                // Urcenie pozicie oskz
                double[,] zz = ZZ(b, Deltaz, PomDeltaz, PomDeltay);

                // Urcenie poziicie osky y
                double[,] yy = YY(h, Deltay, PomDeltaz, PomDeltay);

                //definovanie oblasti
                double[,] OBdz = OBD(PomDeltaz, PomDeltay, Deltay, Deltaz);

                //vypocit plochy
                double Ac1 = Ac(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);

                // Gaussove body pre analyticky vypocet
                double[,] yydx = Gaussyy(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);
                // Gaussyy0_1, Gaussyy1_1 and Gaussyy2_1 are the upper, middle and lower Gauss
                // points in y, and the _2 names are the same points in z. yydx/yydx_1 and
                // zzdzgx/zzdzg1x are the lower and upper cell edges. cyklusA3w relays them in this
                // order to NewGaussD1.
                double[,] yydx_1 = Gaussy1(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);
                double[,] Gaussyy0_1 = Gaussyy0(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);
                double[,] Gaussyy1_1 = Gaussyy1(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);
                double[,] Gaussyy2_1 = Gaussyy2(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);
                double[,] Gaussyy0_2 = Gausszz0(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);
                double[,] Gaussyy1_2 = Gausszz1(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);
                double[,] Gaussyy2_2 = Gausszz2(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);
                double[,] zzdzgx = Gausszz(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);
                double[,] zzdzg1x = Gaussz1(b, h, Deltaz, Deltay, PomDeltaz, PomDeltay, OBdz);

                // Bar count, areas and coordinates come from separate methods but in the same
                // row-then-bar order, so index j refers to one bar in all three arrays.
                int pocet = PocetSuma();
                double[] AS = MetASTvar();
                double[] yys1 = MetyssTvar();
                double[] zzs1 = MetzssTvar();

                //vypocita sa ecentricita
                e0z = RepMet(ezBox.Text);
                // Second-order eccentricities start at 0, and cyklusA3w recomputes them from
                // curvature after each step. Empty boxes read as 0 here, and a czBox or cyBox of 0
                // later makes that division infinite or NaN.
                e2z = 0;
                e0y = RepMet(eyBox.Text);
                e2y = 0;
                DeltaM = MetDouble(DeltaMBox.Text);
                c0z = RepMet(czBox.Text);
                c0y = RepMet(cyBox.Text);
                l0z = RepMet(lcrzBox.Text);
                l0y = RepMet(lcryBox.Text);

                // Nacitanie init hodnot pre kruh 
                ListBoxItem TvarR = listBox1.SelectedItem as ListBoxItem;
                string tvar = TvarR.Content.ToString();

                //premenna C
                double C = 0;
                // The load starts at zero, and cyklusA3w raises it from here in DeltaM steps.
                double NEd = 0, MEdz = 0, MEdy = 0;
                double[] rKruh = new double[4];
                NEdk.Clear();
                // Sets the Windows Forms wait cursor for the blocking run that follows.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;


                //Cyklus a vypocet
                //SPUSTA SA CYKLUS
                double[] value2 = cyklusA3w(b, h, NEd, MEdz, MEdy, Deltaz, Deltay, yydx, yydx_1, Gaussyy0_1, Gaussyy1_1, Gaussyy2_1, Gaussyy0_2, Gaussyy1_2, Gaussyy2_2, zzdzgx, zzdzg1x, zzs1, yys1, AS, diagramB, diagramO, e0z, e2z, e0y, e2y, DeltaM, c0z, c0y, l0z, l0y, gamaC, alfacc, fck, fcd, fcm, epsc1, epsc2, epsc3, epscu1, epscu2, epscu3, Ecm, k1, fyk, gamaS, fyd, epsyd, Es, epsuk, k, k1d);


                // Total number of doubles returned. Triedenie reads the last of them as its record
                // count.
                int pom12 = value2.Length;
                // The fields are numbered as in the record described at Triedenie.
                double[] pom12NEd = Triedenie(value2, pom12, 0);
                double[] pom12MEdz = Triedenie(value2, pom12, 1);
                double[] pom12MEdy = Triedenie(value2, pom12, 2);
                double[] pom12eps0 = Triedenie(value2, pom12, 9);
                double[] pom12epsb = Triedenie(value2, pom12, 10);
                double[] pom12epsh = Triedenie(value2, pom12, 11);

                // Most negative axial force over the extracted steps, that is the largest
                // compression reached, shown as NRdmin.
                double NRdmin = Min(pom12NEd);
                // Shows the record before the last one Triedenie returned: with 40 extracted
                // values, i = 38. Fewer than two values make i negative, and the indexing throws
                // into the catch.
                int i = pom12NEd.Length - 2;

                NedBox.Text = Math.Round(pom12NEd[i]).ToString();
                NRdminBox.Text = Math.Round(NRdmin,2).ToString();
                MEdzBox.Text = Math.Round(pom12MEdz[i]).ToString();
                MEdyBox.Text = Math.Round(pom12MEdy[i]).ToString();

                double eps0 = pom12eps0[i];
                double epsb = pom12epsb[i];
                double epsh = pom12epsh[i];
                // Fourth-corner strain: eps0 = −0.002, epsb = −0.001 and epsh = 0.0005 give
                // 0.0015.
                double epsbh = eps0 + ((epsb - eps0) + (epsh - eps0));


                // Perimeter extremes for a circle of diameter hBox. The value is computed for both
                // shapes but read only in the circle branch.
                double[] epscS = epscMetKruh(eps0, epsb, epsh);
                if (tvar == "obdĺžnik")
                
                {
                    // Rectangle: stresses at the four corners, in the order eps0, epsb, epsh and
                    // the fourth corner.
                    sigc1 = sigcMet(diagramB, eps0);
                    sigc2 = sigcMet(diagramB, epsb);
                    sigc3 = sigcMet(diagramB, epsh);
                    sigc4 = sigcMet(diagramB, epsbh);
                    rKruh[0] = sigc1;
                    rKruh[1] = sigc2;
                    rKruh[2] = sigc3;
                    rKruh[3] = sigc4;
                    // The most negative, so most compressive, of the four stresses; it drives the
                    // concrete utilisation.
                    C = Min(rKruh);
                    epsArrayWrite = new ArrayList() { Math.Round(eps0, 4), Math.Round(epsb, 4), Math.Round(epsh, 4), Math.Round(epsbh, 4) };
                    VysledokBox.Text = Math.Round(eps0, 4).ToString();
                    Vysledok2.Text = Math.Round(epsb, 4).ToString();
                    vysledok3.Text = Math.Round(epsh, 4).ToString();
                    Vysledok4.Text = Math.Round(epsbh, 4).ToString();


                }
                else if (tvar == "kruh")

                {

                    // Circle: stresses at the perimeter minimum and maximum, then their mean
                    // twice, so the four display slots are filled.
                    sigc1 = sigcMet(diagramB, epscS[0]);
                    sigc2 = sigcMet(diagramB, epscS[1]);
                    sigc3 = sigcMet(diagramB, epscS[2]);
                    sigc4 = sigcMet(diagramB, epscS[3]);
                    rKruh[0] = sigc1;
                    rKruh[1] = sigc2;
                    rKruh[2] = sigc3;
                    rKruh[3] = sigc4;
                    C = Min(rKruh);
                    epsArrayWrite = new ArrayList() { Math.Round(epscS[0], 4), Math.Round(epscS[1], 4), Math.Round(epscS[2], 4), Math.Round(epscS[3], 4)};

                    VysledokBox.Text = Math.Round(epscS[0], 4).ToString();
                    Vysledok2.Text = Math.Round(epscS[1], 4).ToString();
                    vysledok3.Text = Math.Round(epscS[2], 4).ToString();
                    Vysledok4.Text = Math.Round(epscS[3], 4).ToString();

                }


                // Concrete utilisation in percent: C = −15000 and fcd = 20000 give 75.0.
                double cVyuzity = Math.Round(Math.Abs(100 * C / fcd), 1);


                betonVyuzitieBox.Text = cVyuzity.ToString();
                // Stresses are divided by 1000 for the MPa displays. sigcArrayWrite keeps the same
                // rounded values for saving.
                sigcBox1.Text = Math.Round(sigc1 / 1000, 2).ToString();
                sigcBox2.Text = Math.Round(sigc2 / 1000, 2).ToString();
                sigcBox3.Text = Math.Round(sigc3 / 1000, 2).ToString();
                sigcBox4.Text = Math.Round(sigc4 / 1000, 2).ToString();
                    // The step shown is record index i. slider1_ValueChanged later replaces it
                    // with its own index.
                    krokBox.Text = i.ToString();

                alfaccBox.Text = alfacc.ToString();
                label40.Visibility = Visibility.Visible;
                alfaccBox.Visibility = Visibility.Visible;

                sigcArrayWrite = new ArrayList() { Math.Round(sigc1 / 1000, 2), Math.Round(sigc2 / 1000, 2), Math.Round(sigc3 / 1000, 2), Math.Round(sigc4 / 1000, 2) };
                // Modal pause; the bar results below appear after OK.
                MessageBox.Show("Na dokončenie výpočtu stlač [Ok]");

                // Bar strains from the final plane. Their extremes give the bar strains and
                // stresses shown and the steel utilisation.
                double[] epsyNapatie = epsyMetNapatie(eps0, epsb, epsh, zzs1, yys1);
                epsymax = Max(epsyNapatie);
                epsymin = Min(epsyNapatie);
                epsymaxBox.Text = Math.Round(epsymax, 4).ToString();
                epsyminBox.Text = Math.Round(epsymin, 4).ToString();
                sigsmaxBox.Text = Math.Round(sigoMet(diagramO, epsymax) / 1000, 2).ToString();
                sigsminBox.Text = Math.Round(sigoMet(diagramO, epsymin) / 1000, 2).ToString();

                rKruh = new double[2];
                rKruh[0] = Math.Round(sigoMet(diagramO, epsymax) / 1000, 2);
                rKruh[1] = Math.Abs(Math.Round(sigoMet(diagramO, epsymin) / 1000, 2));
                double max = Max(rKruh);
                // Steel utilisation in percent. max is in MPa, so dividing by fyd/100000 equals
                // 100·σ/fyd in the units fyd uses. 348 MPa with fyd = 435000 gives 80.
                double value = Math.Round(Math.Abs(max / (fyd/100000)));
                ocelVyuzitieBox.Text = value.ToString();
                // Enables the save button now that sigcArrayWrite and epsArrayWrite hold values.
                zapisat.IsEnabled = true;
                }
            } catch(Exception r)
            {
                // Writes the exception message into the result boxes and into the inputs hBox,
                // bBox and cnom1Box. Those inputs then fail to parse until they are re-entered.
                hBox.Text = r.Message;
                bBox.Text = r.Message;
                cnom1Box.Text = r.Message;
                NedBox.Text = r.Message;
                MEdyBox.Text = r.Message;
                MEdzBox.Text = r.Message;
                VysledokBox.Text = r.Message;
                Vysledok2.Text = r.Message;
                vysledok3.Text = r.Message;
                Vysledok4.Text = r.Message;

            }
        }

        /// <summary>
        /// Extent along y: bBox for a rectangle, hBox (the diameter) for a circle, and 0 for any
        /// other shape.
        /// </summary>
        private double brozmer()
        {
            ListBoxItem tvarVypoctu = listBox1.SelectedItem as ListBoxItem;
            string tvar = tvarVypoctu.Content.ToString();
            double h = 0;
            if (tvar == "obdĺžnik")
            {
                h = RepMet(bBox.Text);
            }
            else if (tvar == "kruh")
            {
                h = RepMet(hBox.Text);
            }
            return h;
        }

        /// <summary>
        /// Appends the result on screen to the report lists. It re-reads the material from the
        /// current selections, parses the rounded values back from the result boxes, and copies the
        /// four stresses and strains and the grid's bar rows. It returns the shared sigcWrite list
        /// itself. If no calculation has filled sigcArray, reading its Count throws.
        /// </summary>
        private List<double> ZapisovacPrierez(ArrayList sigcArray, ArrayList epsArray, double epsymax, double epsymin)
        {

            ListBoxItem situaciaR = SituaciaBox.SelectedItem as ListBoxItem;
            string situacia = situaciaR.Content.ToString();

            ListBoxItem ucinkyR = UcinkyBox.SelectedItem as ListBoxItem;
            string ucinky = ucinkyR.Content.ToString();

            ListBoxItem betonR = BetonBox.SelectedItem as ListBoxItem;
            string beton = betonR.Content.ToString();

            ListBoxItem ocelR = OcelBox.SelectedItem as ListBoxItem;
            string ocel = ocelR.Content.ToString();

            ListBoxItem DiagramBetonR = DiagramBetonBox.SelectedItem as ListBoxItem;
            string diagramB = DiagramBetonR.Content.ToString();

            ListBoxItem DiagramOcelR = DiagramOcelBox.SelectedItem as ListBoxItem;
            string diagramO = DiagramOcelR.Content.ToString();

            ListBoxItem TvarR = listBox1.SelectedItem as ListBoxItem;
            string tvar = TvarR.Content.ToString();


            // nacitanie hodnot z betonu
            TriedaBeton COconcreteclass = new TriedaBeton();
            COconcreteclass.MetBeton(situacia, ucinky, beton);
            COconcreteclass.MetOcel(ocel, situacia);
            double gamaC = COconcreteclass.gamaC;
            double alfacc = COconcreteclass.alfacc;
            double fckWrite = COconcreteclass.fck;
            double fcdWrite = alfacc * (fckWrite / gamaC);
            double fydWrite = COconcreteclass.fyd;
            // do DT urcene premene pred zapisom do txt
            double NRdminWrite = MetDouble(NRdminBox.Text);
            double NedWrite = MetDouble(NedBox.Text);
            double MedzWrite = (-1) * MetDouble(MEdzBox.Text);
            double MedyWrite = MetDouble(MEdyBox.Text);
            double Ocel_Vyuzitie = MetDouble(ocelVyuzitieBox.Text);
            double Beton_Vyuzitie = MetDouble(betonVyuzitieBox.Text);
            string Nazov = nazovBox.Text;
            // Width and depth are turned into millimetres for the report. The width is kept as
            // text so a circle can store "priemer" in its place.
            string b2 = (MetDouble(bBox.Text) * 1000).ToString();
            double h2 = MetDouble(hBox.Text) * 1000;
            double fcdWrite2 = Math.Round(fcdWrite / 1000, 2);
            double fydWrite2 = Math.Round(fydWrite / 1000, 2);
            double krokWrite = MetDouble(krokBox.Text);
            // premene pri komplet kruhovom stlpe
            double lcrzWrite = MetDouble(lcrzBox.Text);
            double lcryWrite = MetDouble(lcryBox.Text);
            double ezWrite = MetDouble(ezBox.Text);
            double eyWrite = MetDouble(eyBox.Text);
            double czWrite = MetDouble(czBox.Text);
            double cyWrite = MetDouble(cyBox.Text);
            double priemerKruhRozpis = MetDouble(priemerKruhBox.Text);
            double prutyKruhRozpis = MetDouble(pocetKruhBox.Text);



            // Copies the four values of the shown step; the (double) cast unboxes the rounded
            // doubles stored by button1_Click or the slider.
            int i = sigcArray.Count;
            for (int j = 0; j < i; j++)
            {
                sigcWrite.Add((double)sigcArray[j]);
            }

            for (int j = 0; j < i; j++)
            {
                epsh0Write.Add((double)epsArray[j]);
            }

            // Runs once, so each append below adds exactly one entry per list, except the bar-row
            // lists, which get one entry per grid row.
            for (int j = 0; j < 1; j++)
            {
                List<User> dataGridRozpis = (List<User>)dataGrid1.ItemsSource;
                User userDataGrid = new User();
                int pocetDataGrid1 = dataGrid1.Items.Count;
                // Grid rows in display order, leaving out the last item. The same count goes to
                // tabpocet below, which keeps the running offsets in step.
                for (int cy = 0; cy < pocetDataGrid1 - 1; cy++)
                {
                    userDataGrid = dataGridRozpis[cy];
                    priemery.Add(userDataGrid.Priemer);
                }

                for (int cy = 0; cy < pocetDataGrid1 - 1; cy++)
                {
                    userDataGrid = dataGridRozpis[cy];
                    rady.Add(userDataGrid.Počet);
                }

                for (int cy = 0; cy < pocetDataGrid1 - 1; cy++)
                {
                    userDataGrid = dataGridRozpis[cy];
                    vzdialenosti.Add(userDataGrid.Vzdialenosť);
                }


                // Bar stress extremes are recomputed from the strains with the current steel
                // diagram and stored in MPa.
                epsymaxList.Add(Math.Round(epsymax, 4));
                epsyminList.Add(Math.Round(epsymin, 4));
                sigsmaxList.Add(Math.Round(sigoMet(diagramO, epsymax) / 1000, 2));
                sigsminList.Add(Math.Round(sigoMet(diagramO, epsymin) / 1000, 2));
                NRdminList.Add(NRdminWrite);

                NEdList.Add(NedWrite);

                MEdzList.Add(MedzWrite);

                MEdyList.Add(MedyWrite);

                OcelVyuzitieList.Add(Ocel_Vyuzitie);

                BetonVyuzitieList.Add(Beton_Vyuzitie);

                NazovList.Add(Nazov);

                krokList.Add(krokWrite);

                hList.Add(h2);

                tvarList.Add(tvar);


                fcdList.Add(fcdWrite2);

                fydList.Add(fydWrite2);

                lcrzList.Add(lcrzWrite);

                lcryList.Add(lcryWrite);
                ezList.Add(ezWrite);
                eyList.Add(eyWrite);

                czList.Add(czWrite);

                cyList.Add(cyWrite);

               
                tabpocet.Add(dataGrid1.Items.Count - 1);
                if (tvar == "obdĺžnik")
                {


                    bList.Add(b2);
                    // Rectangles store 0 for the ring values so the lists stay parallel. Circles
                    // store "priemer" in place of the width.
                    FikruhList.Add(0);
                    pocetkruhList.Add(0);
                }
                else
                {
                    bList.Add("priemer");
                    FikruhList.Add(priemerKruhRozpis);
                    pocetkruhList.Add(prutyKruhRozpis);
                }

                // Verdict: passes when both utilisations are at most 100, so 100.0 still passes.
                if (Ocel_Vyuzitie <= 100 && Beton_Vyuzitie <= 100) PosudokList.Add("vyhovuje");
                else PosudokList.Add("NEVYHOVUJE");

            }
            return sigcWrite;

        }

        /// <summary>
        /// Smallest value; throws on null or empty input. A NaN first element is never replaced,
        /// because comparisons with NaN are false.
        /// </summary>
        private static double Min(params double[] parametre)
        {
            if (parametre == null || parametre.Length == 0)
            {
                throw new ArgumentException("Žiadné číslo");
            }
            double pom = parametre[0];
            foreach (double cst in parametre)
            {
                if (cst < pom)
                {
                    pom = cst;
                }
            }
            return pom;
        }

        /// <summary>
        /// Largest value, with the same empty-input and NaN behaviour as Min.
        /// </summary>
        private static double Max(params double[] parametre)
        {
            if (parametre == null || parametre.Length == 0)
            {
                throw new ArgumentException("Žiadné číslo");
            }

            double pom = parametre[0];
            foreach (double cst in parametre)
            {
                if (cst > pom)
                {
                    pom = cst;
                }
            }
            return pom;
        }

        /// <summary>
        /// Extracts one field from the flat NEdk buffer. Each record has 13 doubles: 0 NEd, 1 MEdz,
        /// 2 MEdy, 3 accumulated moment, 4 e2z, 5 e2y, 6 e, 7 e0, 8 radius, 9 eps0, 10 epsb, 11
        /// epsh, 12 record index. poradie picks the field.
        /// </summary>
        private double[] Triedenie(double[] NEd1, int pocet, int poradie)
        {
            // The record count is read from the last double, which is the last record's index.
            // Indexes start at 0, so the final record is left out: with records 0, 1 and 2, rozmer
            // is 2 and records 0 and 1 are returned.
            int rozmer = (int)NEd1[pocet - 1];
            List<double> value = new List<double>();
            double pom;
            for (int i = 0; i < rozmer; i++)
            {
                // Field poradie of record i sits at i·13 + poradie, so epsb of record 2 is at
                // index 36.
                pom = NEd1[i * 13 + poradie];
                value.Add(pom);
            }
            double[] pomsi1 = value.ToArray();
            return (pomsi1);
        }

        /// <summary>
        /// Newton iteration on the three corner strains for fixed NEd, MEdz and MEdy. It starts
        /// from the strains passed in, which cyklusA3w takes from the previous step. It takes the
        /// strains in the order eps0, epsh, epsb and returns them as eps0, epsb, epsh.
        /// </summary>
        private double[] NewtonGauss(double eps0, double epsh, double epsb, double h, double b, double NEd, double MEdz, double MEdy, double Deltz, double Delty, double[,] yydx, double[,] y1dx, double[,] yy0dx, double[,] yy1dx, double[,] yy2dx, double[,] zz0, double[,] zz1, double[,] zz2, double[,] zzdx, double[,] z1dx, double[] zzs1, double[] yys1, double[] AS, string diagramB, string diagramO, double gamaC, double alfacc, double fck, double fcd, double fcm, double epsc1, double epsc2, double epsc3, double epscu1, double epscu2, double epscu3, double Ecm, double k1, double fyk, double gamaS, double fyd, double epsyd, double Es, double epsuk, double k, double k1d)
        {

            // Seeded above the tolerance so the loop body runs at least once.
            double epsiitrF = 0.001;
            double epsiitrF2 = 0.001;
            double epsiitrF3 = 0.001;
            double epsy = 0;
            double minEpss = 0;
            int iteracia = 1;
            // Stops when all three residuals from the last evaluation are below 1e-8, or after 10
            // evaluations. The residuals tested are those at the strains before the latest update.
            while ((Math.Abs(epsiitrF) >= 0.00000001 || Math.Abs(epsiitrF2) >= 0.00000001 || Math.Abs(epsiitrF3) >= 0.00000001) && iteracia <= 10)
            {
                double[] NewtonIterator = NewGaussD1(eps0, epsh, epsb, h, b, NEd, MEdz, MEdy, Deltz, Delty, yydx, y1dx, yy0dx, yy1dx, yy2dx, zz0, zz1, zz2, zzdx, z1dx, zzs1, yys1, AS, diagramB, diagramO, gamaC, alfacc, fck, fcd, fcm, epsc1, epsc2, epsc3, epscu1, epscu2, epscu3, Ecm, k1, fyk, gamaS, fyd, epsyd, Es, epsuk, k, k1d);
                // Newton update x ← x − A·F, where A is the inverse Jacobian from NewGaussD1 and F
                // the residuals for N, My and Mz at indexes 3–5.
                eps0 = eps0 - ((NewtonIterator[6] * NewtonIterator[3]) + (NewtonIterator[7] * NewtonIterator[4]) + (NewtonIterator[8] * NewtonIterator[5]));
                epsb = epsb - ((NewtonIterator[9] * NewtonIterator[3]) + (NewtonIterator[10] * NewtonIterator[4]) + (NewtonIterator[11] * NewtonIterator[5]));
                epsh = epsh - ((NewtonIterator[12] * NewtonIterator[3]) + (NewtonIterator[13] * NewtonIterator[4]) + (NewtonIterator[14] * NewtonIterator[5]));
                epsiitrF = NewtonIterator[3];
                epsiitrF2 = NewtonIterator[4];
                epsiitrF3 = NewtonIterator[5];
                iteracia = iteracia + 1;
                // Strain at the fourth corner, epsb + epsh - eps0.
                epsy = (eps0 + (epsb - eps0) + (epsh - eps0));
                // Most compressive of the four corner strains, checked for the early exit below.
                minEpss = Math.Min(eps0, epsb);
                minEpss = Math.Min(minEpss, epsh);
                minEpss = Math.Min(minEpss, epsy);


                // Leaves early once any strain passes -0.003, so a diverging step does not run the
                // full count. The iteracia > 20 test never fires while the loop limit is 10.
                if (minEpss < -0.003 || iteracia > 20)
                {
                    MessageBox.Show("Počet iterácií v aktuálnom kroku " + iteracia, "Info o výpočte", MessageBoxButton.OK, MessageBoxImage.Information, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
                    break;
                }
            }
            double[] value = new double[] { eps0, epsb, epsh };

            return value;
        }

        /// <summary>
        /// Load path: each step raises the resultant moment by DeltaM while the force stays on the
        /// current eccentricity line. It solves the step with NewtonGauss from the last strains,
        /// then updates the second-order eccentricities from the new curvature. It stops once the
        /// most compressive corner strain reaches a limit and returns a copy of NEdk, one 13-value
        /// record per step.
        /// </summary>
        private double[] cyklusA3w(double h, double b, double NEd, double MEdz, double MEdy, double Deltz, double Delty, double[,] yydx, double[,] y1dx, double[,] yy0dx, double[,] yy1dx, double[,] yy2dx, double[,] zz0, double[,] zz1, double[,] zz2, double[,] zzdx, double[,] z1dx, double[] zzs1, double[] yys1, double[] AS, string diagramB, string diagramO, double e0z, double e2z, double e0y, double e2y, double DeltaM, double c0z, double c0y, double l0z, double l0y, double gamaC, double alfacc, double fck, double fcd, double fcm, double epsc1, double epsc2, double epsc3, double epscu1, double epscu2, double epscu3, double Ecm, double k1, double fyk, double gamaS, double fyd, double epsyd, double Es, double epsuk, double k, double k1d)
        {
            // Total eccentricities in z and y: first order plus the second-order part, which is 0
            // at the start.
            double e = e0z + e2z;
            double e0 = e0y + e2y;


             // Resultant eccentricity, the lever arm that turns the moment into the axial force.
             double radius = Math.Sqrt(Math.Pow(e, 2) + Math.Pow(e0, 2));
            double epssS = 0;
            double epss = 0;
            double epsh0 = 0;
            double epsb = 0;
            double epsh = 0;
            double kkrivostZ = 0;
            double kkrivostY = 0;
            double iterator = 0;
            double pomM = 0;
            double pom123 = 0;
            // Blocking prompt; the loop starts after OK.
            MessageBox.Show("Pre dopočítanie stlačte [ok] ");
            // The stop strain depends on the number in DeltabBox, the y cell count. Values 1 to 5
            // give −0.0032, −0.0031, −0.0028, −0.0026 and −0.0022; anything else gives −0.003.
            double PomDeltaForce = RepMet(DeltabBox.Text);
            double MinEpssValue;
                              
            if (PomDeltaForce == 1)
            {
                MinEpssValue = -0.0032;
            }
            else if (PomDeltaForce == 2) { MinEpssValue = -0.0031; }
            else if (PomDeltaForce == 3) { MinEpssValue = -0.0028; }
            else if (PomDeltaForce == 4) { MinEpssValue = -0.0026; }
            else if (PomDeltaForce == 5) { MinEpssValue = -0.0022; }
            else { MinEpssValue = -0.003; }
            


           // Runs until the minimum corner strain is at or below the limit. epssS starts at 0, so
           // the first step runs; a NaN strain makes the test false and ends the loop.
           while (epssS > MinEpssValue)
            {
                // Records the loads from before this step's increment, together with the strains
                // solved for them in the previous step. The first record is therefore all zeros.
                NEdk.Add(NEd);
                NEdk.Add(MEdz);
                NEdk.Add(MEdy);
                NEdk.Add(pomM);

                // The resultant moment grows by DeltaM, and the axial force follows as −M/radius.
                // DeltaM = 10 with e = 0.03 and e0 = 0.04 (radius 0.05) gives NEd = −200, MEdz = 6
                // and MEdy = 8 on the first step. With both eccentricities 0 the radius is 0 and
                // NEd becomes −infinity.
                pom123 = pom123 + DeltaM;
                NEd = pom123 / (-radius);
                MEdz = -(NEd * e);
                MEdy = -NEd * e0;
                pomM = pom123;

                NEdk.Add(e2z);
                NEdk.Add(e2y);
                NEdk.Add(e);
                NEdk.Add(e0);
                NEdk.Add(radius);
                NEdk.Add(epsh0);
                NEdk.Add(epsb);
                NEdk.Add(epsh);

               

                // Record index, the thirteenth field; Triedenie reads the last one as its count.
                NEdk.Add(iterator);
                iterator = iterator + 1;
                // Starts Newton from the previous step's strains; the argument order eps0, epsh,
                // epsb matches NewtonGauss's parameters.
                double[] newtonSTUP = NewtonGauss(epsh0, epsh, epsb, h, b, NEd, MEdz, MEdy, Deltz, Delty, yydx, y1dx, yy0dx, yy1dx, yy2dx, zz0, zz1, zz2, zzdx, z1dx, zzs1, yys1, AS, diagramB, diagramO, gamaC, alfacc, fck, fcd, fcm, epsc1, epsc2, epsc3, epscu1, epscu2, epscu3, Ecm, k1, fyk, gamaS, fyd, epsyd, Es, epsuk, k, k1d);
                epsh0 = newtonSTUP[0];
                epsb = newtonSTUP[1];
                epsh = newtonSTUP[2];
                // epss is the fourth corner's strain, so epssS is the minimum over the four corners.
                epss = epsh0 + (epsb - epsh0) + (epsh - epsh0);
                epssS = Math.Min(epsh0, epsb);
                epssS = Math.Min(epssS, epsh);
                epssS = Math.Min(epssS, epss);
                
                    // Curvatures from corner strain differences over the section extents: epsh −
                    // eps0 across h along z, and eps0 − epsb across b along y.
                    kkrivostZ = (-epsh0 + epsh) / h;
                    kkrivostY = (epsh0 - epsb) / b;
                

                // Second-order eccentricity l0²·curvature/c: l0z = 3, kkrivostZ = 0.002 and c0z =
                // 10 give e2z = 0.0018. A c0z or c0y of 0 makes it infinite or NaN.
                e2z = Math.Pow(l0z, 2) * kkrivostZ / c0z;
                e2y = Math.Pow(l0y, 2) * kkrivostY / c0y;
                // Eccentricities for the next step: e subtracts e2z while e0 adds e2y, and the
                // radius is recomputed from both.
                e = e0z - e2z;
                e0 = e0y + e2y;
                radius = Math.Sqrt(Math.Pow(e, 2) + Math.Pow(e0, 2));
            }


            // ToArray copies the buffer, so NEdk keeps its records for slider1_ValueChanged.
            double[] value14 = NEdk.ToArray();

            return value14;
        }

        private void ocelVysledok_Click(object sender, RoutedEventArgs e)
        {

        }

        private void UcinkyBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void SituaciaBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        public void OcelBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        private void Vysledok2_TextChanged(object sender, TextChangedEventArgs e)
        {
        }

        public void vysledok3_TextChanged(object sender, TextChangedEventArgs e)
        {
            
        }

        private void DiagramBetonBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        private void tabulka_Click(object sender, RoutedEventArgs e)
        {

        }

        private void DiagramOcelBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        private void hBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        

        private void bBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void DeltahBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void DeltabBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }



        private void hlavnaVystuzBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void strmeneBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void NedBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void MEdzBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void MEdyBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void Vysledok4_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void PopisBox1_TextChanged(object sender, TextChangedEventArgs e)
        {

        }


        private void PocetBox5_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void PriemerBox5_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void cnom1Box_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Parses five text values and keeps the first P, where P is the number shown by the
        /// selected item of s6. A P above 5 reads past the array and throws, and with no selection
        /// the null item throws.
        /// </summary>
        private double[] PoleMet(string s1, string s2, string s3, string s4, string s5, ListBox s6)
        {
            double c = MetDouble(s1);
            double d = MetDouble(s2);
            double f = MetDouble(s3);
            double r = MetDouble(s4);
            double t = MetDouble(s5);
            double[] k = new double[] { c, d, f, r, t };
            ListBoxItem z = s6.SelectedItem as ListBoxItem;
            double P = double.Parse(z.Content.ToString());
            List<double> k1t = new List<double>();
            for (int i = 0; i < P; i++)
            {
                k1t.Add(k[i]);
            }
            double[] k2t = k1t.ToArray();
            return (k2t);
        }
        /// <summary>
        /// Per-row bar counts from the grid, leaving out the last item. PoleMetFi and PoleMetzss
        /// read diameters and distances the same way, so their arrays line up row by row.
        /// </summary>
        private double[] PoleMetPocet()
        {
            List<double> pole = new List<double>();
            List<User> dataGridRozpis = (List<User>)dataGrid1.ItemsSource;
            User userDataGrid = new User();

            int pocetDataGrid1 = dataGrid1.Items.Count;
            for (int cy = 0; cy < pocetDataGrid1 - 1; cy++)
            {
                userDataGrid = dataGridRozpis[cy];
                pole.Add(userDataGrid.Počet);
            }
            double[] polepole = pole.ToArray();
            return polepole;
        }
        private double[] PoleMetFi()
        {
            List<double> pole = new List<double>();
            List<User> dataGridRozpis = (List<User>)dataGrid1.ItemsSource;
            User userDataGrid = new User();
            int pocetDataGrid1 = dataGrid1.Items.Count;

            for (int cy = 0; cy < pocetDataGrid1 - 1; cy++)
            {
                userDataGrid = dataGridRozpis[cy];
                pole.Add(userDataGrid.Priemer);
            }
            double[] polepole = pole.ToArray();
            return polepole;
        }

        /// <summary>
        /// Row distances as entered, in millimetres, which Metzss measures from the edge at z =
        /// −h/2.
        /// </summary>
        private double[] PoleMetzss()
        {

            List<double> pole = new List<double>();
            List<User> dataGridRozpis = (List<User>)dataGrid1.ItemsSource;
            User userDataGrid = new User();
            int pocetDataGrid1 = dataGrid1.Items.Count;
            for (int cy = 0; cy < pocetDataGrid1 - 1; cy++)
            {
                userDataGrid = dataGridRozpis[cy];
                pole.Add(userDataGrid.Vzdialenosť);
            }
            double[] polepole = pole.ToArray();
            return polepole;
        }

        /// <summary>
        /// Bar y coordinates read from the KruhY property of the first PocetSuma() grid rows. The
        /// grid must hold at least that many rows, or the indexing throws.
        /// </summary>
        private double[] PoleMetyssKruh()
        {
            List<double> pole = new List<double>();
            List<User> dataGridRozpis = (List<User>)dataGrid1.ItemsSource;
            User userDataGrid = new User();
            int pocetDataGrid1 = PocetSuma();
            for (int cy = 0; cy < pocetDataGrid1; cy++)
            {
                userDataGrid = dataGridRozpis[cy];
                pole.Add(userDataGrid.KruhY);
            }
            double[] polepole = pole.ToArray();
            return polepole;
        }

        /// <summary>
        /// Same as PoleMetyssKruh for the KruhZ property.
        /// </summary>
        private double[] PoleMetzssKruh()
        {
            List<double> pole = new List<double>();
            List<User> dataGridRozpis = (List<User>)dataGrid1.ItemsSource;
            User userDataGrid = new User();
            int pocetDataGrid1 = PocetSuma();
            for (int cy = 0; cy < pocetDataGrid1; cy++)
            {
                userDataGrid = dataGridRozpis[cy];
                pole.Add(userDataGrid.KruhZ);
            }
            double[] polepole = pole.ToArray();
            return polepole;
        }

        /// <summary>
        /// Parses a number after turning dots into commas. Both separators work when the current
        /// culture uses a comma as its decimal separator. An empty string gives 0, and other
        /// unparsable text throws FormatException.
        /// </summary>
        private double MetDouble(string ss)
        {
            string ss2 = ss.Replace(".", ",");
            double value;

            if (ss2 == "") value = 0;
            else value = double.Parse(ss2);
            return value;
        }

        /// <summary>
        /// One area per bar in m², each row's bar area repeated by its bar count, so the order
        /// matches Metyss and Metzss.
        /// </summary>
        private double[] MetAS()
        {
            double[] pocet  = PoleMetPocet();
             double[] fi  = PoleMetFi();
            int pomPocetFi = dataGrid1.Items.Count;
            int pomPocetFi2 = pomPocetFi - 1;

            List<double> pomfi1 = new List<double>();

            for (int i = 0; i < pomPocetFi2; i++)
            {
                // Diameter in mm to radius in m: 14 mm gives r = 0.007 and an area of ≈ 1.539e-4
                // m².
                pomfi1.Add(Math.PI * Math.Pow((fi[i] / (2 * 1000)), 2));
             }
            double[] vysFi = pomfi1.ToArray();


            List<double> pomfi2 = new List<double>();
            for (int i = 0; i < pomPocetFi2; i++)
            {
                for(int j = 0; j<pocet[i];j++)
                {
                    pomfi2.Add(vysFi[i]);
                }
            }

            double[] vysFi2 = pomfi2.ToArray();

            return vysFi2;
        }

        /// <summary>
        /// Ring bars: as many bars as pocetKruhBox says, each with the area of diameter
        /// priemerKruhBox. A count of 0 returns an empty array.
        /// </summary>
        private double[] MetASKruh()
        {
            
            double pocet = RepMet(pocetKruhBox.Text);
             double fi = RepMet(priemerKruhBox.Text);
            double cm = RepMet(strmenBox.Text);

            List<double> pomfi1 = new List<double>();

            for (int i = 0; i < pocet; i++)
            {
                pomfi1.Add(Math.PI * Math.Pow((fi / (2 * 1000)), 2));
            }
            double[] vysFi = pomfi1.ToArray();

            return vysFi;
        }

        /// <summary>
        /// Chooses the bar areas by shape. For any other shape the array stays zero-filled with
        /// PocetSuma() entries, which is then 0, so it is empty.
        /// </summary>
        private double[] MetASTvar()
        {
            ListBoxItem TvarR = listBox1.SelectedItem as ListBoxItem;
            string tvar = TvarR.Content.ToString();

            int polPocet = PocetSuma();
            double[] vysFi2 = new double[polPocet];

            if (tvar == "obdĺžnik")
            {
                vysFi2 = MetAS();
            }
            else if (tvar == "kruh")
            {
                vysFi2 = MetASKruh();
            }
            return vysFi2;
        }

        /// <summary>
        /// Bar y coordinates in metres about the section centre. Each row spreads its bars evenly
        /// over the bBox width, keeping the offset cn + cm + fi/2 from both edges.
        /// </summary>
        private double[] Metyss()
        {
             double[] pocet  = PoleMetPocet();
             double[] fi = PoleMetFi();

            double cm = RepMet(strmenBox.Text);
            int pomPocetFi = dataGrid1.Items.Count;
            int pomPocetFi2 = pomPocetFi - 1;
            double b = RepMet(bBox.Text);


            double cn = RepMet(cnom1Box.Text);
            int polPocet = PocetSuma();

            double[] STH1 = new double[pomPocetFi];
            for (int i = 0; i < pomPocetFi2; i++)
            {
                // Bar spacing in mm: b = 0.3, cn = 25, cm = 8, fi = 14 and 2 bars give (300 −
                // 80)/1 = 220, so the bars sit at 40 and 260 mm. A row with one bar divides by 0,
                // but only its first position, at the edge offset, is used.
                STH1[i] = (b * 1000 - 2 * (cn + cm + fi[i] / 2)) / (pocet[i] - 1);
            }

            List<double> pom1Value = new List<double>();

            for (int i = 0; i < pomPocetFi2; i++)
            {
                double cm1 = cn + cm + fi[i] / 2;
                for (int j = 0; j < pocet[i]; j++)
                {
                    pom1Value.Add(cm1);
                    cm1 = cm1 + STH1[i];
                }
            }


            double[] STH4Nebuggnute = pom1Value.ToArray();
            double[] STH4 = new double[polPocet];


            // Shifts to the centre and converts to metres: 40 and 260 mm become −0.11 and 0.11.
            for (int i = 0; i < polPocet; i++)
            {
                STH4[i] = (STH4Nebuggnute[i] - b * 1000 / 2) / 1000;
            }
            return STH4;
        }

        /// <summary>
        /// Ring bar y coordinates: bar i sits at angle 2πi/n on a circle of radius h/2 − (cn + fi/2
        /// + cm), with y = sin(angle)·radius.
        /// </summary>
        private double[] MetyssKruh()
        {
            double cm = MetDouble(strmenBox.Text);
            double cn = MetDouble(cnom1Box.Text);
            double pocet = MetDouble(pocetKruhBox.Text);
            double fi = MetDouble(priemerKruhBox.Text);

            double ang = 2 * Math.PI / pocet;

            double h = MetDouble(hBox.Text);
            // Ring radius in mm: h = 0.4, cn = 25, fi = 16 and cm = 8 give 200 − 41 = 159. With 8
            // bars, bar 2 is at angle π/2 and y = 0.159 m.
            double radius = ((h * 1000) / 2) - (cn + fi / 2 + cm);

            List<double> pom2Value = new List<double>();

            for (int i = 0; i < pocet; i++)
            {
                    pom2Value.Add(Math.Sin(ang * i) * radius / 1000);
            }
            double[] STH4 = pom2Value.ToArray();

            return STH4;

        }

        /// <summary>
        /// Picks bar y coordinates by shape; other shapes give an empty array.
        /// </summary>
        private double[] MetyssTvar()
        {

            ListBoxItem TvarR = listBox1.SelectedItem as ListBoxItem;
            string tvar = TvarR.Content.ToString();
            int polPocet = PocetSuma();

            double[] rady = new double[polPocet];


            if (tvar == "obdĺžnik")
            {
                rady = Metyss();
            }
            else if (tvar == "kruh")
            {
                rady = MetyssKruh();
            }
            return rady;
        }

        /// <summary>
        /// Bar z coordinates: each row's distance is repeated once per bar, then centred on the
        /// hBox depth and converted to metres.
        /// </summary>
        private double[] Metzss()
        {
             double[] zss = PoleMetzss();
             double[] pocetstlpcov = PoleMetPocet();
            int pomPocetFi = dataGrid1.Items.Count;
            int pomPocetFi2 = pomPocetFi - 1;
            int polPocet = PocetSuma();
            double a = RepMet(hBox.Text);

             List<double> pom1Value = new List<double>();

            for (int i = 0; i < pomPocetFi2; i++)
            {
                for (int j = 0; j < pocetstlpcov[i]; j++)
                {
                    pom1Value.Add(zss[i]);
                }
               }
            double[] pomZss = pom1Value.ToArray();

            double[] STH5 = new double[polPocet];

            for (int i = 0; i < polPocet; i++)
            {
                // With hBox = 0.4, a row at 35 mm gives (35 − 200)/1000 = −0.165.
                STH5[i] = (pomZss[i]- a * 1000 / 2) / 1000;
            }

            return STH5;
        }

        /// <summary>
        /// Ring bar z coordinates, the cosine counterpart of MetyssKruh, so bar 0 lies at z =
        /// radius, y = 0.
        /// </summary>
        private double[] MetzssKruh()
        {

             double cm = MetDouble(strmenBox.Text);
             double cn = MetDouble(cnom1Box.Text);
            double pocet = MetDouble(pocetKruhBox.Text);
            double fi = MetDouble(priemerKruhBox.Text);

            double ang = 2 * Math.PI / pocet;

            double h = MetDouble(hBox.Text);
            double radius = ((h * 1000) / 2) - (cn + fi / 2 + cm);

            List<double> pom3Value = new List<double>();

            for (int i = 0; i < pocet; i++)
            {
                    pom3Value.Add(Math.Cos(ang * i)* radius / 1000);
                }
            
            double[] STH5 = pom3Value.ToArray();

            return STH5;
        }

        private double[] MetzssTvar()
        {
            ListBoxItem TvarR = listBox1.SelectedItem as ListBoxItem;
            string tvar = TvarR.Content.ToString();

            int polPocet = PocetSuma();

            double[] zsy2 = new double[polPocet];


            if (tvar == "obdĺžnik")
            {
                zsy2 = Metzss();
            }
            else if(tvar=="kruh")
            {
                zsy2 = MetzssKruh();
            }
            return zsy2;

        }

        /// <summary>
        /// Total bar count. For a rectangle it is the sum of grid row counts over all items but the
        /// last. For a circle it is the truncated value of pocetKruhBox, and for any other shape 0.
        /// </summary>
        private int PocetSuma()
        {
            ListBoxItem TvarR = listBox1.SelectedItem as ListBoxItem;
            string tvar = TvarR.Content.ToString();
            int pocetStlpcovSpolu = 0, pomPocetFi = 0;
            List<User> dataGridRozpis = (List<User>)dataGrid1.ItemsSource;
            User userDataGrid = new User();
            int pocetDataGrid1 = dataGrid1.Items.Count;
            for (int cy = 0; cy < pocetDataGrid1 - 1; cy++)
            {
                     userDataGrid = dataGridRozpis[cy];
                pocetStlpcovSpolu = (int)userDataGrid.Počet + pocetStlpcovSpolu;
            }

            if (tvar == "obdĺžnik")
            {
                pomPocetFi = pocetStlpcovSpolu;
            }
            else if (tvar == "kruh")
            { 
                pomPocetFi = (int)RepMet(pocetKruhBox.Text);
            }


            return pomPocetFi;
        }


        /// <summary>
        /// Strain at each bar for the final strain plane.
        /// </summary>
        private double[] epsyMetNapatie(double eps0, double epsb, double epsh, double[] zzs1, double[] yys1)
        {
            ListBoxItem TvarR = listBox1.SelectedItem as ListBoxItem;
            string tvar = TvarR.Content.ToString();
            int pomPocetFi = PocetSuma();

            

            double sirka;
            double vyska;
            double[] vysledna = new double[pomPocetFi];


            // Rectangle: the plane formula with bBox as the y extent and hBox as the z extent, as
            // in NewGaussD1.
            if (tvar == "obdĺžnik")
            {
                sirka = RepMet(bBox.Text);
                vyska = RepMet(hBox.Text);
                for(int i=0; i< pomPocetFi;i++)
                {
                    vysledna[i] = eps0 + (((sirka / 2) - (yys1[i])) * ((epsb - eps0) / sirka)) + (((vyska / 2) - (zzs1[i])) * ((epsh - eps0) / vyska));
                }
            }
            else if (tvar == "kruh")
            {
                // Circle: the diameter serves as both extents, matching the grid button1_Click
                // builds for it.
                sirka = 0;
                vyska = RepMet(hBox.Text);
                for (int i = 0; i < pomPocetFi; i++)
                {
                    vysledna[i] = eps0 + (((vyska / 2) - (yys1[i])) * ((epsb - eps0) / vyska)) + (((vyska / 2) - (zzs1[i])) * ((epsh - eps0) / vyska));
                }
            }
            
            

            return vysledna;

        }

        /// <summary>
        /// Samples the strain plane at 24 points, 15° apart, round a circle of diameter hBox. It
        /// returns the minimum, the maximum, and their mean twice, filling the four slots used for
        /// rectangle corners.
        /// </summary>
        private double[] epscMetKruh (double eps0, double epsb, double epsh)
        {
            
            int pom2 = 24;
            double cr = RepMet(hBox.Text);
            double r = cr / 2;
            double pi = Math.PI;
            double en = 2 * pi / pom2;

            double[] angz = new double[pom2]; 
            for (int i = 0; i < pom2; i++)
            {
                angz[i] = Math.Sin(en * i)*r;
            }

            double[] angy = new double[pom2];
            for (int i = 0; i < pom2; i++)
            {
                angy[i] = Math.Cos(en * i) * r ;
            }
            double[] polykruh = new double[pom2];

            for (int i=0; i < pom2; i++)
            {
                // The sine coordinate enters the epsb term and the cosine coordinate the epsh
                // term. At i = 0 the sine is 0 and the cosine r, giving eps0 + (epsb − eps0)/2.
                polykruh[i] = eps0 + (((cr / 2) - (angz[i])) * ((epsb - eps0) / cr)) + (((cr / 2) - (angy[i])) * ((epsh - eps0) / cr));
            }

            int pom3 = 4;
            double[] FinalEps = new double[pom3];

            FinalEps[0] = Min(polykruh);
            FinalEps[1] = Max(polykruh);
            FinalEps[2] = (FinalEps[0] + FinalEps[1])/2;
            FinalEps[3] = (FinalEps[0] + FinalEps[1])/2;

            return FinalEps;
        }

        /// <summary>
        /// Same parsing as MetDouble, except that the empty check happens before the separator
        /// swap.
        /// </summary>
        private double RepMet(string ss)
        {

            if (ss == "") ss = 0.ToString();
            double value = double.Parse(ss.Replace(".", ","));
            return (value);
        }

        private void sigcBox1_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void sigcBox2_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void sigcBox3_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void sigcBox4_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void epsymaxBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void epsyminBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void sigsmaxBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void alfaccBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Saves the shown result, then clears the results and the buckling, eccentricity and
        /// moment-step inputs, which read as 0 on the next calculation. Shape, materials, section
        /// size and bars are kept, and the report button is enabled.
        /// </summary>
        private void zapisat_Click(object sender, RoutedEventArgs e)
        {
            ZapisovacPrierez(sigcArrayWrite, epsArrayWrite, epsymax, epsymin);
            System.Threading.Thread.Sleep(1000);
            MessageBox.Show("Údaje boli zapísané do dokumentu", "Save");
            NedBox.Text = "";
            MEdzBox.Text = "";
            MEdyBox.Text = "";
            VysledokBox.Text = "";
            Vysledok2.Text = "";
            vysledok3.Text = "";
            Vysledok4.Text = "";
            sigcBox1.Text = "";
            sigcBox2.Text = "";
            sigcBox3.Text = "";
            sigcBox4.Text = "";
            epsymaxBox.Text = "";
            epsyminBox.Text = "";
            sigsmaxBox.Text = "";
            sigsminBox.Text = "";
            betonVyuzitieBox.Text = "";
            ocelVyuzitieBox.Text = "";
            krokBox.Text = "";
            NRdminBox.Text = "";
            lcrzBox.Text = "";
            lcryBox.Text = "";
            ezBox.Text = "";
            eyBox.Text = "";
            czBox.Text = "";
            cyBox.Text = "";
            DeltaMBox.Text = "";
            vysledok.IsEnabled = true;
          
        }

        private void ListBoxItem_Selected(object sender, RoutedEventArgs e)
        {

        }

        private void ListBoxItem_Selected_1(object sender, RoutedEventArgs e)
        {

        }

        private void ListBoxItem_Selected_2(object sender, RoutedEventArgs e)
        {

        }

        private void ListBoxItem_Selected_3(object sender, RoutedEventArgs e)
        {

        }

        private void ListBoxItem_Selected_4(object sender, RoutedEventArgs e)
        {

        }

        private void ListBoxItem_Selected_5(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Resets for a new element: clears the name, cover, results and load inputs and sets both
        /// section sizes to 0. The report lists keep everything saved so far.
        /// </summary>
        private void novyPosudok_Click(object sender, RoutedEventArgs e)
        {
            nazovBox.Text = "";
            cnom1Box.Text = "";
            NedBox.Text = "";
            MEdzBox.Text = "";
            MEdyBox.Text = "";
            VysledokBox.Text = "";
            Vysledok2.Text = "";
            vysledok3.Text = "";
            Vysledok4.Text = "";
            sigcBox1.Text = "";
            sigcBox2.Text = "";
            sigcBox3.Text = "";
            sigcBox4.Text = "";
            epsymaxBox.Text = "";
            epsyminBox.Text = "";
            sigsmaxBox.Text = "";
            sigsminBox.Text = "";
            betonVyuzitieBox.Text = "";
            ocelVyuzitieBox.Text = "";
            hBox.Text = "0";
            bBox.Text = "0";
            krokBox.Text = "";
            NRdminBox.Text = "";
            lcrzBox.Text = "";
            lcryBox.Text = "";
            ezBox.Text = "";
            eyBox.Text = "";
            czBox.Text = "";
            cyBox.Text = "";
            DeltaMBox.Text = "";
        }

        /// <summary>
        /// Close raises Window_Closing, which asks for confirmation.
        /// </summary>
        private void koniec_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Cancels closing unless the user answers Yes; No is the default button.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MessageBoxResult result = MessageBox.Show("Skutočne chcete ukončiť program?",
  "Ukončenie programu",
  MessageBoxButton.YesNo,
  MessageBoxImage.Question,
  MessageBoxResult.No);

            if (result == MessageBoxResult.No)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Opens a new Form1 window without blocking; each click opens another one.
        /// </summary>
        private void vykresliGraf1_Click(object sender, RoutedEventArgs e)
        {
            Form1 f = new Form1();
            f.Show();
        }

        private void hBox_PreviewMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Like zapisat_Click, but it keeps all inputs, clears only the results, and pauses for two
        /// seconds.
        /// </summary>
        private void ulozitPosudok_Click(object sender, RoutedEventArgs e)
        {
                       
            ZapisovacPrierez(sigcArrayWrite, epsArrayWrite, epsymax, epsymin);
            System.Threading.Thread.Sleep(2000);
            MessageBox.Show("Údaje boli zapísané do dokumentu", "Save");
            NedBox.Text = "";
            MEdzBox.Text = "";
            MEdyBox.Text = "";
            MEdyBox.Text = "";
            VysledokBox.Text = "";
            Vysledok2.Text = "";
            vysledok3.Text = "";
            Vysledok4.Text = "";
            sigcBox1.Text = "";
            sigcBox2.Text = "";
            sigcBox3.Text = "";
            sigcBox4.Text = "";
            epsymaxBox.Text = "";
            epsyminBox.Text = "";
            sigsmaxBox.Text = "";
            sigsminBox.Text = "";
            betonVyuzitieBox.Text = "";
            ocelVyuzitieBox.Text = "";
            vysledok.IsEnabled = true;

        }

        /// <summary>
        /// Writes the shorter report with concrete and bar strains and stresses for each saved
        /// element. sigcArrayWrite must already hold a result, otherwise reading its Count throws.
        /// </summary>
        private void ulozitDokument_Click(object sender, RoutedEventArgs e)
        {

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "doc";
            saveFileDialog.AddExtension = true;
            saveFileDialog.FileName = "Posudenie stĺpa";
            saveFileDialog.InitialDirectory = "C:\\Vaio\\Pokus dokumenty";
            saveFileDialog.OverwritePrompt = true;
            saveFileDialog.Title = "Uložiť dokument";
            saveFileDialog.ValidateNames = true;

            if (saveFileDialog.ShowDialog() == true)
            {
                using (StreamWriter objstrmWriter = new StreamWriter(saveFileDialog.FileName))
                {
                    objstrmWriter.WriteLine("Posúdenie železobetónového stĺpa");

                    int pom2 = sigcArrayWrite.Count;
                    int pom3 = epsArrayWrite.Count;
                    int pom4 = epsymaxList.Count;
                    int pom5 = epsyminList.Count;
                    int pom6 = NEdList.Count;
                    int pom7 = MEdzList.Count;
                    int pom8 = MEdyList.Count;
                    int pom9 = sigcWrite.Count;
                    int pom10 = epsh0Write.Count;
                    int pompom = 0;

                    for (int i = 0; i < pom6; i++)
                    {
                        objstrmWriter.WriteLine("Názov prvku: {0}", NazovList[i]);
                        objstrmWriter.WriteLine("Geometria prierezu: {2}   {0}/{1} mm", bList[i], hList[i], tvarList[i]);
                        objstrmWriter.WriteLine("Materiálové charakteristiky: fcd={0} MPa , fyd={1} MPa", fcdList[i], fydList[i]);
                        objstrmWriter.WriteLine("Vnútorné sily");
                        objstrmWriter.Write("NEd= {0} kN ,", NEdList[i]);
                        objstrmWriter.Write("MEdz= {0} kNm ,", -MEdzList[i]);
                        objstrmWriter.WriteLine("MEdy= {0} kNm", MEdyList[i]);
                        objstrmWriter.WriteLine("Maximálne pomerné pretvorenie/napätie v betóne");
                        // Four strains and stresses per element, laid end to end: element 1 uses
                        // entries 4 to 7.
                        for (int j = 0; j < 4; j++)
                        {
                            pompom = j + 4 * i;
                            objstrmWriter.Write("eps {1}= {0} ,", epsh0Write[pompom], j);
                        }
                        objstrmWriter.WriteLine("");
                        for (int j = 0; j < 4; j++)
                        {
                            pompom = j + 4 * i;
                            objstrmWriter.Write("sigc {1}= {0} MPa ,", sigcWrite[pompom], j);
                        }
                        objstrmWriter.WriteLine("");
                        objstrmWriter.WriteLine("Maximálne pomerné pretvorenie/napätie vo výstuži");
                        objstrmWriter.Write("epsy max= {0}  /", epsymaxList[i]);
                        objstrmWriter.WriteLine("sigs max= {0} MPa", sigsmaxList[i]);
                        objstrmWriter.WriteLine("Minimálne pomerné pretvorenie/napätie vo výstuži");
                        objstrmWriter.Write("epsy min= {0}  /", epsyminList[i]);
                        objstrmWriter.WriteLine("sigs min= {0} MPa", sigsminList[i]);
                        objstrmWriter.WriteLine("Využitie výstuže na {0} %", OcelVyuzitieList[i]);
                        objstrmWriter.WriteLine("Využitie betónu na {0} %     Železobetónový stĺp {1}", BetonVyuzitieList[i], PosudokList[i]);

                        objstrmWriter.WriteLine("");
                    }

                    System.Threading.Thread.Sleep(1000);
                    MessageBox.Show("Udaje boli zapísané do dokumentu", "Uložiť");
                }
            }

        }

        private void dataGrid1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void vymazat_Click(object sender, RoutedEventArgs e)
        {

        }

        private void strmenBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void textBox2_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Switches the inputs between shapes; a circle hides the bar grid, the y cell count and
        /// the width, and clears bBox. Hidden boxes keep their text, so button1_Click still parses
        /// DeltabBox as the y cell count.
        /// </summary>
        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ListBoxItem TvarR = listBox1.SelectedItem as ListBoxItem;
            string tvar = TvarR.Content.ToString();
            if (tvar == "obdĺžnik")
            {
                label1.Visibility = Visibility.Visible;
                label2.Visibility = Visibility.Visible;
                label3.Visibility = Visibility.Hidden;
                dataGrid1.Visibility = Visibility.Visible;
                DeltabBox.Visibility = Visibility.Visible;
                bBox.Visibility = Visibility.Visible;
                label40.Visibility = Visibility.Hidden;
                alfaccBox.Visibility = Visibility.Hidden;
            }
            else if (tvar == "kruh")
            {
                bBox.Text = "";
                label1.Visibility = Visibility.Hidden;
                label2.Visibility = Visibility.Hidden;
                label3.Visibility = Visibility.Visible;
                dataGrid1.Visibility = Visibility.Hidden;
                DeltabBox.Visibility = Visibility.Hidden;
                bBox.Visibility = Visibility.Hidden;
                label4.Visibility = Visibility.Visible;
                label15.Visibility = Visibility.Visible;
                label25.Visibility = Visibility.Visible;
                label40.Visibility = Visibility.Hidden;
                pocetKruhBox.Visibility = Visibility.Visible;
                priemerKruhBox.Visibility = Visibility.Visible;
                alfaccBox.Visibility = Visibility.Hidden;

            }
        }

        private void pocetKruhBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void priemerKruhBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Sucinitel_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void krokBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Browses the stored steps without recomputing. It maps the slider to a record, then
        /// repeats button1_Click's display for that record. It relies on fields left by the last
        /// button1_Click run, fcd and fyd among them.
        /// </summary>
        private void slider1_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Nothing to show before the first run, since button1_Click fills NEdk.
            if (NEdk.Count == 0) return;

            ListBoxItem SituaciaR = SituaciaBox.SelectedItem as ListBoxItem;
            string situacia = SituaciaR.Content.ToString();

            ListBoxItem UcinkyR = UcinkyBox.SelectedItem as ListBoxItem;
            string ucinky = UcinkyR.Content.ToString();

            ListBoxItem BetonR = BetonBox.SelectedItem as ListBoxItem;
            string beton = BetonR.Content.ToString();

            ListBoxItem OcelR = OcelBox.SelectedItem as ListBoxItem;
            string ocel = OcelR.Content.ToString();

            ListBoxItem DiagramBetonR = DiagramBetonBox.SelectedItem as ListBoxItem;
            string diagramB = DiagramBetonR.Content.ToString();

            ListBoxItem DiagramOcelR = DiagramOcelBox.SelectedItem as ListBoxItem;
            string diagramO = DiagramOcelR.Content.ToString();

            TriedaBeton COconcreteclass = new TriedaBeton();
            COconcreteclass.MetBeton(situacia, ucinky, beton);

            // Nacitanie init hodnot pre kruh 
            ListBoxItem TvarR = listBox1.SelectedItem as ListBoxItem;
            string tvar = TvarR.Content.ToString();

            //premenna C
            double C = 0;

            int pom12 = NEdk.Count;
            double[] value2 = NEdk.ToArray();
            double[] pom12NEd = Triedenie(value2, pom12, 0);
            double[] pom12MEdz = Triedenie(value2, pom12, 1);
            double[] pom12MEdy = Triedenie(value2, pom12, 2);
            double[] pom12eps0 = Triedenie(value2, pom12, 9);
            double[] pom12epsb = Triedenie(value2, pom12, 10);
            double[] pom12epsh = Triedenie(value2, pom12, 11);

            // Record index from the slider: with i = 40 and the slider at 25, krok = 40·25/100 =
            // 10. The slider value is truncated first, and the product uses integer division.
            int i = pom12NEd.Length - 2;
            int krok = i * (int)slider1.Value / 100;
            krokBox.Text = krok.ToString();
            NedBox.Text = Math.Round(pom12NEd[krok], 2).ToString();
            MEdzBox.Text = Math.Round(pom12MEdz[krok], 2).ToString();
            MEdyBox.Text = Math.Round(pom12MEdy[krok], 2).ToString();

            double eps0 = pom12eps0[krok];
            double epsb = pom12epsb[krok];
            double epsh = pom12epsh[krok];
            double epsbh = eps0 + ((epsb - eps0) + (epsh - eps0));

            double[] epscS = epscMetKruh(eps0, epsb, epsh);
            double[] rKruh = new double[4];
            if (tvar == "obdĺžnik")
            {
                sigc1 = sigcMet(diagramB, eps0);
                sigc2 = sigcMet(diagramB, epsb);
                sigc3 = sigcMet(diagramB, epsh);
                sigc4 = sigcMet(diagramB, epsbh);
                rKruh[0] = sigc1;
                rKruh[1] = sigc2;
                rKruh[2] = sigc3;
                rKruh[3] = sigc4;
                C = Min(rKruh);
                epsArrayWrite = new ArrayList() { Math.Round(eps0, 4), Math.Round(epsb, 4), Math.Round(epsh, 4), Math.Round(epsbh, 4) };
                VysledokBox.Text = Math.Round(eps0, 4).ToString();
                Vysledok2.Text = Math.Round(epsb, 4).ToString();
                vysledok3.Text = Math.Round(epsh, 4).ToString();
                Vysledok4.Text = Math.Round(epsbh, 4).ToString();
            }
            else if (tvar == "kruh")
            {
                sigc1 = sigcMet(diagramB, epscS[0]);
                sigc2 = sigcMet(diagramB, epscS[1]);
                sigc3 = sigcMet(diagramB, epscS[2]);
                sigc4 = sigcMet(diagramB, epscS[3]);
                rKruh[0] = sigc1;
                rKruh[1] = sigc2;
                rKruh[2] = sigc3;
                rKruh[3] = sigc4;
                C = Min(rKruh);
                epsArrayWrite = new ArrayList() { Math.Round(epscS[0], 4), Math.Round(epscS[1], 4), Math.Round(epscS[2], 4), Math.Round(epscS[3], 4) };
                VysledokBox.Text = Math.Round(epscS[0], 4).ToString();
                Vysledok2.Text = Math.Round(epscS[1], 4).ToString();
                vysledok3.Text = Math.Round(epscS[2], 4).ToString();
                Vysledok4.Text = Math.Round(epscS[3], 4).ToString();
            }

            double cVyuzity = Math.Round(Math.Abs(100 * C / fcd), 1);
            betonVyuzitieBox.Text = cVyuzity.ToString();
            sigcBox1.Text = Math.Round(sigc1 / 1000, 2).ToString();
            sigcBox2.Text = Math.Round(sigc2 / 1000, 2).ToString();
            sigcBox3.Text = Math.Round(sigc3 / 1000, 2).ToString();
            sigcBox4.Text = Math.Round(sigc4 / 1000, 2).ToString();

            sigcArrayWrite = new ArrayList() { Math.Round(sigc1 / 1000, 2), Math.Round(sigc2 / 1000, 2), Math.Round(sigc3 / 1000, 2), Math.Round(sigc4 / 1000, 2) };

            // Bar coordinates come from the boxes as they are now. Bars edited after the run give
            // strains that no longer match the stored solution.
            double[] yys1 = MetyssTvar();
            double[] zzs1 = MetzssTvar();
            double[] epsyNapatie = epsyMetNapatie(eps0, epsb, epsh, zzs1, yys1);
            epsymax = Max(epsyNapatie);
            epsymin = Min(epsyNapatie);
            epsymaxBox.Text = Math.Round(epsymax, 4).ToString();
            epsyminBox.Text = Math.Round(epsymin, 4).ToString();
            sigsmaxBox.Text = Math.Round(sigoMet(diagramO, epsymax) / 1000, 2).ToString();
            sigsminBox.Text = Math.Round(sigoMet(diagramO, epsymin) / 1000, 2).ToString();

            rKruh = new double[2];
            rKruh[0] = Math.Round(sigoMet(diagramO, epsymax) / 1000, 2);
            rKruh[1] = Math.Abs(Math.Round(sigoMet(diagramO, epsymin) / 1000, 2));
            double max = Max(rKruh);
            double value = Math.Round(Math.Abs(max / (fyd/100000)));
            ocelVyuzitieBox.Text = value.ToString();
        }

    }
}
