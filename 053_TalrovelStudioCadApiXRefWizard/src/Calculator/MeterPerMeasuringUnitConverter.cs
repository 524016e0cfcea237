/*
 * Converts a drawing's insertion-units setting into a factor of metres per drawing unit. The
 * arrangement code multiplies this factor into every box extent and offset, so drawings in
 * different units are laid out on one common metre scale. A public static table holds the factors,
 * and an extension method looks them up.
 */
using System.Collections.Generic;
using Talrovel.Core.CadApi.GraphicPrimitives;
using System;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.ComponentOthers;



namespace Talrovel.Studio.CadApi.XRefWizard.Calculator
{
    using Teigha.Geometry;

    public static class MeterPerMeasuringUnitConverter
    {
        /// <summary>
        /// Each value is the number of metres in one unit. For Millimeters, a 5000-unit width
        /// becomes 5 m. Unknown maps to 1, so drawings without a unit setting are treated as
        /// metres. The field is public and mutable, so entries added or changed elsewhere change
        /// every later lookup.
        /// </summary>
        public static Dictionary<vdDocument.InsUnitsEnum, double> MeasuringUnits = new Dictionary<vdDocument.InsUnitsEnum, double>
                                                                                       {
                                                                                           { vdDocument.InsUnitsEnum.Unknown , 1 },
                                                                                           { vdDocument.InsUnitsEnum.Inches , 0.0254 },
                                                                                           { vdDocument.InsUnitsEnum.Feet , 0.3048 },
                                                                                           { vdDocument.InsUnitsEnum.Miles , 1609.344 },
                                                                                           { vdDocument.InsUnitsEnum.Millimeters , 0.001 },
                                                                                           { vdDocument.InsUnitsEnum.Centimeters , 0.01 },
                                                                                           { vdDocument.InsUnitsEnum.Meters , 1 },
                                                                                           { vdDocument.InsUnitsEnum.Kilometers , 1000 },
                                                                                           { vdDocument.InsUnitsEnum.Microinches , 2.54e-8 },
                                                                                           { vdDocument.InsUnitsEnum.Mils , 2.54e-5 },
                                                                                           { vdDocument.InsUnitsEnum.Yards , 0.9144 },
                                                                                           { vdDocument.InsUnitsEnum.Angstroms , 1e-10 },
                                                                                           { vdDocument.InsUnitsEnum.Nanometers, 1e-9 },
                                                                                           { vdDocument.InsUnitsEnum.Microns , 1e-6 },
                                                                                           { vdDocument.InsUnitsEnum.Decimeters , 0.1 },
                                                                                           { vdDocument.InsUnitsEnum.Decameters , 10 },
                                                                                           { vdDocument.InsUnitsEnum.Hectometers , 100 },
                                                                                           { vdDocument.InsUnitsEnum.Gigameters , 1e9 },
                                                                                           { vdDocument.InsUnitsEnum.AstronomicalUnits , 1.49597871e11 },
                                                                                           { vdDocument.InsUnitsEnum.LightYears , 9.46073e15 },
                                                                                           { vdDocument.InsUnitsEnum.Parsecs , 3.0856776e16 }
                                                                                       };

        /// <summary>
        /// Extension on the units enum, so callers can write units.GetMeterPerMeasuringUnit().
        /// </summary>
        public static double GetMeterPerMeasuringUnit(this vdDocument.InsUnitsEnum insUnitsEnum)
        {
            double value;

            // A unit with no table entry throws ArgumentException rather than falling back to a
            // default factor.
            if (!MeasuringUnits.TryGetValue(insUnitsEnum, out value))
            {
                throw new ArgumentException("MeasuringUnit konnte nicht gefunden werden");
            }

            return value;
        }
    }
}
