-- Schema of the empty data set records/VDI_Blatt6.mdb (an SQLite file behind the OleDb stand-in):
-- one table per record type of VDI 3805 Blatt 6 and the queries Abfrage_*.
CREATE TABLE SA010 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "BlattNr" INT,
  "Ausgabedatum" TEXT,
  "Herstellername" TEXT,
  "Revisionsdatum" TEXT,
  "WebAdresse" TEXT,
  "Kommentar" TEXT,
  "Kuerzel" TEXT
);
CREATE TABLE SA100 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Sort" INT,
  "Produktbezeichnung" TEXT,
  "Warenhauptgruppe" TEXT,
  "Produktklassifikation" TEXT,
  "Erstellungsdatum" TEXT,
  "Kommentar" TEXT,
  "Ind010" INT
);
CREATE TABLE SA110 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Sort" INT,
  "Produktbezeichnung" TEXT,
  "Warenhauptgruppe" TEXT,
  "Produktklassifikation" TEXT,
  "Erstellungsdatum" TEXT,
  "Kommentar" TEXT,
  "Typ" INT,
  "Ind100" INT
);
CREATE TABLE SA160 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Zubehörbezeichnung" TEXT,
  "BLVerweise" BIT,
  "Ind110" INT
);
CREATE TABLE SA160_01 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index900" INT,
  "Menge" DOUBLE,
  "FestOpt" TEXT,
  "ZuordZub" TEXT,
  "Ind160" INT
);
CREATE TABLE SA200 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Variante" TEXT,
  "Ind110" INT
);
CREATE TABLE SA200_01 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index900" INT,
  "Menge" DOUBLE,
  "FestOpt" TEXT,
  "ZuordZub" TEXT,
  "Ind200" INT
);
CREATE TABLE SA300 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Variante" TEXT,
  "Ind110" INT
);
CREATE TABLE SA300_01 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index900" INT,
  "Menge" DOUBLE,
  "FestOpt" TEXT,
  "ZuordZub" TEXT,
  "Ind300" INT
);
CREATE TABLE SA350 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "VariantenArt" TEXT,
  "Ind300" INT
);
CREATE TABLE SA350_01 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index900" INT,
  "Menge" DOUBLE,
  "FestOpt" TEXT,
  "ZuordZub" TEXT,
  "Ind350" INT
);
CREATE TABLE SA400 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Variante" TEXT,
  "Ind110" INT
);
CREATE TABLE SA400_01 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index900" INT,
  "Menge" DOUBLE,
  "FestOpt" TEXT,
  "ZuordZub" TEXT,
  "Ind400" INT
);
CREATE TABLE SA450 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "VariantenArt" TEXT,
  "Ind400" INT
);
CREATE TABLE SA450_01 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index900" INT,
  "Menge" DOUBLE,
  "FestOpt" TEXT,
  "ZuordZub" TEXT,
  "Ind450" INT
);
CREATE TABLE SA500 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Variante" TEXT,
  "Ind110" INT
);
CREATE TABLE SA600 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Deklarationen" TEXT,
  "Kommentar" TEXT,
  "Ind110" INT
);
CREATE TABLE SA610 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Deklarationen" TEXT,
  "Kommentar" TEXT,
  "Ind600" INT
);
CREATE TABLE SA700 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Sort" INT,
  "Bauhöhe" DOUBLE,
  "Bautiefe" DOUBLE,
  "Typ" TEXT,
  "Registriernummer" TEXT,
  "Kennung_Leistg" TEXT,
  "Sektionslänge" DOUBLE,
  "Differenzlänge" DOUBLE,
  "Blindlänge" DOUBLE,
  "Minderleistg_BlLg" DOUBLE,
  "Strahlungsanteil" DOUBLE,
  "Ind110" INT
);
CREATE TABLE SA710_01 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Gesamtbaulänge" DOUBLE,
  "Ind700" INT
);
CREATE TABLE SA710_11 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index160" INT,
  "Index160_01" INT,
  "Menge" DOUBLE,
  "Ind710_01" INT
);
CREATE TABLE SA710_12 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Ind710_01" INT,
  "Herstellername" TEXT,
  "Revisionsdatum" TEXT,
  "Kennung" INT,
  "Index100" INT,
  "Index110" INT,
  "Index700" INT,
  "Index710_01" INT
);
CREATE TABLE SA710_02 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "NormWärmeleistung" DOUBLE,
  "Heizkörperexponent" DOUBLE,
  "Anstrichfläche" DOUBLE,
  "Wasserinhalt" DOUBLE,
  "MindestMassenstrom" DOUBLE,
  "Gewicht" DOUBLE,
  "Zusatzgewicht" DOUBLE,
  "Index200" INT,
  "Ind700" INT
);
CREATE TABLE SA710_03 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index400" INT,
  "Index450" INT,
  "Zeta" DOUBLE,
  "Druckabfall" DOUBLE,
  "kV_Anschluss" DOUBLE,
  "kV_Wert" DOUBLE,
  "Ind700" INT
);
CREATE TABLE SA710_04 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index160" INT,
  "Minderlstg160" DOUBLE,
  "Index300" INT,
  "Minderlstg300" DOUBLE,
  "Index400" INT,
  "Index450" INT,
  "Minderlstg400450" DOUBLE,
  "Ind700" INT
);
CREATE TABLE SA710_05 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "AnzahlFelder" INT,
  "Ind700" INT,
  "Definitionen" TEXT
);
CREATE TABLE SA730 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Anzahl" INT,
  "Ind700" INT,
  "Werte" TEXT
);
CREATE TABLE SA760 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Zubehörbezeichnung" TEXT,
  "Ind700" INT
);
CREATE TABLE SA760_01 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Index900" INT,
  "Menge" DOUBLE,
  "FestOpt" TEXT,
  "ZuordZub" TEXT,
  "Ind760" INT
);
CREATE TABLE SA800 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "TGA_Nummer" TEXT,
  "Kommentar" TEXT,
  "Ind110" INT
);
CREATE TABLE SA810 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Hersteller_Bestellnummer" TEXT,
  "DATANORM_Nummer" TEXT,
  "STLB_Nummer" TEXT,
  "EAN_Nummer" TEXT,
  "Grafik_Anbindenummer" TEXT,
  "Kommentar" TEXT,
  "Ind800" INT
);
CREATE TABLE SA850 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "SA_1H" TEXT,
  "Index_SA_1H" INT,
  "SA_2H" TEXT,
  "Index_SA_2H" INT,
  "SA_3H" TEXT,
  "Index_SA_3H" INT,
  "Kennung_AW1" TEXT,
  "Kennung_AW2" TEXT,
  "Kommentar" TEXT,
  "Ind110" INT
);
CREATE TABLE SA860 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "SA_1H" TEXT,
  "Index_SA_1H_First" INT,
  "Index_SA_1H_Last" INT,
  "SA_2H" TEXT,
  "Index_SA_2H_First" INT,
  "Index_SA_2H_Last" INT,
  "SA_3H" TEXT,
  "Index_SA_3H_First" INT,
  "Index_SA_3H_Last" INT,
  "Kommentar" TEXT,
  "Ind850" INT
);
CREATE TABLE SA900 (
  "Ind" INT PRIMARY KEY NOT NULL,
  "Index_" INT,
  "Richtliniennummer_Zubehör" INT,
  "Herstellername_Zubehör" TEXT,
  "Revisionsdatum" TEXT,
  "TGA_Nummer_Zubehör" TEXT,
  "Hersteller_Bestellnummer" TEXT,
  "DATANORM_Nummer" TEXT,
  "STLB_Nummer" TEXT,
  "EAN_Nummer" TEXT,
  "Zubehörbeschreibung" TEXT,
  "Mengeneinheit" TEXT,
  "Menge_pro_Verpackungseinheit" DOUBLE,
  "Name_der_Verpackungseinheit" TEXT,
  "Grafik_Anbindenummer" TEXT,
  "Ind010" INT
);
CREATE VIEW Abfrage_BLZubehoer AS SELECT
  SA700.Ind110 AS "Ind110",
  SA700.Ind AS "Ind700",
  SA710_01.Gesamtbaulänge AS "Gesamtbaulänge",
  SA160.Ind AS "Ind160",
  SA160_01.Index900 AS "Index900",
  SA160_01.Ind AS "Ind"
FROM SA700 INNER JOIN SA710_01 ON SA710_01.Ind700 = SA700.Ind INNER JOIN SA710_11 ON SA710_11.Ind710_01 = SA710_01.Ind INNER JOIN SA160 ON SA160.Ind110 = SA700.Ind110 AND SA160.Index_ = SA710_11.Index160 INNER JOIN SA160_01 ON SA160_01.Ind160 = SA160.Ind AND SA160_01.Index_ = SA710_11.Index160_01
ORDER BY SA700.Ind, SA710_01.Gesamtbaulänge;
CREATE VIEW Abfrage_Zubehoer760 AS SELECT
  SA700.Ind110 AS "Ind110",
  SA760.Ind700 AS "Ind700",
  SA760.Index_ AS "SA760.Index_",
  SA760_01.Index_ AS "SA760_01.Index_",
  SA760_01.Index900 AS "Index900",
  SA760_01.Ind AS "Ind"
FROM SA700 INNER JOIN SA760 ON SA760.Ind700 = SA700.Ind INNER JOIN SA760_01 ON SA760_01.Ind760 = SA760.Ind
ORDER BY SA760.Index_, SA760_01.Index_;
CREATE VIEW Abfrage_TD_01 AS SELECT
  SA700.Ind110 AS "Ind110",
  SA700.Ind AS "SA700.Ind",
  SA710_01.Ind AS "SA710_01.Ind",
  SA700.Typ AS "Typ",
  SA700.Bauhöhe AS "Bauhöhe",
  SA700.Bautiefe AS "Bautiefe",
  SA710_01.Gesamtbaulänge AS "Gesamtbaulänge"
FROM SA700 INNER JOIN SA710_01 ON SA710_01.Ind700 = SA700.Ind
ORDER BY SA700.Ind110, SA700.Sort, SA700.Ind, SA710_01.Gesamtbaulänge;
CREATE VIEW Abfrage_TD_02 AS SELECT
  SA700.Ind110 AS "Ind110",
  SA700.Ind AS "SA700.Ind",
  SA710_02.Index200 AS "Index200",
  SA710_02.Ind AS "SA710_02.Ind"
FROM SA700 INNER JOIN SA710_02 ON SA710_02.Ind700 = SA700.Ind
ORDER BY SA700.Ind, SA710_02.Index200;
CREATE VIEW Abfrage_TD_03 AS SELECT
  SA700.Ind110 AS "Ind110",
  SA700.Ind AS "SA700.Ind",
  SA710_03.Index400 AS "Index400",
  SA710_03.Index450 AS "Index450",
  SA710_03.Ind AS "SA710_03.Ind"
FROM SA700 INNER JOIN SA710_03 ON SA710_03.Ind700 = SA700.Ind
ORDER BY SA700.Ind, SA710_03.Index400, SA710_03.Index450;
CREATE VIEW Abfrage_TD_04 AS SELECT
  SA700.Ind110 AS "Ind110",
  SA700.Ind AS "SA700.Ind",
  SA710_04.Index160 AS "Index160",
  SA710_04.Index300 AS "Index300",
  SA710_04.Index400 AS "Index400",
  SA710_04.Index450 AS "Index450",
  SA710_04.Ind AS "SA710_04.Ind"
FROM SA700 INNER JOIN SA710_04 ON SA710_04.Ind700 = SA700.Ind
ORDER BY SA700.Ind, SA710_04.Index160, SA710_04.Index300, SA710_04.Index400, SA710_04.Index450;
